/*
 * Hits one target and picks the effect path by camp relation. An allied target gets goSkillEff,
 * and any other relation gets goSkillEff2. Both paths play the same two hit effects when the call
 * returns true.
 */
using UnityEngine;

public class xdSkillTong : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组
	public GameObject baofadian0Fx;
	public GameObject beijizhong0Fx;
	public GameObject beijizhong1Fx;
	
	public xdSkillTong()
    {
	}

	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillTong _cpSkb = (xdSkillTong)cpSkb;

		baofadian0Fx = _cpSkb.baofadian0Fx;
		beijizhong0Fx = _cpSkb.beijizhong0Fx;
		beijizhong1Fx = _cpSkb.beijizhong1Fx;
		
		// Turns off facing the target while shooting.
		this.setIsShootFaceTarget(false);
	}
	
	public override void startSkill()
	{
	}
	
	public override void skillShoot()
	{
		if (baofadian0Fx)
		{
            mRole.setShootFx(mRole, baofadian0Fx.name, 0);
		}
		
		// A missing or invalid target is replaced by the caster in the shared mSkillTargetLg field
		// for the rest of the cast.
		if( !mSkillTargetLg || (mSkillTargetLg && (mSkillTargetLg.isRoleDead() || mSkillTargetLg.isRealBuild() || mSkillTargetLg.mRecycleFlag)) )
		{
			mSkillTargetLg = mRole;
		}

		// The relation is read after the fallback, so a replaced target is judged as the caster.
		xdRolePropSpc.enuXdCampState dwt = mRole.checkTargetRelative(mSkillTargetLg) ;

		if(dwt == xdRolePropSpc.enuXdCampState.alliance)
		{
            bool effed = goSkillEff(mSkillTargetLg, beijizhong0Fx, null);

            if (effed && beijizhong1Fx) {  mRole.setHitFx(mSkillTargetLg, beijizhong1Fx.name, 0); }
        }
		else
		{
            bool effed = goSkillEff2(mSkillTargetLg, beijizhong0Fx, null);

            if (effed && beijizhong1Fx) { mRole.setHitFx(mSkillTargetLg, beijizhong1Fx.name, 0); }
        }
	}
	#endregion
	 

}
