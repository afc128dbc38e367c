using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A role in a battle, on the child "lbi" of its model: its stats, camp, skills and place in the zone, and
/// whether it lives.
/// </summary>
public class xdBaseRoleLogic : MonoBehaviour
{
    /// <summary>
    /// The role the player leads, and the player's own hero.
    /// </summary>
    public static xdBaseRoleLogic mainPlayer;
    public static xdBaseRoleLogic playerMainPlayer;

    public delegate void funcByHealthChg(xdBaseRoleLogic lg);
    public List<funcByHealthChg> nXzFuncByHealthChgList = new List<funcByHealthChg>();
    /// <summary>
    /// Told before a death, each may block it: it returns whether the role still dies.
    /// </summary>
    public delegate bool funcByPrevDead(xdBaseRoleLogic whoDead, bool nowBesureDead);
    public List<funcByPrevDead> nXzFuncByPrevDeadList = new List<funcByPrevDead>();
    /// <summary>
    /// Told after a death: liveOrDead is false when a pre-death listener blocked it.
    /// </summary>
    public delegate void funcByDead(xdBaseRoleLogic whoDead, bool liveOrDead);
    public List<funcByDead> nXzFuncByDeadList = new List<funcByDead>();
    /// <summary>
    /// Told when a role thrown up lands.
    /// </summary>
    public delegate void funcByFlyUpOver(xdMapZoneSpc.zoneObjectTyp hitTarget, xdMapZoneSpc.zoneObjectTyp whoHitMe, xdRolePropSpc.xdDamageInfo di);

    public xdRolePropIOPut propIO = new xdRolePropIOPut();
    /// <summary>
    /// The role's foot: where it stands.
    /// </summary>
    public GameObject footMan;
    public List<string> moduleTransNameList = new List<string>();
    public string moduleName = string.Empty;
    public int mInstId;
    public float ammoSpeed;
    public float ammoArcHeightSpeed;
    public bool forbidCursorSelect;
    public bool isBuildRole;
    public float mAttackTimePot;
    public bool onDeadCloseFx;
    public string useWeaponName = string.Empty;
    public float FootManScale = 1f;
    public float transFootManScale = 1f;
    public xdRolePropSpc.xdCampCls mRoleCamp;
    public bool mRecycleFlag = false;
    public bool newCreateFlag = true;
    public bool mBodyReserve = false;
    /// <summary>
    /// The skill slots, null for a closed one; mSkillList holds the skills loaded.
    /// </summary>
    public List<xdSkillBase> mSkillTolList = new List<xdSkillBase>();
    public List<xdSkillBase> mSkillList = new List<xdSkillBase>();
    public bool isPlayerSelf = false;
    public bool liveRole = true;
    public bool orgAttack = false;
    public int healthStyle;
    public string headName = string.Empty;
    public float walkSpeed;
    public float attackSpeed;
    public float alertAttack;
    public List<xdBaseRoleBuffer> mBufferList = new List<xdBaseRoleBuffer>();
    public roleHealthBar mHealthLg = new roleHealthBar();
    /// <summary>
    /// How many things make the role immune to being thrown or held; below 1 it is not.
    /// </summary>
    public int nXzCtrlRoleSkillDebuffInvaild = 0;
    public footManLogic.enuFootManAct roleSpclState = footManLogic.enuFootManAct.none;
    public bool noShowAllAnimPlay = false;
    public bool noControl = false;
    bool mDead = false;
    float attackAge = 0f;
    AnimationState spclAnim;
    float flyAge = 0f;
    funcByFlyUpOver flyUpOver;
    xdMapZoneSpc.zoneObjectTyp flyFrom;
    xdRolePropSpc.xdDamageInfo flyDi;
    public xdBaseRoleLogic mTargetLg;
    public xdMapZoneSpc.zoneObjectTyp selfInZone = new xdMapZoneSpc.zoneObjectTyp();

    void Awake()
    {
        propIO.mLg = this;
        footMan = new GameObject("footMan");
        footMan.transform.parent = transform;
        footMan.AddComponent<footManLogic>();
        selfInZone.obj = transform.parent != null ? transform.parent.gameObject : gameObject;
        selfInZone.ftLg = this;
    }

    void OnDestroy()
    {
        propIO.OnDestroy();
        if (sceneZoneManager.Inst)
        {
            sceneZoneManager.Inst.zoneRBObjList.Remove(selfInZone);
            sceneZoneManager.Inst.recycleObjList.Remove(selfInZone);
        }
    }

