using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI atlases by name. Their art is not in this project, so each is a blank atlas under its name.
/// </summary>
public class lgAtlasMag
{
    private static lgAtlasMag _inst = null;
    public static lgAtlasMag inst
    {
        get
        {
            if (_inst == null)
                _inst = new lgAtlasMag();
            return _inst;
        }
    }

    Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

    public UIAtlas GetThisAtlas(string name)
    {
        UIAtlas atlas;
        if (!atlases.TryGetValue(name, out atlas) || atlas == null)
        {
            GameObject go = new GameObject(name);
            Object.DontDestroyOnLoad(go);
            atlas = go.AddComponent<UIAtlas>();
            atlases[name] = atlas;
        }
        return atlas;
    }

    /// <summary>
    /// The grey twin of an atlas, for disabled buttons.
    /// </summary>
    public static UIAtlas transGrayAtlas(UIAtlas atlas)
    {
        return inst.GetThisAtlas(atlas.name + "_Gray");
    }
}
