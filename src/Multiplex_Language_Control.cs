/*
 * Keeps a single shared set of texts, loaded from the "language" table on first access to Ins.
 * Looking up a key uses the dictionary's indexer, so a key the table lacks throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

/// <summary>
/// The texts of the player's language, by key.
/// </summary>
public class Multiplex_Language_Control
{
    private static Multiplex_Language_Control _ins = null;
    public static Multiplex_Language_Control Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new Multiplex_Language_Control();
                _ins.texts = gameTable.load<Dictionary<string, string>>("language");
            }
            return _ins;
        }
    }

    Dictionary<string, string> texts;

    public string GetLanguage_ByKey(string key)
    {
        return texts[key];
    }
}
