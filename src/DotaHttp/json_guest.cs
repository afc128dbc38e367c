namespace DotaHttp
{
    /// <summary>
    /// The account server's answer to a guest registration: the account it made and its password (key).
    /// </summary>
    public class json_guest
    {
        public class data
        {
            public string id;
            public string token;
            public string key;
        }
        public data d;
    }
}
