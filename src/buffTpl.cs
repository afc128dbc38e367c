/// <summary>
/// A buff's kind, the stat (xdRolePropSpc.enuXdRoleProp) it changes, by how much and for how many seconds.
/// </summary>
public class buffTpl
{
    public int ID;
    public int prop;
    public float value;
    public float time;
}
