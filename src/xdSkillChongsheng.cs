/*
 * Gives a role one delayed revival per cooldown. startSkill hooks onRolePrevDead and onRoleDead
 * into the role's death callback lists; when a sure death arrives with the aura open and the
 * cooldown at zero, onRolePrevDead marks a fake death and keeps the body. skillShootUpdate then
 * plays the death animation, recycles the role, and starts both the cooldown and a fuhuojishi
 * timer. When the timer runs out it puts the role back at its death spot with part of its health,
 * reruns the role-creation callbacks and applies the second effect set around it.
 */
using UnityEngine;
using System.Collections.Generic;

// 重生
public class xdSkillChongsheng : xdSkillBase
{
	public GameObject fuhuoQianFx;							// 复活前
	public GameObject fuhuoFx;								// 复活特效
	public GameObject beijizhongFx;							// 被击中

	public float fuhuojishi = 2.0f;							// 复活时间

	/// <summary>
	/// Seconds left before revival; counts down only while fakeDeading is set.
	/// </summary>
	float fuhuojishiAge = 0.0f;

	bool playAnimed = false;
	bool fakeDead = false;									// 假死
	bool fakeDeading = false;
	bool fakeDeadRecv = false;
	bool curBodyReserve = false;
	xdMapZoneSpc.xdFx fuhuoQianFxFx = null;

	// used
	Vector3 deadPos;	
		
	public override void onCopyData( xdSkillBase cpSkb )
	{
		xdSkillChongsheng skm = (xdSkillChongsheng)cpSkb;
		fuhuoQianFx = skm.fuhuoQianFx;
		fuhuoFx = skm.fuhuoFx;

		fuhuojishi = skm.fuhuojishi;
		beijizhongFx = skm.beijizhongFx;
	}

	public override void startSkill()
	{
		if( fakeDeading == false ) {
			fakeDead = false;
			fakeDeading = false;
			fuhuoQianFxFx = null;
			mRole.nXzFuncByPrevDeadList.Add( this.onRolePrevDead );
			mRole.nXzFuncByDeadList.Add( this.onRoleDead );
		}


	}
	public override void cancelSkill()
	{
		// While a fake death is pending the hooks are kept, since onRoleDead must still set
		// fakeDeadRecv for the revival to start.
		if( fakeDead == false ) {
			mRole.nXzFuncByPrevDeadList.Remove( this.onRolePrevDead );
			mRole.nXzFuncByDeadList.Remove( this.onRoleDead );
		}

	}

	public bool onRolePrevDead( xdBaseRoleLogic whoDead, bool nowBesureDead )
	{
		// 临时设置不会死
		if( nowBesureDead == false || fakeDeading || mAuraOpen == false || mRole.isRealBuild() )
			return false;

		if( mCoolDownAge <= 0.0f )
		{
			fakeDead = true;
			fakeDeadRecv = false;
			playAnimed = false;
			
			// The role's own body-reserve flag is saved here and put back on revival.
			curBodyReserve = whoDead.mBodyReserve;
			whoDead.mBodyReserve = true;
		}
		else
		{
			fakeDead = false;
		}

		// Returns true only when the cooldown is still running; a fake death and the early exit
		// both return false.
		return ! fakeDead;
	}

	public void onRoleDead( xdBaseRoleLogic whoDead, bool liveOrDead )
	{
		if( mRole.isRealBuild() )
			return;

		if( liveOrDead == false ) {
			fakeDeadRecv = true;
		}
	}

