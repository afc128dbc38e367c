using UnityEngine;

/// <summary>
/// The pop-up windows over the lobby.
/// </summary>
public class PopInformationWindow : MonoBehaviour
{
    public static PopInformationWindow ins;

    public lgPvPLog PvpLog;

    void Awake()
    {
        ins = this;
    }
}
