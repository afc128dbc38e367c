using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The role models of the asset bundles. Their art is not in this project: a model is a blank body under its
/// name, with the child "lbi" that carries the role's logic.
/// </summary>
public class resourceBundleMgr
{
    public static resourceBundleMgr inst;

    Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// A new model in the scene, or, when not instantiate, the bundle's own model to read from.
    /// </summary>
    public GameObject createObjectFromAssetBundle(string folder, string assetName, bool instantiate)
    {
        if (!instantiate)
        {
            GameObject prefab;
            if (!prefabs.TryGetValue(folder + assetName, out prefab) || prefab == null)
            {
                prefab = new GameObject(assetName);
                prefab.SetActive(false);
                Object.DontDestroyOnLoad(prefab);
                prefabs[folder + assetName] = prefab;
            }
            return prefab;
        }
        GameObject body = new GameObject(assetName);
        GameObject lbi = new GameObject("lbi");
        lbi.transform.parent = body.transform;
        lbi.AddComponent<xdBaseRoleLogic>();
        lbi.AddComponent<roleBehaviorEvent>();
        return body;
    }
}
