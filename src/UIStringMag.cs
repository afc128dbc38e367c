public class UIStringMag
{
    private static UIStringMag _inst = null;
    public static UIStringMag inst
    {
        get
        {
            if (_inst == null)
                _inst = gameTable.load<UIStringMag>("strings");
            return _inst;
        }
    }

    public string UI_GrayColor;
    public string UI_ColorEnd;
    /// <summary>
    /// The notices' texts, by key.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> notice;
    public string jihuma;
    public string duihuan_ok;
    public string duihuan_fail;
}
