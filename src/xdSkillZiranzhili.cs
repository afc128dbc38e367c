/*
 * Picks an allied centre role or the caster, plays effects and applies goSkillEff to it. It then
 * finds every role whose relation to that centre is against, within a radius of the centre.
 * goSkillEff2 is applied to each of them, and each one where it returns true is pushed away from
 * the centre's foot position by tanfeijuli. mSkillNeighbourCount records how many such roles were
 * found.
 */
using UnityEngine;
using System.Collections.Generic;

public class xdSkillZiranzhili : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组
	
	public GameObject qishouFx;
	public GameObject baofaFx;
	public GameObject baofa2Fx;
	public GameObject beijizhongFx;
	public GameObject zijibeijizhongFx;
	/// <summary>
	/// Distance handed to roleByPushBack for each role that is hit.
	/// </summary>
	public int tanfeijuli = 7;
	
	public xdSkillZiranzhili()
    {
	}
	
	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillZiranzhili _cpSkb = (xdSkillZiranzhili)cpSkb;

		qishouFx = _cpSkb.qishouFx;
		baofaFx = _cpSkb.baofaFx;
		baofa2Fx = _cpSkb.baofa2Fx;
		beijizhongFx = _cpSkb.beijizhongFx;
		zijibeijizhongFx = _cpSkb.zijibeijizhongFx;
		
		tanfeijuli = _cpSkb.tanfeijuli;
		
		this.setIsShootFaceTarget(false);
	}
	
	public override void startSkill()
	{
		if(qishouFx)
		{
			mRole.setShootFx(mRole,qishouFx.name, 0); 
		}
	}
	
	public override void skillShoot()
	{
		if (baofaFx) { mRole.setShootFx(mRole, baofaFx.name, 0); }


		xdBaseRoleLogic tgLg = null;
		
		if( mSkillTargetLg && !mSkillTargetLg.isRoleDead() && !mSkillTargetLg.mRecycleFlag && !mSkillTargetLg.isRealBuild() )
		{
			tgLg = mSkillTargetLg;	
		}
		else
		{
			tgLg = mRole;
		}

		if (!tgLg) 
		{
			tgLg = mRole;
		}
		
		// The relation is tested against mSkillTargetLg. Any result other than alliance makes the
		// caster the centre.
		xdRolePropSpc.enuXdCampState dwt = mRole.checkTargetRelative(mSkillTargetLg) ;

		if(  dwt != xdRolePropSpc.enuXdCampState.alliance )
		{
			tgLg = mRole;
		}

		if(baofa2Fx){ tgLg.setHitFxNoBind(tgLg, baofa2Fx.name , 0); }

        bool effed = goSkillEff(tgLg, zijibeijizhongFx, null);

		List<xdMapZoneSpc.zoneObjectTyp> rbObjList = sceneZoneManager.inst.zoneRBObjList;
		xdMapZoneSpc.zoneObjectTyp tpzRBObj;
		xdBaseRoleLogic rbObjLg;

        float radius = skillEffectRange[0];

		// lgList is shared across skills' casts, so it is cleared before the search.
		lgList.Clear();
		
		for (int i=0; i<rbObjList.Count; i++)
		{
		    tpzRBObj = rbObjList[i];
		    rbObjLg = tpzRBObj.ftLg;
			
			// Only roles whose relation to tgLg is against are kept; tgLg's allies are neither hit
			// nor pushed.
			if(! rbObjLg || rbObjLg.isRoleDead() || rbObjLg.mRecycleFlag || rbObjLg.isRealBuild() || rbObjLg.checkTargetRelative(tgLg) != xdRolePropSpc.enuXdCampState.against) { continue; }
			
		    if (tgLg.isViewWithTargetGrid(rbObjLg.selfInZone, tgLg.selfInZone, radius ) && goSkillConfirmEffectRelative(rbObjLg))
		    {
				lgList.Add( rbObjLg);
		    }
		}
		
		mSkillNeighbourCount = lgList.Count;
		
		for (int i=0; i<lgList.Count; i++)
		{
			xdBaseRoleLogic lgCur =  lgList[i] ;
			
			if(lgCur != null)
			{
                effed =goSkillEff2(lgCur, beijizhongFx, null);
				
				if(effed)
				{
					// Pushes from the centre's position outward, by tanfeijuli.
					roleByPushBack(null, lgCur , tgLg.footMan.transform.position , tanfeijuli );
				}
			}
		}
	}
	#endregion
	 
	
}
