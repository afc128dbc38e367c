using UnityEngine;

/// <summary>
/// The dungeon screen; its PVP list shows while the arena's chooser is open.
/// </summary>
public class UIDungeonMag : MonoBehaviour
{
    public GameObject PvpList;

    public void OpenPvpListUi(bool open)
    {
        PvpList.SetActive(open);
    }
}
