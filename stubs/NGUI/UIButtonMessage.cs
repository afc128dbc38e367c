// Stand-in for the NGUI library's UIButtonMessage: on its trigger it sends the function name to the target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick()
    {
        if (trigger == Trigger.OnClick) Send();
    }

    void Send()
    {
        (target != null ? target : gameObject).SendMessage(functionName, gameObject);
    }
}
