/// <summary>
/// A piece of equipment a role wears; slot 1 is the weapon.
/// </summary>
public class equipBase
{
    public class equipData
    {
        public string fbxName;
    }

    public equipData data;
}
