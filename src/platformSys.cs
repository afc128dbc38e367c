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
