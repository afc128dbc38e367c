/// <summary>
/// A row of the role table.
/// </summary>
public class roleBaseData
{
    public int id;
    public string Name;
    public int quality;
    /// <summary>
    /// The role's job.
    /// </summary>
    public int race;
    /// <summary>
    /// Power at level 1.
    /// </summary>
    public int power;
}
