/*
 * Keeps one scene-level controller on a "MainGameLogic" object that survives scene loads. It moves
 * the game between a loading scene, battle maps and the main scene, and builds battle roles.
 * loadBattleScene, goBackMainScene and goBackGameScene reset or tear down battle state, switch to
 * "loadingScene" and set loadState. Update then waits for CB_LoadingFinish, loads the target scene
 * asynchronously and, for battles, calls initLoadedMap to build the camera, GUI and role
 * containers and open the map logic. createRole and copyCreateRole fill a role's properties,
 * skills and look, reuse matching recycled bodies from sceneZoneManager, and createRole then runs
 * the callbacks in funcByRoleCreateList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class xdBattleSceneLeader : MonoBehaviour
{
		public static xdBattleSceneLeader Inst = null;

		/// <summary>
		/// Lazy lookup: finds the "MainGameLogic" object and takes its leader component. If that
		/// fails, it creates the object when it is absent and adds the component. Unity's
		/// overloaded bool test makes a destroyed leader count as missing, so after OnDestroy or
		/// initMainScene the next access finds or builds a fresh one.
		/// </summary>
		public static xdBattleSceneLeader inst {
				get {
						if (!Inst) {		
								GameObject dir = GameObject.Find ("MainGameLogic"); 
								if (dir) {
										Inst = dir.GetComponent<xdBattleSceneLeader> ();
								}
								if (!Inst) {
										if (dir == null) {
												dir = new GameObject ("MainGameLogic");
										}
										Inst = dir.gameObject.AddComponent<xdBattleSceneLeader> ();
								}
						}
						return Inst;
				}
		}

		/// <summary>
		/// Awake points this at resourceBundleMgr.inst, creating that manager if needed, so every
		/// leader instance loads role prefabs through the same manager.
		/// </summary>
		public static resourceBundleMgr instResBundleMgr;

		/// <summary>
		/// Set to true only around the cycleSelfDirect call in role creation, so other code running
		/// inside that call can tell it is part of setup.
		/// </summary>
		public bool initDead = false;

		public delegate void funcByRoleCreate (xdBaseRoleLogic createWho);

		/// <summary>
		/// Called in list order with each role that createRole builds; null entries are skipped.
		/// loadBattleScene clears the list, so registrations last for one battle load.
		/// </summary>
		public List<funcByRoleCreate> funcByRoleCreateList = new List<funcByRoleCreate> (0);

		private Terrain mainMap;

		/// <summary>
		/// Load state machine: 0 idle, 1 battle load requested, 2 main scene requested, 3 return to
		/// battle requested, 40 awaiting the async battle load, 41 waiting to retry the mini-map
		/// texture, 30 main-scene load started.
		/// </summary>
		private int loadState = 0;

		/// <summary>
		/// Counts mini-map texture retries in initLoadedMap. loadBattleScene resets it to 0.
		/// </summary>
		private int excWaitReloadCount = 0;

		/// <summary>
		/// Seconds left before the next retry while loadState is 41.
		/// </summary>
		private float excWaitReloadAge = 0f;

		private float screenRadio = 1.0f;

		/// <summary>
		/// Gate for Update: a requested load in states 1 to 3 starts only when this exceeds 1. Each
		/// load request sets it to 0 and CB_LoadingFinish sets it to 2.
		/// </summary>
		private float loadPrevWaitAge = 0f;

		/// <summary>
		/// Substrings matched against the map's scene name to pick the loading-screen background.
		/// </summary>
		public List<string> loadPicName = new List<string> (0);

		/// <summary>
		/// Scene name of the target battle map, used to load the level and to build texture paths.
		/// </summary>
		private string mMapName = string.Empty;

		private mapBaseInfo NowBattleMap;

		public DUType_ NowDuType = DUType_.Normal;

		public GameObject cameraGroup;

		public GameObject guiGroup;

		public GameObject roleInfoGuiGroup;

		public GameObject roleDir;

		public AsyncOperation async;

		public worldPlayer thisHelper = null;

		/// <summary>
		/// 1 for a friend helper, -1 for a non-friend helper, 0 when no helper is set.
		/// </summary>
		public int IsFriend = 0;

		public pkPlayer thisPKRole = null;

		public int shiliantype = -1;
	
		public int TihuanId = -1;

		public int ZY_Type = -1;

		public int Boss_Lav = -1;
		public string TrainStr = string.Empty;
		
		public int islastMap=0;
		
		public int PkYzId=0;

		private loadingProcessBar processLg;
	/// <summary>
	/// Set to false when "loadingScene" is requested. It turns true once startLoadingScene finds
	/// "LoadingCamera" and fills the screen, and Update keeps calling startLoadingScene while it is
	/// false.
	/// </summary>
	private bool LoadingSceneSet = true;

		private Texture bkTexMini;

		/// <summary>
		/// Resources path of the mini-map texture. startLoadingScene resolves it under
		/// tex/sceneLoad, and initLoadedMap retries loading from it.
		/// </summary>
		public string finalBkTexMini = string.Empty;

		void debug_CreatBattleSceneLogic ()
		{
		}

		/// <summary>
		/// Opens the map logic for NowBattleMap and NowDuType, so loadBattleScene or
		/// goBackGameScene must have set the map first.
		/// </summary>
		void CreatBattleSceneLogic ()
		{

				xdMapInfoBulider.inst.openSceneLogic (true, NowBattleMap, NowDuType);

		}

		/// <summary>
		/// Builds a copy of orgRole in skillManLg's camp, at orgRole's position and with its
		/// current stats, but with no skills. Returns null when the model name is empty.
		/// </summary>
		public xdBaseRoleLogic copyCreateRole (xdBaseRoleLogic orgRole, xdBaseRoleLogic skillManLg)
		{


				xdRolePropIOPut orgRolePropIO = orgRole.propIO;

				bool transRole = false;
				string finalrolename = string.Empty;
				// A transformed role uses the last name in its transform list and loads from the
				// transRole bundle folder. Otherwise the base module name and Role folder are
				// used.
				if (orgRole.moduleTransNameList.Count > 0) {
						finalrolename = orgRole.moduleTransNameList [orgRole.moduleTransNameList.Count - 1];
						transRole = true;
				} else {
						finalrolename = orgRole.moduleName;
						transRole = false;
				}
				if (finalrolename == string.Empty) {
						return null;
				}


				xdBaseRoleLogic createRole = null;
				GameObject cmd = null;
				sceneZoneManager mgr = sceneZoneManager.inst;
				xdMapZoneSpc.zoneObjectTyp onezone;
				// Reuses the first recycled body whose object name contains the model name and
				// whose body is not reserved. The match is by substring of the name.
				for (int i = 0; i < mgr.recycleObjList.Count; i++) {
						onezone = mgr.recycleObjList [i];
						if (onezone.obj.name.Contains (finalrolename) && onezone.ftLg.mBodyReserve == false) {
								cmd = onezone.obj;
								createRole = cmd.transform.FindChild ("lbi").GetComponent<xdBaseRoleLogic> ();
								cmd.transform.parent = roleDir.transform;
								// createInstCount grows on every naming, so each body gets a
								// distinct "name__count" suffix.
								cmd.name = createRole.moduleName + "__" + sceneZoneManager.inst.createInstCount;
								sceneZoneManager.inst.createInstCount++;
								break;
						}
				}
				if (createRole == null) {
						cmd = instResBundleMgr.createObjectFromAssetBundle (!transRole ? "/ResourcesBundles/Role/" : ("/ResourcesBundles/Role/transRole/"), finalrolename, true);
						cmd.name = finalrolename + "__" + sceneZoneManager.inst.createInstCount;
						cmd.transform.parent = roleDir.transform;
						cmd = cmd.transform.FindChild ("lbi").gameObject;
						// Transformed models get their logic component added here, and a few
						// tuning fields are copied from the original so the copy behaves like it.
						if (transRole) {
								cmd.AddComponent<xdBaseRoleLogic> ();

								createRole = cmd.GetComponent<xdBaseRoleLogic> ();
								createRole.ammoSpeed = orgRole.ammoSpeed;
								createRole.ammoArcHeightSpeed = orgRole.ammoArcHeightSpeed;
								createRole.forbidCursorSelect = orgRole.forbidCursorSelect;
								createRole.isBuildRole = orgRole.isBuildRole;
								createRole.mAttackTimePot = orgRole.mAttackTimePot;
								createRole.onDeadCloseFx = orgRole.onDeadCloseFx;
						} else {
								createRole = cmd.GetComponent<xdBaseRoleLogic> ();
						}
						createRole.moduleName = finalrolename;
						createRole.mInstId = sceneZoneManager.inst.createInstCount;
						sceneZoneManager.inst.createInstCount++;

				}


				if (createRole == null) {
						return null;
				}

				// Level and quality copy across as base values. Each later stat takes the
				// original's final value as the copy's base, so modifiers active on the original
				// become part of the copy. Shield and tenacity start at 0.
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpLevel, orgRolePropIO.getBaseProp (xdRolePropSpc.enuXdRoleProp.rpLevel));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpQuality, orgRolePropIO.getBaseProp (xdRolePropSpc.enuXdRoleProp.rpQuality));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealth, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpHealth));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecv, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecv));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMana, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpMana));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpManaRecv, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpManaRecv));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttack, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAttack));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDefense, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpDefense));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefense, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefense));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblPre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDodgePre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpDodgePre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthStealPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpHealthStealPre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackCDTime, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAttackCDTime));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpSkillCDReducePre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpSkillCDReducePre));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpWalkSpeed, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpWalkSpeed));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDamageSort, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpDamageSort));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpShootAttack, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpShootAttack));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpShield, 0);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackView, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAttackView));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAlertView, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpAlertView));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpEyeView, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpEyeView));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecvPre, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecvPre));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_strength, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.epe_strength));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_agile, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.epe_agile));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_wit, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.epe_wit));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.eps_Stamina, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.eps_Stamina));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicAttack, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpMagicAttack));
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpNoAttack, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpNoAttack));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDamageReduce, orgRolePropIO.getFinalProp (xdRolePropSpc.enuXdRoleProp.rpDamageReduce));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpTenacity, 0f);

				createRole.removeAllSkill ();

				createRole.footMan.transform.localPosition = Vector3.zero;
				// The body uses the original's weapon and foot scale. The role scale uses
				// transFootManScale for transformed roles.
				createRole.setJoinZone (orgRole.useWeaponName, orgRole.FootManScale);
				createRole.setRoleScale (transRole ? orgRole.transFootManScale : orgRole.FootManScale);

				createRole.setRoleToPlayer (false);
				createRole.setLiveRole (true);
				// The camp comes from skillManLg rather than orgRole, so the copy sides with the
				// role passed as the caster.
				createRole.setRoleCamp (skillManLg.mRoleCamp);
				createRole.setHealthStyle (0);
				initDead = true;
				createRole.cycleSelfDirect ();
				initDead = false;
				
				createRole.setHealthHeadName (string.Empty);
				
				createRole.activeSelfDirect ();
				// Placed at the original's foot position. Current health is copied after setup, so
				// the copy starts at the original's current health, not full health.
				createRole.putRoleInMap (orgRole.footMan.transform.position);
				
				createRole.setFootManModuleActive (true);
				createRole.propIO.setAgeProp (xdRolePropSpc.enuXdRoleProp.rpHealth, orgRolePropIO.getAgeProp (xdRolePropSpc.enuXdRoleProp.rpHealth));
				
				createRole.propIO.propName = orgRolePropIO.propName;
				createRole.propIO.career = orgRolePropIO.career;
				createRole.propIO.race = orgRolePropIO.race;

				return createRole;

		}

		/// <summary>
		/// Mode-dependent scaling. In Explore_PK, roles with source 4 or 5 are multiplied by
		/// curWinTimes times enemyModify: 100 with 3 wins and 1.5 gives 450. Other sources and PK
		/// return the value unchanged, and every other mode returns 0.
		/// </summary>
		float _help_calc_sm_prop (int role_source, float source_value, DUType_ type)
		{
				if (type == DUType_.Explore_PK) {
						if (role_source == 4 || role_source == 5) {
								source_value *= SoBattleSys.Ins.curWinTimes * SoBattleSys.Ins.enemyModify;
								return source_value;
						} else {
								return source_value;
						}

				} else if (type == DUType_.PK) {
						return source_value;
				} else {
						return 0;
				}
		}

		//创建角色
		public xdBaseRoleLogic createRole (int mainHeroRole, int roleId, int roleLevel, float roleQuality, xdRolePropSpc.xdCampCls roleCamp, int moduleSizeSort, bool isCreateNew, ref normalRoleBase nrb)
		{
				// Same as the full overload with no extra skill id list.
				return createRole (mainHeroRole, roleId, roleLevel, roleQuality, roleCamp, moduleSizeSort, isCreateNew, ref nrb, null);
		}

		/// <summary>
		/// Builds a battle role from data chosen by mainHeroRole, gives it converted stats, skills,
		/// look and camp, then runs the creation callbacks. Returns null when no role data is found
		/// for the code.
		/// </summary>
		public xdBaseRoleLogic createRole (int mainHeroRole, int roleId, int roleLevel, float roleQuality, xdRolePropSpc.xdCampCls roleCamp, int moduleSizeSort, bool isCreateNew, ref normalRoleBase nrb, List<int> skillid)
		{

				if (lgByUseBattleScene.inst.NowDUType == DUType_.Yuanzheng) { 
				}

				xdBaseRoleLogic createRole = null;

				sceneZoneManager mgr = sceneZoneManager.inst;

				normalRoleBase nr = null;
				dotaClient doc = dotaClient.Ins;

				// Data source: 0 generated monster with configured skills and power, 1, 2 and 5
				// the caller's nrb, 3 the PVP helper, 4 the PK opponent, 6 a monster by role id, 7
				// a role with skills. Other codes give no data.
				switch (mainHeroRole)	 {
				case 0: //普通的怪物
						nr = helpFunction.createRole_and_createSkills (roleId, 1, roleLevel);

						int star = 1;

						helpFunction.cfgMonsterSkill (nr, moduleSizeSort, star, skillid);

						helpFunction.calcMonsterPower (nr, roleQuality);

						
						break;
				case 1: //-我自己
						nr = nrb;
						break;
				case 2: //-盟友

						nr = nrb;
						
						break;
				case 3: //PVP 助战
						nr = thisHelper.player;
						break;
				case 4: 
						nr = thisPKRole.player;
						break;
				case 5: //探险 PK 英雄
						
						nr = nrb;
						
						break;
				case 6:
						nr = helpFunction.create_monster_by_roleid (roleId, 1, roleLevel);
						break;
				case 7:
						nr = helpFunction.createRole_and_createSkills (roleId, 1, roleLevel);
						break;
				default:
						break;
				}


				// Writes the chosen data back to the caller for every code except 2 and 5. For a
				// generated monster nrb receives the new data, and for an unknown code it becomes
				// null.
				if (mainHeroRole!= 5 && mainHeroRole!=2)
					 nrb = nr;

				
				if (nr == null) {
						return createRole;
				}

				roleBaseData rbd = nr.prop;
				
				// Elite (2) and super (3) size sorts recompute the role's props before they are
				// read below.
				switch (moduleSizeSort) {
				case 2:
						helpFunction.calc_role_prop (nr, monster_mission_type.mmt_elite);
						break;
				case 3:
						helpFunction.calc_role_prop (nr, monster_mission_type.mmt_supper);
						break;
				}

				//根据资料说明来创建怪物
				GameObject cmd = null;
				// Looked up by name when the field is empty. initLoadedMap names its instance
				// "roleDir".
				if (!roleDir) {
						roleDir = GameObject.Find ("roleDir");
				}
				
				//首先项循环列中查询
				if (!isCreateNew) {
						xdMapZoneSpc.zoneObjectTyp onezone;
						for (int i = 0; i < mgr.recycleObjList.Count; i++) {
								onezone = mgr.recycleObjList [i];
								xdBaseRoleLogic thisrole = onezone.ftLg;
								if (onezone.obj.name.Contains (rbd.fbxName) 
										&& onezone.ftLg.mBodyReserve == false 
										&& thisrole.mRecycleFlag == true
										&& thisrole.newCreateFlag == false
										&& thisrole.isRoleDead () == true 
										) { //在回收循环当中有找到
										cmd = onezone.obj;
										createRole = cmd.transform.FindChild ("lbi").GetComponent<xdBaseRoleLogic> ();
										cmd.transform.parent = roleDir.transform;
										// The prefab is loaded again with the third argument false
										// only to copy its localScale onto the reused body.
										GameObject Body = instResBundleMgr.createObjectFromAssetBundle ("/ResourcesBundles/Role/", rbd.fbxName, false);//获取Bundle Prefeb的比例
										cmd.transform.localScale = Body.transform.localScale;
										cmd.name = rbd.fbxName + "__" + sceneZoneManager.inst.createInstCount;
										sceneZoneManager.inst.createInstCount++;
										break;
								}
						}
				}
				//再实际创建
				if (createRole == null) {
						// A fresh body takes "fbxName__count" as its root name and sits under
						// roleDir. Its logic lives on the child "lbi".
						cmd = instResBundleMgr.createObjectFromAssetBundle ("/ResourcesBundles/Role/", rbd.fbxName, true);
						cmd.name = rbd.fbxName + "__" + sceneZoneManager.inst.createInstCount;
						cmd.transform.parent = roleDir.transform;
						cmd = cmd.transform.FindChild ("lbi").gameObject;

						createRole = cmd.GetComponent<xdBaseRoleLogic> ();
						createRole.moduleName = rbd.fbxName;
						createRole.mInstId = sceneZoneManager.inst.createInstCount;
						sceneZoneManager.inst.createInstCount++;
				}
				//创建中的技能！从各方面取得数值！！
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpLevel, nr.lvl);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpQuality, rbd.quality);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealth, rbd.life);

				createRole.propIO.setAgeProp (xdRolePropSpc.enuXdRoleProp.rpHealth, rbd.life);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecv, rbd.lifeRec / 100.0f);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMana, rbd.magic);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpManaRecv, rbd.magicRec);
					
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttack, rbd.normalAttack);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDefense, rbd.phyDefense);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre, rbd.phyDefense_strike);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefense, rbd.magicDefense);
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre, rbd.magicDefense_strike);
				// critProb 500 becomes 0.2 and critValue 150 becomes 1.5.
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre, (rbd.critProb / 2500.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackDblPre, (rbd.critValue / 100.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDodgePre, (rbd.dodgeProb / 2500.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthStealPre, (rbd.lifeGet / 100.0f)); //生命窃取
				// Attack speed becomes an attack interval: 125 gives 0.8. With float division, an
				// attackSpeed of 0 yields infinity rather than an exception.
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackCDTime, (100.0f / rbd.attackSpeed));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpSkillCDReducePre, (rbd.CDReduce / 2500.0f)); //技能冷却
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpWalkSpeed, (rbd.moveSpeed / 100.0f)); //修改为每秒钟的移动速度了
				// attack_type and rat are 1-based in the data and stored 0-based, so attack_type 1
				// becomes 0.
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDamageSort, (rbd.attack_type - 1));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpShootAttack, (rbd.rat - 1)); //远近程
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpShield, (rbd.shield));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpShield, (rbd.MagicShield));
				// Ranges divide by 100: an attackRange of 350 becomes 3.5.
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAttackView, (rbd.attackRange / 100.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpAlertView, (rbd.guardRange / 100.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpEyeView, (rbd.seeRange / 100.0f));
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpHealthRecvPre, (rbd.lifeRecPer / 100.0f));

				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_strength, rbd.fStrength);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_agile, rbd.fAgile);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.epe_wit, rbd.fWit);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.eps_Stamina, rbd.fStamina);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpMagicAttack, rbd.skillAttack);
				

				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpDamageReduce, 0);
				
				createRole.propIO.setBaseProp (xdRolePropSpc.enuXdRoleProp.rpTenacity, rbd.teancity);

				createRole.propIO.setAgeProp (xdRolePropSpc.enuXdRoleProp.rpHealth, rbd.life);
				createRole.propIO.propName = nr.nickName;
				createRole.propIO.career = nr.prop.hero_career;
				createRole.propIO.race = nr.prop.race;

				// Any skills left on a reused body are removed before the skills from
				// nr.list_skill are loaded.
				createRole.removeAllSkill ();
		
			
				if (cmd) {
						xdSkillBase thisSkillLogic;
						GameObject skillPre;
						skillData oneskD = null;
						// Closed or null slots add a null to mSkillTolList, so the slot still
						// takes a place there.
						for (int k = 0; k < nr.list_skill.Count; k++) { 
								oneskD = nr.list_skill [k];
								if (oneskD != null) { 
										if (oneskD.isOpen == false) { //放入技能空白
												createRole.mSkillTolList.Add (null);
										} else {
												// The skill prefab is looked for by class name under
												// skillSetting, then under the agile, strength, wit,
												// common and boss subfolders, in that order, and the
												// first one found is used; with none, the class is taken by
												// name and keeps its own settings.
												skillPre = (GameObject)Resources.Load ("skillSetting/" + oneskD.className);
												//通过类名获取
												if (!skillPre) {
														skillPre = (GameObject)Resources.Load ("skillSetting/agileSkill/" + oneskD.className);
														if (!skillPre) {
																skillPre = (GameObject)Resources.Load ("skillSetting/strengthSkill/" + oneskD.className);
																if (!skillPre) {
																		skillPre = (GameObject)Resources.Load ("skillSetting/witSkill/" + oneskD.className); 
																		if (!skillPre) {
																				skillPre = (GameObject)Resources.Load ("skillSetting/zCommonSkill/" + oneskD.className); 
																				if (!skillPre) {
																						skillPre = (GameObject)Resources.Load ("skillSetting/bossSkill/" + oneskD.className); 
																				}
																		}
																}
														}
												}
						
												// The skill class comes from the prefab's component
												// type when a prefab was found, otherwise from
												// className. copyData then applies the prefab's
												// settings, and initSkillInner applies the slot's
												// skillData last.
												thisSkillLogic = createRole.loadSkill (skillPre ? skillPre.GetComponent<xdSkillBase> ().GetType ().Name : oneskD.className, oneskD.autoSpell, oneskD.spType);
												if (skillPre) {
														xdSkillBase skillPres = skillPre.GetComponent<xdSkillBase> ();
														if (skillPres) {
																thisSkillLogic.copyData (skillPres);
														}
												}
												thisSkillLogic.initSkillInner (oneskD);

										}
								} else {
										createRole.mSkillTolList.Add (null);
								}

						}

				}
				
				//处理外观形象
				if (createRole) {
						string weaponName = string.Empty;
						// A weapon model is taken from equipment slot 1 only for the player's own
						// hero (1), the PVP helper (3) and the PK opponent (4).
						if (mainHeroRole == 1 || mainHeroRole == 3 || mainHeroRole == 4) {
								equipBase ti = nr.list_equip [1];
								if (ti != null) {
										weaponName = ti.data.fbxName;
								}
						}
						// Size sorts 0 and 1 use the normal foot scale, 2 elite and 3 boss. Any
						// other value keeps the normal scale.
						float footManScale = footManLogic.FOOTMANBASESCALE_NORMAL;
						switch (moduleSizeSort) {
						case 0: 
								footManScale = footManLogic.FOOTMANBASESCALE_NORMAL;
								break;	
						case 1: 
								footManScale = footManLogic.FOOTMANBASESCALE_NORMAL;
								break;
						case 2:
								footManScale = footManLogic.FOOTMANBASESCALE_ELITE;
								break;
						case 3:
								footManScale = footManLogic.FOOTMANBASESCALE_BOSS;
								break;
						}
						// Once the scale is chosen, the player's own hero (1) always gets health
						// style 0, whatever size sort was passed.
						if (mainHeroRole == 1) {
								moduleSizeSort = 0;
						}
						createRole.footMan.transform.localPosition = Vector3.zero;
						createRole.setJoinZone (weaponName, footManScale);

						// Only code 1 is marked as the player and re-picks the main player. Code 7
						// is created as not live.
						createRole.setRoleToPlayer ((mainHeroRole == 1));
						if (mainHeroRole == 1)
								createRole.rechoosePlayerMainPlayer ();
						createRole.setLiveRole (mainHeroRole == 7 ? false : true);
						// Start is called directly so the behaviour's setup runs now, before the
						// camp and health style are set.
						createRole.GetComponent<roleBehaviorEvent> ().Start ();
						createRole.setRoleCamp (roleCamp);
						createRole.setHealthStyle (moduleSizeSort);
						initDead = true;
						createRole.cycleSelfDirect ();
						initDead = false;

						
						// Head names appear only for codes 1 to 5 with a nickname. A quality above
						// 0 adds a colour prefix from index quality minus 1, so quality 3 uses
						// entry 2, while quality 0 shows the bare name.
						if (mainHeroRole > 0 && mainHeroRole < 6 && nr.nickName != string.Empty) {
								if (rbd.quality > 0) {
										string headName = string.Empty + UIStringMag.inst.UI_QualityFrontColor [rbd.quality - 1] + nr.nickName;
										createRole.setHealthHeadName (headName);
								} else {
										createRole.setHealthHeadName (nr.nickName);
								}
						}
				}

				//进行角色生成后触发函数
				funcByRoleCreate onefunc = null;
				for (int i = 0; i < funcByRoleCreateList.Count; i++) {
						onefunc = funcByRoleCreateList [i];
						if (onefunc != null) {
								onefunc (createRole);
						}
				}
				return createRole;
		}
		
		/// <summary>
		/// Runs before Start, so instResBundleMgr is ready as soon as inst adds the component.
		/// </summary>
		void Awake ()
		{
				if (instResBundleMgr == null) {
						if (resourceBundleMgr.inst == null) {
								instResBundleMgr = new resourceBundleMgr ();
								resourceBundleMgr.inst = instResBundleMgr;
						} else {
								instResBundleMgr = resourceBundleMgr.inst;
						}
				}
		}
		
		// Use this for initialization
		void Start ()
		{
				// Keeps the leader's object alive across the LoadLevel calls below.
				DontDestroyOnLoad (this);
		}
		
		public void OnDestroy ()
		{
				Inst = null;
		}
		
		/// <summary>
		/// First destroys every active GameObject, which includes the one holding this leader.
		/// </summary>
		public void clearPrebObject ()
		{
				UnityEngine.Object[] gos = FindObjectsOfType (typeof(GameObject));
				
				for (int i = 0; i < gos.Length; i++) {
						if (gos [i] != null) {
								DestroyImmediate (gos [i]);
						}		
				}
				
				// Second pass covers all loaded GameObjects, inactive ones and prefab assets
				// included, because allowDestroyingAssets is true. Names containing "UI_" and the
				// listed names are kept.
				gos = Resources.FindObjectsOfTypeAll (typeof(GameObject));
				for (int i = 0; i < gos.Length; i++) {
						if (gos [i] != null && !gos [i].name.Contains ("UI_") && gos [i].name != "fzcy" && gos [i].name != "fzcy" && gos [i].name != "SceneLight" && gos [i].name != "SceneCamera" && gos [i].name != "Shpere" && gos [i].name != "Cone" && gos [i].name != "Cylinder" && gos [i].name != "Cube" && gos [i].name != "shpere" && gos [i].name != "cone" && gos [i].name != "cylinder" && gos [i].name != "cube" && gos [i].name != "HandlesGO" && gos [i].name != "torus" && gos [i].name != "PreviewMaterials") {
								UnityEngine.Object.DestroyImmediate (gos [i], true);
						}
				}
				Resources.UnloadUnusedAssets ();
				System.GC.Collect ();
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (loadState < 1) {
						return;
				}
				// Retries the loading screen setup until "LoadingCamera" exists in the loaded
				// loading scene.
				if (!LoadingSceneSet)
						startLoadingScene ();
				// StartCoroutine runs the coroutine up to its first yield within this call, so
				// async is already set when state 40 is checked below in the same frame.
				if (loadPrevWaitAge > 1f) { 
						if (loadState == 1) {
								loadState = 40;
								Resources.UnloadUnusedAssets ();
								System.GC.Collect ();
								StartCoroutine (startBattleScene ());
						} else if (loadState == 2) {
								loadState = 30;
								Resources.UnloadUnusedAssets ();
								System.GC.Collect ();
								StartCoroutine (startMainScene ());
						} else if (loadState == 3) {
								loadState = 40;
								Resources.UnloadUnusedAssets ();
								System.GC.Collect ();
								StartCoroutine (startBattleScene ());
						}
				}
				
				if (loadState == 40) {
						
						// When the battle scene finishes, the state drops to 0 and initLoadedMap
						// builds the scene. initLoadedMap may move it to 41.
						if (async != null && async.isDone) {
								if (async.isDone) {
										loadState = 0; 
										initLoadedMap ();
										
								}
								async = null;
						}
				
		
						// With no pending operation, state 40 falls back to idle.
						if (async == null && loadState == 40) {
								loadState = 0; 
						}
				} else if (loadState == 41) {
						// In state 41 the mini-map load is retried once the one-second countdown
						// runs out.
						excWaitReloadAge -= Time.deltaTime;
						if (excWaitReloadAge <= 0f) {
								initLoadedMap ();
						}
				} else if (loadState == 30) {
						loadState = 0; 
				} 
		}

	/// <summary>
	/// Destroys the leader's own object and clears Inst, so the next inst access after the main
	/// scene loads finds or builds a new leader.
	/// </summary>
	private void initMainScene(){
        	
		Destroy (transform.gameObject);
        Inst = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}
	private void initLoadedMap(){
	   	
		if (bkTexMini == null) {
            bkTexMini = (Texture)Resources.Load (finalBkTexMini);
                
			Debug.Log("null texMinmap at " + finalBkTexMini);
            // The texture load is retried up to 10 times, one second apart; after that the retries
            // end, re_login_game is called and scene setup goes on once with bkTexMini still null.
            if (bkTexMini == null) {
				if(excWaitReloadCount < 10)
				{	
					excWaitReloadCount++;
					loadState = 41;
					excWaitReloadAge = 1.0f;
					return;
				}
				else
				{
					loadState = 0;
                	dotaClient.Ins.re_login_game(true);
				}

            }else{
				loadState = 0;
			}
        }
	
        // Camera, GUI, role container and battle GUI are instantiated and renamed to fixed names.
        // createRole finds "roleDir" by that name.
        cameraGroup = (GameObject)Instantiate(Resources.Load("UI/camera"));
        cameraGroup.name = "camera";

        guiGroup = (GameObject)Instantiate(Resources.Load("UI/GUI"));
        guiGroup.name = "GUI";
        roleDir = (GameObject)Instantiate(Resources.Load("UI/roleDir"));
        roleDir.name = "roleDir";

        roleInfoGuiGroup = (GameObject)Instantiate(Resources.Load("UI/BattleGui"));
        roleInfoGuiGroup.name = "roleInfoGui";
        cameraGroup.SetActive(true);
	        //boss_arena只在 屏幕显示2个角色，不需预览
	    if(NowBattleMap.describe.Contains("boss_arena"))
	        cameraControl.inst.ignorePreview = true;       
        // myStart runs after ignorePreview is decided, so the boss_arena setting applies from the
        // start.
        cameraControl.inst.myStart();
        guiGroup.SetActive(true);
        roleDir.SetActive(true);
	    roleInfoGuiGroup.SetActive(true);
        GameObject onePlag = guiGroup.transform.FindChild("miniMapDir/XD_MiniMap").gameObject;

        // The mini-map material receives bkTexMini, which is still null when the retries in this
        // method have run out.
        onePlag.renderer.material.SetTexture("_MainTex",bkTexMini);
        
 
			//战斗模块读取出来 ！！
        sceneZoneManager.readXDEx_zk.Clear();
        // The sub-level ids are filled in before CreatBattleSceneLogic opens the map logic.
        if (NowBattleMap.sub_level_id.Count > 0)
        {
            //由于加载时间不一样，这里原完成的地图块会重新读取，现在初始先从地图中读取！！
            for (int i = 0; i < NowBattleMap.sub_level_id.Count; i++)
            {
                sceneZoneManager.readXDEx_zk.Add(NowBattleMap.sub_level_id[i]);
            }
        }

		sceneZoneManager zoneMgr = sceneZoneManager.inst;

		CreatBattleSceneLogic ();
		UI_tempRoleInfoShow roleInfoShow = UI_tempRoleInfoShow.inst;
		xdBattleUIMgr battleUIMgr = xdBattleUIMgr.inst;
	    
	}

		/// <summary>
		/// A friend helper stores 1 and any other call stores -1. Only SetHelpRoleNull and
		/// goBackMainScene return it to 0.
		/// </summary>
		public void SetIsFriend (bool isFriend)
		{
				IsFriend = -1;
				if (isFriend) {
						IsFriend = 1;
				}
		}

		public void SetHelpRole (worldPlayer helprole)
		{
				thisHelper = helprole;
		}

		public void SetHelpRoleNull ()
		{
				thisHelper = null;	
				IsFriend = 0;
		}

		public void SetPKRole (pkPlayer PKRole)
		{
				thisPKRole = PKRole;
		}

		/// <summary>
		/// A plain cast with no range check, so an int outside DUType_'s members is stored as is.
		/// </summary>
		public void SetDuType (int dutypeid)
		{
				NowDuType = (DUType_)dutypeid;
		}

		public void SetTihuanId (int id)
		{
				TihuanId = id;
		}

		public void Setshiliantype (int id)
		{
				shiliantype = id;
		}

		public void SetZYType (int id)
		{
				ZY_Type = id;
		}

		public void SetBossLav (int lav)
		{
				Boss_Lav = lav;
		}

		public void SetTrainstr (string trainstr)
		{
				TrainStr = trainstr;
		}
		public void SetIsLastMap (int va)
		{
				islastMap = va;
		}
		public void SetPkYzId (int id)
		{
				PkYzId = id;
		}

		
		//进入战斗场景
		public void loadBattleScene (mapBaseInfo thismap)
		{

				// Resets per-battle state before leaving the current scene: retry count, sub-level
				// list and creation callbacks.
				NowBattleMap = thismap;
				
				excWaitReloadCount = 0;
				sceneZoneManager.readXDEx_zk.Clear();

				//重置角色生成函数

				funcByRoleCreateList.Clear ();
				mMapName = thismap.sceneName;
				// Texture name of the form sceneName_mini. startLoadingScene later replaces it
				// with the tex/sceneLoad path.
				finalBkTexMini = mMapName + "_mini";
						
				bkTexMini = (Texture)Resources.Load (finalBkTexMini);
				// LoadingSceneSet is cleared so Update keeps trying startLoadingScene until the
				// loading screen exists.
				Application.LoadLevel ("loadingScene");
				LoadingSceneSet = false;
				
				xdFxManager.inst.destroySelf ();
				
				//如果是战斗宝宝，则需要退出战斗宝宝的训练状态
				lgTrainingMag ltm = gameObject.GetComponent<lgTrainingMag> ();
				// A training component on this object is ended before the battle starts.
				if (ltm)
						ltm.EndTrain ();
				
				startLoadingScene ();
				// State 1 with a wait age of 0 makes Update wait for CB_LoadingFinish before
				// loading mMapName.
				loadState = 1;
				loadPrevWaitAge = 0;
		}


		/// <summary>
		/// Does nothing until "LoadingCamera" exists. LoadingSceneSet stays false, so Update calls
		/// it again.
		/// </summary>
		void startLoadingScene ()
		{
				GameObject onePlag = GameObject.Find ("LoadingCamera");
				if (!onePlag) {
						return;
				}
				
				Texture bkTexLoading = null;
				// Uses the first loadPicName entry contained in the map name. With "forest" in the
				// list, any map whose name contains "forest" shows tex/sceneLoad/forest.
				for (int i = 0; i < loadPicName.Count; i++) {
						if (mMapName.Contains (loadPicName [i])) {
								bkTexLoading = (Texture)Resources.Load ("tex/sceneLoad/" + loadPicName [i]);
								break;
						}
				}

				finalBkTexMini = "tex/sceneLoad/" + mMapName + "_mini";
				
				bkTexMini = (Texture)Resources.Load (finalBkTexMini);

				if (bkTexLoading == null) {
						bkTexLoading = (Texture)Resources.Load ("tex/sceneLoad/Loading00");
				}
				// Falls back to Map_00_mini. When even that fails, re_login_game is called.
				if (bkTexMini == null) {
						finalBkTexMini = "tex/sceneLoad/Map_00_mini";
						bkTexMini = (Texture)Resources.Load (finalBkTexMini);
						if (bkTexMini == null) {
								dotaClient.Ins.re_login_game (true);
						}
       		}
				
				GameObject oneplane = onePlag.transform.FindChild ("Camera/Anchor/BGPanel/LoadingPlane").gameObject;
				
				oneplane.renderer.material.SetTexture ("_MainTex", bkTexLoading);
				
				//找到滚动条
				processLg = onePlag.transform.FindChild ("Camera/Anchor/TiaoPanel/TiaoScroll_Bar").GetComponent<loadingProcessBar> ();
				
				GameObject pans = GameObject.Find ("TishiLabel");
				UILabel tishi = pans.GetComponent<UILabel> ();
				
				// Random.Range with int bounds excludes the maximum, so the tip key is "1" to
				// "11".
				string mg = TipsMsg.GetTipsString ("Tips", string.Empty + UnityEngine.Random.Range (1, 12));
				
				tishi.text = mg;
				LoadingSceneSet = true;
				print("startLoadingScene over! ---");
		}
		
		/// <summary>
		/// Holding allowSceneActivation false stops progress at 0.9 and keeps isDone false. The
		/// loop therefore ends through the break once the scene is ready and the progress bar
		/// reports full, and only then is the scene activated.
		/// </summary>
		IEnumerator startBattleScene ()
		{
				print("startBattleScene()---");
				async = Application.LoadLevelAsync (mMapName);
				async.allowSceneActivation = false;
				
				while (!async.isDone) {
						if ((async.progress >= 0.9f && processLg.lastPrc >= 1f))break;
						yield return null;
				}
				
				async.allowSceneActivation = true;
				yield return async;

		}
		
		/// <summary>
		/// Same gated load for "mainScene". initMainScene runs right after activation is allowed
		/// and destroys this leader.
		/// </summary>
		IEnumerator startMainScene ()
		{
				async = Application.LoadLevelAsync ("mainScene");
				async.allowSceneActivation = false;
								
				while (!async.isDone) {
						if ((async.progress >= 0.9f && processLg.lastPrc >= 1f))break;
						yield return null;
				}
				
				async.allowSceneActivation = true;
				initMainScene();
				
				yield return async;				
				
		}

		//返回大厅
		public void goBackMainScene ()
		{
				// No camera group means no battle scene was built, which is treated as training
				// mode. The module teardown is then skipped.
				bool isTrainMode = false;
				if (cameraGroup != null) {

						Destroy (cameraGroup);
						Destroy (guiGroup);
						Destroy (roleDir);
						Destroy (roleInfoGuiGroup);
				}
				else {
						isTrainMode = true;
				}
				
				cameraGroup = null;
				guiGroup = null;
				roleDir = null;
				roleInfoGuiGroup = null;

				if(!isTrainMode)
				destroyModule ();
                
				Application.LoadLevel("loadingScene");
				LoadingSceneSet = false;

				// The client is told about the return before state 2 lets Update load the main
				// scene.
				dotaClient.Ins.clientReturnFromGame ();


				loadState = 2;
				loadPrevWaitAge = 0;

				IsFriend = 0;
				thisHelper = null;
				NowBattleMap = null;

        }
		
		//回到战斗场景
		public void goBackGameScene (mapBaseInfo thismap)
		{

				// Returning to a battle tears down the current battle fully, then reuses the
				// loading flow with state 3, which reloads mMapName like state 1.
				Destroy (cameraGroup);
				Destroy (guiGroup);
				Destroy (roleDir);
				Destroy (roleInfoGuiGroup);
				
				cameraGroup = null;
				guiGroup = null;
				roleDir = null;
				roleInfoGuiGroup = null;

				destroyModule ();
				NowBattleMap = thismap;
				mMapName = thismap.sceneName;
						
				Application.LoadLevel ("loadingScene");
				LoadingSceneSet = false;
						
				startLoadingScene ();
				loadState = 3;
				loadPrevWaitAge = 0;
        }
		
		
		void destroyModule ()
		{			
				// Unpauses the game and has each battle manager destroy itself, then clears static
				// role and shader references.
				MonoBehaviour[] behaviours = (MonoBehaviour[])FindObjectsOfType (typeof(MonoBehaviour));
				pauseGameMgr.pauseGame (false);              
				lgByUseBattleScene.inst.ClearBattleSceneLogic ();
				xdMapInfoBulider.inst.destroySelf ();					
				UI_tempRoleInfoShow.inst.destroySelf ();                
				xdBattleUIMgr.inst.destroySelf ();  
				xdBaseRoleBufferMgr.inst.destroySelf ();
				xdBattleUIMgr.inst.destroySelf ();	
				xdAmmoMgr.inst.destorySelf ();                
				xdFxLineStripMgr.inst.destorySelf ();
				xdAmmoHookMgr.inst.destorySelf ();
				sceneZoneManager.inst.destroySelf ();				
				cameraControl.inst.destroySelf ();
				xdMiniMapObject.MiniMapObjectList.Clear ();
				xdBattleNumberMgr.inst.destroySelf ();
				xdScene3dUI.inst.destroySelf ();
				xdSkillBuilder.inst.destroySelf (); 
				
				xdBaseRoleLogic.mainPlayer = null;
				xdBaseRoleLogic.playerMainPlayer = null;
				footManLogic.diffuseShader = null;
				footManLogic.outLineShader = null;
				footManLogic.outLineShaderNoLight = null;
				
				// Cleared so that initLoadedMap loads the mini-map texture again for the next map.
				bkTexMini = null;
				UnityEngine.Object[] gos = FindObjectsOfType (typeof(GameObject));
				// 破坏全部对象
				for (int i = 0; i < gos.Length; i++) {
						if (gos [i] != null) {
							
								// "MainGameLogic" is kept but stripped of every component except
								// Transform and this leader. Every other active object is
								// destroyed.
								if(gos [i].name == "MainGameLogic") { 
									GameObject go = (GameObject)gos[i];
									Component[] c = go.GetComponents<Component>();
									   for (int j = 0; j < c.Length; j++)
									   {	   //移除全部的脚本组件,除了Transform和这个xdBattleSceneLeader脚本
									       if(c[j].GetType() != typeof(xdBattleSceneLeader) && c[j].GetType() != typeof(Transform)) 
									           Destroy(c[j]);
									   }
								} else {
									Destroy(gos[i]);
								}
						}
				}
        }

		/// <summary>
		/// Called when the loading screen is done. The value 2 passes Update's threshold of 1,
		/// which releases the pending scene load.
		/// </summary>
		public void CB_LoadingFinish(){
			loadPrevWaitAge = 2f;
		}
}
