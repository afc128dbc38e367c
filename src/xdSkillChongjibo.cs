/*
 * Area knockback blast centred on the caster: on shoot it gathers every live, non-building,
 * non-recycled unit within skillEffectRange[0] of the caster's feet that passes the relation
 * check. It applies the skill effect to each, optionally pushes them away and shakes the camera.
 * initSkill routes direct-type effects through effectLeizhong, which raises damage when the
 * Huoyandashi passive has quality above 2, and the same passive above quality 3 adds the second
 * effect set per hit.
 */
using UnityEngine;

// 冲击波
public class xdSkillChongjibo : xdSkillBase
{
	public GameObject qishou1Fx;							// 起手
	public GameObject qishou2Fx;

	public GameObject baofadian1Fx;							// 爆发点特效

	public GameObject beiJiZhongFx1;						// 被击中特效

	public float jiZhongHouTuiJuli = 6.0f;					// 击中后推距离
	public bool tanfei = true;								// tanfei

	public override void onCopyData( xdSkillBase cpSkb )
	{
		xdSkillChongjibo skm = (xdSkillChongjibo)cpSkb;
		qishou1Fx = skm.qishou1Fx;
		qishou2Fx = skm.qishou2Fx;

		baofadian1Fx = skm.baofadian1Fx;

		beiJiZhongFx1 = skm.beiJiZhongFx1;

		jiZhongHouTuiJuli = skm.jiZhongHouTuiJuli;
		tanfei = skm.tanfei;

		// Copies made from a template also turn off facing the target on shoot.
		setIsShootFaceTarget(false);
	}

	public override void initSkill()
	{
		for( int i=0; i<spell1EffList.Count; i++ ) {
			xdSkillEffect ef = spell1EffList[i];
			
			if( ef.effTplIf.sf_Type == skillEffect_functionType.sft_direct ) {
				ef.func = this.effectLeizhong;
			}
		}
	}

	public xdRolePropSpc.xdDamageInfo effectLeizhong( xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHit, roleBehaviorEventInner rbf, xdRolePropSpc.xdDamageInfo di )
	{
		// 火炎达士
		xdSkillBase skill = null;
		skill = mRole.getModuleNameInAllSkill("xdSkillbdHuoyandashi");
		if( skill != null && skill.skTpl.quality > 2 ) {
			// Adds 5% of the incoming damage: 200 becomes 210.
			di.damage += di.damage * 0.05f;
		}

		return di;
	}
	
	public override void startSkill()
	{
		if( qishou1Fx ) {
			mRole.setHitFx( mRole, qishou1Fx.name, 0 );
		}

		if( qishou2Fx ) {
			mRole.setHitFx( mRole, qishou2Fx.name );
		}
	}
	
	public override void skillShoot()
	{
		if( baofadian1Fx != null ) {
			mRole.setHitFx( mRole, baofadian1Fx.name, 0 );
		}

		// 伤害
		lgList.Clear();
		for( int i=0; i<sceneZoneManager.inst.zoneRBObjList.Count; i++ ) {
			xdMapZoneSpc.zoneObjectTyp zo = sceneZoneManager.inst.zoneRBObjList[i];

			xdBaseRoleLogic lg = zo.ftLg;
			if( lg == null || lg.isRoleDead() || lg.isRealBuild() || lg.mRecycleFlag )
				continue;

			bool bFit = isInCycle( lg, mRole.footMan.transform.position, skillEffectRange[0] );
			if( bFit && goSkillConfirmEffectRelative(lg) ) {
				lgList.Add(lg);
			}
		}

		// Number of units caught, stored before any effect is applied.
		mSkillNeighbourCount = lgList.Count;
		for( int i=0; i<lgList.Count; i++ ) {
			xdBaseRoleLogic hitWho = lgList[i];
			if( hitWho == null )
				continue;
			bool bGoSkill = this.goSkillEff(hitWho, beiJiZhongFx1);
			if( bGoSkill ) {

				// 推飞
				if( tanfei ) {
					// Pushes each unit back jiZhongHouTuiJuli units (6 by default) away from the
					// caster's position; only units whose first effect succeeded are pushed.
					roleByPushBack(null, hitWho, mRole.transform.position, jiZhongHouTuiJuli);
				}


				// 火炎达士
				xdSkillBase skill = null;
				skill = mRole.getModuleNameInAllSkill("xdSkillbdHuoyandashi");
				if( skill != null && skill.skTpl.quality > 3 ) {
					goSkillEff2(hitWho, null, null);
				}
			}
		}

		// 镜头抖动
		if( tanfei ) {
			sceneZoneManager.inst.shakeMainCamera();
		}
	}
	public override void cancelSkill()
	{
	}
}
