using System;
using System.IO;
using LitJson;

/// <summary>
/// The game's tables and settings: small JSON files under data/ beside the game.
/// </summary>
public static class gameTable
{
    public static T load<T>(string name)
    {
        return JsonMapper.ToObject<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name + ".json")));
    }
}
