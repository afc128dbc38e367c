using UnityEngine;

/// <summary>
/// The notice dialog: a message, or a prompt with a text input and OK/Cancel.
/// </summary>
public class NoticeMsg : MonoBehaviour
{
    public static NoticeMsg Ins;

    public delegate void CallBackInput(bool isOk, string text);
    public delegate void CallBack(bool isOk);

    public GameObject dialog;
    public UILabel text;
    public UILabel input;
    public UILabel cost;
    public UISprite costIcon;
    public UILabel times;
    public GameObject cancelBt;
    /// <summary>
    /// The login screen, shown once the bulletin is closed.
    /// </summary>
    public GameObject loginUI;

    CallBackInput inputCB;
    CallBack confirmCB;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// A prompt for text; oneButton leaves out Cancel.
    /// </summary>
    public void CallNoticeMsg(string msg, bool oneButton, CallBackInput cb)
    {
        show(msg, true, !oneButton, null, null);
        inputCB = cb;
    }

    /// <summary>
    /// A notice from the notice table, or the text itself when it is no key; {0} in it becomes n.
    /// </summary>
    public void CallNoticeMsg1Prefab(string key, int n = 0)
    {
        string msg;
        if (!UIStringMag.inst.notice.TryGetValue(key, out msg))
            msg = key;
        show(string.Format(msg, n), false, false, null, null);
    }

    public void CallNoticeMsg(string key)
    {
        CallNoticeMsg1Prefab(key);
    }

    /// <summary>
    /// A question that costs something: OK or Cancel.
    /// </summary>
    public void CallNoticeMsg(string msg, string costText, string atlas, string sprite, CallBack cb)
    {
        show(msg, false, true, costText, null);
        costIcon.atlas = lgAtlasMag.inst.GetThisAtlas(atlas);
        costIcon.spriteName = sprite;
        confirmCB = cb;
    }

    /// <summary>
    /// Buying more tries: the price and the times bought of the most; OK or Cancel.
    /// </summary>
    public void CallTimesNoticeMsg(Buy_Type type, string title, int n, int price, int max, int used, CallBack cb)
    {
        show(title, false, true, price.ToString(), used + "/" + max);
        confirmCB = cb;
    }

    void show(string msg, bool withInput, bool withCancel, string costText, string timesText)
    {
        inputCB = null;
        confirmCB = null;
        text.text = msg;
        input.text = "";
        input.gameObject.SetActive(withInput);
        cost.text = costText;
        cost.gameObject.SetActive(costText != null);
        times.text = timesText;
        times.gameObject.SetActive(timesText != null);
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
        CallBack confirm = confirmCB;
        inputCB = null;
        confirmCB = null;
        if (cb != null)
            cb(ok, input.text);
        if (confirm != null)
            confirm(ok);
    }
}
