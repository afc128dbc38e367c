/*
 * Drops a projectile onto the target's feet, or onto the caster's when there is no target, from a
 * point 18 units up and to the side. The landing handler onAmmoHit applies the first effect set in
 * a circle around the landing point and lays the first area buff there. When the second effect set
 * succeeds on the caster, it also summons a unit beside the point with stats scaled from the
 * caster's base stats. initSkill passes the skill quality to each second-set effect as the summon
 * level.
 */
using UnityEngine;
using System.Collections.Generic;

// 地狱火
public class xdSkillDiYuHuo : xdSkillBase
{
	public GameObject shootAmmo;							// 射击物
	public GameObject qishou1Fx;							// 起手
	public GameObject qishou2Fx;	
	public GameObject qishou3Fx;
	public GameObject baofa1Fx;								// 爆雷
	public GameObject baofa2Fx;
	public GameObject hitFx;									// 击中
	public GameObject zazhongdimianFx;						// 砸中地面特效
	public GameObject zhaohuanchuxianFx;						// 召唤出现特效

	public float jianFeiSuDu = 8;							// 射击飞行的速度

	/// <summary>
	/// Landing point of the latest cast; onAmmoHit reads this field, not the ammo's position.
	/// </summary>
	Vector3 finalPos;

	public override void onCopyData( xdSkillBase cpSkb )
	{
		xdSkillDiYuHuo skm = (xdSkillDiYuHuo)cpSkb;
		qishou1Fx = skm.qishou1Fx;
		qishou2Fx = skm.qishou2Fx;
		qishou3Fx = skm.qishou3Fx;
		baofa1Fx = skm.baofa1Fx;
		baofa2Fx = skm.baofa2Fx;
		hitFx = skm.hitFx;

		zazhongdimianFx = skm.zazhongdimianFx;
		zhaohuanchuxianFx = skm.zhaohuanchuxianFx;

		shootAmmo = skm.shootAmmo;
		jianFeiSuDu = skm.jianFeiSuDu;
	}
	
	public override void initSkill()
	{
		for( int i=0; i<spell2EffList.Count; i++ ) {
			xdSkillEffect ef = spell2EffList[i];
			ef.mObtainSummLevel = skTpl.quality;
		}
	}

	public override void startSkill()
	{
		if( qishou1Fx ) {
			mRole.setHitFx( mRole, qishou1Fx.name, 0 );
		}

		if( qishou2Fx ) {
			mRole.setHitFx( mRole, qishou2Fx.name );
		}

		if( qishou3Fx ) {
			mRole.setShootFx( mRole, qishou3Fx.name );
		}
	}
	
	public override void skillShoot()
	{
		if( baofa1Fx != null ) {
			mRole.setHitFx( mRole, baofa1Fx.name, 0 );
		}

		if( shootAmmo != null ) {
			// With no target the shot lands on the caster.
			if( ! mSkillTargetLg ) {
				mSkillTargetLg = mRole;
			}		
			finalPos = mSkillTargetLg.footMan.transform.position;

			Quaternion qr1;
			// Tilts up by 40° about the z axis, then swings 40° about the vertical; the second
			// turn leaves the vertical part unchanged, so the start sits cos 40° × 18 ≈ 13.8 units
			// above the landing point.
			qr1 = Quaternion.AngleAxis(-40, Vector3.forward);
			
			Vector3 v1;
			v1 = Vector3.up;
			v1 = qr1 * v1;
			
			
			qr1 = Quaternion.AngleAxis(-40, Vector3.up);
			v1 = qr1 * v1;
			
			Vector3 fp1=finalPos + v1.normalized * 18;

			// The projectile itself carries zero physical damage; the skill's effects are applied
			// in onAmmoHit.
			xdRolePropSpc.xdDamageInfo di;
			di.damage = 0;
			di.type = di.type2 = xdRolePropSpc.xdDamageTyp.none;
			di.attackType = xdRolePropSpc.xdDamageAttackTyp.physical;


			xdAmmo xa;
			xa = xdAmmoMgr.inst.giveMeAmmoHitEnemy(
				this.mRole,
				fp1,
				finalPos,
				shootAmmo.name,
				null,
				jianFeiSuDu, di
			);
			xa.funcHandleCheckHit = this.onAmmoHit;
			xa.checkHitRange = 0;
		}
	}
	
