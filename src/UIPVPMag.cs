/*
 * Drives the arena screen: the ranking list, the player's own stats, the fight counter with its
 * cool-down clock, and the countdown until the arena reopens. OpenUI either broadcasts ARENA_INIT
 * at once or first asks arenaSys for data. ARENA_INIT runs UpdateItems and SetReflashTime, which
 * rebuild the rows from arenaSys.Ins.list_playerRank and set dotaClient.Ins.JJCReflashTime. Update
 * redraws the cool-down digits and the reopen countdown each frame from values held on dotaClient.
 * Enter requests the opponent list, and CB_GetPKRoleInfo then slides the main panel out for the
 * choose panel; ReturnOnClick and CloseUI undo that.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIPVPMag : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake and again in Start and cleared in OnDestroy, so Ins is null once this object is
	/// destroyed.
	/// </summary>
	private static UIPVPMag _ins = null;
	public static UIPVPMag Ins { get { return _ins; } }
	
	/// <summary>
	/// Removes both ARENA_INIT handlers added in Awake, so the event center keeps no callbacks into
	/// a destroyed object.
	/// </summary>
	public void OnDestroy()
	{
		_ins = null;
		gameEventCenter.RemoveListener(gameEventCenter.ARENA_INIT, UpdateItems);
		gameEventCenter.RemoveListener(gameEventCenter.ARENA_INIT, SetReflashTime);
	}
	
	void Awake()
	{
		_ins = this;
		// Both handlers run on every ARENA_INIT broadcast, in the order they were added.
		gameEventCenter.AddListener(gameEventCenter.ARENA_INIT, UpdateItems);
		gameEventCenter.AddListener(gameEventCenter.ARENA_INIT, SetReflashTime);
	}
	
	public void re_login_game()
	{
		InitTime = false;
	}
	
	private string sTemp = string.Empty;
	private List<GameObject> PicList = new List<GameObject>();
	public UILabel WaitEnter;
	public UILabel PlayerName;
	public GameObject CurrentRank;
	public GameObject NoPaiming;
	public GameObject PicPrefab;
	
	public UILabel Prestige;
	public UILabel WinCount;
	public UILabel TopRank;
	
	public UIGrid RankList;
	public GameObject Rankprefb;
	/// <summary>
	/// Rows created by UpdateItems; ClearItem destroys and empties them before each rebuild.
	/// </summary>
	private List<GameObject> RankButtonList = new List<GameObject>();
	
	public UILabel PayMoneyCount;
	public GameObject ChallengeCountObj;
	public GameObject ColdTimeObj;
	public UILabel[] ChallengeCount;
	public UILabel[] ColdTime;
	
	public GameObject PayMoneyButton;
	public GameObject EnterButton;
	public UILabel ChallengeLog;
	
	public GameObject ChooseMag;
	public GameObject PanelMain;
	
	public UILabel RefreshTime;
	
	public GameObject RefreshButton;
	private bool NeedRefresh = false;
	
	public GameObject LeftTimesGameObject;
	public UILabel[] LeftTimes;
	public UILabel Refreshtime;
	
	/// <summary>
	/// True while the opponent-choose panel is slid in; ReturnOnClick uses it to decide whether
	/// Back returns to the main panel or closes the screen.
	/// </summary>
	private bool bIsOpenChooseMag = false;
	
	int lColdTime = 0;
	int nHour = 0;
	int nMinute = 0;
	/// <summary>
	/// Holds total seconds after FormatTime(string) runs, and UpdataFightTimes uses it to seed the
	/// cool-down.
	/// </summary>
	int nSecond = 0;
	bool InitTime = false;
	// 挑战页面引用
	public UIDungeonMag thismag;
	
	// Use this for initialization
	void Start () 
	{
		_ins = this;
		
		WaitEnter.text = Multiplex_Language_Control.Ins.GetLanguage_ByKey("WaitEnter");
		
		// Both buttons get a btPVPEvent that forwards a click id to CallFunc: 0 for the pay
		// button, 1 for enter.
		btPVPEvent lns = PayMoneyButton.AddComponent<btPVPEvent>();
		lns.nClickId = 0;
		lns.PVPLogic = this;
		
		// 进入竞技场
		btPVPEvent lns2 = EnterButton.AddComponent<btPVPEvent>();
		lns2.nClickId = 1;
		lns2.PVPLogic = this;
		
		// UIButtonMessage calls reflashJJC by name on this object, so the method name must stay as
		// it is for the refresh button to work.
		RefreshButton.AddComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnClick;
		RefreshButton.GetComponent<UIButtonMessage>().functionName = "reflashJJC";
		RefreshButton.GetComponent<UIButtonMessage>().target = this.gameObject;
		RefreshButton.transform.FindChild("Label").GetComponent<UILabel>().text = UIStringMag.inst.str_reflash;
		
		NoPaiming.GetComponent<UILabel>().text = UIStringMag.inst.paimingnoRank;
		Refreshtime.text = UIStringMag.inst.str_noSaodang;
	}
	
	public void CallFunc(int nClickId)
	{
		SoundMag.Ins.Play("DUI12", false, PlayType.PT_Effect);
		Debug.Log("Current clickId" + nClickId);
		// Enter with fights left requests the opponent list and waits under the loading screen for
		// CB_GetPKRoleInfo. With none left it offers the diamond purchase of more fights, or shows
		// the DT55 notice when diamonds fall short.
		if(nClickId == 1)
		{
            if (arenaSys.Ins.curFightTimes > 0)
            {
                QS_GetPKRoleInfo();
                bIsOpenChooseMag = true;
                Loading.Ins.StartLoading();
            }
            else
            {
                bIsOpenChooseMag = false;
                if (dotaClient.Ins.theMe.diamond >= arenaSys.Ins.reflashNeedDiamand)
                {
                    NoticeMsg.Ins.CallTimesNoticeMsg(Buy_Type.JJC, UIStringMag.inst.str_Duchongzhi, 0, 
                        arenaSys.Ins.reflashNeedDiamand, Vip_Msg.ins.GetMax_JJCTime(), arenaSys.Ins.curReflashTimes,BuyFlash);
                }
                else
                {
                    NoticeMsg.Ins.CallNoticeMsg1Prefab("DT55");
                }
            }
		}
		
		// Pay button shows the same purchase offer as Enter with no fights left; BuyFlash handles
		// the answer.
		if(nClickId == 0)
		{
            if (dotaClient.Ins.theMe.diamond >= arenaSys.Ins.reflashNeedDiamand)
            {
                NoticeMsg.Ins.CallTimesNoticeMsg(Buy_Type.JJC, UIStringMag.inst.str_Duchongzhi, 0, 
                        arenaSys.Ins.reflashNeedDiamand, Vip_Msg.ins.GetMax_JJCTime(), arenaSys.Ins.curReflashTimes,BuyFlash);
            }
            else
            {
                NoticeMsg.Ins.CallNoticeMsg1Prefab("DT55");
            }
		}
		
	}
	
	private void openReward()
	{
		SoundMag.Ins.Play("EUI31", false, PlayType.PT_Effect);
		uiBattleFieldRewardMag.inst.openBattleFieldReward(arenaRewoardDescribDB.Ins.get_arena_rewoard_des(0), null, 1);
	}
	
	private void ShowLog()
	{
		PopInformationWindow.ins.PvpLog.InitLgPvPLog();
	}
	
	private void QS_GetPKRoleInfo()
	{
		// The listener is added for each request and removed in CB_GetPKRoleInfo, so one list
		// update opens the choose panel once per click.
		gameEventCenter.AddListener(gameEventCenter.PK_LIST_UPDATE, new Callback(CB_GetPKRoleInfo));
		arenaSys.Ins.ask_pk_man_list();
	}
	void reflashJJC()
	{
        // The fixed price of 50 is shown here and checked again in FuncReflashJJC before the
        // server is asked.
        NoticeMsg.Ins.CallNoticeMsg(UIStringMag.inst.ReCd, "50", "UI_Icon_Currency", "UI_Icon_Currency_Gem", FuncReflashJJC);
	}
	void FuncReflashJJC(bool IsComfirn)
	{
		if(IsComfirn)
		{
			if(dotaClient.Ins.theMe.diamond>= 50)
			{
				arenaSys.Ins.ask_reflashJJC();
			}
			else
			{
				NoticeMsg.Ins.CallNoticeMsg("DT21");
			}
		}
	}
	
	public void CB_GetPKRoleInfo()
	{
		Loading.Ins.StopLoading();

		// A new delegate still removes the one added in QS_GetPKRoleInfo, because delegates with
		// the same target and method compare equal.
		gameEventCenter.RemoveListener(gameEventCenter.PK_LIST_UPDATE, new Callback(CB_GetPKRoleInfo));
		// Play(true) runs both tweens forward, moving the main panel away and the choose panel in;
		// CloseUI and ReturnOnClick play them back with Play(false).
		PanelMain.GetComponent<TweenPosition>().Play(true);
		ChooseMag.GetComponent<TweenPosition>().Play(true);
		if (thismag)
		{
			thismag.OpenPvpListUi(true);
		}
		ChooseMag.GetComponent<lgPKChooseMag>().IniPKUI();
	}
	
	public void BuyFlash(bool IsConfirm)
	{
		if (IsConfirm)
        {
            // Buys only while today's purchases are under the VIP limit; at the limit the DT149
            // notice is shown instead.
            if (arenaSys.Ins.curReflashTimes < Vip_Msg.ins.GetMax_JJCTime())
            {
                arenaSys.Ins.ask_reflashArena();
            }
            else
            {
                NoticeMsg.Ins.CallNoticeMsg1Prefab("DT149");
            }
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// ShowColdTime is set by UpdataFightTimes, and only when no fights remain.
		if(ShowColdTime)
		{
			ColdTimeCount();
		}
		UpdateReflashTime();
	}
	public void OpenUI()
	{
		// With data already loaded, the broadcast runs UpdateItems and SetReflashTime directly.
		// Otherwise the request shows a loading screen that UpdateItems later stops.
		if (arenaSys.Ins.is_init_net)
		{
			gameEventCenter.Broadcast(gameEventCenter.ARENA_INIT);
		}
		else
		{
			arenaSys.Ins.ask_arena_init();
			Loading.Ins.StartLoading();
		}
	}
	
	public void UpdateReflashTime()
	{
		// Runs every frame from Update, and the activeSelf checks skip SetActive when the state
		// already matches. A positive time shows the reopen countdown and hides Enter; zero or
		// less shows Enter.
		if(dotaClient.Ins.JJCReflashTime > 0)
		{
			FormatTime((int)dotaClient.Ins.JJCReflashTime);
			if(LeftTimesGameObject.activeSelf == false)
				LeftTimesGameObject.SetActive(true);
			if(EnterButton.activeSelf == true)
				EnterButton.SetActive(false);
		}
		else
		{
			if(LeftTimesGameObject.activeSelf == true)
				LeftTimesGameObject.SetActive(false);
			if(EnterButton.activeSelf == false)
				EnterButton.SetActive(true);
		}
	}

	private int CanFightTimes;
	private bool ShowColdTime = false;
	/// <summary>
	/// With fights left it shows the count against the maximum. With none it hides the counter and
	/// shows the cool-down, seeding it from nSecond only if dotaClient.Ins.nColdTime is still 0.
	/// </summary>
	public void UpdataFightTimes()
	{
		CanFightTimes = arenaSys.Ins.curFightTimes;
		ShowColdTime = false;
		if(CanFightTimes > 0)
		{
			SetChallengeCount(CanFightTimes, arenaSys.Ins.fightTimesMax);
		}
		else
		{
			ShowColdTime = true;
			ChallengeCountObj.SetActive(false);
			SetColdTime(nSecond);
			ColdTimeObj.SetActive(true);
		}
	}
	public void FormatTime(string WaitTime)
	{
		// Expects exactly "h:m:s". For example, "01:02:03" gives 3600 + 120 + 3 = 3723 seconds in
		// nSecond.
		string[]t  = WaitTime.Split(':');
		nHour = System.Convert.ToInt32(t[0]);
		nMinute = System.Convert.ToInt32(t[1]);
		nSecond = System.Convert.ToInt32(t[2]);
		
		nSecond = nHour * 3600 + nMinute * 60 + nSecond;
	}
	
	/// <summary>
	/// 更新文本
	/// </summary>
	public void UpdateItems()
	{
		UpdataFightTimes();
		if(RankList)
		{
			ClearItem();
			
			// Sorts ascending by rank, so rank 1 is created first; ranks 3, 1, 2 become 1, 2, 3.
			arenaSys.Ins.list_playerRank.Sort((left, right) => left.rank - right.rank);
			for(int i = 0; i < arenaSys.Ins.list_playerRank.Count;++i)
			{
				GameObject temp = Instantiate(Rankprefb) as GameObject;
				temp.transform.parent = RankList.transform;
				RankButtonList.Add(temp);
				temp.GetComponent<PVPRankListItem>().SetRankCount(arenaSys.Ins.list_playerRank[i].rank);
				temp.GetComponent<PVPRankListItem>().SetPlayerName(arenaSys.Ins.list_playerRank[i].playerName, arenaSys.Ins.list_playerRank[i].quality);
				temp.GetComponent<PVPRankListItem>().SetPlayerLevel(arenaSys.Ins.list_playerRank[i].lvl);
                // Each row gets an lgShowPlayerInfoEve bound to that player's world_id.
                lgShowPlayerInfoEve mag = temp.AddComponent<lgShowPlayerInfoEve>();
                mag.SetWorldId(arenaSys.Ins.list_playerRank[i].world_id);
                mag.isShowTeam = true;
                mag.isShowAddDelBt = false;
                mag.isjjc = true;
            }
			// Setting transform.parent keeps the world transform, so each row is reset to the
			// grid's local origin and unit scale before the grid repositions it.
			for(int j = 0; j < RankButtonList.Count;++j)
			{
				RankButtonList[j].transform.localPosition = Vector3.zero;
				RankButtonList[j].transform.localScale = Vector3.one;			
			}
			// Tells the UIGrid to lay out the new rows on its next update.
			RankList.repositionNow =true;
		}
		sTemp = string.Empty;
		SetMyInfo();
		// Ends the loading screen that OpenUI started when data had to be fetched.
		Loading.Ins.StopLoading();
	}

	/// <summary>
	/// 清理预制件
	/// </summary>
	private void ClearItem()
	{
		// Rows are hidden and unparented first because Destroy only takes effect at the end of the
		// frame; until then they would still sit under the grid.
		for(int i = 0; i < RankButtonList.Count; i++)
		{
			RankButtonList[i].SetActive(false);
			RankButtonList[i].transform.parent = null;
			GameObject.Destroy(RankButtonList[i], 0);
		}
		RankButtonList.Clear();
		sTemp = string.Empty;
	}
	
	private int oldtime=-1;
	public void SetColdTime(int nTime)
	{
		// Only seeds a timer that is at 0; a running dotaClient.Ins.nColdTime is left unchanged.
		if(dotaClient.Ins.nColdTime == 0)
		{
			dotaClient.Ins.nColdTime = nTime;
		}
	}
	private int Nowtime = -1;
	private int jishu=-1;
	private int Hour;
	private int Min;
	private int Second;
	private void ColdTimeCount()
	{
		Nowtime = dotaClient.Ins.nColdTime;
		// The labels are redrawn whenever the time changes, or on the first call.
		if(oldtime != Nowtime || oldtime == -1)
		{
			oldtime = Nowtime;
			// For example, 3725 seconds gives Hour 1, Min 2 and Second 5.
			Hour = Nowtime/3600;
			Min = (Nowtime-Hour*3600)/60;
			Second = Nowtime-Hour*3600-Min*60;
			// Labels are filled from index 0 with the lowest digit first: 3725 seconds writes
			// "5","0",":","2","0",":","1","0". ColdTime therefore needs at least eight labels, and
			// any extra ones are blanked.
			jishu = 0;
			ColdTime[jishu].text = (Second % 10).ToString();
			jishu ++;
			ColdTime[jishu].text = (Second /10).ToString();
			jishu++;
			ColdTime[jishu].text = ":";
			jishu ++;
			ColdTime[jishu].text = (Min % 10).ToString();
			jishu ++;
			ColdTime[jishu].text = (Min /10).ToString();
			jishu++;
			ColdTime[jishu].text = ":";
			jishu ++;
			ColdTime[jishu].text = (Hour % 10).ToString();
			jishu ++;
			ColdTime[jishu].text = (Hour /10).ToString();
			jishu++;
			while(jishu < ColdTime.Length)
				{
					ColdTime[jishu].text = string.Empty;
					jishu++;
				}
		}
		// When the cool-down has run out and no fights are left, this asks the server for new
		// times on every call while both conditions hold.
		if(dotaClient.Ins.nColdTime == 0 && arenaSys.Ins.curFightTimes <= 0)
		{
			arenaSys.Ins.ask_time_reflash();
		}
	}
	private void SetChallengeCount(int nCurFightCount, int MaxFightCount)
	{
		ChallengeCountObj.SetActive(true);
		ColdTimeObj.SetActive(false);
		int jishu = 0;
		int LabelIndex = 0;
		// Each number takes one label if it is 0 to 9, otherwise two with the ones digit first.
		// For example, max 15 and current 3 write "5","1","/","3" from index 0 and then blank the
		// rest.
		if(MaxFightCount <= 9)
		{
			ChallengeCount[LabelIndex].text = MaxFightCount.ToString();
			LabelIndex++;
		}
		else if(MaxFightCount > 9)
		{
			jishu = MaxFightCount%10;
			ChallengeCount[LabelIndex].text = jishu.ToString();
			LabelIndex++;	
			jishu = MaxFightCount / 10;
			ChallengeCount[LabelIndex].text = jishu.ToString();
			LabelIndex++;
		}
		ChallengeCount[LabelIndex].text = "/";
		LabelIndex++;
		if(nCurFightCount <= 9)
		{
			ChallengeCount[LabelIndex].text = nCurFightCount.ToString();
			LabelIndex++;
		}
		else if(nCurFightCount > 9)
		{
			jishu = nCurFightCount%10;
			ChallengeCount[LabelIndex].text = jishu.ToString();
			LabelIndex++;	
			jishu = nCurFightCount / 10;
			ChallengeCount[LabelIndex].text = jishu.ToString();
			LabelIndex++;
		}
		while(LabelIndex < ChallengeCount.Length)
		{
			ChallengeCount[LabelIndex].text = string.Empty;
			LabelIndex++;
		}			
	}
	
	private void SetMyInfo()
	{
        // quality is treated as 1-based: quality 1 reads UI_QualityFrontColor[0].
        PlayerName.text = UIStringMag.inst.UI_QualityFrontColor[dotaClient.Ins.theMe.prop.quality-1] + dotaClient.Ins.theMe.NickName;
		UIStringMag.inst.Num_Pic(arenaSys.Ins.curRank,PicList,CurrentRank,PicPrefab,102, true);
		Prestige.text = dotaClient.Ins.theMe.merit.ToString();
		WinCount.text = arenaSys.Ins.continueWinTimes.ToString();
		PayMoneyCount.text = arenaSys.Ins.reflashNeedDiamand.ToString();
		TopRank.text = arenaSys.Ins.topRank.ToString();
		RefreshTime.text = UIStringMag.inst.RefreshTime;
	}
	public void SetReflashTime()
	{
		// Seconds until the arena reopens, computed as the server's open time minus the world
		// clock; UpdateReflashTime reads this value every frame.
		dotaClient.Ins.JJCReflashTime = arenaSys.Ins.NextOpenTime - dailyLog.Ins.WorldTime;
		if(dotaClient.Ins.JJCReflashTime > 0)
		{
			LeftTimesGameObject.SetActive(true);
			EnterButton.SetActive(false);
		}
		else
		{
			LeftTimesGameObject.SetActive(false);
			EnterButton.SetActive(true);
		}
	}
	
	//关闭UI
	public void CloseUI()
	{
		ClearItem();
		ChooseMag.GetComponent<lgPKChooseMag>().QuitPKUI();
		PanelMain.GetComponent<TweenPosition>().Play(false);
		ChooseMag.GetComponent<TweenPosition>().Play(false);
		bIsOpenChooseMag = false;
		if (thismag)
		{
			thismag.OpenPvpListUi(false);
		}
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Back works on two levels. With the choose panel open it returns to the main list as CloseUI
	/// does but keeps this screen active; otherwise it clears the rows and hides the screen.
	/// </summary>
	public void ReturnOnClick(GameObject fromObject)
	{
		if(bIsOpenChooseMag)
		{
			ClearItem();
			ChooseMag.GetComponent<lgPKChooseMag>().QuitPKUI();
			PanelMain.GetComponent<TweenPosition>().Play(false);
			ChooseMag.GetComponent<TweenPosition>().Play(false);
			bIsOpenChooseMag = false;
			if (thismag)
			{
				thismag.OpenPvpListUi(false);
			}
		}
		else
		{
			ClearItem();
			this.gameObject.SetActive(false);
		}
	}
	
	public void QuitUI()
	{
		CloseUI();
	}
	
	/// <summary>
	/// After a fight, refreshes only the rank images, best rank and win streak, then redraws the
	/// log.
	/// </summary>
	public void UpdateRank_FitghtInfo()
	{
		UIStringMag.inst.Num_Pic(arenaSys.Ins.curRank, PicList, CurrentRank, PicPrefab, 102, true);
		TopRank.text = arenaSys.Ins.topRank.ToString();
		WinCount.text = arenaSys.Ins.continueWinTimes.ToString();
		sTemp = string.Empty;
		PopInformationWindow.ins.PvpLog.ShowLog();
	}
	
	private void PopShop()
	{
        if(UIIndexPanelLogic.Ins != null)
            UIIndexPanelLogic.Ins.OpenSomeShop(MallType_.MeritMall);
	}
	
	/// <summary>
	/// Writes two digits each for hours, minutes and seconds into LeftTimes[0..5], padding with a
	/// leading 0. For example, 3725 gives 0 1 0 2 0 5.
	/// </summary>
	public void FormatTime(int time)
	{
		int hour = time/3600;
		time = time % 3600;
		int min = time / 60;
		time = time % 60;
		int sec = time;
		
		if(hour < 10)
		{
			LeftTimes[0].text = "0";
			LeftTimes[1].text = hour.ToString();
		}
		else
		{
			LeftTimes[0].text = (hour / 10).ToString();
			LeftTimes[1].text = (hour % 10).ToString();
		}
		
		if(min < 10)
		{
			LeftTimes[2].text = "0";
			LeftTimes[3].text = min.ToString();
		}
		else
		{
			LeftTimes[2].text = (min / 10).ToString();
			LeftTimes[3].text = (min % 10).ToString();
		}
		
		if(sec < 10)
		{
			LeftTimes[4].text = "0";
			LeftTimes[5].text = sec.ToString();
		}
		else
		{
			LeftTimes[4].text = (sec / 10).ToString();
			LeftTimes[5].text = (sec % 10).ToString();
		}
	}
}

/// <summary>
/// Forwards NGUI's OnClick message on its button to UIPVPMag.CallFunc, using the id set in
/// UIPVPMag.Start; it does nothing while PVPLogic is unset.
/// </summary>
public class btPVPEvent : MonoBehaviour
{
	public int nClickId;
	public UIPVPMag PVPLogic;
	void OnClick()
	{
		if(PVPLogic)
		{
			PVPLogic.CallFunc(nClickId);
		}
	}
}
