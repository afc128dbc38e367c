using UnityEngine;

namespace Net
{
    /// <summary>
    /// Where a reply is sent by name: the object and the method set before the request goes out.
    /// </summary>
    public class packCallBack
    {
        public static GameObject bulletinobj;
        public static string cb_fun;

        public static void cb_first_board(string data)
        {
            if (bulletinobj != null)
                bulletinobj.SendMessage(cb_fun, data);
        }
    }
}
