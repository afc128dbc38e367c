// Stand-in for the NGUI library's UICamera: how the host delivers a click, a press or a drag to an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null) go.SendMessage(funcName, obj);
    }
}
