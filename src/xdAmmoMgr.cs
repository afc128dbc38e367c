/*
 * Creates projectiles, each with a new GameObject of the given name placed under the parent at its
 * start point, and keeps them in list_ammo. Update calls fly on every one each frame and drops
 * those that report done.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's projectiles, moved each frame.
/// </summary>
public class xdAmmoMgr : sceneModule<xdAmmoMgr>
{
    public List<xdAmmo> list_ammo = new List<xdAmmo>();

    /// <summary>
    /// A projectile from one point to another.
    /// </summary>
    public xdAmmo giveMeAmmoHitEnemy(xdBaseRoleLogic owner, Vector3 from, Vector3 to, string ammoName, Transform parent, float speed, xdRolePropSpc.xdDamageInfo di)
    {
        // Both overloads go through make, which also adds the projectile to list_ammo.
        xdAmmo ammo = make(owner, from, ammoName, parent, speed, di);
        ammo.endPos = to;
        return ammo;
    }

    /// <summary>
    /// A projectile after a role, reporting its arrival.
    /// </summary>
    public xdAmmo giveMeAmmoHitEnemy(xdBaseRoleLogic owner, xdBaseRoleLogic target, string ammoName, Transform parent, float speed, xdRolePropSpc.xdDamageInfo di, xdAmmo.notifyAmmoHitMeHandle onArrive)
    {
        // Starts at the owner's footMan position and follows the target role rather than a fixed
        // end point.
        xdAmmo ammo = make(owner, owner.footMan.transform.position, ammoName, parent, speed, di);
        ammo.targetLg = target;
        ammo.onArrive = onArrive;
        return ammo;
    }

    xdAmmo make(xdBaseRoleLogic owner, Vector3 from, string ammoName, Transform parent, float speed, xdRolePropSpc.xdDamageInfo di)
    {
        xdAmmo ammo = new xdAmmo();
        ammo.owner = owner;
        ammo.speed = speed;
        ammo.damageInfo = di;
        ammo.geroy = new GameObject(ammoName);
        ammo.geroy.transform.parent = parent;
        ammo.geroy.transform.position = from;
        list_ammo.Add(ammo);
        return ammo;
    }

    void Update()
    {
        // Loops over a copy, so removing finished projectiles does not disturb the loop.
        foreach (xdAmmo ammo in list_ammo.ToArray())
        {
            ammo.fly();
            if (ammo.done)
                list_ammo.Remove(ammo);
        }
    }
}
