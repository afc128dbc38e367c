/*
 * Pools pickup items and lets roles collect them. appleDropItemObject reuses a free item from the
 * same prefab name or loads and instantiates a new one under a shared root, then places it and
 * calls apply to choose its skill and start its idle effect. Each frame the item numbered 1 steps
 * a round-robin over the pool, running updateProcess on in-use items; a pickup fires the skill,
 * calls onDropUp and frees the item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class xdDropItemLogic : MonoBehaviour {

	/// <summary>
	/// Pool of every spawned item; each item's refreshId equals its position plus one.
	/// </summary>
	static private List<xdDropItemLogic> dropItemList;
	static private GameObject tolDropItemDir;
	static private int runningRefreshId = 0;

	static public xdDropItemLogic appleDropItemObject(string _moduleName, Vector3 pos)
	{
		// The pool is rebuilt on first use and after it empties; the root object is created only
		// if none exists.
		if(dropItemList == null)
		{
			dropItemList = new List<xdDropItemLogic>();
			runningRefreshId = 0;

			if(tolDropItemDir == null)
			{
				tolDropItemDir = new GameObject("DropItemDir");
				tolDropItemDir.transform.localPosition = Vector3.zero;
				tolDropItemDir.transform.localRotation = Quaternion.identity;
			}
		}

		xdDropItemLogic retLogic = null;

		for(int i=0; i<dropItemList.Count; i++)
		{
			xdDropItemLogic logic = dropItemList[i];

			if(logic.used < 1 && logic.moduleName == _moduleName)
			{
				retLogic = logic;
				break;
			}
		}

		if(retLogic == null)
		{
			GameObject go = (GameObject)Resources.Load("role/dropItem/"+_moduleName, typeof(GameObject) );
			
			retLogic = ( (GameObject)GameObject.Instantiate(go) ).GetComponent<xdDropItemLogic>();

			retLogic.transform.parent = tolDropItemDir.transform;

			dropItemList.Add(retLogic);
			// refreshId is the 1-based position in the pool, so the first item gets 1.
			retLogic.refreshId = dropItemList.Count;
			retLogic.moduleName = _moduleName;
		}

		// Position is set before apply because apply places the effect at transform.position; the
		// root sits at the origin with no rotation and default scale, so local and world positions
		// match.
		if(retLogic != null)
		{
			retLogic.gameObject.transform.localPosition = pos;
			retLogic.gameObject.transform.localRotation = Quaternion.identity;
			retLogic.apply();
		}

		return retLogic;
	}
	
	void Update ()
	{
		// Only the item numbered 1 runs the scan, so the pool is stepped once per frame.
		if(refreshId != 1)
			return;

		// Each step advances the cursor, and free items pass it on to the next slot. With four
		// items where only 1 and 4 are in use and the cursor at 0, the steps reach item 1, then 4,
		// then wrap to 1.
		for(int i=0; i<3 && i<dropItemList.Count; i++)
		{
			runningRefreshId++;

			if(runningRefreshId > dropItemList.Count)
				runningRefreshId = 1;

			int index = 0;
			int count = 1;

			while(index < dropItemList.Count)
			{
				xdDropItemLogic logic = dropItemList[index];

				if(logic.refreshId == runningRefreshId)
				{
					if(logic.used > 0)
					{
						logic.updateProcess();
						break;
					}
					else
					{
						if(count < dropItemList.Count)
						{
							runningRefreshId++;
							
							if(runningRefreshId > dropItemList.Count)
								runningRefreshId = 1;
						}
					}
				}

				index++;
				count++;
			}
		}
	}
	
	/// <summary>
	/// 0 accepts allies of the main player, 1 enemies, 3 only playerMainPlayer; any other value
	/// skips the camp filter.
	/// </summary>
	public int itemCanGiveUpSort;
	public int skillId;

	[HideInInspector] public int refreshId;
	/// <summary>
	/// 1 while placed and waiting, 0 once picked up, which frees it for reuse.
	/// </summary>
	[HideInInspector] public int used;

	public GameObject itemFx;
	public GameObject getItemFx;
	[HideInInspector] public string moduleName = string.Empty;
	[HideInInspector] public xdMapZoneSpc.xdFx itemFxFx;

	[HideInInspector] public xdSkillBase dropSkill;
	public string dropUpSkillName = string.Empty;

	public float testR = 3f;

	public float itemSize = 1f;

	void Start ()
	{
	}

	public void OnDestroy()
	{
		itemFxFx = null;
		dropSkill = null;

		// Removes this item from the pool, numbers the rest by their new positions, and drops the
		// list once it is empty, so the next drop rebuilds the pool.
		if(dropItemList == null)
			return;

		for(int i=0; i<dropItemList.Count; i++)
		{
			xdDropItemLogic logic = dropItemList[i];

			if(logic == this)
			{
				dropItemList.Remove(logic);
				break;
			}
		}
		for(int i=0; i<dropItemList.Count; i++)
			dropItemList[i].refreshId = i + 1;

		if(dropItemList.Count < 1)
		{
			dropItemList = null;
		}
	}

	/// <summary>
	/// Uses the main player's skill named dropUpSkillName, or else builds one for skillId at the
	/// quality and level of the player's first skill, which must then exist.
	/// </summary>
	public void apply()
	{
		used = 1;

		dropSkill = null;

		if(xdBaseRoleLogic.mainPlayer)
		{
			dropSkill = xdBaseRoleLogic.mainPlayer.getModuleNameInAllSkill(dropUpSkillName);

			if(dropSkill == null)
			{
				xdSkillBase sklg = xdBaseRoleLogic.mainPlayer.mSkillList[0];
				dropSkill = xdSkillBase.gCreateDynamicWenZhangSkill(xdBaseRoleLogic.mainPlayer, skillId, sklg.skTpl.quality, sklg.skTpl.lvl);
			}
		}

		if(itemFx != null)
		{
			itemFxFx = xdMapZoneSpc.xdFx.applyFx(itemFx.name,
				null,
				null,
				transform.position,
				new Vector3(itemSize, itemSize, itemSize),
				Quaternion.identity,
				true, 1);

			itemFxFx.setLoopPlay(-1);
		}
	}

	/// <summary>
	/// The first listed role that is alive, not recycled, not isRealBuild, passes the camp filter
	/// and is within testR picks the item up; the loop then stops.
	/// </summary>
	public void updateProcess()
	{
		List<xdMapZoneSpc.zoneObjectTyp> tl = sceneZoneManager.inst.zoneRBObjList;

		for(int i=0; i<tl.Count; i++)
		{
			xdMapZoneSpc.zoneObjectTyp zb = tl[i];

			xdBaseRoleLogic hit = zb.ftLg;

			if(!hit)
				continue;

			if(hit.isRoleDead() || hit.mRecycleFlag || hit.isRealBuild())
				continue;

			if(itemCanGiveUpSort == 0)
			{
				if(hit.checkTargetRelative(xdBaseRoleLogic.mainPlayer) != xdRolePropSpc.enuXdCampState.alliance)
					continue;
			}
			else if(itemCanGiveUpSort == 1)
			{
				if(hit.checkTargetRelative(xdBaseRoleLogic.mainPlayer) != xdRolePropSpc.enuXdCampState.against)
					continue;
			}
			else if (itemCanGiveUpSort == 3)
			{
				if(hit != xdBaseRoleLogic.playerMainPlayer)
					continue;
			}

			if(xdSkillBase.isInCycle(hit,
				transform.position,
				testR) == false)
			{
				continue;
			}

			used = 0;
			if(itemFxFx != null)
			{
				itemFxFx.closeFxInner();
				itemFxFx = null;
			}

			onDropUpInner(hit);

			if(getItemFx != null)
			{
				xdMapZoneSpc.xdFx tmpFx = xdMapZoneSpc.xdFx.applyFx(getItemFx.name,
					null,
					null,
					transform.position,
					new Vector3(itemSize, itemSize, itemSize),
					Quaternion.identity,
					true, 1);
			}

			break;
		}
	}

	public void onDropUpInner(xdBaseRoleLogic dropUpLg)
	{
		if(dropSkill != null)
		{
			dropSkill.mSkillTargetLg = dropUpLg;
			dropSkill.skillShoot();
		}

		onDropUp();
	}

	public virtual void onDropUp()
	{
	}

	
}
