using System.Collections.Generic;
using LitJson;
using SimpleJson;
using UnityEngine;
using Net;

/// <summary>
/// The arena: the player's tries, rank and cool-down, and the ranked players, as the server keeps them.
/// </summary>
public class arenaSys
{
    private static arenaSys _ins = null;
    public static arenaSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new arenaSys();
            return _ins;
        }
    }

    public bool is_init_net = false;
    public int curFightTimes;
    public int fightTimesMax;
    public int reflashNeedDiamand;
    public int curReflashTimes;
    public int curRank;
    public int topRank;
    public int continueWinTimes;
    public float NextOpenTime;
    public List<arenaRankInfo> list_playerRank = new List<arenaRankInfo>();
    /// <summary>
    /// The opponents offered for a challenge.
    /// </summary>
    public List<pkPlayer> list_pkMan = new List<pkPlayer>();
    /// <summary>
    /// Where the server's allowing of a challenge is sent, by name.
    /// </summary>
    public GameObject QS_PK_OBJ;
    public string QS_Fun;

    public void ask_arena_init()
    {
        netClient.Ins.request("area.arenaHandler.init", new JsonObject(), CB_arena);
    }

    public void ask_reflashArena()
    {
        netClient.Ins.request("area.arenaHandler.buyTimes", new JsonObject(), CB_arena);
    }

    public void ask_reflashJJC()
    {
        netClient.Ins.request("area.arenaHandler.resetCold", new JsonObject(), CB_arena);
    }

    public void ask_time_reflash()
    {
        netClient.Ins.request("area.arenaHandler.timeReflash", new JsonObject(), CB_arena);
    }

    public void ask_pk_man_list()
    {
        netClient.Ins.request("area.arenaHandler.pkList", new JsonObject(), CB_pk_man_list);
    }

    /// <summary>
    /// Asks to challenge the player; when the server allows it, QS_Fun is sent to QS_PK_OBJ.
    /// </summary>
    public void ask_pk_with_player(int world_uuid)
    {
        JsonObject msg = new JsonObject();
        msg["uuid"] = world_uuid;
        netClient.Ins.request("area.arenaHandler.pk", msg, CB_pk_with_player);
    }

    void CB_pk_with_player(string data)
    {
        if ((int)JsonMapper.ToObject(data)["code"] == 200 && QS_PK_OBJ != null)
            QS_PK_OBJ.SendMessage(QS_Fun);
    }

    /// <summary>
    /// The arena and the player as the server has them now; the screen is refreshed through ARENA_INIT.
    /// </summary>
    void CB_arena(string data)
    {
        JsonData d = JsonMapper.ToObject(data);
        JsonData a = d["arena"];
        curFightTimes = (int)a["curFightTimes"];
        fightTimesMax = (int)a["fightTimesMax"];
        reflashNeedDiamand = (int)a["reflashNeedDiamand"];
        curReflashTimes = (int)a["curReflashTimes"];
        curRank = (int)a["curRank"];
        topRank = (int)a["topRank"];
        continueWinTimes = (int)a["continueWinTimes"];
        NextOpenTime = (int)a["NextOpenTime"];
        list_playerRank = JsonMapper.ToObject<List<arenaRankInfo>>(a["players"].ToJson());
        dailyLog.Ins.WorldTime = (int)d["time"];
        dotaClient.Ins.nColdTime = (int)a["coldTime"];
        dotaClient.Ins.setMe(d["player"]);
        is_init_net = true;
        gameEventCenter.Broadcast(gameEventCenter.ARENA_INIT);
    }

    // Each opponent with their hero and their team, as roles of the role table.
    void CB_pk_man_list(string data)
    {
        JsonData pk = JsonMapper.ToObject(data)["pk"];
        list_pkMan = new List<pkPlayer>();
        for (int i = 0; i < pk.Count; i++)
        {
            pkPlayer man = new pkPlayer();
            man.rank = (int)pk[i]["rank"];
            man.world_uuid = (int)pk[i]["world_uuid"];
            man.player = helpFunction.createRole_and_createSkills((int)pk[i]["roleId"], 0, (int)pk[i]["lvl"]);
            man.player.NickName = (string)pk[i]["NickName"];
            for (int j = 0; j < pk[i]["team"].Count; j++)
                man.list_team.Add(helpFunction.createRole_and_createSkills((int)pk[i]["team"][j]["id"], 0, (int)pk[i]["team"][j]["lvl"]));
            list_pkMan.Add(man);
        }
        gameEventCenter.Broadcast(gameEventCenter.PK_LIST_UPDATE);
    }
}
