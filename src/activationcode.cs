/*
 * Button that plays a sound and opens a code-entry prompt; when the prompt is confirmed with a
 * non-empty code, that code goes to ShopSys for redemption.
 */
using UnityEngine;

/// <summary>
/// 激活码
/// </summary>
public class activationcode : MonoBehaviour {





	// 按钮的点击返回事件
	void OnClick()
	{
		///声音播放
		SoundMag.Ins.Play("DUI9", false, PlayType.PT_Effect);
		NoticeMsg.Ins.CallNoticeMsg (UIStringMag.inst.jihuma, false, Callback);
	}
	
	void Callback(bool IsOk,string acticode)
	{
		if(IsOk)
		{
			if(acticode==string.Empty)
			{
				return;
			}
            ShopSys.Ins.ask_duihuan_ma(acticode);
		}
	}
}
