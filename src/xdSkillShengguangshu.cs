/*
 * Plays a start effect when the skill begins. When the skill fires, it applies goSkillEff to an
 * allied target, or else to the caster, and plays two hit effects on that role when the call
 * returns true. A second branch runs only when the caster owns xdSkillbdAnyingxingtai and the
 * template class name matches. It rewrites the first entry of spell2EffList as fixed damage and
 * applies goSkillEff2.
 */
using UnityEngine;

public class xdSkillShengguangshu : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组

	public GameObject qishouFx;
	public GameObject baofaFx;
	public GameObject beijizhongFx;
	
	public GameObject beijizhong2Fx;
	
	
	public xdSkillShengguangshu()
    {
	}
	
	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillShengguangshu _cpSkb = (xdSkillShengguangshu)cpSkb;
		
		qishouFx = _cpSkb.qishouFx;
		baofaFx = _cpSkb.baofaFx;
        beijizhongFx = _cpSkb.beijizhongFx;
        
        beijizhong2Fx = _cpSkb.beijizhong2Fx;
    } 

    public override void startSkill()
    {
		if(qishouFx)
		{
			mRole.setShootFx( mRole ,qishouFx.name , 0);
		}
	}
	
	public override void skillShoot()
	{
		if (baofaFx) {  mRole.setShootFx(mRole, baofaFx.name, 0); }

		xdBaseRoleLogic tgLg = null;
		
		// The target is kept only if it is live, is not a real building and is not flagged for
		// recycling.
		if( mSkillTargetLg && !mSkillTargetLg.isRoleDead() && !mSkillTargetLg.isRealBuild() && !mSkillTargetLg.mRecycleFlag  )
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
		
		// The relation is checked against mSkillTargetLg, not tgLg. Any result other than alliance
		// sends the effect to the caster.
		xdRolePropSpc.enuXdCampState dwt = mRole.checkTargetRelative(mSkillTargetLg) ;

		if(  dwt != xdRolePropSpc.enuXdCampState.alliance )
		{
			tgLg = mRole;
		}

        bool effed = goSkillEff(tgLg, null, null);
		
		if(effed)
		{
			if(beijizhongFx){ mRole.setHitFx(tgLg, beijizhongFx.name, 0); }
			if(beijizhong2Fx){ mRole.setHitFx(tgLg, beijizhong2Fx.name , 1); }
		}

		// hard code 战士【霸刀】-【暗影形态】改变了 【致命圣光】 伤害的计算，百分比伤害 -> 固定伤害
		xdSkillBase dobrSkill = mRole.getModuleNameInAllSkill("xdSkillbdAnyingxingtai");
		if( dobrSkill!=null &&  skTpl.className == "xdSkillBozang" )
		{
			// The effect object is changed in place, so the new settings stay on it for later
			// casts.
			xdSkillEffect bugEffect = this.spell2EffList[0];

			bugEffect.effAddSub = xdSkillNpc.skillEffAddSubTyp.seasDamage;

			// Level 3, quality 2 gives 40 + 2*10 + 1*200 = 260.
			bugEffect.addSubOpParam1 = 40.0f + (dobrSkill.skTpl.lvl - 1 )* 10 + (dobrSkill.skTpl.quality-1) * 200;

            goSkillEff2(tgLg, null, null);
        }
	}
	
	public override void cancelSkill()
	{

    }
	#endregion
	 

}
