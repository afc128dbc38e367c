using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A role's skill: each skill's class derives from it. It is loaded from the skill table, cast by its role at
/// a target, and applies its spells' effects to the roles it reaches.
/// </summary>
public class xdSkillBase : MonoBehaviour
{
    public xdBaseRoleLogic mRole;
    public xdBaseRoleLogic mSkillTargetLg;
    public skillData skTpl;
    public bool autoSpell;
    public int spType;
    /// <summary>
    /// The skill's own numbers from the table: radii, counts, delays.
    /// </summary>
    public float[] skillEffectRange = new float[11];
    public List<xdSkillEffect> spell1EffList = new List<xdSkillEffect>();
    public List<xdSkillEffect> spell2EffList = new List<xdSkillEffect>();
    public List<xdBaseRoleLogic> lgList = new List<xdBaseRoleLogic>();
    public int mSkillNeighbourCount;
    /// <summary>
    /// Seconds until it may be cast again.
    /// </summary>
    public float mCoolDownAge;
    public bool mAuraOpen;
    bool isShootFaceTarget = true;
    bool isSkillShootExUpdate = false;
    List<xdBaseRoleLogic> summList = new List<xdBaseRoleLogic>();

    /// <summary>
    /// A passive skill works from its load on and is never cast.
    /// </summary>
    public bool isPassive { get { return spType == 2; } }

    public virtual void onCopyData(xdSkillBase src) { }
    public virtual void initSkill() { }
    public virtual void startSkill() { }
    public virtual void skillShoot() { }
    public virtual bool skillShootUpdate() { return false; }
    public virtual void skillShootExUpdate() { }
    public virtual void cancelSkill() { }
    public virtual void onDestorySelf() { }

    /// <summary>
    /// Takes the settings of the skill's prefab.
    /// </summary>
    public void copyData(xdSkillBase src)
    {
        onCopyData(src);
    }

    /// <summary>
    /// The skill's row: its numbers and its spells' effects; a passive skill starts here.
    /// </summary>
    public void initSkillInner(skillData data)
    {
        skTpl = data;
        skillEffectRange = new float[System.Math.Max(11, data.range.Length)];
        data.range.CopyTo(skillEffectRange, 0);
        spell1EffList = effects(data.spell1);
        spell2EffList = effects(data.spell2);
        mCoolDownAge = 0;
        initSkill();
        if (isPassive)
        {
            mAuraOpen = true;
            startSkill();
        }
    }

    static List<xdSkillEffect> effects(List<int> ids)
    {
        List<xdSkillEffect> list = new List<xdSkillEffect>();
        foreach (int id in ids)
        {
            xdSkillEffect ef = new xdSkillEffect();
            ef.effTplIf = skillDB.Ins.getEffect(id);
            list.Add(ef);
        }
        return list;
    }

    /// <summary>
    /// The cast at a target: the wind-up, the turn to it unless the skill does not face, the release, then the
    /// cool-down.
    /// </summary>
    public void cast(xdBaseRoleLogic target)
    {
        mSkillTargetLg = target;
        startSkill();
        if (isShootFaceTarget && target && target != mRole)
        {
            Vector3 d = target.transform.position - mRole.transform.position;
            mRole.transform.parent.localRotation = Quaternion.AngleAxis(Mathf.Atan2(d.x, d.z) * 57.29578f, Vector3.up);
        }
        skillShoot();
        mCoolDownAge = getNextCDTime();
    }

    /// <summary>
    /// Each frame, also while its role is down: the shot's update, the extra update when set, the cool-down.
    /// </summary>
    public void tick()
    {
        skillShootUpdate();
        if (isSkillShootExUpdate)
            skillShootExUpdate();
        if (!isPassive && mCoolDownAge > 0)
            mCoolDownAge -= Time.deltaTime;
    }

