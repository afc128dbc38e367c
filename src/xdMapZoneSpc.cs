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
    /// An effect placed in the battle. Effects are art, which is missing: an effect is a placeholder object,
    /// placed and closed.
    /// </summary>
    public class xdFx
    {
        public GameObject obj;
        /// <summary>
        /// How many times it plays; -1 until it is closed.
        /// </summary>
        public int loopPlay = 1;

        public static xdFx applyFx(string fxName, Transform parent, xdBaseRoleLogic owner, Vector3 pos, Vector3 scale, Quaternion rot, bool worldPos, int playCount = 1)
        {
            xdFx fx = new xdFx();
            fx.obj = new GameObject(fxName);
            fx.obj.transform.parent = parent;
            fx.obj.transform.position = pos;
            fx.obj.transform.localScale = scale;
            fx.obj.transform.localRotation = rot;
            fx.loopPlay = playCount;
            return fx;
        }

        public void setLoopPlay(int count)
        {
            loopPlay = count;
        }

        public void closeFxInner()
        {
            Object.Destroy(obj);
        }

        public void closeFx()
        {
            closeFxInner();
        }
    }
}
