// Stand-in for the NGUI library's UIEventListener: the delegates an object's events are handed to.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}
