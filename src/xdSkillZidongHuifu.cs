/*
 * Picks an allied centre role, falling back to the caster. It then collects every live,
 * non-building role within a radius of that centre that passes goSkillConfirmEffectRelative, and
 * applies goSkillEff to each one. HIT_A plays on those where the call returns true. The caster's
 * xdSkillbdZuxianjuangu skill can enlarge the radius.
 */
using UnityEngine;
using System.Collections.Generic;

public class xdSkillZidongHuifu : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组

	public GameObject commonFx;
	public GameObject baofaFx0;
	public GameObject baofaFx1;
	public GameObject HIT_A = null;

	//--------------------
	public xdSkillZidongHuifu()
    {
	}
	
	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillZidongHuifu _cpSkb = (xdSkillZidongHuifu)cpSkb;

		HIT_A = _cpSkb.HIT_A;
		commonFx = _cpSkb.commonFx;
		baofaFx0 = _cpSkb.baofaFx0;
		baofaFx1 = _cpSkb.baofaFx1;
	}

    public override void startSkill()
	{
	}
	
	public override void skillShoot()
	{
		if (commonFx) { mRole.setHitFxNoBind(mRole, commonFx.name, 1); }
		if (baofaFx0) { mRole.setShootFx(mRole, baofaFx0.name, 0); }
		
		// The target is replaced by the caster if missing or invalid, and again if not allied.
		// After this, mSkillTargetLg is an ally or the caster.
		if( ! mSkillTargetLg || (mSkillTargetLg && (mSkillTargetLg.isRoleDead() || mSkillTargetLg.isRealBuild() || mSkillTargetLg.mRecycleFlag)) )
		{
			mSkillTargetLg = mRole;
		}

		xdRolePropSpc.enuXdCampState dwt = mRole.checkTargetRelative(mSkillTargetLg) ;

		if(dwt != xdRolePropSpc.enuXdCampState.alliance )
		{
			mSkillTargetLg = mRole;
		}

        
		
		if(baofaFx1)
		{
			mRole.setHitFx(mSkillTargetLg, baofaFx1.name, 0);
		}
		
		bool effed;
		
		// Heal radius; the passive raises it by a percentage, e.g. (10 + 5*1 + 20*0) * 0.01 = 0.15,
		// so 15% more at level 2, quality 1.
		float cs = skillEffectRange[0];
		
		xdSkillBase dobrSkill =  mRole.getModuleNameInAllSkill("xdSkillbdZuxianjuangu");
		
		if(dobrSkill != null)
		{
			// The base, per-quality and per-level percentages come from range slots 8, 9 and 10 of
			// the other skill.
			cs += cs * (dobrSkill.skillEffectRange[8] + dobrSkill.skillEffectRange[10] * (dobrSkill.skTpl.lvl - 1) + dobrSkill.skillEffectRange[9] * (dobrSkill.skTpl.quality-1) ) * 0.01f;
		}
		
		{
			List<xdMapZoneSpc.zoneObjectTyp> rbObjList = sceneZoneManager.inst.zoneRBObjList;
			
			// lgList is shared, so it is cleared before each search.
			lgList.Clear();
			
			for (int i=0; i<rbObjList.Count; i++)
			{
			    xdMapZoneSpc.zoneObjectTyp tpzRBObj = rbObjList[i];
			    xdBaseRoleLogic rbObjLg = tpzRBObj.ftLg;
				
				if(! rbObjLg || rbObjLg.isRoleDead() || rbObjLg.mRecycleFlag || rbObjLg.isRealBuild() ) { continue; }
				
			    // Distance is measured from the chosen centre, not the caster, so the area follows
			    // the ally.
			    if (mSkillTargetLg.isViewWithTargetGrid(rbObjLg.selfInZone, mSkillTargetLg.selfInZone, cs ) && goSkillConfirmEffectRelative(rbObjLg))
			    {
					lgList.Add( rbObjLg);
			    }
			}
		}
		
		// Set before the loop, so it counts every role found even if some effects fail.
		mSkillNeighbourCount = lgList.Count;
		
		for (int i=0; i<lgList.Count; i++)
		{
			xdBaseRoleLogic lgCur =  lgList[i] ;
			
			if(lgCur != null)
			{
                effed = goSkillEff(lgCur, null, null);

				if(effed && HIT_A != null)
				{
					mRole.setHitFxNoBind(lgCur, HIT_A.name, 1);
				}
				
			}
			
			
		}
	}

	public override void cancelSkill()
	{

	}
	#endregion
    public override bool skillShootUpdate()
    {
        return false;
    }

}
