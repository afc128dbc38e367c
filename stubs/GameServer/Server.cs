// Stand-in for the game server: in-process, it keeps a small world and answers each request from it on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

namespace GameServer
{
    public partial class Server
    {
        public static Server Ins;
        // The world: seeded from world.json, or by a test.
        public JsonObject world;
        readonly Dictionary<string, Func<JsonObject, JsonNode>> routes = new Dictionary<string, Func<JsonObject, JsonNode>>();
        readonly List<Reply> pending = new List<Reply>();

        public struct Reply
        {
            public int id;
            public string body;
            public int frame;
        }

        public Server(JsonObject world)
        {
            this.world = world;
            routes["connector.entryHandler.enter"] = enter;
            routes["area.shopHandler.duihuan"] = duihuan;
            routes["connector.entryHandler.firstBoard"] = firstBoard;
            routes["area.itemHandler.sellItem"] = b => sell(b, 1);
            routes["area.itemHandler.sellResource"] = b => sell(b, 3);
            routes["area.itemHandler.sellHallow"] = sellHallow;
            routes["area.itemHandler.useItem"] = useItem;
            routes["area.arenaHandler.init"] = b => arenaReply();
            routes["area.arenaHandler.buyTimes"] = buyTimes;
            routes["area.arenaHandler.resetCold"] = resetCold;
            routes["area.arenaHandler.timeReflash"] = timeReflash;
            routes["area.arenaHandler.pkList"] = pkList;
            routes["area.arenaHandler.pk"] = pk;
            routes["area.teamHandler.team"] = teamReply;
            routes["area.teamHandler.fight"] = teamFight;
            routes["area.teamHandler.rest"] = teamRest;
            routes["area.teamHandler.captain"] = teamCaptain;
            routes["area.judgeHandler.report"] = b => { world["reports"] = ((int?)world["reports"] ?? 0) + 1; return new JsonObject { ["code"] = 200 }; };
            routes["area.shilianHandler.start"] = b => new JsonObject { ["code"] = 200 };
        }

        public static Server start()
        {
            return Ins = new Server((JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json"))));
        }

        // A request as the client frames it: 4-byte id, route length, route, then the JSON body.
        public void send(string message)
        {
            int id = (message[0] << 24) | (message[1] << 16) | (message[2] << 8) | message[3];
            int length = message[4];
            string route = message.Substring(5, length);
            JsonObject body = (JsonObject)JsonNode.Parse(message.Substring(5 + length));
            Func<JsonObject, JsonNode> handler;
            JsonNode answer = routes.TryGetValue(route, out handler)
                ? handler(body)
                : new JsonObject { ["code"] = 500, ["msg"] = "no route " + route };
            pending.Add(new Reply { id = id, body = answer.ToJsonString(), frame = Time.frameCount });
        }

        // The replies that have crossed the network: those sent on an earlier frame.
        public List<Reply> receive()
        {
            List<Reply> ready = pending.FindAll(r => r.frame < Time.frameCount);
            pending.RemoveAll(r => r.frame < Time.frameCount);
            return ready;
        }

        public bool busy { get { return pending.Count > 0; } }
    }
}
