using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's tables and settings: small JSON files under data/ beside the game.
/// </summary>
public static class gameTable
{
    public static T load<T>(string name)
    {
        return JsonMapper.ToObject<T>(File.ReadAllText(Path.Combine(Path.Combine(Application.dataPath, "data"), name + ".json")));
    }
}
