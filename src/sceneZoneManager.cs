using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's zone: the roles in it, the bodies waiting to be reused, and the map's ground.
/// </summary>
public class sceneZoneManager : sceneModule<sceneZoneManager>
{
    /// <summary>
    /// The map's sub-levels; kept across the managers' teardown.
    /// </summary>
    public static List<int> readXDEx_zk = new List<int>();

    public List<xdMapZoneSpc.zoneObjectTyp> zoneRBObjList = new List<xdMapZoneSpc.zoneObjectTyp>();
    public List<xdMapZoneSpc.zoneObjectTyp> recycleObjList = new List<xdMapZoneSpc.zoneObjectTyp>();
    public int createInstCount = 0;
    public Terrain terrain;
    /// <summary>
    /// How often the camera was shaken; the shake itself is art.
    /// </summary>
    public int shakeCount = 0;

    public void shakeMainCamera()
    {
        shakeCount++;
    }

    void Awake()
    {
        Terrain[] ground = (Terrain[])FindObjectsOfType(typeof(Terrain));
        if (ground.Length > 0)
            terrain = ground[0];
    }
}
