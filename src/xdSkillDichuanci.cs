/*
 * Fires a ground-travelling projectile from the caster's feet for skillEffectRange[0] units toward
 * the target, or straight ahead without one. Each cast gets its own hit list inside hitedListList,
 * and the ammo carries that list's index in userData, so onAmmoHit strikes each unit only once per
 * cast. Hostile units are launched into the air, and notifyRoleFlyUpOver applies the skill effect
 * when the flight ends; units flagged by nXzCtrlRoleSkillDebuffInvaild take the ammo's damage info
 * directly instead.
 */
using UnityEngine;
using System.Collections.Generic;

// 地穿刺
public class xdSkillDichuanci : xdSkillBase
{
	public GameObject shootAmmo;							// 射击物
	public GameObject baofaFx;								// 爆发
	public GameObject baofa2Fx;	
	public GameObject beijizhongFx;							// 被击中
	public GameObject beijizhong2Fx;	
	public GameObject beijizhong3Fx;
	public GameObject beijizhong4Fx;

	/// <summary>
	/// One hit list per cast still in flight; entries become null as each projectile ends.
	/// </summary>
	List<List<xdBaseRoleLogic>> hitedListList = new List<List<xdBaseRoleLogic>>(0);

	public override void onCopyData( xdSkillBase cpSkb )
	{
		xdSkillDichuanci skm = (xdSkillDichuanci)cpSkb;
		shootAmmo = skm.shootAmmo;
		baofaFx = skm.baofaFx;
		baofa2Fx = skm.baofa2Fx;
		beijizhongFx = skm.beijizhongFx;
		beijizhong2Fx = skm.beijizhong2Fx;
		beijizhong3Fx = skm.beijizhong3Fx;
		beijizhong4Fx = skm.beijizhong4Fx;
	}
	
	public override void initSkill()
	{
	}
	
	public override void startSkill()
	{
	}

	public override void skillShoot()
	{
		if( baofaFx ) {
			mRole.setShootFx( mRole, baofaFx.name );
		}
		if( baofa2Fx ) {
			mRole.setHitFxNoBind( mRole, baofa2Fx.name, 0 );
		}
		
		
		List<xdBaseRoleLogic> hiteds = new List<xdBaseRoleLogic>(0);
		hitedListList.Add( hiteds );
		int hitedListId = hitedListList.Count-1;


		xdRolePropSpc.xdDamageInfo di;
		di.damage = 0;
		di.type = di.type2 = xdRolePropSpc.xdDamageTyp.none;
		di.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
		
		Vector3 finalPos;
		Vector3 v1;
		if( mSkillTargetLg ) {
			v1 = mSkillTargetLg.footMan.transform.position - mRole.footMan.transform.position;
			finalPos = v1;
			finalPos.y = 0;
			// Height is dropped so the path stays level: with the caster at origin, a target at
			// (3,2,4) and range 10, the end point is (6,0,8).
			Vector3 lp = ( finalPos.normalized * (this.skillEffectRange[0]) );
			finalPos = ( mRole.footMan.transform.position + lp );
		} else {
			v1 = mRole.footMan.transform.forward;
			finalPos = ( mRole.footMan.transform.position + v1 * (this.skillEffectRange[0]) );
		}
		
		Vector3 fromPos = mRole.footMan.transform.position;
		
		xdAmmo xa;
		// skillEffectRange[2] is passed as the projectile speed and kept at least 1.
		float hitRecv = this.skillEffectRange[2];
		if( hitRecv < 1 ) {
			hitRecv = 1;
		}
		xa = xdAmmoMgr.inst.giveMeAmmoHitEnemy(
			this.mRole,
			fromPos,
			finalPos,
			shootAmmo.name,
			null,
			hitRecv, di
		);
		xa.funcHandleCheckHit = this.onAmmoHit;
		xa.checkHitRange = this.skillEffectRange[1];
		xa.avgSpeed = true;
		xa.userData = hitedListId;
		
		v1 = xa.geroy.transform.localPosition;
		// Lifts the projectile 0.5 above the caster's feet.
		v1.y = fromPos.y + 0.5f;
		xa.geroy.transform.localPosition = v1;
		xa.setAvgApplyManHigh(true);
	}
	
	bool onAmmoHit( xdAmmo hitAmmo, xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHitMe )
	{
		if( hitWho ) {
			xdRolePropSpc.enuXdCampState cam = hitWho.checkTargetRelative( this.mRole );
			// Allied or neutral units are passed over without being recorded.
			if( cam == xdRolePropSpc.enuXdCampState.alliance || cam == xdRolePropSpc.enuXdCampState.none ) {
				return true;
			}
		}

		List<xdBaseRoleLogic> hitedLs = hitedListList[(int)hitAmmo.userData];

		if( hitWho != null )
		{
			for( int i=0; i<hitedLs.Count; i++ )
			{
				xdBaseRoleLogic hitedPs = hitedLs[i];
				if( hitedPs == hitWho )
					return true;
			}

			if( hitWho.isRealBuild() )
				return true;



			// Units whose nXzCtrlRoleSkillDebuffInvaild is below 1 are knocked up with hit
			// effects; the rest only get notifyHitMe with the ammo's damage info.
			if( hitWho.nXzCtrlRoleSkillDebuffInvaild < 1 ) {
			// 击飞
			hitWho.setRoleFlyUp( this.notifyRoleFlyUpOver, whoHitMe.selfInZone, xdRolePropSpc.xdDamageInfo.def, 0 );
			if( beijizhongFx ) {
					this.mRole.setHitFx( hitWho, beijizhongFx.name, 1 );
			}
			if( beijizhong2Fx ) {
				this.mRole.setHitFx( hitWho, beijizhong2Fx.name, 0 );
			}
			}
			else {
				hitWho.notifyHitMe( hitAmmo.damageInfo, whoHitMe, false );
			}

			// Recorded in both branches, so this cast never hits the same unit twice.
			hitedLs.Add( hitWho );
		}
		else
		{
			// When the ammo reaches the end, this cast's list is dropped. The outer list is only
			// cleared once no cast is left in flight, so indices still held by live ammo stay valid.
			hitedListList[(int)hitAmmo.userData] = null;
			int hitCount = 0;
			for( int i=0; i<hitedListList.Count; i++ ) {
				List<xdBaseRoleLogic> t1 = hitedListList[i];
				if( t1 != null ) hitCount++;
			}
			if( hitCount < 1 )
				hitedListList.Clear();
		}

		return true;
	}
	
	public void notifyRoleFlyUpOver( xdMapZoneSpc.zoneObjectTyp hitTarget, xdMapZoneSpc.zoneObjectTyp whoHitMe, xdRolePropSpc.xdDamageInfo _di )
	{
		xdBaseRoleLogic hitWho = hitTarget.ftLg;
		if( beijizhong3Fx ) {
			this.mRole.setHitFx( hitWho, beijizhong3Fx.name, 1 );
		}
		if( beijizhong4Fx ) {
			this.mRole.setHitFx( hitWho, beijizhong4Fx.name, 0 );
		}

		// The skill effect lands only after the knock-up finishes, on the unit held in the hit
		// zone entry.
		this.goSkillEff(hitWho);
	}

}
