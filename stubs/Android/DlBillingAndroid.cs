// Stand-in for the Android login and payment SDK: it logs each call with its arguments and never reports a login or a payment as done.
using System.Collections.Generic;
using UnityEngine;

public class DlBillingAndroid
{
    public static readonly DlBillingAndroid Instance = new DlBillingAndroid();
    public const int LOCATION_LEFT_CENTER_VERTICAL = 3;
    // Every call so far, as "Name(arg, arg)".
    public readonly List<string> calls = new List<string>();

    void log(string name, params object[] args)
    {
        string call = name + "(" + string.Join(", ", args) + ")";
        calls.Add(call);
        Debug.Log("DlBillingAndroid." + call);
    }

    public void SDKInit(string receiver, string succ, string fail) { log("SDKInit", receiver, succ, fail); }
    public void SDKshowDownjoyIconAfterLoginedForU3d(bool show) { log("SDKshowDownjoyIconAfterLoginedForU3d", show); }
    public void SDKsetInitLocationForU3d(int location) { log("SDKsetInitLocationForU3d", location); }
    public void SDKInit_Shop(string shopinfo) { log("SDKInit_Shop", shopinfo); }
    public void SDKLogin(string succ, string fail, string sysfail) { log("SDKLogin", succ, fail, sysfail); }
    public void SDKEnterGame(string succ, string fail, string serverId, string serverName) { log("SDKEnterGame", succ, fail, serverId, serverName); }
    public void SDKLogout(string succ, string fail, string sysfail) { log("SDKLogout", succ, fail, sysfail); }
    /// <summary>
    /// Unlike the SDK, this stub charges nothing and calls none of the succ, fail or sysfail
    /// handlers; it only records and logs the call.
    /// </summary>
    public void SDKPayment(string succ, string fail, string sysfail, string amount, string goodsName, string order, string svrId, string goodsId)
    {
        log("SDKPayment", succ, fail, sysfail, amount, goodsName, order, svrId, goodsId);
    }
    public void SDKTBPayRMB_Order_Efun(string productID, string serverCode, string role, string level, string remark, string playerID, string activeDay)
    {
        log("SDKTBPayRMB_Order_Efun", productID, serverCode, role, level, remark, playerID, activeDay);
    }
    public void SDKSetRechargeUserInfo(string roleId, string roleName, string serverId) { log("SDKSetRechargeUserInfo", roleId, roleName, serverId); }
    public void SDKTBshowPlatFormWithBaseView_Efun(string serverCode, string roleId, string roleLevel) { log("SDKTBshowPlatFormWithBaseView_Efun", serverCode, roleId, roleLevel); }
    public void SDKEnterMemberCenter(string succ, string fail, string logoutSucc) { log("SDKEnterMemberCenter", succ, fail, logoutSucc); }
    public void SDKCreateRole(string svrId, string roleId, string roleName, string svr_is) { log("SDKCreateRole", svrId, roleId, roleName, svr_is); }
    public void SDKMomoShare(string content, string imagePath) { log("SDKMomoShare", content, imagePath); }
}
