using UnityEngine;

/// <summary>
/// The battle camera: it starts with a look over the map, unless ignorePreview.
/// </summary>
public class cameraControl : MonoBehaviour
{
    public static cameraControl inst;

    public bool ignorePreview = false;
    public bool previewing = false;
    public bool started = false;

    void Awake()
    {
        inst = this;
    }

    public void myStart()
    {
        started = true;
        previewing = !ignorePreview;
    }

    public void destroySelf()
    {
        Destroy(this);
        inst = null;
    }
}
