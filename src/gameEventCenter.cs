using System.Collections.Generic;

/// <summary>
/// Game events by name: listeners added and removed by callback, all told on a broadcast.
/// </summary>
public class gameEventCenter
{
    public const string PK_LIST_UPDATE = "PK_LIST_UPDATE";
    public const string ARENA_INIT = "ARENA_INIT";

    static Dictionary<string, Callback> listeners = new Dictionary<string, Callback>();

    public static void AddListener(string evt, Callback cb)
    {
        Callback cur;
        listeners.TryGetValue(evt, out cur);
        listeners[evt] = cur + cb;
    }

    public static void RemoveListener(string evt, Callback cb)
    {
        Callback cur;
        if (listeners.TryGetValue(evt, out cur))
            listeners[evt] = cur - cb;
    }

    public static void Broadcast(string evt)
    {
        Callback cur;
        if (listeners.TryGetValue(evt, out cur) && cur != null)
            cur();
    }
}
