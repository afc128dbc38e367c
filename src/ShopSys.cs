using LitJson;
using SimpleJson;
using Net;

public class ShopSys
{
    private static ShopSys _ins = null;
    public static ShopSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new ShopSys();
            return _ins;
        }
    }

    /// <summary>
    /// The monthly card, from the player's data.
    /// </summary>
    public yueKa yk;

    /// <summary>
    /// Redeems an activation code; the server's answer reaches the player as a notice.
    /// </summary>
    public void ask_duihuan_ma(string code)
    {
        JsonObject msg = new JsonObject();
        msg["code"] = code;
        netClient.Ins.request("area.shopHandler.duihuan", msg, CB_duihuan_ma);
    }

    void CB_duihuan_ma(string data)
    {
        JsonData d = JsonMapper.ToObject(data);
        if ((int)d["code"] == 200)
        {
            dotaClient.Ins.setMe(d["player"]);
            NoticeMsg.Ins.CallNoticeMsg("DHM_OK");
        }
        else
        {
            NoticeMsg.Ins.CallNoticeMsg("DHM_FAIL");
        }
    }
}
