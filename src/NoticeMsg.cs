using UnityEngine;

/// <summary>
/// The notice dialog: a message, or a prompt with a text input and OK/Cancel.
/// </summary>
public class NoticeMsg : MonoBehaviour
{
    public static NoticeMsg Ins;

    public delegate void CallBackInput(bool isOk, string text);

    public GameObject dialog;
    public UILabel text;
    public UILabel input;
    public GameObject cancelBt;
    /// <summary>
    /// The login screen, shown once the bulletin is closed.
    /// </summary>
    public GameObject loginUI;

    CallBackInput inputCB;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// A prompt for text; oneButton leaves out Cancel.
    /// </summary>
    public void CallNoticeMsg(string msg, bool oneButton, CallBackInput cb)
    {
        show(msg, true, !oneButton);
        inputCB = cb;
    }

    /// <summary>
    /// A notice from the notice table; {0} in its text becomes n.
    /// </summary>
    public void CallNoticeMsg1Prefab(string key, int n)
    {
        CallNoticeMsg(string.Format(UIStringMag.inst.notice[key], n));
    }

    public void CallNoticeMsg(string msg)
    {
        show(msg, false, false);
        inputCB = null;
    }

    void show(string msg, bool withInput, bool withCancel)
    {
        text.text = msg;
        input.text = "";
        input.gameObject.SetActive(withInput);
        cancelBt.SetActive(withCancel);
        dialog.SetActive(true);
    }

    public void CB_EndShowBulletin()
    {
        loginUI.SetActive(true);
    }

    void OnOk()
    {
        close(true);
    }

    void OnCancel()
    {
        close(false);
    }

    void close(bool ok)
    {
        dialog.SetActive(false);
        CallBackInput cb = inputCB;
        inputCB = null;
        if (cb != null)
            cb(ok, input.text);
    }
}
