using SimpleJson;
using UnityEngine;
using Net;

/// <summary>
/// The trials on the server; a reply is sent by name (CB_Fun) to CB_Obj.
/// </summary>
public class shilianSys
{
    private static shilianSys _ins = null;
    public static shilianSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new shilianSys();
            return _ins;
        }
    }

    public GameObject CB_Obj;
    public string CB_Fun;

    public void ask_shilian_start_SB(int zyId, int type)
    {
        JsonObject msg = new JsonObject();
        msg["team"] = zyId;
        msg["type"] = type;
        netClient.Ins.request("area.shilianHandler.start", msg, CB_start);
    }

    void CB_start(string data)
    {
        CB_Obj.SendMessage(CB_Fun);
    }
}
