/*
 * The caster blasts its target and then dies. skillShoot sets lastPreHurt and applies the effect
 * to the target, then zeroes the caster's current health and notifies death. initSkill makes
 * effectZibao the function of each direct-type effect in spell1EffList and registers onRoleDead on
 * the caster's death list; onDestorySelf removes it again. effectZibao reads lastPreHurt. When
 * bigZibao is false, damage is multiplied by the larger of the caster's health fraction and
 * lastPreHurt. When bigZibao is true, damage equals current health times lastPreHurt.
 */
using UnityEngine;
using System.Collections.Generic;

public class xdSkillZibao : xdSkillBase
{
	//----------------------------------------------------------------------
	#region 类方法组
	public bool bigZibao = false;
	
	public GameObject baofa1Fx;
	public GameObject mubiaobeijizhongFx;

	private float lastPreHurt = 0.0f;
	
	public xdSkillZibao()
    {
	}
	
	//--------------------
	public override void onCopyData(xdSkillBase cpSkb)
	{
		xdSkillZibao _cpSkb = (xdSkillZibao)cpSkb;

		bigZibao = _cpSkb.bigZibao;
		baofa1Fx = _cpSkb.baofa1Fx;
		mubiaobeijizhongFx = _cpSkb.mubiaobeijizhongFx;
	}

    public override void initSkill()
	{
		for(int i=0; i<spell1EffList.Count; i++)
		{
			xdSkillEffect effCur = spell1EffList[i] ;

			if (effCur.effTplIf.sf_Type ==  skillEffect_functionType.sft_direct ) 
			{
				effCur.func = new xdSkillEffect.funcEffectByHurt( effectZibao );
			}
		}

		mRole.nXzFuncByDeadList.Add( new xdBaseRoleLogic.funcByDead(onRoleDead) );
	}

	public override void onDestorySelf()
	{
		if( mRole != null && mRole.nXzFuncByDeadList != null )
		{
			mRole.nXzFuncByDeadList.Remove(new xdBaseRoleLogic.funcByDead(onRoleDead) );
		}
	}
	
	public override void skillShoot()
	{
		if(! bigZibao)
		{
			// For example 0.3 + 0.1*2 = 0.5 at quality 2. When bigZibao is true, quality plays no
			// part.
			lastPreHurt = skillEffectRange[0] + skillEffectRange[1] *  skTpl.quality ;
		}
		else
		{
			lastPreHurt = skillEffectRange[0] ;
		}

        if (baofa1Fx) { mRole.setHitFxNoBind(mRole, baofa1Fx.name, 0); }

        // The effect runs before health is zeroed, so effectZibao still sees the caster's health
        // from before the blast.
        goSkillEff(mSkillTargetLg, mubiaobeijizhongFx, null);

		// Saved first so the number shown over the head is the health lost.
		float dhealth = mRole.propIO.getAgeProp( xdRolePropSpc.enuXdRoleProp.rpHealth  ); 

		mRole.propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth , 0f  );
		mRole.notifyDeath();
		
        if(mRole.isPlayerSelf)
        {
            // Shown only for the local player's own role.
            xdBattleNumberMgr.inst.setNumberOnRoleHead(mRole, (int)dhealth, enuXdBattleNumberStyle.red, enuXdBattleNumberSignStyle.subg, false, mRole.footMan.transform.position, 0); 
		}
	} 

	public override void cancelSkill()
	{

	}
	
	public void onRoleDead( xdBaseRoleLogic whoDead , bool liveOrDead )
	{
		if(liveOrDead) //真死
		{
			bool findDead65 = false;
			
			for (int i=0; i<mRole.mBufferList.Count; i++)
			{
				xdBaseRoleBuffer buffLg = mRole.mBufferList[i] ;

				// If any buff with this ID is present, goSkillEff2 on the caster is skipped.
				if(buffLg.buffTplBd.ID == 62)
				{
					findDead65 = true;
					break;
				}
			}

			if(! findDead65)
			{
                goSkillEff2(mRole, null, null );
            }
        }
		else
		{
			// Every buff with that ID is destroyed. i only advances past buffs that do not match,
			// so the loop moves on from a match only once onDestroy takes it out of mBufferList.
			for(int i=0;i < mRole.mBufferList.Count; )
			{
				xdBaseRoleBuffer buffLg = mRole.mBufferList[i] ;
				
				if(buffLg.buffTplBd.ID == 62)
				{
					buffLg.onDestroy();
				}
				else
				{
					i++;
				}
			}
		}
	}
	
	public xdRolePropSpc.xdDamageInfo effectZibao(xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHit, roleBehaviorEventInner rbf, xdRolePropSpc.xdDamageInfo di)
	{
		if(! bigZibao)
		{

			float mxhealth = mRole.propIO.getFinalProp( xdRolePropSpc.enuXdRoleProp.rpHealth );
			float curhelath = mRole.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth  ); 
			
			float per = curhelath / mxhealth;
			
			// Health 400 of 1000 with lastPreHurt 0.5 gives a multiplier of 0.5; at 800 of 1000 it
			// gives 0.8.
			float hpbfb = Mathf.Max(per, lastPreHurt);
			
			di.damage *= hpbfb;
		}
		else
		{

			float dhealth = mRole.propIO.getAgeProp( xdRolePropSpc.enuXdRoleProp.rpHealth  ); 

            di.damage = dhealth * lastPreHurt;
        }
		
		return di;
	}
	
	#endregion
	
    public override bool skillShootUpdate()
    {
        return false;
    }

}
