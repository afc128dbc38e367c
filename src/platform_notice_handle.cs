using UnityEngine;

public class platform_notice_handle : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Kept across scene loads so native messages can still reach this object.
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Native code calls this by name; renaming it stops messages from arriving.
    /// </summary>
    public void XCODE_sendMessage(string msg)
    {
         platformSys.Ins.handle_xcode_msg(msg);
    }
}
