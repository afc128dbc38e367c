using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buffers laid on the ground of a battle: an area that acts on the roles in it. Its look is art, which is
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
