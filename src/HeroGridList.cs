/*
 * Fills and filters the scrolling grid of heroes that can be put into the formation. Init rebuilds
 * the grid from the player's own character followed by the pack sorted by sort, keeping only
 * called entries. Filter marks cards already in CampListData and records them in
 * CampGrid.campListBabys by slot. FilterJob shows cards by race, and FilterDead draws kYZ health;
 * OnEnable resets the scroll and shows every race.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroGridList : MonoBehaviour
{
	public UILabel Title;

	public GameObject closeBtn;
	public GameObject roleInfo_Prefab;
	public UIGrid hero_Grid;
	public UIScrollBar hero_Scrollbar;

	List<normalRoleBase> roleList;

	/// <summary>
	/// The current job type.
	/// </summary>
	public int currentJobType=-1;

	// Use this for initialization
	void Awake()
	{
		UIEventListener.Get (closeBtn).onClick = CloseWindow;
	}
	void OnEnable(){
		ReStart ();
	}
	public void SetJobType(int jobid){
		currentJobType=jobid;
		FilterJob();
	}
	void CloseWindow(GameObject go)
	{
		// Closing leaves the type at 0, which FilterJob treats as a race group, not as show-all.
		currentJobType=0;
		PopInformationWindow.ins.Panel_TeamSetting.SetActive(false);
	}


	/// <summary>
	/// Higher level first, then higher quality; equal on both gives 0. Level 30 sorts before 25,
	/// and between two level-30 heroes quality 4 sorts before 3.
	/// </summary>
	public static int sort(normalRoleBase a,normalRoleBase b)
	{
		if(a.lvl > b.lvl)
		{
			return -1;
		}
		
		else if(a.lvl == b.lvl)
		{
			if(a.prop.quality > b.prop.quality)
			{
				return -1;
			}
			
			else if(a.prop.quality == b.prop.quality)
			{
				return 0;
			}
			
			else if(a.prop.quality < b.prop.quality)
			{
				return 1;
			}
		}
		
		else if(a.lvl < b.lvl)
		{
			return 1;
		}
		
		return 0;
	}


	public void Init(){
		Transform role_trans = hero_Grid.transform;

		roleList = new List<normalRoleBase>();

		roleList.AddRange(babyPackMgr.Ins.list_baby_SB);
		roleList.Sort(sort);
		// Inserted after sorting, so the player's own character is always first whatever its
		// level.
		roleList.Insert(0,dotaClient.Ins.theMe);
		int i = 0;

		// Destroy takes effect at the end of the frame, so childCount and the indexes stay stable
		// while this loop runs.
		for (int j = 0; j <hero_Grid.transform.childCount; j++)
		{
			Destroy (hero_Grid.transform.GetChild (j).gameObject);
		}
		for(;i<roleList.Count;i++)
		{
			normalRoleBase mainData1 = roleList[i];
			if (mainData1.is_call)
			{
				if(CampInfoList.Ins.formation==CampInfoList.Formation.kYZ && roleList[i].lvl<20){
					//上阵竞技宝宝等级必须为20级以上
					continue;
				}
				GameObject obj = GameObject.Instantiate(roleInfo_Prefab) as GameObject;
				obj.transform.parent = hero_Grid.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition =Vector3.zero;
				lgHeroCardMag mag=obj.GetComponent<lgHeroCardMag>();
				mag.SetSelect(false);
				mag.InitTouxiang(roleList[i],false,true);
				// A Posid of -1 marks the card as not sitting in any slot.
				mag.SetPosid(-1);
				mag.SetIsUpCamp(true);
				obj.collider.enabled=true;
				
				if(CampInfoList.Ins.formation!=CampInfoList.Formation.kYZ){
					mag.SetDead(false);
					mag.HpLine.gameObject.SetActive(false);
				}
			}
		}
		hero_Grid.repositionNow = true;
		// Starts from an empty slot array; Filter fills it with the cards already in the
		// formation.
		CampGrid.Ins.campListBabys = new GameObject[5];
		Debug.Log (CampGrid.Ins.campListBabys.Length);
	}

	/// <summary>
	/// 过滤已经在阵的宝宝
	/// </summary>
	public void Filter(){
		List<normalRoleBase> roleList=CampInfoList.Ins.CampListData;
		for (int i = 0; i < hero_Grid.transform.childCount; i++) {
			lgHeroCardMag logic=hero_Grid.transform.GetChild(i).GetComponent<lgHeroCardMag>();
			for (int j = 0; j < roleList.Count; j++) {
				if(roleList[j]!=null && logic.IsEqual(roleList[j])){
					// j is the slot index, so a match is registered at that slot and shown as
					// selected.
					CampGrid.Ins.campListBabys[j]=logic.gameObject;
					logic.SetSelect(true);
				}
			}
		}
		//用于试炼
		if(CampInfoList.Ins.formation==CampInfoList.Formation.kYZ){
			Title.text=UIStringMag.inst.yz_Title;
			FilterDead();
		}else{
			Title.text=UIStringMag.inst.normaCamplTitle;
		}
	}

	public void FilterJob(){
		for (int i = 0; i < hero_Grid.transform.childCount; i++) {
			lgHeroCardMag logic=hero_Grid.transform.GetChild(i).GetComponent<lgHeroCardMag>();
			int job=logic.BabyInfo.prop.race;
			// -1 shows every card, an exact race match shows it, type 0 also shows races 0, 5 and
			// 6, and anything else hides the card. With type 0, a race-5 card is shown.
			if(currentJobType<0 || currentJobType==job){
				logic.gameObject.SetActive(true);
			}else if(currentJobType==0){
				if(job==0 || job==5 || job==6){
					logic.gameObject.SetActive(true);
				}else{
					logic.gameObject.SetActive(false);
				}
			}else{
				logic.gameObject.SetActive(false);
			}
		}
		hero_Grid.Reposition ();
	}
	/// <summary>
	/// 过滤死亡宝宝
	/// </summary>
	public void FilterDead(){
		for (int i = 0; i < hero_Grid.transform.childCount; i++) {
			lgHeroCardMag logic=hero_Grid.transform.GetChild(i).GetComponent<lgHeroCardMag>();

			// Same three cases as CampGrid.LoadCamp: negative gives a full bar, zero marks dead,
			// and 2500 gives 0.25.
			int life =logic.BabyInfo.yz_blood;
			if (life<0)
			{
				logic.HpLine.sliderValue = 1;
				logic.HpLine.gameObject.SetActive(true);
			}else if(life==0){
				//显示死亡
				logic.SetDead(true);
				logic.HpLine.gameObject.SetActive(false);
			}
			else
			{
				logic.HpLine.sliderValue = life * 0.0001f;
				logic.HpLine.gameObject.SetActive(true);
			}
		}
	}
	public void ReStart(){
		hero_Scrollbar.scrollValue = 0;
		currentJobType=-1;
		FilterJob();
	}
}
