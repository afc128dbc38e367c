using UnityEngine;

/// <summary>
/// The role's behaviour over time: its roleBehaviorEventInner, started once (createRole starts it, then the
/// engine would again) and run each frame.
/// </summary>
public class roleBehaviorEvent : MonoBehaviour
{
    public roleBehaviorEventInner inner = new roleBehaviorEventInner();
    bool started = false;

    public void Start()
    {
        if (started)
            return;
        started = true;
        inner.Start(GetComponent<xdBaseRoleLogic>());
    }

    void Update()
    {
        inner.Update();
    }
}
