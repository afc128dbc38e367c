// Stand-in for the NGUI library's UIGrid: lays its active children out in rows by cell size.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow = false;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        int x = 0, y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}
