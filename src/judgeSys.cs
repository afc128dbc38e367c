/*
 * Sends an empty request on the report route through netClient, and CB_report receives the reply
 * and does nothing with it.
 */
using SimpleJson;
using Net;

/// <summary>
/// Reports a tampered game to the server.
/// </summary>
public class judgeSys
{
    private static judgeSys _ins = null;
    public static judgeSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new judgeSys();
            return _ins;
        }
    }

    public void ask_report_waigua()
    {
        netClient.Ins.request("area.judgeHandler.report", new JsonObject(), CB_report);
    }

    void CB_report(string data)
    {
    }
}
