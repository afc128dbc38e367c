/*
 * A count dialog whose instance registers itself in Ins on Awake. A caller opens it with
 * SetSellMaxCount and sets its callback, then buttons send OnAdd, OnSub, OnOk or OnCancel. Close
 * hides the dialog and calls the callback at most once with the result and the chosen count.
 */
using UnityEngine;

/// <summary>
/// The count dialog for selling or using items: from 1 up to the given most, then OK or Cancel.
/// </summary>
public class UISellInventoryMag : MonoBehaviour
{
    public static UISellInventoryMag Ins;

    public delegate void SellCallback(bool bOk, int nCount);

    public GameObject dialog;
    public UILabel CountLabel;
    public UILabel PriceLabel;

    int nMax;
    int nPrice;
    int nCount;
    bool bIsSell;
    SellCallback callback;

    void Awake()
    {
        Ins = this;
    }

    public void SetSellMaxCount(int max, int price, bool isSell)
    {
        nMax = max;
        nPrice = price;
        bIsSell = isSell;
        // Every opening starts again at 1. With a most of 0 the count stays at 1, and the label
        // shows "1/0".
        nCount = 1;
        dialog.SetActive(true);
        ShowCount();
    }

    public void SetSellCallback(SellCallback cb)
    {
        callback = cb;
    }

    void OnAdd()
    {
        if (nCount < nMax)
            nCount++;
        ShowCount();
    }

    void OnSub()
    {
        if (nCount > 1)
            nCount--;
        ShowCount();
    }

    void ShowCount()
    {
        CountLabel.text = nCount + "/" + nMax;
        // The total appears only when selling. For example, three items at 50 show "150".
        PriceLabel.text = bIsSell ? (nCount * nPrice).ToString() : string.Empty;
    }

    void OnOk()
    {
        Close(true);
    }

    void OnCancel()
    {
        Close(false);
    }

    void Close(bool ok)
    {
        dialog.SetActive(false);
        // The callback is cleared before it is called, so a callback that reopens the dialog with
        // a new one keeps it, and a second OK calls nothing.
        SellCallback cb = callback;
        callback = null;
        if (cb != null)
            cb(ok, nCount);
    }
}
