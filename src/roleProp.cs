/// <summary>
/// A property id paired with its value, which may be fractional.
/// </summary>
public class roleProp
{
    public int prop_id;
    public float prop_value;
}
