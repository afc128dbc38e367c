using System;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;
using pomeloUnityClient;

namespace Net
{
    /// <summary>
    /// The connection to the game server: each request goes out framed by Protocol.encode, and its reply is handed
    /// to the callback waiting for that id, on a later frame.
    /// </summary>
    public class netClient : MonoBehaviour
    {
        public static netClient Ins;

        int nextId = 1;
        Dictionary<int, Action<string>> waiting = new Dictionary<int, Action<string>>();

        void Awake()
        {
            Ins = this;
        }

        public void request(string route, JsonObject msg, Action<string> cb)
        {
            int id = nextId++;
            waiting[id] = cb;
            GameServer.Server.Ins.send(Protocol.encode(id, route, msg));
        }

        void Update()
        {
            foreach (GameServer.Server.Reply reply in GameServer.Server.Ins.receive())
            {
                Action<string> cb;
                if (waiting.TryGetValue(reply.id, out cb))
                {
                    waiting.Remove(reply.id);
                    cb(reply.body);
                }
            }
        }
    }
}