    public void removeAllSkill()
    {
        foreach (xdSkillBase sk in mSkillList)
            if (sk)
            {
                sk.onDestorySelf();
                Destroy(sk);
            }
        mSkillList.Clear();
        mSkillTolList.Clear();
    }

    /// <summary>
    /// Adds the skill of that class to the role, in the next slot.
    /// </summary>
    public xdSkillBase loadSkill(string className, bool autoSpell, int spType)
    {
        Type type = typeof(xdSkillBase).Assembly.GetType(className);
        xdSkillBase sk = (xdSkillBase)gameObject.AddComponent(type);
        sk.mRole = this;
        sk.autoSpell = autoSpell;
        sk.spType = spType;
        mSkillList.Add(sk);
        mSkillTolList.Add(sk);
        return sk;
    }

    public xdSkillBase getModuleNameInAllSkill(string name)
    {
        return mSkillList.Find(sk => sk && sk.GetType().Name == name);
    }

    public void setJoinZone()
    {
        setJoinZone(string.Empty, footManLogic.FOOTMANBASESCALE_NORMAL);
    }

    /// <summary>
    /// The role takes its weapon and foot size and joins the battle's zone.
    /// </summary>
    public void setJoinZone(string weaponName, float footScale)
    {
        useWeaponName = weaponName;
        FootManScale = footScale;
        footMan.transform.localScale = new Vector3(footScale, footScale, footScale);
        if (!sceneZoneManager.inst.zoneRBObjList.Contains(selfInZone))
            sceneZoneManager.inst.zoneRBObjList.Add(selfInZone);
    }

    public void setRoleScale(float scale)
    {
        selfInZone.obj.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void setRoleToPlayer()
    {
        setRoleToPlayer(true);
    }

    public void setRoleToPlayer(bool player)
    {
        isPlayerSelf = player;
    }

    public void rechoosePlayerMainPlayer()
    {
        playerMainPlayer = this;
        mainPlayer = this;
    }

    public void setLiveRole()
    {
        setLiveRole(true);
    }

    /// <summary>
    /// Whether the role counts among its side's living fighters.
    /// </summary>
    public void setLiveRole(bool live)
    {
        liveRole = live;
    }

    public void setRoleCamp(xdRolePropSpc.xdCampCls camp)
    {
        mRoleCamp = camp;
    }

    public void setHealthStyle(int style)
    {
        healthStyle = style;
    }

    public void setHealthHeadName(string name)
    {
        headName = name;
    }

    /// <summary>
    /// The role leaves the field at once: its body hides and waits in the recycle list to be reused.
    /// </summary>
    public void cycleSelfDirect()
    {
        mDead = true;
        mRecycleFlag = true;
        selfInZone.obj.SetActive(false);
        sceneZoneManager.inst.zoneRBObjList.Remove(selfInZone);
        if (!sceneZoneManager.inst.recycleObjList.Contains(selfInZone))
            sceneZoneManager.inst.recycleObjList.Add(selfInZone);
    }

    /// <summary>
    /// The role comes onto the field, whole.
    /// </summary>
    public void activeSelfDirect()
    {
        mDead = false;
        mRecycleFlag = false;
        newCreateFlag = false;
        selfInZone.obj.SetActive(true);
        sceneZoneManager.inst.recycleObjList.Remove(selfInZone);
        if (!sceneZoneManager.inst.zoneRBObjList.Contains(selfInZone))
            sceneZoneManager.inst.zoneRBObjList.Add(selfInZone);
        propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
    }

    public void putRoleInMap(Vector3 pos)
    {
        selfInZone.obj.transform.position = pos;
    }

    public void setFootManModuleActive(bool active)
    {
        footMan.SetActive(active);
    }

    public bool isRoleDead()
    {
        return mDead || propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth) <= 0;
    }

    public bool isRealBuild()
    {
        return isBuildRole;
    }

    /// <summary>
    /// How the other role's camp stands to this one's.
    /// </summary>
    public xdRolePropSpc.enuXdCampState checkTargetRelative(xdBaseRoleLogic other)
    {
        if (!other || mRoleCamp == null || other.mRoleCamp == null)
            return xdRolePropSpc.enuXdCampState.none;
        if (mRoleCamp.campId == other.mRoleCamp.campId)
            return xdRolePropSpc.enuXdCampState.alliance;
        foreach (xdRolePropSpc.xdRoleCampTyp rel in mRoleCamp.relativeList)
            if (rel.campId == other.mRoleCamp.campId)
                return rel.state;
        return xdRolePropSpc.enuXdCampState.none;
    }

