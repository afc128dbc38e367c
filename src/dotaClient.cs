using LitJson;
using SimpleJson;
using UnityEngine;
using Net;

/// <summary>
/// The player's session: at the start it asks the game server for the player's data and keeps it.
/// </summary>
public class dotaClient : MonoBehaviour
{
    public static dotaClient Ins;

    public bool isTestMod = false;

    public normalRoleBase theMe;

    /// <summary>
    /// Seconds until the arena opens.
    /// </summary>
    public float JJCReflashTime;
    /// <summary>
    /// Seconds left of the arena's cool-down.
    /// </summary>
    public int nColdTime;
    float fColdTime;

    void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        ask_player_data();
    }

    // The clocks count down with the frames.
    void Update()
    {
        dailyLog.Ins.WorldTime += Time.deltaTime;
        if (JJCReflashTime > 0)
            JJCReflashTime -= Time.deltaTime;
        if (fColdTime <= 0 || fColdTime > nColdTime)
            fColdTime = nColdTime;
        if (fColdTime > 0)
        {
            fColdTime -= Time.deltaTime;
            nColdTime = Mathf.CeilToInt(Mathf.Max(fColdTime, 0));
        }
    }

    public void ask_player_data()
    {
        netClient.Ins.request("connector.entryHandler.enter", new JsonObject(), CB_player_data);
    }

    void CB_player_data(string data)
    {
        setMe(JsonMapper.ToObject(data)["player"]);
    }

    public void setMe(JsonData p)
    {
        theMe = babyPackMgr.hero(p["role"]);
        theMe.NickName = (string)p["NickName"];
        theMe.coin = (int)p["coin"];
        theMe.diamond = (int)p["diamond"];
        theMe.merit = (int)p["merit"];
        theMe.vip = (int)p["vip"];
        ShopSys.Ins.yk = new yueKa();
        ShopSys.Ins.yk.activeDay = (int)p["yk"];
        itemPackMgr.Ins.setPack(p);
        babyPackMgr.Ins.setHeroes(p["heroes"]);
        teamMgr.Ins.setTeams(p["teams"]);
    }

    /// <summary>
    /// Back from a battle: the player's data is asked for again, and the arena when next opened, as the battle may
    /// have changed them.
    /// </summary>
    public void clientReturnFromGame()
    {
        arenaSys.Ins.is_init_net = false;
        ask_player_data();
    }

    /// <summary>
    /// Back to the start of the game: what the session kept is dropped and the player's data asked for again.
    /// </summary>
    public void re_login_game(bool relogin)
    {
        theMe = null;
        ChatControl.Ins.re_login_game();
        if (UIInventoryMag.Ins != null)
            UIInventoryMag.Ins.re_login_game();
        if (UIPVPMag.Ins != null)
            UIPVPMag.Ins.re_login_game();
        ask_player_data();
    }
}
