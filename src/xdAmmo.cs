using UnityEngine;

/// <summary>
/// A projectile: it flies from its start to a point, or after a role, at its speed; on its way it may check the
/// roles it passes, and at the end it reports its arrival.
/// </summary>
public class xdAmmo
{
    public delegate bool funcCheckHit(xdAmmo hitAmmo, xdBaseRoleLogic hitWho, xdBaseRoleLogic whoHitMe);
    public delegate void notifyAmmoHitMeHandle(xdAmmo hitAmmo, xdBaseRoleLogic whoHitMe, bool isPlayFx);

    public xdBaseRoleLogic owner;
    public xdBaseRoleLogic targetLg;
    public Vector3 endPos;
    public float speed;
    public bool avgSpeed;
    public bool keepHigh;
    public float checkHitRange;
    public object userData;
    /// <summary>
    /// What is seen flying: a placeholder, as the art is missing.
    /// </summary>
    public GameObject geroy;
    public xdRolePropSpc.xdDamageInfo damageInfo;
    public funcCheckHit funcHandleCheckHit;
    public notifyAmmoHitMeHandle onArrive;
    public bool done;

    public void setAvgApplyManHigh(bool keep)
    {
        keepHigh = keep;
    }

    /// <summary>
    /// One frame of flight; the roles passed within checkHitRange are checked, the arrival reported.
    /// </summary>
    public void fly()
    {
        Vector3 to = targetLg ? targetLg.footMan.transform.position : endPos;
        Vector3 at = geroy.transform.position;
        if (keepHigh)
            to.y = at.y;
        Vector3 d = to - at;
        float step = speed * Time.deltaTime;
        geroy.transform.position = d.magnitude <= step ? to : at + d.normalized * step;
        if (checkHitRange > 0 && funcHandleCheckHit != null)
        {
            foreach (xdMapZoneSpc.zoneObjectTyp zo in sceneZoneManager.inst.zoneRBObjList.ToArray())
            {
                xdBaseRoleLogic lg = zo.ftLg;
                if (lg && lg != owner && !lg.isRoleDead() && !lg.mRecycleFlag && xdSkillBase.isInCycle(lg, geroy.transform.position, checkHitRange))
                    funcHandleCheckHit(this, lg, owner);
            }
        }
        if (d.magnitude > step)
            return;
        done = true;
        if (funcHandleCheckHit != null)
            funcHandleCheckHit(this, null, owner);
        if (onArrive != null)
            onArrive(this, owner, true);
        Object.Destroy(geroy);
    }
}
