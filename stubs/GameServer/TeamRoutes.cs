// Stand-in for the game server: the player's teams, five slots each, and their captains.
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject team(JsonObject body) { return (JsonObject)player["teams"][((int)body["team"]).ToString()]; }

        JsonNode teamReply(JsonObject body)
        {
            return new JsonObject { ["code"] = 200, ["id"] = (int)body["team"], ["team"] = team(body).DeepClone() };
        }

        void leave(JsonArray slots, int uuid)
        {
            for (int i = 0; i < slots.Count; i++)
                if ((int)slots[i] == uuid) slots[i] = 0;
        }

        // The hero takes the slot (pos counts from 1), leaving any other slot of the team.
        JsonNode teamFight(JsonObject body)
        {
            JsonArray slots = (JsonArray)team(body)["slots"];
            leave(slots, (int)body["uuid"]);
            slots[(int)body["pos"] - 1] = (int)body["uuid"];
            return teamReply(body);
        }

        JsonNode teamRest(JsonObject body)
        {
            JsonObject t = team(body);
            leave((JsonArray)t["slots"], (int)body["uuid"]);
            if ((int)t["captain"] == (int)body["uuid"]) t["captain"] = 0;
            return teamReply(body);
        }

        JsonNode teamCaptain(JsonObject body)
        {
            team(body)["captain"] = (int)body["uuid"];
            return teamReply(body);
        }
    }
}