	public override bool skillShootUpdate() 
	{
		if( mRole.isRealBuild() )
			return false;

		// 假死
		if( fakeDeadRecv && fakeDead ) {
			if( playAnimed == false ) {
				AnimationState animState;
				animState = mRole.setFootManAct("death", true, false, 1);
				playAnimed = true;
				animState.time = 0;
			}
			
			// Recycling waits until roleSpclState is back to none.
			if( mRole.roleSpclState == footManLogic.enuFootManAct.none ) {
				deadPos = mRole.transform.position;
				mRole.setRoleRecycle(true);
				mRole.footMan.SetActive(true);

				mCoolDownAge = getNextCDTime();
				xdSkillBase skill;
				skill = mRole.getModuleNameInAllSkill("xdSkillbdXuezhou");
				if( skill != null ) {
					if( skill.skTpl.quality > 3 ) {
						// Each Xuezhou quality step above 3 cuts 10 s, floored at 0: a 30 s
						// cooldown becomes 10 s at quality 5.
						mCoolDownAge -= 10;
						if( mCoolDownAge < 0 )
							mCoolDownAge = 0;
					}
					if( skill.skTpl.quality > 4 ) {
						mCoolDownAge -= 10;
						if( mCoolDownAge < 0 )
							mCoolDownAge = 0;
					}
				}
				
				if( fuhuoQianFx ) {
					fuhuoQianFxFx = mRole.setHitFx( mRole, fuhuoQianFx.name, 0 );
				}
				
				fakeDead = false;
				fakeDeading = true;				
				fuhuojishiAge = fuhuojishi;				
				mAuraOpen = true;
				
				mRole.setCtrlRoleNoControl(true, false);
				mRole.noShowAllAnimPlay = true;
				fakeDeadRecv = false;
			}
		}

		// 冷却
		mCoolDownAge -= Time.deltaTime;
		if( mCoolDownAge < 0 )
			mCoolDownAge = 0;


		// 复活
		if( fakeDeading ) {
			fuhuojishiAge -= Time.deltaTime;
			if( fuhuojishiAge <= 0 ) {
				mRole.activeSelfDirect();
				mRole.putRoleInMap(deadPos);

				float mxHp = mRole.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth);
				// Revival health is a fraction of max health, skillEffectRange[0] plus
				// skillEffectRange[1] per quality, and at least 1: max 1000 with 0.2 and 0.05 at
				// quality 3 gives 350.
				int hp = Mathf.FloorToInt( mxHp * (skillEffectRange[0] + skillEffectRange[1] * skTpl.quality) );
				if( hp < 1 )
					hp = 1;
				mRole.propIO.setAgeProp( xdRolePropSpc.enuXdRoleProp.rpHealth, hp );

				mRole.setCtrlRoleNoControl(false, false);
				mRole.noShowAllAnimPlay = false;
				
				mRole.mBodyReserve = curBodyReserve;
				mRole.setFootManAct( footManLogic.enuFootManAct.root );


				// 激活
				List<xdBattleSceneLeader.funcByRoleCreate> ls = xdBattleSceneLeader.inst.funcByRoleCreateList;
				xdBattleSceneLeader.funcByRoleCreate fns = null;
				for( int i=0; i<ls.Count; i++ ) {
					 fns = ls[i];
					if( fns != null ) {
						fns( mRole );
					}
				}


				// 伤害
				List<xdMapZoneSpc.zoneObjectTyp> zls = sceneZoneManager.inst.zoneRBObjList;
				lgList.Clear();
				for( int i=0; i<zls.Count; i++ ) {
					xdMapZoneSpc.zoneObjectTyp zo = zls[i];
					
					xdBaseRoleLogic lg = zo.ftLg;
					// Units within skillEffectRange[2] of the revived role, excluding the role
					// itself, receive the second effect set.
					if( lg == null || lg.isRoleDead() || lg.mRecycleFlag || lg.isRealBuild() || zo == mRole.selfInZone )
						continue;
					
					bool bFit = isInCycle( lg, mRole.transform.position, skillEffectRange[2] );
					if( bFit && goSkillConfirmEffectRelative2(lg) ) {
						lgList.Add(lg);
					}
				}

				mSkillNeighbourCount = lgList.Count;
				for( int i=0; i<lgList.Count; i++ ) {
					xdBaseRoleLogic hitWho = lgList[i];
					if( hitWho == null )
						continue;
					this.goSkillEff2(hitWho, beijizhongFx);
				}



				if( fuhuoQianFxFx != null ) {
					fuhuoQianFxFx.closeFx();
					fuhuoQianFxFx = null;
				}

				if( fuhuoFx ) {
					mRole.setHitFx( mRole, fuhuoFx.name, 0 );
				}

				fakeDeading = false;
			}
		}

		return false; 
	}
}
