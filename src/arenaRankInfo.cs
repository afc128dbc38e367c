/// <summary>
/// A player in the arena's ranks.
/// </summary>
public class arenaRankInfo
{
    public int rank;
    public string playerName;
    public int quality;
    public int lvl;
    public int world_id;
}
