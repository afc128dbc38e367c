/*
 * Button click handler that asks the native layer to exit through SDK.TBu9ToMomoLogout, which acts
 * only on iOS.
 */
using UnityEngine;

public class LogOutMomo : MonoBehaviour {

	// 按钮的点击返回事件
	void OnClick()
	{
		SDK.TBu9ToMomoLogout ();
	}
}
