using UnityEngine;

/// <summary>
/// A buff on a role: a stat changed for a while, or damage each second; it ends by itself.
/// </summary>
public class xdBaseRoleBuffer
{
    public buffTpl buffTplBd;
    public xdBaseRoleLogic owner;
    public xdRolePropSpc.xdRoleProp prop;
    public float dotDamage;
    public float age;
    float tick;

    public void onUpdate()
    {
        age -= Time.deltaTime;
        tick += Time.deltaTime;
        if (dotDamage > 0 && tick >= 1f)
        {
            tick = 0;
            xdRolePropSpc.xdDamageInfo di = new xdRolePropSpc.xdDamageInfo();
            di.damage = dotDamage;
            di.type = di.type2 = xdRolePropSpc.xdDamageTyp.magic;
            di.attackType = xdRolePropSpc.xdDamageAttackTyp.skill;
            owner.notifyHitMe(di, null, false);
        }
        if (age <= 0)
            onDestroy();
    }

    /// <summary>
    /// The buff ends: its stat goes back and it leaves its role's list.
    /// </summary>
    public void onDestroy()
    {
        if (prop != null)
            owner.propIO.setRemoveProp(prop);
        owner.mBufferList.Remove(this);
    }
}
