/*
 * Drives the formation panel, where up to five heroes are placed into slots, a leader is picked
 * and a battle of the current mode is started. Start hooks CampObjFight and CampObjRest into
 * CampInfoList's up and down delegates, and do_Func_by_Name calls those delegates once a teamMgr
 * request answers. Those callbacks fill or clear the slot arrays, animate the card with LineTween
 * and recompute the total fight value. Two parallel five-slot arrays are kept, both indexed by a
 * card's Posid, and count tracks filled slots. The static Ins, set in Awake, is read by
 * CampInfoList, HeroGridList and LineTween.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampGrid : MonoBehaviour
{
	public UILabel FightValueLbl;
	public List<GameObject> campList_UIObjs =new List<GameObject>();
	public List<GameObject> campList_UIHeaders = new List<GameObject>();
	/// <summary>
	/// HeroGridList.Init replaces this array with a fresh empty one and Filter refills it, so a
	/// slot counts as free exactly when its entry here is null, which is what GetNearUIObjIndex
	/// tests.
	/// </summary>
	public GameObject[] campListBabys = new GameObject[5];//当前位置的宝宝信息
	public GameObject[] campDownListBabys = new GameObject[5];//用作界面显示的阵营宝宝信息
	/// <summary>
	/// Recomputed from scratch by SetToltalFight as the sum over the occupied display slots.
	/// </summary>
	public int FightValue = 0;
	/// <summary>
	/// Bound for the slot scans; the scans assume it does not exceed the arrays' length of 5.
	/// </summary>
	public int maxCount = 5;
	public GameObject effect;
	bool isChooseLeader = false;
    /// <summary>
    /// Index into Exammag.list_shiliancfg, read by BeginBattle in kZY mode.
    /// </summary>
    public int ExamMagid = -1;
    public lgUIExamMag Exammag;
    /// <summary>
    /// Index into PKChooseMagObj.GetRoleList(), read by BeginBattle in kJJC mode.
    /// </summary>
    public int PKChooseMagid = -1;
    public lgPKChooseMag PKChooseMagObj;
    /// <summary>
    /// Seconds handed to LineTween: timeUp for a card flying into its slot, timeDown for a removed
    /// card fading out.
    /// </summary>
    public float timeUp = 0.2f;
    public float timeDown = 0.2f;
    public shilianModCfg modcfg;
    /// <summary>
    /// Assigned in Awake, so the most recently awakened grid is the one every other class talks to.
    /// </summary>
    public static CampGrid Ins;
	public GameObject btn_Fight;
	public GameObject btn_setCaptain;
    public uiBattleFieldPipeiMag mainMag;
    /// <summary>
    /// Written by CampInfoList just before each teamMgr request and read by do_Func_by_Name when
    /// the answer comes back.
    /// </summary>
    public string FunctionName=string.Empty;
	/// <summary>
	/// The setter clears the leader flag on the previous card before flagging the new one, so
	/// through this path only one card shows as leader.
	/// </summary>
	public lgHeroCardMag SelectLeader {
		get { 
			return selectedLeader;
		}
		set{
			if(selectedLeader!=null){
				selectedLeader.SetIsLeader(false);
			}
			selectedLeader=value;
			selectedLeader.SetIsLeader(true);
		}
	}
	/// <summary>
	/// Entering choose mode turns on the header sprite of every occupied non-leader slot, leaving
	/// the leader's as it was; leaving choose mode turns all occupied headers off. The captain
	/// button label is then swapped to match.
	/// </summary>
	public bool IsChooseLeader{
		get{return isChooseLeader;}
		set{
			isChooseLeader=value;
			for(int i=0;i< campList_UIHeaders.Count;i++){
				if(campListBabys[i]!=null){
					lgHeroCardMag heroMag=campDownListBabys[i].GetComponent<lgHeroCardMag>();
					if(!heroMag.isleader && isChooseLeader){
						campList_UIHeaders[i].GetComponent<UISprite>().enabled=isChooseLeader;
					}else if(!isChooseLeader){
						campList_UIHeaders[i].GetComponent<UISprite>().enabled=isChooseLeader;
					}
				}
			}
			if(isChooseLeader){
				btn_setCaptain.GetComponentInChildren<UILabel>().text= UIStringMag.inst.cancelCaption;
			}else{
				btn_setCaptain.GetComponentInChildren<UILabel>().text=UIStringMag.inst.setCaption;
			}
		}
	}
	/// <summary>
	/// LoadCamp assigns this directly from isCaptain, without going through the SelectLeader
	/// setter.
	/// </summary>
	lgHeroCardMag selectedLeader;
	/// <summary>
	/// Filled slots; raised by CampObjFight and LoadCamp, lowered by LineTween when a removed card
	/// finishes fading, so it drops a moment after the slot is already cleared.
	/// </summary>
	public int count=0;
	void Awake(){
		Ins = this;
	}
	void Start()
	{
		// From here on, every UpCamp or DownCamp answer routed through do_Func_by_Name lands in
		// this grid.
		CampInfoList.Ins.onDownUpdate=CampObjRest;
		CampInfoList.Ins.onUpUpdate=CampObjFight;

		UIEventListener.Get (btn_setCaptain).onClick=OPenChooseCaptain;
		UIEventListener.Get (btn_Fight).onClick=BeginBattle;
	}

	/// <summary>
	/// With 0 members the noRole notice is shown and with 1 the hasCaptain notice; only with two or
	/// more does the click toggle choose mode.
	/// </summary>
	void OPenChooseCaptain(GameObject go){
		if(count<=1){
			if(count==0){
                NoticeMsg.Ins.CallNoticeMsg1Prefab(UIStringMag.inst.noRole, 0);
			}else{
                NoticeMsg.Ins.CallNoticeMsg1Prefab(UIStringMag.inst.hasCaptain, 0);
			}
			return;
		}
		IsChooseLeader=!IsChooseLeader;
	}

	/// <summary>
	/// Checks run in order: no occupied slot, then in kYZ any slot with yz_blood of 0, then choose
	/// mode still open; the first that fails shows its notice and stops. Otherwise the battle is
	/// started according to CampInfoList's formation.
	/// </summary>
	void BeginBattle(GameObject go)
	{
        //1.有上阵宝宝才可以开始战斗 2.队长不能下阵
        if (GetNotNullUIObjIndex < 0)
        {
            //没有英雄不能开启战斗
            NoticeMsg.Ins.CallNoticeMsg1Prefab(UIStringMag.inst.yz_can_not_battle, 0);
			return;
		}else if(CampInfoList.Ins.formation==CampInfoList.Formation.kYZ && GetDeadUIObjIndex){
            //有英雄死亡的时候不能挑战
            NoticeMsg.Ins.CallNoticeMsg1Prefab(UIStringMag.inst.yz_can_not_up_by_dead, 0);
            return;
        }else if(isChooseLeader){
            NoticeMsg.Ins.CallNoticeMsg1Prefab(UIStringMag.inst.yz_can_not_up_by_captain,0);
            return;
        }
		else{
            //开始战斗
            if (CampInfoList.Ins.formation == CampInfoList.Formation.kJDC)
            {
                //采矿战
                SoundMag.Ins.Play("EUI6", false, PlayType.PT_Effect);
                mainMag.goinBattle(0);
            }
            else if (CampInfoList.Ins.formation == CampInfoList.Formation.kZY)
            {
                //询问是否可以挑战
                if (UIIndexPanelLogic.Ins.CheckFightBaby(this.modcfg.list_race, teamMgr.Ins.get_team_by_ZY_ID(this.modcfg.nZYType).roles))
                {
                    Exammag.shiliantype = Exammag.list_shiliancfg[ExamMagid].type;
                    Exammag.mapId = Exammag.list_shiliancfg[ExamMagid].mapID;
                    // The callback object and method name are registered on shilianSys before the
                    // request goes out, the same name-based pattern CampInfoList uses with
                    // teamMgr.
                    shilianSys.Ins.CB_Obj = Exammag.gameObject;
                    shilianSys.Ins.CB_Fun = "CB_JinRuTiaozhan";
                    shilianSys.Ins.ask_shilian_start_SB(CampInfoList.Ins.ZY_id, Exammag.shiliantype);
                }
            }
            else if (CampInfoList.Ins.formation == CampInfoList.Formation.kJJC)
            {
                List<pkPlayer> li = this.PKChooseMagObj.GetRoleList();
                // If the index is not below the list count or its entry is null, no request is
                // sent and the click does nothing.
                if (PKChooseMagid < li.Count && li[PKChooseMagid] != null)
                {
                    // Only the chosen player's world_uuid is sent with the request.
                    int player_wuid = li[PKChooseMagid].world_uuid;
                    //询问是否可以挑战
                    arenaSys.Ins.QS_PK_OBJ = this.PKChooseMagObj.gameObject;
                    arenaSys.Ins.QS_Fun = "CB_PKAllow";
                    pkPlayer player = this.PKChooseMagObj.GetRole();
                    player = li[PKChooseMagid];
                    arenaSys.Ins.ask_pk_with_player(player_wuid);
                }
            }
            else if (CampInfoList.Ins.formation == CampInfoList.Formation.kYZ)
            {
                YZDataMag.Ins.tiaozhan();
            }
		}
    }
	/// <summary>
	/// Only the display copies are destroyed and their entries nulled; campListBabys is left as it
	/// is.
	/// </summary>
	public void Clear(){
		for (int i = 0; i < campDownListBabys.Length; i++) {
			if(campDownListBabys[i]!=null){
				GameObject.Destroy(campDownListBabys[i]);
			}
			campDownListBabys[i] = null;
		}
		count = 0;
	}
	/// <summary>
	/// 英雄上阵
	/// </summary>
	/// <param name="go">Go.</param>
	public void CampObjFight(GameObject go){
		// Runs as onUpUpdate with go being the card picked in the hero list. It builds a new head
		// from the team panel's prefab, parents it to slot lghero.Posid, records it in
		// campDownListBabys and tweens it from the picked card into the slot.
		HeroGridList hgli = PopInformationWindow.ins.Panel_TeamTop.GetComponent<HeroGridList> ();
		GameObject heroHead = GameObject.Instantiate (hgli.roleInfo_Prefab) as GameObject;
		heroHead.AddComponent<UIPanel> ();
		heroHead.SetActive (false);
		lgHeroCardMag lghero = go.GetComponent<lgHeroCardMag> ();
		lghero.SetSelect (true);

		heroHead.transform.parent=Ins.campList_UIObjs[lghero.Posid].transform;
		
		lgHeroCardMag lg_heroCard = heroHead.GetComponent<lgHeroCardMag>();
		lg_heroCard.InitTouxiang(lghero.BabyInfo,false,true);
		lg_heroCard.Posid=lghero.Posid;
		Ins.campDownListBabys[lghero.Posid]=heroHead;

        
        // Below zero shows a full bar; otherwise yz_blood is scaled, so 5000 gives a bar of 0.5.
        // Here zero gives an empty bar rather than the dead marker LoadCamp uses.
        if (CampInfoList.Ins.formation == CampInfoList.Formation.kYZ)
        {
            //血量与试炼一样
            float life = lg_heroCard.BabyInfo.yz_blood;
            if (life < 0)
            {
                lg_heroCard.HpLine.sliderValue = 1;
            }
            else
            {
                lg_heroCard.HpLine.sliderValue = life * 0.0001f;
            }
            lg_heroCard.HpLine.gameObject.SetActive(true);
        }

		// LineTween.Init reads the current position as its start point, so the head is placed here
		// before Init runs.
		heroHead.transform.position = go.transform.position+new Vector3(0,0,-3);
		heroHead.transform.localScale = Vector3.one;
		heroHead.SetActive (true);
		
		LineTween lt = heroHead.AddComponent<LineTween>();
		lt.time=timeUp;
		lt.PosParent = Ins.campList_UIObjs [lghero.Posid].transform;
		lt.Init (false);
		SetToltalFight ();
		// The first hero to join an empty formation becomes leader and the current target.
		if(Ins.count<=0){
			CampInfoList.Ins.target=heroHead.gameObject;
			lg_heroCard.BecomeLeader(true);
		}
		Ins.count++;
	}





	/// <summary>
	/// 退伍阵营
	/// </summary>
	/// <param name="go">Go.</param>
	void CampObjRest(GameObject go)
	{
		// Runs as onDownUpdate with go being a slot card. In choose mode the card is made leader
		// and choose mode closes, and nothing is removed.
		lgHeroCardMag lg_hero = go.GetComponent<lgHeroCardMag>();
		if(Ins.IsChooseLeader){
			lg_hero.BecomeLeader(true);
			IsChooseLeader=false;
		}else{
			// Re-enables the hero-list card's collider so it can be picked again, except in kYZ,
			// where a card with yz_blood of 0 stays unclickable. Both slot entries are then
			// nulled.
			int posID=lg_hero.Posid;
            
            //campListBabys为队伍界面上的英雄
            lgHeroCardMag tmpCampBaby = Ins.campListBabys[posID].GetComponent<lgHeroCardMag>();
            if (CampInfoList.Ins.formation == CampInfoList.Formation.kYZ)
            {
                //死亡后不能再上阵
                if (tmpCampBaby.BabyInfo.yz_blood != 0)
                {
                    Ins.campListBabys[posID].collider.enabled = true;
                }
            }
            else
            {
                Ins.campListBabys[posID].collider.enabled = true;
            }
            Ins.campListBabys[posID].GetComponent<lgHeroCardMag>().SetSelect(false);
			Ins.campListBabys[posID]=null;
			Ins.campDownListBabys[posID]=null;
			// Because the slot was nulled just above, the replacement leader is the lowest other
			// occupied slot: removing the leader at 0 with slots 2 and 4 filled makes slot 2
			// leader.
			if(lg_hero.isleader){
				int subid=Ins.GetNotNullUIObjIndex;
				if(subid>=0){
					lgHeroCardMag tmp=Ins.campDownListBabys[subid].GetComponent<lgHeroCardMag>();
					CampInfoList.Ins.target=tmp.gameObject;
					tmp.BecomeLeader(true);
				}
			}
			
			// The fade-out destroys go and lowers count when it finishes; the fight value can be
			// summed now because the slot is already null.
			LineTween lt = go.AddComponent<LineTween>();
			lt.time=timeDown;
			lt.Init (true);
			SetToltalFight();
		}
	}





	/// <summary>
	/// Ges the index of the near UI obj.
	/// </summary>
	/// <returns>The near UI obj index.</returns>
	public int GetNearUIObjIndex{
		// Lowest free index in campListBabys, or -1 when all maxCount are taken: with slots 0 and
		// 1 filled it returns 2.
		get{
			int i=0;
			for (; i < maxCount;i++) {
				if(campListBabys[i]==null){
					return i;
				}
			}
			i=-1;
			return i;
		}
	}


	/// <summary>
	/// Ges the index of the not null UI obj.
	/// </summary>
	/// <returns>The not null UI obj index.</returns>
	public int GetNotNullUIObjIndex{
		// Lowest occupied index in campDownListBabys, or -1 when empty, which BeginBattle treats
		// as no team.
		get{
			int i=0;
			for (; i < maxCount;i++) {
				if(campDownListBabys[i] !=null){
					return i;
				}
			}
			i=-1;
			return i;
		}
	}

	/// <summary>
	/// Loads the camp.
	/// </summary>
	/// <param name="prefab">Prefab.</param>
	public void LoadCamp(GameObject prefab){
		// Choose mode is closed before Clear so the setter can still reach the old display cards
		// and hide their headers.
		Ins.count = 0;
		Ins.IsChooseLeader = false;

		Clear ();

		Debug.Log (Ins.campDownListBabys.Length);
		List<normalRoleBase> list = CampInfoList.Ins.CampListData;
        // Index i of CampListData is slot i. With a null list nothing is built and the fight value
        // is left as it was.
        if (list != null)
        {            
		    for (int i=0;i<list.Count;i++)
		    {                

                if (list[i] != null)
                {
                    // A skipped entry leaves its slot empty and does not add to count.
                    if (CampInfoList.Ins.formation==CampInfoList.Formation.kYZ && list[i].lvl < 20)
                    {
                        //上阵竞技宝宝等级必须为20级以上
                        campDownListBabys[i] = null;
                        continue;
                    }
                    
                    GameObject heroBaby = GameObject.Instantiate(prefab) as GameObject;
                    heroBaby.AddComponent<UIPanel>();

                    heroBaby.SetActive(true);
                    heroBaby.transform.parent = campList_UIObjs[i].transform;
                    heroBaby.transform.localPosition = Vector3.zero;
                    heroBaby.transform.localScale = Vector3.one;

                    lgHeroCardMag lg_heroCard = heroBaby.GetComponent<lgHeroCardMag>();
                    lg_heroCard.InitTouxiang(list[i], false, true);
                    lg_heroCard.Posid = i;
                    if (list[i].isCaptain)
                    {
                        lg_heroCard.SetIsLeader(true);
                        selectedLeader = lg_heroCard;
                    }
                    if (CampInfoList.Ins.formation == CampInfoList.Formation.kYZ)
                    {
                        //血量与试炼一样
                        float life =lg_heroCard.BabyInfo.yz_blood;
                        // Positive values scale the bar (2500 gives 0.25), zero marks the card
                        // dead, and negatives show a full bar.
                        if (life > 0)
                        {
                            lg_heroCard.HpLine.sliderValue = life * 0.0001f;
                            lg_heroCard.HpLine.gameObject.SetActive(true);
                        }else if(life==0){
                            //显示死亡
                            lg_heroCard.SetDead(true);
                        }
                        else
                        {
                            lg_heroCard.HpLine.sliderValue = 1;
                            lg_heroCard.HpLine.gameObject.SetActive(true);
                        }
                    }

                    campDownListBabys[i] = heroBaby;
                    // Target is overwritten on every card, so after the loop it holds the last one
                    // built.
                    CampInfoList.Ins.target = heroBaby;
                    campDownListBabys[i].GetComponent<lgHeroCardMag>().SetIsDownCamp(true);
                    count++;
                }
		    }
		    SetToltalFight();
        }
	}
    /// <summary>
    /// Dispatches on the FunctionName left by CampInfoList. UpCamp and DownCamp pass the current
    /// target to the registered delegates, Captain runs CallBack_Captain, and any other value does
    /// nothing. FunctionName is not reset afterwards.
    /// </summary>
    public void do_Func_by_Name()
    {
        switch (FunctionName)
        {
            case "UpCamp":
                CampInfoList.Ins.onUpUpdate(CampInfoList.Ins.target);
                break;
            case "DownCamp":
                CampInfoList.Ins.onDownUpdate(CampInfoList.Ins.target);
                break;
            case "Captain":
                CampInfoList.Ins.CallBack_Captain();
                break;
            case "":
                break;
        }
    }

    /// <summary>
    /// 开启试炼阵营
    /// </summary>
    /// <param name="emenyID"></param>
    public void OpenYZCamp(int emenyID)
    {
        // The formation is set first so GetCampList takes its kYZ branch.
        CampInfoList.Ins.formation=CampInfoList.Formation.kYZ;
        CampInfoList.Ins.GetCampList();
        PopInformationWindow.ins.ShowInitCamp();
    }
    /// <summary>
    /// 小组总战力
    /// </summary>
	void SetToltalFight(){
        // Reset before summing, so removed cards no longer count.
        FightValue = 0;
		for (int i = 0; i < campDownListBabys.Length; i++) {
			if(campDownListBabys[i]!=null){
                FightValue += campDownListBabys[i].GetComponent<lgHeroCardMag>().BabyInfo.getFight();
			}
		}
        FightValueLbl.text = FightValue.ToString();
	}
    public bool GetDeadUIObjIndex
    {
        get
        {
            // True when any occupied slot has yz_blood exactly 0; negative values do not count as
            // dead.
            for (int i = 0; i < maxCount; i++)
            {
                if (campDownListBabys[i] != null)
                {
                    lgHeroCardMag mag = campDownListBabys[i].GetComponent<lgHeroCardMag>();
                    if (mag.BabyInfo.yz_blood == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
