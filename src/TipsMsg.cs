using System.Collections.Generic;

/// <summary>
/// The tips shown while loading, by table and key.
/// </summary>
public class TipsMsg
{
    static Dictionary<string, Dictionary<string, string>> tables;

    public static string GetTipsString(string table, string key)
    {
        if (tables == null)
            tables = gameTable.load<Dictionary<string, Dictionary<string, string>>>("tips");
        string tip;
        return tables[table].TryGetValue(key, out tip) ? tip : string.Empty;
    }
}
