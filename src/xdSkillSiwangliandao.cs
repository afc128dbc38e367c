/*
 * Hits the target now, then again after a delay. skillShoot applies the first hit, sets the delay
 * and turns on skillShootExUpdate, which counts down and applies the second round with
 * goSkillEff2Count. initSkill gives each direct-type effect in spell2EffList the function
 * effectLiandao, which scales damage by the target's missing health. A callback on the target's
 * pre-death list moves hitTarget into hitTargetBack if the target dies first. That skips the
 * second hit but still lets the callback be removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class xdSkillSiwangliandao : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组
	public GameObject baofaFx;
	public GameObject beijizhongFx;
	public GameObject beijizhong2Fx;
	public GameObject beijizhong2_1Fx;
	
	/// <summary>
	/// Seconds left before the second hit. It is set in skillShoot and lowered by Time.deltaTime
	/// each update.
	/// </summary>
	private float goInSecondHitAge = 0.0f;
	private xdBaseRoleLogic hitTarget = null;
		
	/// <summary>
	/// Kept only so the callback can still be unregistered after targetPrevDead has cleared
	/// hitTarget.
	/// </summary>
	private xdBaseRoleLogic hitTargetBack = null;
	
	public xdSkillSiwangliandao()
    {
	}
	
	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillSiwangliandao _cpSkb = (xdSkillSiwangliandao)cpSkb;

		baofaFx = _cpSkb.baofaFx;
		beijizhongFx = _cpSkb.beijizhongFx;
		beijizhong2Fx = _cpSkb.beijizhong2Fx;
		beijizhong2_1Fx = _cpSkb.beijizhong2_1Fx;
	}

    public override void initSkill()
    {
		for (int i=0; i<spell2EffList.Count; i++)
		{
			xdSkillEffect effCur = spell2EffList[i] ;

			if (effCur.effTplIf.sf_Type ==  skillEffect_functionType.sft_direct ) 
			{
				effCur.func = new xdSkillEffect.funcEffectByHurt( effectLiandao );
			}
		}
	}
	
	public override void startSkill()
	{
	}
	
	public override void skillShoot()
	{
		if (baofaFx) {  mRole.setHitFx(mRole, baofaFx.name, 0); }
		
		if(!mSkillTargetLg || mSkillTargetLg.isRoleDead() || mSkillTargetLg.mRecycleFlag || mSkillTargetLg.isRealBuild() ) { return; }

        bool effed = goSkillEff(mSkillTargetLg, beijizhongFx, null);
		
		// Range values 1.0 and 0.5 at quality 2 give 1.0 + 0.5*2 = 2.0 seconds.
		goInSecondHitAge = skillEffectRange[0] + skillEffectRange[1] * skTpl.quality ;
		
		setIsSkillShootExUpdate(true);
		
		// Lets targetPrevDead clear hitTarget before the target dies, so the delayed hit finds
		// nothing to strike.
		mSkillTargetLg.nXzFuncByPrevDeadList.Add( new xdBaseRoleLogic.funcByPrevDead(targetPrevDead) );

		hitTarget = mSkillTargetLg;
		
		hitTargetBack = null;
	}

	private bool targetPrevDead( xdBaseRoleLogic whoDead , bool nowBesureDead )
	{
		hitTargetBack = hitTarget;

		hitTarget = null;
		
		// Passes the incoming flag back unchanged.
		return nowBesureDead;
	}
	
	public  override void skillShootExUpdate()
    {
		goInSecondHitAge -= Time.deltaTime;
		
		if(goInSecondHitAge <= 0.0f )
		{
			setIsSkillShootExUpdate(false);
			
			if(hitTarget != null )
			{
                // A quality above 4 on xdSkillbdSiwangqixi adds one more goSkillEff2Count call
                // with arguments 1 and 2.
                bool effed = goSkillEff2Count(hitTarget, beijizhong2Fx, null, 0, 1);
                if (effed && beijizhong2_1Fx && hitTarget) {

                    hitTarget.setHitFx(hitTarget, beijizhong2_1Fx.name, 0);
                    
                }

                xdSkillBase dobrSkill = mRole.getModuleNameInAllSkill("xdSkillbdSiwangqixi");
                if (dobrSkill != null && dobrSkill.skTpl.quality > 4)
                {
                    goSkillEff2Count(hitTarget, null, null, 1, 2);
                }

            }

			if(hitTarget)
			{
				// A new delegate built from the same instance and method compares equal to the
				// stored one, so Remove finds the registered entry.
				hitTarget.nXzFuncByPrevDeadList.Remove( new xdBaseRoleLogic.funcByPrevDead(targetPrevDead) );
				hitTarget = null;
			}
			else if(hitTargetBack)
			{
				// The target died during the delay, so the callback is removed from the role kept
				// in hitTargetBack.
				hitTargetBack.nXzFuncByPrevDeadList.Remove( new xdBaseRoleLogic.funcByPrevDead(targetPrevDead) );
				hitTargetBack = null;
			}
		}
	}
	
    
    
    public xdRolePropSpc.xdDamageInfo effectLiandao(xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHit, roleBehaviorEventInner rbf, xdRolePropSpc.xdDamageInfo di )
    {
		
		float mxhealth = hitWho.propIO.getFinalProp( xdRolePropSpc.enuXdRoleProp.rpHealth );
		float curhelath = hitWho.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth  ); 
		
		// The health fraction is clamped to 0..1 and inverted. A target at 300 of 1200 health
		// takes 0.75 of the damage, and one at full health takes none.
		float per = curhelath / mxhealth;
		
		if(per > 1.0f) { per = 1.0f; }
		if(per < 0.0f) { per = 0.0f; }
		
		per = 1.0f - per;
		
		di.damage = di.damage * per;

        return di;
    }
	
	public override void cancelSkill()
	{
    }
	
	#endregion
	
}
