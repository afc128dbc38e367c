// Stand-in for the game server: the player's data and the activation codes.
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject player { get { return (JsonObject)world["player"]; } }

        JsonNode enter(JsonObject body)
        {
            return new JsonObject { ["code"] = 200, ["player"] = player.DeepClone() };
        }

        // A code the world holds and has not used gives its reward and is used up.
        JsonNode duihuan(JsonObject body)
        {
            JsonObject code = world["codes"][(string)body["code"] ?? ""] as JsonObject;
            if (code == null || (bool)code["used"]) return new JsonObject { ["code"] = 1 };
            code["used"] = true;
            give((JsonObject)code["reward"]);
            return new JsonObject { ["code"] = 200, ["reward"] = code["reward"].DeepClone(), ["player"] = player.DeepClone() };
        }

        // The bulletins whose ids the client has not seen, or -1 when there is none.
        JsonNode firstBoard(JsonObject body)
        {
            string[] seen = ((string)body["ids"]).Split(',');
            JsonArray unseen = new JsonArray();
            foreach (JsonNode b in (JsonArray)world["bulletins"])
                if (System.Array.IndexOf(seen, b["Id"].ToString()) < 0) unseen.Add(b.DeepClone());
            return unseen.Count > 0 ? unseen : JsonValue.Create(-1);
        }

        // The reward's counts (coin, diamond, merit, ...) are added to the player's.
        void give(JsonObject reward)
        {
            foreach (var pair in reward)
                if (pair.Value is JsonValue && player[pair.Key] != null) player[pair.Key] = (int)player[pair.Key] + (int)pair.Value;
        }
    }
}
