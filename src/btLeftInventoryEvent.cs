/*
 * Relays an NGUI click to UIInventoryLeftMag.CallFunc: 0 uses, 1 sells.
 */
using UnityEngine;

public class btLeftInventoryEvent : MonoBehaviour
{
    public int nClickId;
    public UIInventoryLeftMag ButtonLogic;

    void OnClick()
    {
        ButtonLogic.CallFunc(nClickId);
    }
}
