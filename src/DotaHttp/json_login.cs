namespace DotaHttp
{
    /// <summary>
    /// The account server's answer to a login.
    /// </summary>
    public class json_login
    {
        public class data
        {
            public string id;
            public string token;
        }
        public data d;
    }
}
