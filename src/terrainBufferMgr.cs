using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ground's marks of a battle: where a skill lands, a marker object is placed. Its look is art, which is
/// missing: each is a placeholder object.
/// </summary>
public class terrainBufferMgr : sceneModule<terrainBufferMgr>
{
    public List<GameObject> list_buffer = new List<GameObject>();

    public void applyBuffer(int id, int quality, int lvl, xdBaseRoleLogic owner, Vector3 pos, Quaternion rot)
    {
        GameObject area = new GameObject("terrainBuffer_" + id);
        area.transform.position = pos;
        area.transform.localRotation = rot;
        list_buffer.Add(area);
    }
}
