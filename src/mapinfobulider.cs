/*
 * Holds battle-scene setup state as a component singleton on the MainGameLogic object.
 * openSceneLogic caches the scene zone manager and terrain, registers GetBattleSceneResult as the
 * result callback with lgByUseBattleScene, and starts the scene logic that matches the dungeon
 * type. The result callback then returns to the main scene. Helper methods build two mutually
 * hostile camps in the static xdCampList and configure a player role from a fixed scene object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a role's logic component with a transform; List_tower holds these.
/// </summary>
public class reInitStruct
{
	public xdBaseRoleLogic rl;
	public Transform tran;
}

public class xdMapInfoBulider : MonoBehaviour {

	public static xdBaseRoleLogic mPlayerLogic;
	Terrain mTerrain;
	sceneZoneManager mSceneZoneMgr;
	/// <summary>
	/// Static, so it outlives any one instance; setTempCamp appends to it, and refreshPlayer reads
	/// entry 0.
	/// </summary>
	static public List<xdRolePropSpc.xdCampCls> xdCampList = new List<xdRolePropSpc.xdCampCls>();//阵营信息列表
	int mNumGuaiwuInst;
	GameObject roleDir;//场景物体目录

	Vector3 posPlayer = new Vector3(68.43207f, 10, 68.43207f);
	Vector3 posCg = new Vector3(109.1269f, 10, 101.9028f);
	Vector3 attackPosCg = new Vector3(63.24945f, 10, 61.70833f);
	int nMaxXgNum = 34;
	float[] mCamDist = new float[]{16, 24.5f};
	string[] gwName = new string[]{"Footman", "Ghoul", "Grunt", "Peasant"};
	public List<reInitStruct> List_tower = new List<reInitStruct>();
	GameObject mPlayer, mBoss;
	List<xdGrid> rList = new List<xdGrid>();
	float getXgAge;
	bool mCamDistFlag;
	xdMapZoneSpc.xdFx mTempFx;

	private xdMapInfoBulider()
	{	
	}	
	//单例
	public static xdMapInfoBulider Inst = null;
	/// <summary>
	/// Finds the component on the object named MainGameLogic, adds one there if it has none, and
	/// caches it in Inst.
	/// </summary>
	public static xdMapInfoBulider inst
	{
		get
		{
			if(!Inst)
			{
				GameObject tmp = GameObject.Find("MainGameLogic");
				if(tmp)
				{
					Inst = tmp.GetComponent<xdMapInfoBulider>();
				}
				if(!Inst)
				{	
					Inst = tmp.gameObject.AddComponent<xdMapInfoBulider>();
				}
			}
			return Inst;
		}
	}
	/// <summary>
	/// Removes the component and clears the singleton and scene references; the static mPlayerLogic
	/// is not cleared here, only told to cycleSelfDirect.
	/// </summary>
	public void destroySelf()
	{
		Destroy(this);
		Inst = null;
		mTerrain = null;
		mSceneZoneMgr = null;
		roleDir = null;	
		if(mPlayerLogic)
		{	
			mPlayerLogic.cycleSelfDirect();
		}
	}
	//主玩家初始化
	void refreshPlayer(Vector3 pos)
	{	
		// Setup depends on a scene object with this exact name that holds a child named lbi
		// carrying the role logic.
		mPlayer = GameObject.Find("NPC_H_001__7");
		mPlayerLogic = mPlayer.transform.FindChild("lbi").GetComponent<xdBaseRoleLogic>();				
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth, 5000);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealthRecv, 12.5f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpWalkSpeed, 5.5f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttack, 3000);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefense, 1);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpLevel, 1);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime, 0.3f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAlertView, 10);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpEyeView, 35);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackView, 1);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre, 0.3f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre, 0.5f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpDamageSort, 2f);
		mPlayerLogic.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAlertAttackSort, 1f);	
		mPlayerLogic.propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, 5000);
		mPlayerLogic.setJoinZone();
		mPlayerLogic.setRoleToPlayer();
		mPlayerLogic.setLiveRole();
		// Needs xdCampList to hold at least one camp, as setTempCamp provides.
		mPlayerLogic.setRoleCamp(xdCampList[0]);
		mPlayerLogic.putRoleInMap(pos);
		mPlayerLogic.setActionOrgAttack();
	}
	void startMan()
	{	
	}
	//游戏初始化
	public void reGameInit()
	{		
	}
	//设置阵营
	void setTempCamp()
	{
		// Builds camps 0 and 1, each marked against the other; each call appends two more entries
		// to the static list, so calling twice leaves four.
		xdRolePropSpc.xdCampCls tmp = new xdRolePropSpc.xdCampCls();
		tmp.campId = 0;		
		xdCampList.Add(tmp);
		tmp = new xdRolePropSpc.xdCampCls();
		tmp.campId = 1;
		xdCampList.Add(tmp);		
		xdRolePropSpc.xdRoleCampTyp tmp2 = new xdRolePropSpc.xdRoleCampTyp(1, xdRolePropSpc.enuXdCampState.against);
		xdCampList[0].relativeList.Add(tmp2);
		tmp2 = new xdRolePropSpc.xdRoleCampTyp(0, xdRolePropSpc.enuXdCampState.against);
		xdCampList[1].relativeList.Add(tmp2);
	}
	// Use this for initialization
	void Start () {
	}
	bool sceneLgOpen;
	//战斗场景相关
	public void openSceneLogic(bool open, mapBaseInfo thismapInfo, DUType_ thisdutype)
	{
		// Recorded even when closing; the false branch changes nothing else.
		sceneLgOpen = open;
		
		if(open)
		{
			mSceneZoneMgr = sceneZoneManager.inst;
			mTerrain = mSceneZoneMgr.terrain;			
			mPlayerLogic = null;
			// The callback is registered by method name, so this string and GetBattleSceneResult
			// below must stay in step.
			lgByUseBattleScene.inst.IniCallBack(gameObject, "GetBattleSceneResult");

			// Exactly one start call runs per dungeon type; a type without a branch here only
			// caches the scene references.
			if(thisdutype == DUType_.Normal)
			{
				lgByUseBattleScene.inst.StartBattleSceneLogic(thismapInfo);
			}
			else if(thisdutype == DUType_.PK)
			{
				lgByUseBattleScene.inst.StartPKSceneLogic(thismapInfo);
			}
			else if(thisdutype == DUType_.Explore_Normal)
			{
				lgByUseBattleScene.inst.StartExploreNormalSceneLogic(thismapInfo);
			}
			else if(thisdutype == DUType_.Explore_PK)
			{
				lgByUseBattleScene.inst.StartExplorePKSceneLogic(thismapInfo);
			}
			else if(thisdutype == DUType_.Train)
			{
				lgByUseBattleScene.inst.StartTrainSceneLogic(thismapInfo);
			}
			else if(thisdutype == DUType_.Shilian)
			{
				lgByUseBattleScene.inst.StartShilianScene(thismapInfo);
			}
			else if(thisdutype == DUType_.FriendsLearn)
			{
				lgByUseBattleScene.inst.StartFriendsLearnScene(thismapInfo);
			}
			else if(thisdutype == DUType_.GuildDu)
			{
				lgByUseBattleScene.inst.StartGuildScene(thismapInfo);
			}
			else if (thisdutype == DUType_.Yuanzheng)
			{
				lgByUseBattleScene.inst.StartYuanzhengScene(thismapInfo);
			}
		}
		else
		{			
		}
	}
	// Update is called once per frame
	void Update () {
	}
	//返回战斗结果
	public void GetBattleSceneResult(int result)
	{
		// Both branches return to the main scene, so the outcome does not change what happens
		// next.
		if(result > 0)
		{
			xdBattleSceneLeader.inst.goBackMainScene();
		}
		else
		{
			xdBattleSceneLeader.inst.goBackMainScene();
		}
	}	
}
