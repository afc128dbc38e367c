/// <summary>
/// A hero waiting in the tavern.
/// </summary>
public class babyInTavern
{
}
