/*
 * Buffers recent chat messages for two channels in one lazily created shared instance. Each
 * incoming message is routed by its channel type into the world or guild list, and messages of any
 * other type are dropped. Re-login empties both lists.
 */
using System.Collections.Generic;

/// <summary>
/// 聊天信息
/// </summary>
public class ChatControl
{
    private static ChatControl _Ins;
    /// <summary>
    /// 公共频道消息
    /// </summary>
    public List<lgpublicMessage> PublicMessageList = new List<lgpublicMessage>();
    /// <summary>
    /// 联盟频道消息
    /// </summary>
    public List<lgunionMessage> UnionMessageList = new List<lgunionMessage>();

    public static ChatControl Ins {
        get {
            if (_Ins == null) { _Ins = new ChatControl(); }
            return _Ins;
        }
    }
    /// <summary>
    /// 玩家重新登录游戏
    /// </summary>
	public void re_login_game() {
        PublicMessageList.Clear();
		UnionMessageList.Clear();
    }
    /// <param name="_Msg">消息</param>
    public void GetMessage(speakMsg _Msg) {
        if (_Msg.pd == pd_type.pd_world) {
            lgpublicMessage pimsg = new lgpublicMessage(_Msg);
            // Removing index 0 before adding keeps the list at 20 entries at most; the 21st
            // message evicts the oldest one.
            if (PublicMessageList.Count >= 20) {
                PublicMessageList.RemoveAt(0);
            }
            PublicMessageList.Add(pimsg);
		}else if (_Msg.pd == pd_type.pd_gonghui) {
			lgunionMessage ugmsg = new lgunionMessage(_Msg);
			// This is the same 20-entry cap as the world list, kept separately for guild messages.
			if (UnionMessageList.Count >= 20) {
				UnionMessageList.RemoveAt(0);
			}
			UnionMessageList.Add(ugmsg);
		}
    }
}
