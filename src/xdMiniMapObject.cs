using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A mark on the battle's minimap.
/// </summary>
public class xdMiniMapObject : MonoBehaviour
{
    public static List<xdMiniMapObject> MiniMapObjectList = new List<xdMiniMapObject>();
}
