// Stand-in for the NGUI library's UIButtonMessage: on its trigger it sends the function name to the target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnPress, OnRelease }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick()
    {
        if (trigger == Trigger.OnClick) Send();
    }

    void OnPress(bool isPressed)
    {
        if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
    }

    void Send()
    {
        (target != null ? target : gameObject).SendMessage(functionName, gameObject);
    }
}