	bool onAmmoHit( xdAmmo hitAmmo, xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHitMe )
	{
		// Only a ground landing, reported with a null unit, does anything; unit hits are accepted
		// with true and otherwise ignored.
		if( hitWho == null ) { // hit ground.
			if( zazhongdimianFx ) {
				xdMapZoneSpc.xdFx.applyFx( zazhongdimianFx.name,
				                               null, null,
				                               finalPos,
				                               Vector3.one,
				                               Quaternion.identity, true
				                               );
			}

			bool bGoSkill;
			List<xdMapZoneSpc.zoneObjectTyp> zls = sceneZoneManager.inst.zoneRBObjList;
			xdMapZoneSpc.zoneObjectTyp zo;

			float scop = this.skillEffectRange[0];
			lgList.Clear();
			for( int i=0; i<zls.Count; i++ ) {
				zo = zls[i];

				xdBaseRoleLogic lg = zo.ftLg;
				// Also skips the caster's own zone entry, besides dead, recycled and building
				// units.
				if( lg == null || lg.isRoleDead() || lg.mRecycleFlag || lg.isRealBuild() ||  zo == this.mRole.selfInZone )
					continue;

				bool bFit;
				bFit = this.isInCycle(lg, finalPos, scop);
				if( bFit && goSkillConfirmEffectRelative(lg) ) {
					lgList.Add(lg);
				}
			}

			this.mSkillNeighbourCount = lgList.Count;
			for( int i=0; i<lgList.Count; i++ ) {
				xdBaseRoleLogic hitWho2 = lgList[i];
				if( hitWho2 == null )
					continue;
				bGoSkill = this.goSkillEff( hitWho2 );
				if( bGoSkill && hitFx ) {
					hitWho2.setHitFx( hitWho2, hitFx.name, 1 );
				}

			}

			// 处理地块标示
			if( skTpl.list_area_buff.Count > 0 ) {
				// Only the first area buff in the template is laid, at the skill's quality and
				// level.
				terrainBufferMgr.inst.applyBuffer( skTpl.list_area_buff[0], skTpl.quality, skTpl.lvl, mRole, finalPos, Quaternion.identity );
			}


			// 召唤
			bGoSkill = this.goSkillEff2(mRole);
			if( bGoSkill ) { 
				xdBaseRoleLogic hr;
				// Summoned beside the landing point with zhaohuanchuxianFx as its appear effect.
				hr = this.doPutSummRoleAround( null, finalPos, zhaohuanchuxianFx, 0);
				
				float mxHp = mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth);
				// Health is 2.4 times the caster's base (500 gives 1200); attack is ×1.2, defense
				// ×1.5, magic defense ×0.7 and magic attack ×0.5, percentage and view stats are
				// copied, and attack cooldown is fixed at 1.
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpHealth,  mxHp + mxHp * 1.4f );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpAttack, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttack) * 1.2f );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpDefense, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefense) * 1.5f );

				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre,  mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDefenseSpPre) );
				
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpMagicDefense, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefense) * 0.7f );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicDefenseSpPre) );

				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre,  mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre) );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpAttackDblPre, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttackDblPre) );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpDodgePre,  mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpDodgePre) );

				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpAlertView,  mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAlertView) );
				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpEyeView, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpEyeView) );

				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpMagicAttack, mRole.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpMagicAttack) * 0.5f );

				hr.propIO.setBaseProp( xdRolePropSpc.enuXdRoleProp.rpAttackCDTime, 1.0f );

				// Current health is filled to the new base value, and the health bar is set to
				// current over final health.
				hr.propIO.setAgeProp( xdRolePropSpc.enuXdRoleProp.rpHealth, hr.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpHealth) );
				hr.mHealthLg.setHealthTipValue( hr.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth) / hr.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth) );
			}

			sceneZoneManager.inst.shakeMainCamera();
		}
		
		// Every call returns true, whether or not it acted.
		return true;
	}
	public override void cancelSkill()
	{
	}
	public override bool skillShootUpdate() 
	{
		return false;
	}
}
