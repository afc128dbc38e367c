/*
 * Plays cast effects on the caster at start, then on shoot applies the skill's effects to the
 * single chosen target with HIT_A as the hit effect. Before that, it switches the first spell1
 * effect to damage over time when a passive skill of high enough quality is present.
 */
using UnityEngine;

public class xdSkillChanrao : xdSkillBase
{
	public GameObject commonFx;									// 通用释放尾焰

	public GameObject FX_BF_A;									// 释放
	public GameObject FX_BF_M;
	public GameObject HIT_A;
	
	public override void onCopyData( xdSkillBase cpSkb )
	{
		xdSkillChanrao skm = (xdSkillChanrao)cpSkb;
		commonFx = skm.commonFx;

		FX_BF_A = skm.FX_BF_A;
		FX_BF_M = skm.FX_BF_M;
		HIT_A = skm.HIT_A;
	}

	public override void startSkill()
	{
		if( commonFx )
		{
			mRole.setHitFx( mRole, commonFx.name );
		}

		if( FX_BF_A )
		{
			mRole.setHitFx( mRole, FX_BF_A.name );
		}
	}
	
	public override void skillShoot()
	{
		if( FX_BF_M != null ) {
			mRole.setShootFx( mRole, FX_BF_M.name );
		}

		// Dead, building or recycled targets get no effect, though the shoot effect above has
		// already played.
		if( mSkillTargetLg == null || mSkillTargetLg.isRoleDead() || mSkillTargetLg.isRealBuild() || mSkillTargetLg.mRecycleFlag )
			return;


		// 张弛有度
		xdSkillBase skill;
		skill = mRole.getModuleNameInAllSkill("xdSkillbdZiranzhangwo");
		// At quality 3 or more, the first spell1 effect object is rewritten in place to a
		// dot-damage add-sub with parameter 0.1.
		if( skill != null && skill.skTpl.quality > 2 ) {
			xdSkillEffect effGo;
			effGo = spell1EffList[0];
			effGo.effAddSub = xdSkillNpc.skillEffAddSubTyp.seasDotDamage;
			effGo.addSubOpParam1 = 0.1f;
		}

		goSkillEff(mSkillTargetLg, HIT_A, null);
	}
	public override void cancelSkill()
	{
	}
	public override bool skillShootUpdate() 
	{
		return false;
	}
}
