/*
 * On click, development mode and the platform whose descriptor id is "22" log in to the game
 * again, and every other platform opens the SDK user center.
 */
using UnityEngine;

public class gameUserCenterClick : MonoBehaviour {
	void OnClick()
    {
        if (platformSys.Ins.is_develop)
        {
            dotaClient.Ins.re_login_game(true);
            return;
        }
        if (platformSys.Ins.curPlatform.describ.id == "22")
        {
            dotaClient.Ins.re_login_game(true);
        }
        else
        {
            SDK.TBUserCenter(0);
        }
        
    }
}
