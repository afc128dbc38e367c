using UnityEngine;

/// <summary>
/// What the battle's zone holds.
/// </summary>
public class xdMapZoneSpc
{
    /// <summary>
    /// A role's body in the zone, and its logic.
    /// </summary>
    public class zoneObjectTyp
    {
        public GameObject obj;
        public xdBaseRoleLogic ftLg;
    }

    /// <summary>
    /// An effect placed in the battle.
    /// </summary>
    public class xdFx
    {
        public GameObject obj;
    }
}
