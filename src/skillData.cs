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

    public skillData copy()
    {
        return (skillData)MemberwiseClone();
    }
}
