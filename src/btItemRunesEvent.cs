/*
 * Relays an NGUI click to RunesItemEvent.CallFunc with its stored id.
 */
using UnityEngine;

public class btItemRunesEvent : MonoBehaviour
{
    public int nClickId;
    public RunesItemEvent ItemsLogic;

	void OnClick()
    {
        ItemsLogic.CallFunc(nClickId);
    }
}
