/*
 * Holds a daily reward definition with progress, uuid and is_get.
 */
using UnityEngine;
public class dailyRewardBase  {
    public dailyRewardData refData;
    public int curProgress;
    public int uuid;
    public bool is_get;
}
