/*
 * A main-line reward definition plus progress, uuid and is_get; speRewardBase adds is_zhongdian.
 */
using UnityEngine;

public class mainlineRewardBase  {

    public mainLineRewardData refData;
    public int curProgress;
    public int uuid;
    public bool is_get;
}
public class speRewardBase : mainlineRewardBase
{
    public bool is_zhongdian;
}
