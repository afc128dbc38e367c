using UnityEngine;

/// <summary>
/// A battle manager: one component on MainGameLogic, made when first asked for, gone with destroySelf.
/// </summary>
public class sceneModule<T> : MonoBehaviour where T : sceneModule<T>
{
    public static T Inst = null;
    public static T inst
    {
        get
        {
            if (!Inst)
            {
                GameObject dir = GameObject.Find("MainGameLogic");
                if (dir == null)
                    dir = new GameObject("MainGameLogic");
                Inst = dir.GetComponent<T>();
                if (!Inst)
                    Inst = dir.AddComponent<T>();
            }
            return Inst;
        }
    }

    public virtual void destroySelf()
    {
        Destroy(this);
        Inst = null;
    }

    public void destorySelf()
    {
        destroySelf();
    }
}
