using System.Collections.Generic;

/// <summary>
/// A row of the map table: the scene to load and the monsters it holds.
/// </summary>
public class mapBaseInfo
{
    public class monster
    {
        public int roleId;
        public int lvl;
        public double quality;
        public int size;
    }

    public int id;
    public string sceneName;
    public string describe;
    public List<int> sub_level_id = new List<int>();
    public List<monster> monsters = new List<monster>();
}
