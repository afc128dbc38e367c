using UnityEngine;

/// <summary>
/// Shows the small-horn messages to the whole world.
/// </summary>
public class xiaoLaBaShowMgr : MonoBehaviour
{
}
