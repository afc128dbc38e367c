using UnityEngine;

public class plState
{
    public int state;
    /// <summary>
    /// Defaults to "0", not null, so it can be read before being set.
    /// </summary>
    public string param="0";
}
public class platformDes
{
    public string id;
    public string name;
}
/// <summary>
/// 供SDK获取用户信息使用的
/// </summary>
public class platformUserInfo
{

    public string uuid = "234234";
    public string token = "sdfsd";
    public string nickName = "测试名字";
  
}

public class platformSys
{
    private static platformSys _ins = null;
    public static platformSys Ins
    {
        get
        {
            if (_ins == null)
                _ins = new platformSys();
            return _ins;
        }
    }

    /// <summary>
    /// The build's platform: develop, the enum's default, unless the build sets another.
    /// </summary>
    public platformCfg.PF_ID pf_id = platformCfg.PF_ID.develop;

    public bool is_develop
    {
        get { return pf_id == platformCfg.PF_ID.develop; }
    }

    public basePlatform curPlatform = new basePlatform();

    public plState curState = new plState();

    /// <summary>
    /// A message from the native side becomes the current state's param.
    /// </summary>
    public void handle_xcode_msg(string msg)
    {
        Debug.Log("xcode msg: " + msg);
        curState = new plState();
        curState.param = msg;
    }
}
