/// <summary>
/// Holds the speakMsg passed to its constructor in the public msg field.
/// </summary>
public class lgunionMessage
{
    public speakMsg msg;

    public lgunionMessage(speakMsg _msg)
    {
        msg = _msg;
    }
}
