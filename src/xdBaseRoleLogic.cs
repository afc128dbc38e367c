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

    public xdRolePropIOPut propIO = new xdRolePropIOPut();
    public footManLogic footMan;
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
    public bool isPlayer = false;
    public bool liveRole = true;
    public bool orgAttack = false;
    public int healthStyle;
    public string headName = string.Empty;
    public float walkSpeed;
    public float attackSpeed;
    public float alertAttack;
    bool mDead = false;
    xdMapZoneSpc.zoneObjectTyp zone = new xdMapZoneSpc.zoneObjectTyp();

    void Awake()
    {
        propIO.mLg = this;
        GameObject foot = new GameObject("footMan");
        foot.transform.parent = transform;
        footMan = foot.AddComponent<footManLogic>();
        zone.obj = transform.parent != null ? transform.parent.gameObject : gameObject;
        zone.ftLg = this;
    }

    void OnDestroy()
    {
        propIO.OnDestroy();
        if (sceneZoneManager.Inst)
        {
            sceneZoneManager.Inst.zoneRBObjList.Remove(zone);
            sceneZoneManager.Inst.recycleObjList.Remove(zone);
        }
    }

    public void removeAllSkill()
    {
        foreach (xdSkillBase sk in mSkillList)
            if (sk)
                Destroy(sk);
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
        if (!sceneZoneManager.inst.zoneRBObjList.Contains(zone))
            sceneZoneManager.inst.zoneRBObjList.Add(zone);
    }

    public void setRoleScale(float scale)
    {
        zone.obj.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void setRoleToPlayer()
    {
        setRoleToPlayer(true);
    }

    public void setRoleToPlayer(bool player)
    {
        isPlayer = player;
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
        zone.obj.SetActive(false);
        sceneZoneManager.inst.zoneRBObjList.Remove(zone);
        if (!sceneZoneManager.inst.recycleObjList.Contains(zone))
            sceneZoneManager.inst.recycleObjList.Add(zone);
    }

    /// <summary>
    /// The role comes onto the field, whole.
    /// </summary>
    public void activeSelfDirect()
    {
        mDead = false;
        mRecycleFlag = false;
        newCreateFlag = false;
        zone.obj.SetActive(true);
        sceneZoneManager.inst.recycleObjList.Remove(zone);
        if (!sceneZoneManager.inst.zoneRBObjList.Contains(zone))
            sceneZoneManager.inst.zoneRBObjList.Add(zone);
        propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, propIO.getFinalProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
    }

    public void putRoleInMap(Vector3 pos)
    {
        zone.obj.transform.position = pos;
    }

    public void setFootManModuleActive(bool active)
    {
        footMan.gameObject.SetActive(active);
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
        if (mRoleCamp == null || other.mRoleCamp == null)
            return xdRolePropSpc.enuXdCampState.none;
        if (mRoleCamp.campId == other.mRoleCamp.campId)
            return xdRolePropSpc.enuXdCampState.alliance;
        foreach (xdRolePropSpc.xdRoleCampTyp rel in mRoleCamp.relativeList)
            if (rel.campId == other.mRoleCamp.campId)
                return rel.state;
        return xdRolePropSpc.enuXdCampState.none;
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
