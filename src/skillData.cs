using System.Collections.Generic;

/// <summary>
/// A row of the skill table.
/// </summary>
public class skillData
{
    public int id;
    public string className;
    /// <summary>
    /// A closed skill leaves its slot empty.
    /// </summary>
    public bool isOpen;
    public bool autoSpell;
    public int spType;
    public int quality;
    public int lvl;
    /// <summary>
    /// Seconds between casts.
    /// </summary>
    public float cd;
    /// <summary>
    /// The skill's own numbers: radii, counts, delays.
    /// </summary>
    public float[] range = new float[0];
    /// <summary>
    /// The ids of the effects of the first and the second spell, in the effect table.
    /// </summary>
    public List<int> spell1 = new List<int>();
    public List<int> spell2 = new List<int>();
    public List<int> list_area_buff = new List<int>();

    public skillData copy()
    {
        return (skillData)MemberwiseClone();
    }
}
