/*
 * OnClick passes nClickId to InventoryLogic.CallFunc, so InventoryLogic must be assigned first.
 */
using UnityEngine;

public class btInventoryEvent : MonoBehaviour
{
    public int nClickId;
    public UIInventoryMag InventoryLogic;

    void OnClick()
    {
        InventoryLogic.CallFunc(nClickId);
    }
}
