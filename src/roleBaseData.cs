public class roleBaseData
{
    public int quality;
}
