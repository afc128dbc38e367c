/*
 * Fires ammo at the nearest roles around the caster. skillShoot applies the effect to the caster
 * first. It then collects every live, non-building role in the zone list within range, sorts them
 * by distance and launches one ammo at each of the first tgCount of them. Each ammo carries a
 * zero-damage info, and onAmmoHit applies the skill effect to the ammo's target. The three lists
 * are fields reused across casts and cleared at each shot.
 */
using UnityEngine;
using System.Collections.Generic;

public class xdSkillSiwanmaichong : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组

	public GameObject shootAmmo;
	public GameObject qishouFx0;
	public GameObject qishouFx1;
	public GameObject baofaFx0;
	public GameObject baofaFx1;
	public GameObject beiJiZhongFx0;

	/// <summary>
	/// Passed as the speed argument of every ammo launched.
	/// </summary>
	public float jianFeiSuDu = 10.0f;

	private List<xdBaseRoleLogic> validLgList = new List<xdBaseRoleLogic>(0);
	private List<xdBaseRoleLogic> distSqrLgList = new List<xdBaseRoleLogic>(0);
	private List<float> distSqrList = new List<float>(0);
	
	public xdSkillSiwanmaichong()
    {
	}
    
    //--------------------
    public override void onCopyData(xdSkillBase cpSkb)
    {
		xdSkillSiwanmaichong _cpSkb = (xdSkillSiwanmaichong)cpSkb;
		
		shootAmmo = _cpSkb.shootAmmo;
		qishouFx0 = _cpSkb.qishouFx0;
		qishouFx1 = _cpSkb.qishouFx1;
		
		baofaFx0 = _cpSkb.baofaFx0;
		baofaFx1 = _cpSkb.baofaFx1;
		beiJiZhongFx0 = _cpSkb.beiJiZhongFx0;
		
		jianFeiSuDu = _cpSkb.jianFeiSuDu;
		
		// Copying data also turns off facing the target while shooting.
		this.setIsShootFaceTarget(false);
	}
	
	public override void startSkill()
	{
		if(qishouFx0)
		{
			mRole.setHitFx(mRole, qishouFx0.name, 0); 
		}

        if (qishouFx1) { mRole.setHitFx(mRole, qishouFx1.name, 1); } 
    }
	
	public override void skillShoot()
	{
		if (baofaFx0) { mRole.setHitFx(mRole, baofaFx0.name, 0); }
		if (baofaFx1) { mRole.setHitFx(mRole, baofaFx1.name, 1); }
		
		// Without an ammo prefab, only the burst effects play; the self effect and the search are
		// skipped.
		if(!shootAmmo ) { return; }
		
        goSkillEff(mRole, beiJiZhongFx0, null);
		
		validLgList.Clear();
		distSqrList.Clear();
		distSqrLgList.Clear();
		
		// The count is range[1] plus one per quality step, plus one if xdSkillbdSiwangqixi is
		// above quality 3. A value of 2 at quality 3 gives 4, or 5 with that skill.
		int tgCount = (int)skillEffectRange[1] + (skTpl.quality-1);
        float radius = skillEffectRange[0];

        xdSkillBase dobrSkill = mRole.getModuleNameInAllSkill("xdSkillbdSiwangqixi");
        if (dobrSkill != null && dobrSkill.skTpl.quality > 3)
        {
            tgCount++;
        }


		{
			List<xdMapZoneSpc.zoneObjectTyp> rbObjList = sceneZoneManager.inst.zoneRBObjList;
			
			for (int i=0; i<rbObjList.Count; i++)
			{
			    xdMapZoneSpc.zoneObjectTyp tpzRBObj = rbObjList[i];
			    xdBaseRoleLogic rbObjLg = tpzRBObj.ftLg;
				
				// Skips the caster's own zone entry, so it never fires at itself.
				if(! rbObjLg || rbObjLg.isRoleDead() || rbObjLg.mRecycleFlag || rbObjLg.isRealBuild() || tpzRBObj == mRole.selfInZone ) { continue; }
				
			    if (mRole.isViewWithTargetGrid(rbObjLg.selfInZone, mRole.selfInZone, radius ) )
			    {
					validLgList.Add(rbObjLg);
			    }
			}
		}
		
		for (int i=0; i<validLgList.Count; i++)
		{
			xdBaseRoleLogic lgCam = validLgList[i];
			Vector3 dv =  lgCam.footMan.transform.position - mRole.footMan.transform.position;
			// The plain distance is stored; sorting by it gives the same order squared distance
			// would.
			float fSqrCur = dv.magnitude;

			// This is an insertion sort. A role goes before the first stored distance it is
			// strictly smaller than, or else at the end, so ties keep their discovery order. Both
			// lists stay aligned index by index.
			if(distSqrList.Count < 1)
			{
				distSqrList.Add(fSqrCur);
				distSqrLgList.Add(lgCam);
			}
			else 
			{
				bool addOne = false;
				
				for (int j=0; j<distSqrList.Count; j++)
				{
					float fSqrSaved = distSqrList[j];
					
					if (fSqrCur < fSqrSaved)
					{
						distSqrList.Insert(j, fSqrCur) ;
						distSqrLgList.Insert(j, lgCam);
						addOne = true;
						break;
					}
				}
				
				if(! addOne)
				{
					distSqrList.Add(fSqrCur   ) ;
					distSqrLgList.Add( lgCam );
				}
			}
		}

		// The damage info is zeroed; the real effect is applied in onAmmoHit.
		xdRolePropSpc.xdDamageInfo di ;

        di.damage = 0;
        di.type2 = xdRolePropSpc.xdDamageTyp.normal;
        di.type = xdRolePropSpc.xdDamageTyp.normal;
        di.attackType = xdRolePropSpc.xdDamageAttackTyp.physical;

        // Stops at the smaller of the target count and the number of roles found.
        for (int i=0; i<tgCount && i < distSqrLgList.Count; i++)
		{
			xdAmmo shotAmmo = xdAmmoMgr.inst.giveMeAmmoHitEnemy(mRole, distSqrLgList[i] , shootAmmo.name, null, jianFeiSuDu, di,  new xdAmmo.notifyAmmoHitMeHandle(onAmmoHit));
			
			shotAmmo.avgSpeed = true;
		}
	}
	
	/// <summary>
	/// Uses the ammo's stored target, so the effect lands on the role the ammo was aimed at.
	/// </summary>
	private void onAmmoHit( xdAmmo hitAmmo , xdBaseRoleLogic whoHitMe , bool isPlayFx )
	{
        goSkillEff(hitAmmo.targetLg, beiJiZhongFx0, null);
    }
	#endregion
	 

}
