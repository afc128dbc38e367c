// Stand-in for the game server: the arena's ranks, the player's tries, their price and the cool-down.
using System.Text.Json.Nodes;
using UnityEngine;

namespace GameServer
{
    public partial class Server
    {
        JsonObject arena { get { return (JsonObject)world["arena"]; } }

        // The server's clock in seconds: its start time in the world, counted on with the frames.
        int now { get { return (int)world["time"] + (int)Time.time; } }

        JsonNode arenaReply()
        {
            JsonObject a = (JsonObject)arena.DeepClone();
            a["coldTime"] = System.Math.Max(0, (int)arena["coldEnd"] - now);
            return new JsonObject { ["code"] = 200, ["time"] = now, ["arena"] = a, ["player"] = player.DeepClone() };
        }

        void triesBack()
        {
            arena["curFightTimes"] = (int)arena["fightTimesMax"];
            arena["coldEnd"] = 0;
        }

        // Pays for the tries when the diamonds are there.
        bool pay(int diamonds)
        {
            if ((int)player["diamond"] < diamonds) return false;
            player["diamond"] = (int)player["diamond"] - diamonds;
            return true;
        }

        JsonNode buyTimes(JsonObject body)
        {
            if (pay((int)arena["reflashNeedDiamand"]))
            {
                arena["curReflashTimes"] = (int)arena["curReflashTimes"] + 1;
                triesBack();
            }
            return arenaReply();
        }

        JsonNode resetCold(JsonObject body)
        {
            if (pay(50)) triesBack();
            return arenaReply();
        }

        JsonNode timeReflash(JsonObject body)
        {
            if ((int)arena["curFightTimes"] <= 0 && now >= (int)arena["coldEnd"]) triesBack();
            return arenaReply();
        }

        // The three players ranked just above the player.
        JsonNode pkList(JsonObject body)
        {
            JsonArray pk = new JsonArray();
            foreach (JsonNode p in (JsonArray)arena["players"])
                if ((int)p["rank"] < (int)arena["curRank"] && (int)p["rank"] >= (int)arena["curRank"] - 3)
                    pk.Add(new JsonObject
                    {
                        ["rank"] = (int)p["rank"], ["world_uuid"] = (int)p["world_id"], ["NickName"] = (string)p["playerName"],
                        ["roleId"] = (int)p["roleId"], ["lvl"] = (int)p["lvl"], ["team"] = p["team"].DeepClone()
                    });
            return new JsonObject { ["code"] = 200, ["pk"] = pk };
        }

        // A challenge takes one try; without one it is refused.
        JsonNode pk(JsonObject body)
        {
            if ((int)arena["curFightTimes"] <= 0) return new JsonObject { ["code"] = 1 };
            arena["curFightTimes"] = (int)arena["curFightTimes"] - 1;
            if ((int)arena["curFightTimes"] == 0) arena["coldEnd"] = now + 600;
            return new JsonObject { ["code"] = 200, ["uuid"] = (int)body["uuid"] };
        }
    }
}
