/// <summary>
/// One trial of the trial screen: its kind and its map.
/// </summary>
public class shilianCfg
{
    public int type;
    public int mapID;
}
