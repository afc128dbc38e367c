/*
 * A lazily created singleton, outside Unity's object lifetime, that holds the current formation
 * mode, the team data for it, and target, the card being acted on. SetCampData, RemoveCampData and
 * SetCaptain each leave a callback name in CampGrid.FunctionName, point teamMgr's callback at
 * CampGrid's do_Func_by_Name and send a request; slot cards are built or removed only when that
 * callback fires. Target must already hold the card being moved, since these methods read it and
 * the callbacks pass it to CampGrid. GetCampList loads CampListData, whose index i is slot i.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampInfoList
{
	static CampInfoList instance=null;

    public int ZY_id = -1;

	/// <summary>
	/// The list length.
	/// </summary>
	private int length = 5;
	public delegate void UpdateCamp(GameObject go);
    /// <summary>
    /// 阵型类型，表示初始时候是哪个阵营
    /// </summary>
    public enum Formation
    {
        kZY = 0,
        kJDC = 1,
        kJJC = 2,
        kYZ=3,
    }

	/// <summary>
	/// Assigned by CampGrid.Start and invoked by do_Func_by_Name with target as the argument.
	/// </summary>
	public UpdateCamp onDownUpdate;
	public UpdateCamp onUpUpdate;
	public GameObject target=null;
	public Formation formation=Formation.kZY;
	public uiBattleFieldPipeiMag mainMag;
	public static CampInfoList Ins{
		get{
			if(instance==null){
				instance=new CampInfoList();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// 置0
	/// </summary>
	private void Clear(){
        target = null;
	}
	/// <summary>
	/// 设置阵营对应位置的目标角色(团队阵营)
	/// </summary>
	/// <param name="role">Role.</param>
	/// <param name="team_id">Team_id.</param>
	/// <param name="pos">Position.</param>
	public void SetCampData(normalRoleBase role,int team_id,int pos){
		// Team version: target gets the slot and is registered in campListBabys at once. Slots are
		// 0-based here but sent 1-based, so slot 0 goes out as position 1.
		Debug.Log(role.prop.Name);
		target.GetComponent<lgHeroCardMag>().SetPosid(pos);
		
		CampGrid.Ins.campListBabys[pos]=target;
        CampGrid.Ins.FunctionName = "UpCamp";
        teamMgr.Ins.CB_fun = "do_Func_by_Name";
        teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
        int res=teamMgr.Ins.c_zy_baby_fight(role, team_id, pos + 1);
        if (res == 0 && target != null)
        {
        }
	}
	/// <summary>
	/// 设置阵营对应位置的目标角色
	/// </summary>
	/// <param name="role">Role.</param>
	/// <param name="pos">Position.</param>
	public void SetCampData(normalRoleBase role,int pos){
		// The kJJC, kJDC and kYZ branches repeat the same steps with their own request; in kZY
		// mode only Posid is set here.
		target.GetComponent<lgHeroCardMag>().SetPosid(pos);
		if (formation == Formation.kJJC)
		{
			//b_formation_menber 上阵
			CampGrid.Ins.campListBabys[pos] = target;
            CampGrid.Ins.FunctionName = "UpCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
            int res = teamMgr.Ins.c_jjc_baby_fight(role, pos + 1);
            if (res == 0 && target != null)
            {
            }
            
		}
		else if (formation == Formation.kJDC)
		{
            CampGrid.Ins.campListBabys[pos] = target;
            CampGrid.Ins.FunctionName = "UpCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
			//上阵采矿
            int res = teamMgr.Ins.c_jdc_baby_fight(role, pos + 1);
            if (res == 0 && target != null)
            {
            }
            
		}
        else if (formation == Formation.kYZ)
        {
            //竞技之路阵营-上阵宝宝
            CampGrid.Ins.campListBabys[pos] = target;
            CampGrid.Ins.FunctionName = "UpCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
            int res = teamMgr.Ins.c_yz_baby_fight(role, pos + 1);
        }
	}
	
	
	
	
	
	
	/// <summary>
	/// 退伍宝宝
	/// </summary>
	/// <param name="role">Role.</param>
	/// <param name="pos">Position.</param>
	public void RemoveCampData(normalRoleBase role,int pos){
	 	//b_formation_menber 下阵
        if (formation == Formation.kJJC)
        {
            // Removal requests carry only the role; the slot arrays are cleared later in
            // CampObjRest, which reads the Posid set here.
            target.GetComponent<lgHeroCardMag>().SetPosid(pos);
            CampGrid.Ins.FunctionName = "DownCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
            int res = teamMgr.Ins.c_jjc_baby_rest(role);
            if (res == 0 && onDownUpdate != null && target != null)
            {
            }
            
		}
		else if (formation == Formation.kJDC)
		{
			target.GetComponent<lgHeroCardMag>().SetPosid(pos);
            CampGrid.Ins.FunctionName = "DownCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
            int res = teamMgr.Ins.c_jdc_baby_rest(role);
            if (res == 0 && onDownUpdate != null && target != null)
            {
            }
            
        }
        else if (formation == Formation.kYZ)
        {
            target.GetComponent<lgHeroCardMag>().SetPosid(pos);
            CampGrid.Ins.FunctionName = "DownCamp";
            teamMgr.Ins.CB_fun = "do_Func_by_Name";
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
            int res = teamMgr.Ins.c_yz_baby_rest(role);
        }
	}
	/// <summary>
	/// 退伍宝宝(团队阵营)
	/// </summary>
	/// <param name="role">Role.</param>
	/// <param name="team_id">Team_id.</param>
	public void RemoveCampData(normalRoleBase role,int team_id,int Posid){
        // Unlike the other removal, target's Posid is not set here, so CampObjRest relies on the
        // one it already carries.
        CampGrid.Ins.FunctionName = "DownCamp";
        teamMgr.Ins.CB_fun = "do_Func_by_Name";
        teamMgr.Ins.CB_obj =CampGrid.Ins.gameObject;
        int res = teamMgr.Ins.c_zy_baby_rest(role, team_id);
        if (res == 0 && onDownUpdate != null && target != null)
        {
        }
        
	}
	/// <summary>
	/// 设置队长
	/// </summary>
	/// <param name="role">Role.</param>
	/// <param name="teamId">Team identifier.</param>
	public void SetCaptain(normalRoleBase role,int teamId,bool istrigger){
        // CB_obj is replaced only when istrigger is true; otherwise teamMgr keeps whichever
        // callback object it already had.
        CampGrid.Ins.FunctionName = "Captain";
        teamMgr.Ins.CB_fun = "do_Func_by_Name";
        if (istrigger)
        {
            teamMgr.Ins.CB_obj = CampGrid.Ins.gameObject;
        }
		// Only kZY shifts the id: teamId 1 is sent as ZY_ID_offset + 1, while other modes pass
		// teamId as is.
		if (formation == Formation.kZY)
		{
			//队伍id(0,1,2) 位置0-4
            teamMgr.Ins.ask_set_another_captain(role, teamMgr.Ins.ZY_ID_offset + teamId);
		}
		else if (formation == Formation.kYZ)
		{
            teamMgr.Ins.ask_set_another_captain(role, teamId);
		}
		else
		{
            teamMgr.Ins.ask_set_another_captain(role, teamId);
		}
	}
	/// <summary>
	/// Both branches flag target as leader and hand it to SelectLeader, which unflags the previous
	/// leader; in choose mode the mode is also closed, hiding the slot headers.
	/// </summary>
	public void CallBack_Captain(){
		if (CampGrid.Ins.IsChooseLeader) {
			lgHeroCardMag mag=target.GetComponent<lgHeroCardMag>();
			mag.SetIsLeader(true);
			CampGrid.Ins.SelectLeader=mag;
			CampGrid.Ins.IsChooseLeader=false;
		} else {
			lgHeroCardMag mag=target.GetComponent<lgHeroCardMag>();
			mag.SetIsLeader(true);
			CampGrid.Ins.SelectLeader=mag;
		}
	}


	/// <summary>
	/// Gets the camp list.阵营队长英雄 某一职业阵营英雄
	/// </summary>
	public void GetCampList(int zyID){
		// ZY_id is stored for later, and BeginBattle sends it with the kZY start request.
		ZY_id = zyID;
		teamr teams=teamMgr.Ins.get_team_by_ZY_ID(ZY_id);
		if(teams==null){
			// Reads the team again after asking for it: it stands empty until the answer fills it.
			teamMgr.Ins.ask_update_ZY_team(ZY_id);
			teams=teamMgr.Ins.get_team_by_ZY_ID(ZY_id);
		}
		CampListData= teams.roles;
	}

    public void GetCampList()
    {
        // Same lookup for the single-team modes; kZY has no branch here, so CampListData keeps its
        // previous value.
        if (formation == Formation.kJJC)
        {
            teamr teams = teamMgr.Ins.get_team_by_JJC();
            if (teams == null)
            {
                teamMgr.Ins.ask_update_JJC_team();
                teams = teamMgr.Ins.get_team_by_JJC();
            }
            CampListData = teams.roles;
        }
        else if (formation == Formation.kJDC)
        {
            teamr teams = teamMgr.Ins.get_team_by_JDC();
            if (teams == null)
            {
                teamMgr.Ins.ask_update_JDC_team();
                teams = teamMgr.Ins.get_team_by_JDC();
            }
            CampListData = teams.roles;
        }
        else if (formation == Formation.kYZ)
        {
            teamr teams = teamMgr.Ins.get_team_by_YZ();
            if (teams == null)
            {
                teamMgr.Ins.ask_update_YZ_team();
                teams = teamMgr.Ins.get_team_by_YZ();
            }
            CampListData = teams.roles;
        }
    }
    /// <summary>
    /// Roles by slot index; entries may be null, and LoadCamp and HeroGridList.Filter skip those.
    /// </summary>
    public List<normalRoleBase> CampListData;
}
