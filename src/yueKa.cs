/// <summary>
/// The monthly card.
/// </summary>
public class yueKa
{
    public int activeDay;

    public int GetActiveDay()
    {
        return activeDay;
    }
}
