/*
 * Places roles around the caster one at a time across update ticks. skillShoot sets how many to
 * place and the interval between them, then turns on skillShootExUpdate. At each interval, that
 * method calls goSkillEff on the caster. When it returns true, it places a role with
 * doPutSummRoleAround and gives it base stats taken from the caster. Each attempt counts toward
 * the total whether or not the effect succeeds, and updating turns itself off once the count is
 * reached.
 */
using UnityEngine;

public class xdSkillZhaohuanshuren : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组
	public GameObject baofaFx;
	public GameObject beijizhongFx;
	
	/// <summary>
	/// Interval between placements, and below it the time gathered since the last one.
	/// </summary>
	private float chushengjiangeTime = 0f;
	private float chushengjiangeAge = 0f;

	private int summCount = 0;
	private int curSummCount = 0;

	/// <summary>
	/// initSkill sets this to 1 and copies it into every effect of spell1EffList.
	/// </summary>
	private int lastRoleQuality = 0;

	public xdSkillZhaohuanshuren()
    {
	}

	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillZhaohuanshuren _cpSkb = (xdSkillZhaohuanshuren)cpSkb;

		baofaFx = _cpSkb.baofaFx;
        beijizhongFx = _cpSkb.beijizhongFx;
    }

    public override void initSkill()
	{
		lastRoleQuality = 1;

		for(int i=0; i<spell1EffList.Count; i++)
		{
			xdSkillEffect effCur = spell1EffList[i] ;

			effCur.mObtainSummLevel = lastRoleQuality ;
		}
	}

    public override void startSkill()
	{
	}
	
	public override void skillShoot()
	{
		if (baofaFx) {  mRole.setShootFx(mRole, baofaFx.name, 0); }
		
		curSummCount = 0;
		
		// Range values 2 and 1 at quality 3 give 2 + 1*3 = 5 placements.
		summCount = (int)skillEffectRange[0] + (int)skillEffectRange[1] * skTpl.quality ;
		// The age starts equal to the interval, so the first placement happens on the first
		// update.
		chushengjiangeAge = chushengjiangeTime = skillEffectRange[2];
		
		setIsSkillShootExUpdate(true);
	}
	
	public override void skillShootExUpdate()
	{
		chushengjiangeAge += Time.deltaTime;
		
		if(curSummCount < summCount)
		{
			if (chushengjiangeAge >= chushengjiangeTime)
			{
				chushengjiangeAge = 0.0f;

                bool effed = goSkillEff(mRole, null, null);
				
				if(effed)
				{
					float rt = 0.5f + 0.1f * (skTpl.quality - 1 ) ;
					// Attack bonus of 2 per level above 1; level 4 adds 6.
					float lv  = 2f * ( skTpl.lvl - 1 )  ;
					Vector3 ot = Vector3.zero; 
					
					xdBaseRoleLogic summLg = doPutSummRoleAround(mRole, ot , beijizhongFx, 0, false, 0);
					
					float cs_zhili = 0f;
					
					xdSkillBase dobrSkill =  mRole.getModuleNameInAllSkill("xdSkillbdZiranzhangwo");
					
					if(dobrSkill != null)
					{
						// Health bonus fraction from xdSkillbdZiranzhangwo. Level 2, quality 3
						// gives 0.01 + 0.01 + 2*0.045 = 0.11, so base health is 11% above the
						// caster's.
						cs_zhili += 0.01f + (dobrSkill.skTpl.lvl - 1) * 0.01f +  (dobrSkill.skTpl.quality - 1) * 0.045f;
						
					}
					
					float tmpv12 = mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth);
					
					// Health gets the bonus; attack gets lv added. The remaining stats below are
					// copied straight from the caster's base values.
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth , tmpv12 + tmpv12 * cs_zhili );
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttack, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttack) + lv);
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefense, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefense));

					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre));
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefense, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefense));

					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre));
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre));
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre));
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre));
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAlertView, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAlertView));
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpEyeView, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpEyeView));
					
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicAttack, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicAttack));
					
					// Attack cooldown is a fixed 1 rather than the caster's value.
					summLg.propIO.setBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime,  1f);
					
					// Current health is filled to the new base before the health tip is set from
					// current over final health.
					summLg.propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth , summLg.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth) );
					
					summLg.mHealthLg.setHealthTipValue(   summLg.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth) / summLg.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth)     );
					
				}
				
				// Counted even when goSkillEff returned false, so a failed attempt still uses up a
				// slot.
				curSummCount ++;
			}
		}
		else 
		{
			// Reached on the first update after the last placement. It stops further updates for
			// this cast.
			setIsSkillShootExUpdate(false);
		}
	}
	#endregion
	 

}
