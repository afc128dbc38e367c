// Stand-in for the game server: selling and using what is in the player's pack, priced by the game's item table.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonArray pack { get { return (JsonArray)player["pack"]; } }

        // The game's item table, read once.
        static JsonArray items;

        static JsonObject itemRow(int id)
        {
            if (items == null)
                items = (JsonArray)JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "items.json")));
            foreach (JsonNode row in items)
                if ((int)row["id"] == id) return (JsonObject)row;
            return null;
        }

        JsonObject stack(int id, int type)
        {
            foreach (JsonNode e in pack)
                if ((int)e["id"] == id && (int)e["type"] == type) return (JsonObject)e;
            return null;
        }

        JsonNode packReply(bool ok)
        {
            return new JsonObject { ["code"] = ok ? 200 : 1, ["player"] = player.DeepClone() };
        }

        // Takes n out of the stack; false when the pack does not hold that many.
        bool take(JsonObject e, int n)
        {
            if (e == null || n <= 0 || (int)e["count"] < n) return false;
            e["count"] = (int)e["count"] - n;
            if ((int)e["count"] == 0) pack.Remove(e);
            return true;
        }

        JsonNode sell(JsonObject body, int type)
        {
            int id = (int)body["id"], n = (int)body["n"];
            JsonObject row = itemRow(id);
            bool ok = row != null && (int)row["can_sale"] == 1 && take(stack(id, type), n);
            if (ok) player["coin"] = (int)player["coin"] + (int)row["price"] * n;
            return packReply(ok);
        }

        JsonNode sellHallow(JsonObject body)
        {
            foreach (JsonNode e in pack)
                if ((string)e["uuid"] == (string)body["uuid"])
                {
                    player["coin"] = (int)player["coin"] + (int)itemRow((int)e["id"])["price"];
                    pack.Remove(e);
                    return packReply(true);
                }
            return packReply(false);
        }

        // Using consumes the items and gives their reward n times: counts to the player, items into the pack.
        JsonNode useItem(JsonObject body)
        {
            int id = (int)body["id"], n = (int)body["n"];
            JsonObject row = itemRow(id);
            if (row == null || (int)row["is_can_use"] != 0 || !take(stack(id, 1), n)) return packReply(false);
            JsonObject reward = (JsonObject)JsonNode.Parse((string)row["reward"]);
            for (int i = 0; i < n; i++)
            {
                give(reward);
                if (reward["item"] != null)
                    foreach (JsonNode it in (JsonArray)reward["item"])
                    {
                        JsonObject e = stack((int)it["id"], 1);
                        if (e != null) e["count"] = (int)e["count"] + (int)it["qtt"];
                        else pack.Add(new JsonObject { ["id"] = (int)it["id"], ["type"] = 1, ["count"] = (int)it["qtt"] });
                    }
            }
            return packReply(true);
        }
    }
}