    /// <summary>
    /// A hit: damage takes health, healing gives it back up to the most; at no health the role dies.
    /// </summary>
    public void notifyHitMe(xdRolePropSpc.xdDamageInfo di, xdBaseRoleLogic from, bool sure)
    {
        if (isRoleDead())
            return;
        float hp = propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth);
        if (di.type == xdRolePropSpc.xdDamageTyp.recovery)
            hp = Mathf.Min(propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth), hp + di.damage);
        else
            hp = Mathf.Max(0, hp - di.damage);
        propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, hp);
        if (hp <= 0)
            notifyDeath();
    }

    /// <summary>
    /// The pre-death listeners may block the death; the death listeners hear either way. A real death sends the
    /// body to the recycle list.
    /// </summary>
    public void notifyDeath()
    {
        bool sure = true;
        foreach (funcByPrevDead f in nXzFuncByPrevDeadList.ToArray())
            if (f != null)
                sure = f(this, sure);
        foreach (funcByDead f in nXzFuncByDeadList.ToArray())
            if (f != null)
                f(this, sure);
        if (!sure)
            return;
        foreach (xdSkillBase sk in mSkillList.ToArray())
            if (sk)
                sk.cancelSkill();
        cycleSelfDirect();
    }

    // The skills tick and the buffs run, also while the role is down. A live fighter takes the nearest live
    // enemy and walks to it until in attack view; there, the same frame it arrives, it casts a ready skill at it,
    // or hits it once each attack delay.
    void Update()
    {
        foreach (xdSkillBase sk in mSkillList.ToArray())
            if (sk)
                sk.tick();
        foreach (xdBaseRoleBuffer buffer in mBufferList.ToArray())
            buffer.onUpdate();
        if (spclAnim != null)
        {
            spclAnim.time += Time.deltaTime;
            if (spclAnim.time >= spclAnim.length)
            {
                spclAnim = null;
                roleSpclState = footManLogic.enuFootManAct.none;
            }
        }
        if (flyUpOver != null)
        {
            flyAge -= Time.deltaTime;
            if (flyAge > 0)
                return;
            funcByFlyUpOver over = flyUpOver;
            flyUpOver = null;
            putRoleInMap(new Vector3(transform.position.x, 0, transform.position.z));
            over(selfInZone, flyFrom, flyDi);
        }
        if (!orgAttack || !liveRole || mRecycleFlag || isRoleDead() || pauseGameMgr.isPause || noControl)
            return;
        if (!mTargetLg || mTargetLg.isRoleDead() || mTargetLg.mRecycleFlag)
            mTargetLg = nearestEnemy();
        if (!mTargetLg)
            return;
        Vector3 me = selfInZone.obj.transform.position;
        Vector3 to = mTargetLg.selfInZone.obj.transform.position - me;
        to.y = 0;
        float dist = Mathf.Sqrt(to.x * to.x + to.z * to.z);
        float view = propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackView);
        if (dist > view)
        {
            float step = Mathf.Min(walkSpeed * Time.deltaTime, dist - view);
            putRoleInMap(me + (step / dist) * to);
            if (step < dist - view)
                return;
        }
        xdSkillBase ready = mSkillList.Find(sk => sk && !sk.isPassive && sk.autoSpell && sk.mCoolDownAge <= 0);
        if (ready != null)
        {
            ready.cast(mTargetLg);
            return;
        }
        attackAge += Time.deltaTime;
        if (attackAge < propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpAttackCDTime))
            return;
        attackAge = 0;
        mTargetLg.notifyHitMe(GetComponent<roleBehaviorEvent>().inner.getDamage(mTargetLg, null), this, true);
    }

    xdBaseRoleLogic nearestEnemy()
    {
        xdBaseRoleLogic best = null;
        float bestDist = float.MaxValue;
        foreach (xdMapZoneSpc.zoneObjectTyp zo in sceneZoneManager.inst.zoneRBObjList)
        {
            xdBaseRoleLogic lg = zo.ftLg;
            if (!lg || lg.isRoleDead() || lg.mRecycleFlag || lg.isRealBuild()
                || checkTargetRelative(lg) != xdRolePropSpc.enuXdCampState.against)
                continue;
            Vector3 d = zo.obj.transform.position - selfInZone.obj.transform.position;
            float dist = d.x * d.x + d.z * d.z;
            if (dist < bestDist)
            {
                bestDist = dist;
                best = lg;
            }
        }
        return best;
    }

    public void addBuffer(buffTpl tpl, float dotDamage, float seconds)
    {
        xdBaseRoleBuffer buffer = new xdBaseRoleBuffer();
        buffer.buffTplBd = tpl;
        buffer.owner = this;
        buffer.dotDamage = dotDamage;
        buffer.age = seconds;
        if (tpl != null)
        {
            buffer.prop = new xdRolePropSpc.xdRoleProp();
            buffer.prop.propList[tpl.prop] = tpl.value;
            propIO.setAddProp(buffer.prop);
        }
        mBufferList.Add(buffer);
    }

    /// <summary>
    /// An effect on a role, bound to it. Effects are art: a placeholder, placed and closed after a second.
    /// </summary>
    public xdMapZoneSpc.xdFx setHitFx(xdBaseRoleLogic onWho, string fxName, int bind = 0)
    {
        xdMapZoneSpc.xdFx fx = xdMapZoneSpc.xdFx.applyFx(fxName, onWho.transform, onWho, onWho.transform.position, Vector3.one, Quaternion.identity, true);
        Destroy(fx.obj, 1f);
        return fx;
    }

    public xdMapZoneSpc.xdFx setShootFx(xdBaseRoleLogic onWho, string fxName, int bind = 0)
    {
        return setHitFx(onWho, fxName, bind);
    }

    /// <summary>
    /// An effect placed where the role stands, not following it.
    /// </summary>
    public xdMapZoneSpc.xdFx setHitFxNoBind(xdBaseRoleLogic at, string fxName, int kind)
    {
        xdMapZoneSpc.xdFx fx = xdMapZoneSpc.xdFx.applyFx(fxName, null, at, at.transform.position, Vector3.one, Quaternion.identity, true);
        Destroy(fx.obj, 1f);
        return fx;
    }

    /// <summary>
    /// The foot plays an animation; a death is a special state until it ends.
    /// </summary>
    public AnimationState setFootManAct(string anim, bool loop, bool cross, int layer)
    {
        spclAnim = new AnimationState();
        spclAnim.name = anim;
        roleSpclState = anim == "death" ? footManLogic.enuFootManAct.death : footManLogic.enuFootManAct.none;
        return spclAnim;
    }

    public AnimationState setFootManAct(footManLogic.enuFootManAct act)
    {
        spclAnim = null;
        roleSpclState = act == footManLogic.enuFootManAct.death ? act : footManLogic.enuFootManAct.none;
        return new AnimationState();
    }

    /// <summary>
    /// The role counts as down, or up again, without leaving the field.
    /// </summary>
    public void setRoleRecycle(bool recycle)
    {
        mRecycleFlag = recycle;
    }

    public void setCtrlRoleNoControl(bool noCtrl, bool stopAct)
    {
        noControl = noCtrl;
    }

    /// <summary>
    /// The role is thrown up; when it lands, onOver hears it.
    /// </summary>
    public void setRoleFlyUp(funcByFlyUpOver onOver, xdMapZoneSpc.zoneObjectTyp from, xdRolePropSpc.xdDamageInfo di, float high)
    {
        flyUpOver = onOver;
        flyFrom = from;
        flyDi = di;
        flyAge = 1f;
        putRoleInMap(transform.position + new Vector3(0, 1 + high, 0));
    }

    /// <summary>
    /// Whether the target stands within r of the centre, on the ground.
    /// </summary>
    public bool isViewWithTargetGrid(xdMapZoneSpc.zoneObjectTyp target, xdMapZoneSpc.zoneObjectTyp centre, float r)
    {
        Vector3 d = target.obj.transform.position - centre.obj.transform.position;
        return d.x * d.x + d.z * d.z <= r * r;
    }

    public void setActionOrgAttack()
    {
        orgAttack = true;
    }

    public void resetAlertAttack(float v)
    {
        alertAttack = v;
    }

    public void setRoleWalkSpeed(float v)
    {
        walkSpeed = v;
    }

    public void setRoleAttackSpeed(float v)
    {
        attackSpeed = v;
    }
}
