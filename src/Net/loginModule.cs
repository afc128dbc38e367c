using SimpleJson;

namespace Net
{
    public class loginModule
    {
        /// <summary>
        /// Asks for the bulletins not yet seen: ids is "3,7,12", or "-1" for none. The reply, a JSON array of
        /// bulletins or -1, goes to packCallBack.
        /// </summary>
        public static void ask_first_board(string ids)
        {
            JsonObject msg = new JsonObject();
            msg["ids"] = ids;
            netClient.Ins.request("connector.entryHandler.firstBoard", msg, packCallBack.cb_first_board);
        }
    }
}
