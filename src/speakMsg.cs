/// <summary>
/// A chat message from the server.
/// </summary>
public class speakMsg
{
    public pd_type pd;
}