    public float getNextCDTime()
    {
        return skTpl.cd * (1 - mRole.propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpSkillCDReducePre));
    }

    public void setIsShootFaceTarget(bool face)
    {
        isShootFaceTarget = face;
    }

    public void setIsSkillShootExUpdate(bool on)
    {
        isSkillShootExUpdate = on;
    }

    public bool goSkillEff(xdBaseRoleLogic t, GameObject hitFx = null, GameObject hitFx2 = null)
    {
        return apply(spell1EffList, 0, spell1EffList.Count, t, hitFx);
    }

    public bool goSkillEff2(xdBaseRoleLogic t, GameObject hitFx = null, GameObject hitFx2 = null)
    {
        return apply(spell2EffList, 0, spell2EffList.Count, t, hitFx);
    }

    /// <summary>
    /// The effects from..to (not included) of the second spell.
    /// </summary>
    public bool goSkillEff2Count(xdBaseRoleLogic t, GameObject hitFx, GameObject hitFx2, int from, int to)
    {
        return apply(spell2EffList, from, System.Math.Min(to, spell2EffList.Count), t, hitFx);
    }

    public bool goSkillConfirmEffectRelative(xdBaseRoleLogic lg)
    {
        return spell1EffList.Exists(ef => reaches(ef, lg));
    }

    public bool goSkillConfirmEffectRelative2(xdBaseRoleLogic lg)
    {
        return spell2EffList.Exists(ef => reaches(ef, lg));
    }

    // Whether the effect reaches the role, by the role's camp towards the caster; the caster is its own ally.
    bool reaches(xdSkillEffect ef, xdBaseRoleLogic lg)
    {
        xdRolePropSpc.enuXdCampState rel = ef.effTplIf.relation;
        if (rel == xdRolePropSpc.enuXdCampState.none)
            return true;
        return (lg == mRole ? xdRolePropSpc.enuXdCampState.alliance : mRole.checkTargetRelative(lg)) == rel;
    }

    // Each effect that reaches a live target acts on it: a hit or a heal, a summon, a buff.
    bool apply(List<xdSkillEffect> list, int from, int to, xdBaseRoleLogic t, GameObject hitFx)
    {
        if (!t || t.isRoleDead() || t.mRecycleFlag)
            return false;
        bool any = false;
        for (int i = from; i < to; i++)
        {
            xdSkillEffect ef = list[i];
            if (!reaches(ef, t))
                continue;
            if (ef.effTplIf.sf_Type == skillEffect_functionType.sft_direct)
            {
                roleBehaviorEventInner rbf = mRole.GetComponent<roleBehaviorEvent>().inner;
                xdRolePropSpc.xdDamageInfo di = rbf.getSkillEffectDamage(ef, t, null);
                if (ef.func != null)
                    di = ef.func(t, mRole, rbf, di);
                if (ef.effAddSub == xdSkillNpc.skillEffAddSubTyp.seasDamage)
                    di.damage = ef.addSubOpParam1;
                t.notifyHitMe(di, mRole, true);
                if (ef.effAddSub == xdSkillNpc.skillEffAddSubTyp.seasDotDamage)
                    t.addBuffer(null, di.damage * ef.addSubOpParam1, 5f);
            }
            else if (ef.effTplIf.sf_Type == skillEffect_functionType.sft_summon)
            {
                normalRoleBase nrb = null;
                xdBaseRoleLogic summ = xdBattleSceneLeader.inst.createRole(0, ef.effTplIf.summonRoleId, ef.mObtainSummLevel, 1, mRole.mRoleCamp, 1, true, ref nrb);
                summList.Add(summ);
            }
            else
            {
                t.addBuffer(ef.effTplIf.buff, 0, ef.effTplIf.buff.time);
            }
            any = true;
        }
        if (any && hitFx)
            mRole.setHitFx(t, hitFx.name);
        return any;
    }

    /// <summary>
    /// The role of the last summon (entry index) comes onto the field at pos, or around a role (pos is then an
    /// offset), and starts to fight.
    /// </summary>
    public xdBaseRoleLogic doPutSummRoleAround(xdBaseRoleLogic around, Vector3 pos, GameObject fx, int index, bool keepList = false, float dist = 0)
    {
        xdBaseRoleLogic summ = summList[index];
        if (!keepList)
            summList.Clear();
        summ.activeSelfDirect();
        summ.putRoleInMap(around ? around.transform.position + pos : pos);
        summ.setActionOrgAttack();
        if (fx)
            mRole.setHitFx(summ, fx.name);
        return summ;
    }

    /// <summary>
    /// Pushes the role away from a point by a distance.
    /// </summary>
    public void roleByPushBack(xdBaseRoleLogic.funcByFlyUpOver onOver, xdBaseRoleLogic who, Vector3 from, float dist)
    {
        Vector3 d = who.transform.position - from;
        d.y = 0;
        if (d.magnitude < 1e-4f)
            d = who.transform.forward;
        who.putRoleInMap(who.transform.position + d.normalized * dist);
    }

    /// <summary>
    /// An emblem's skill, made for the owner from the skill table at the given quality and level.
    /// </summary>
    public static xdSkillBase gCreateDynamicWenZhangSkill(xdBaseRoleLogic owner, int skillId, int quality, int lvl)
    {
        skillData data = skillDB.Ins.getSkill(skillId).copy();
        data.quality = quality;
        data.lvl = lvl;
        xdSkillBase sk = owner.loadSkill(data.className, data.autoSpell, data.spType);
        sk.initSkillInner(data);
        return sk;
    }

    /// <summary>
    /// Whether the role stands within r of the centre, on the ground.
    /// </summary>
    public static bool isInCycle(xdBaseRoleLogic lg, Vector3 centre, float r)
    {
        Vector3 d = lg.footMan.transform.position - centre;
        return d.x * d.x + d.z * d.z <= r * r;
    }

    public bool isInCycle(MonoBehaviour lg, Vector3 centre, float r)
    {
        return isInCycle((xdBaseRoleLogic)lg, centre, r);
    }
}
