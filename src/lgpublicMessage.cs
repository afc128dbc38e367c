/// <summary>
/// Wraps one speakMsg, given at construction, in its msg field.
/// </summary>
public class lgpublicMessage
{
    public speakMsg msg;

    public lgpublicMessage(speakMsg _msg)
    {
        msg = _msg;
    }
}
