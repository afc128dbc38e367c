using UnityEngine;

/// <summary>
/// The role's behaviour over time; createRole starts it.
/// </summary>
public class roleBehaviorEvent : MonoBehaviour
{
    public bool started = false;

    public void Start()
    {
        started = true;
    }
}
