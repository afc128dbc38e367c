/// <summary>
/// The bar of health over a role's head.
/// </summary>
public class roleHealthBar
{
    public float value = 1f;

    public void setHealthTipValue(float ratio)
    {
        value = ratio;
    }
}
