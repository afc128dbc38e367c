using UnityEngine;

/// <summary>
/// Marks a row as a player whose information may be shown: which player and what to show.
/// </summary>
public class lgShowPlayerInfoEve : MonoBehaviour
{
    public int world_id;
    public bool isShowTeam;
    public bool isShowAddDelBt;
    public bool isjjc;

    public void SetWorldId(int id)
    {
        world_id = id;
    }
}
