/*
 * Static bridge from game code to the native account and payment layers. Each public wrapper reads
 * Application.platform. On iOS it calls a native function declared below, on Android it forwards
 * to DlBillingAndroid.Instance, and on any other platform it does nothing, so editor and desktop
 * runs are silent. Most Android branches are also skipped while platformSys.Ins.is_develop is
 * true, which holds unless the build sets pf_id to another platform. The class keeps no state and
 * no wrapper returns a value, and TBInit performs the Android initialisation and then starts login
 * itself.
 */
using UnityEngine;
using System.Runtime.InteropServices;
public class SDK
{

    #region ios接口
	/// <summary>
	/// "__Internal" binds these functions to code linked into the iOS player binary itself, so they
	/// exist only there, which is why every caller checks for IPhonePlayer before using them.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void XCTBInit();
    
    [DllImport("__Internal")]
    private static extern void XCLogin(int tag);
    
    [DllImport("__Internal")]
    private static extern void XCLogout();
    
    [DllImport("__Internal")]
    private static extern void XCSwitchAccount();
    
    [DllImport("__Internal")]
    private static extern void XCIsLogined();
    
    [DllImport("__Internal")]
    private static extern void XCSetDebug();
    
    [DllImport("__Internal")]
    private static extern void XCSessionID();
    
    [DllImport("__Internal")]
    private static extern void XCUserID();
    
    [DllImport("__Internal")]
    private static extern void XCNickName();
    
    [DllImport("__Internal")]
    private static extern void XCCheckUpdate();
    
    [DllImport("__Internal")]
    private static extern void XCPayRMB(int amount);

    [DllImport("__Internal")]
    private static extern void XCPayRMB_Order(float amount, string order, string svr_id, string goods_name, string goods_no, string goods_id);

	[DllImport("__Internal")]
	private static extern void XCPayRMB_Order_Efun(string productID, string aPlayerID, string aServerCode, string alevel, string aRole,string order);

    [DllImport("__Internal")]
    private static extern void XSDKSetRechargeUserInfo(string roleId, string roleName, string serverId);

    [DllImport("__Internal")]
    private static extern void showPlatFormWithBaseView_Efun(string aServerCode, string aRoleName,string aRoleLevel, string aRoleId, string aRemark, string creditId);

    [DllImport("__Internal")]
    private static extern void XCExchange();
    
    [DllImport("__Internal")]
    private static extern void XCCheckOrder(string order);
    
    [DllImport("__Internal")]
    private static extern void XCUserCenter(int tag);
    
    [DllImport("__Internal")]
    private static extern void XCGameRecommend(int tag);
    
    [DllImport("__Internal")]
    private static extern void XCEnterBBS(int tag);
    
    [DllImport("__Internal")]
    private static extern void XCAddRole(string svrID,string roleID,string roleName);

    #endregion

    #region momo交互接口

    /// <summary>
    /// Same binding as above, for the share, help, forum and logout calls; each has exactly one
    /// public wrapper near the end of the class.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void u9ToMomoShareToFeed(string content, string callbackIdentifier, string imagePath, string summ);

    [DllImport("__Internal")]
    private static extern void u9ToMomoShowFAQ(string description);

    [DllImport("__Internal")]
    private static extern void u9ToMomoTieba();

    [DllImport("__Internal")]
    private static extern void u9ToMomoLogout();
    #endregion





    public static void TBInit()
    {

        // The checks are separate ifs, but Application.platform holds a single value, so at most
        // one branch runs per call.
        if (Application.platform==RuntimePlatform.IPhonePlayer)
        {
            XCTBInit();
        }
        // Steps run in this order: initialise, enable the floating icon for after login, place it
        // at the left centre, then TBLogin(0) starts login straight away; the tag only reaches the
        // native call on iOS.
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            //调用初始化方法
            DlBillingAndroid.Instance.SDKInit("PlatformMsg", "u9_init_succ", "u9_init_fail");
            //显示悬浮按钮
            DlBillingAndroid.Instance.SDKshowDownjoyIconAfterLoginedForU3d(true);
            //设置悬浮按钮默认的位置
            DlBillingAndroid.Instance.SDKsetInitLocationForU3d(DlBillingAndroid.LOCATION_LEFT_CENTER_VERTICAL);
            //调用登录接口
            TBLogin(0);
        }

    }

    public static void TBInit_Shop()
    {
        // The goods string is fetched and logged on every platform, but only the Android branch
        // passes it on.
        string shopinfo = goodsDB.Ins.get_all_rmb_goods_info();
        Debug.LogError(shopinfo);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

        }
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            DlBillingAndroid.Instance.SDKInit_Shop(shopinfo);
        }
    }

    public static void TBLogin(int tag)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCLogin(tag);
		}
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            Debug.LogError("调通平台登陆接口");
            DlBillingAndroid.Instance.SDKLogin("u9_login_succ", "u9_login_fail", "u9_login_sysfail");
        }

	}
    /// <summary>
    /// SDK 进入游戏
    /// </summary>
    /// <param name="serverId"></param>
    /// <param name="svr_name"></param>
    public static void SDKEnterGame(string serverId, string svr_name)
    {
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            Debug.LogError("调通平台登陆接口");
            // Reuses the success and failure names that TBLogin passes, so entering a server
            // reports under the login names; there is no iOS branch.
            DlBillingAndroid.Instance.SDKEnterGame("u9_login_succ", "u9_login_fail", serverId, svr_name);
        }
    }
								
    public static void TBLogout()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
            XCLogout();
		}
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            Debug.LogError("调通平台注销接口");
            // The three names cover success, failure and a separate system failure; TBUserCenter
            // passes the same success name.
            DlBillingAndroid.Instance.SDKLogout("u9_logout_succ", "u9_logout_fail", "u9_logout_sysfail");
        }
    }

    /// <summary>
    /// TBSwitchAccount through TBPayRMB act only on iOS; on every other platform, Android included,
    /// they return without effect.
    /// </summary>
    public static void TBSwitchAccount()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCSwitchAccount();
		}
	}

	public static void TBIsLogined()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCIsLogined();
		}
	}

	public static void TBSetDebug()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCSetDebug();
		}
	}

	public static void TBSessionID()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCSessionID();
		}
	}

	public static void TBUserID()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCUserID();
		}
	}

	public static void TBNickName()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCNickName();
		}
	}

	public static void TBCheckUpdate()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCCheckUpdate();
		}
	}

	public static void TBPayRMB(int amount)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCPayRMB(amount);
		}
	}

    //全充接口
    public static void TBPayRMB_Order(float amount, string order,string svr_id,string goods_name,string goods_no,string goods_id)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
            XCPayRMB_Order(amount, order, svr_id, goods_name, goods_no, goods_id);
		}
        // On Android, goods_no is not sent and the rest are reordered to amount, goods_name,
        // order, svr_id, goods_id; amount.ToString() follows the current culture, so 6.5f may
        // become "6.5" or "6,5".
        if (Application.platform == RuntimePlatform.Android&& !platformSys.Ins.is_develop)
        {
            Debug.LogError("TBPayRMB_Order");
            DlBillingAndroid.Instance.SDKPayment("u9_SDKPayment_succ", "u9_SDKPayment_fail", "u9_SDKPayment_sysfail", amount.ToString(), goods_name, order, svr_id, goods_id);
        }
    }

	public static void TBPayRMB_Order_Efun(string productID, string aPlayerID, string aServerCode, string alevel, string aRole,string order)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCPayRMB_Order_Efun(productID, aPlayerID, aServerCode, alevel, aRole, order);
		}
		// This Android branch is not gated by is_develop, so it also runs in develop builds.
		if (Application.platform == RuntimePlatform.Android)
		{
            Debug.LogError("TBPayRMB_Order_Efun");
            int activeday=ShopSys.Ins.yk.GetActiveDay();
            // Android receives a different set than iOS: order is dropped, a literal "remark" is
            // inserted, and the value of ShopSys.Ins.yk.GetActiveDay() is appended as a string,
            // giving productID, aServerCode, aRole, alevel, "remark", aPlayerID, active day.
            DlBillingAndroid.Instance.SDKTBPayRMB_Order_Efun(productID, aServerCode, aRole, alevel, "remark", aPlayerID, activeday.ToString());
		}
	}

	//创角色传递角色ID
	public static void TBSetRechargeUserInfo(string roleId, string roleName, string serverId)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XSDKSetRechargeUserInfo(roleId,roleName,serverId);
		}
        // Like the payment above, this Android branch runs whatever pf_id is, and the arguments
        // pass through unchanged and in the same order.
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.LogError("SDKSetRechargeUserInfo");
            DlBillingAndroid.Instance.SDKSetRechargeUserInfo(roleId, roleName, serverId);
        }
    }

    //默认充值信息view
    public static void TBshowPlatFormWithBaseView_Efun(string aServerCode, string aRoleName, string aRoleLevel, string aRoleId, string aRemark, string creditId)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            showPlatFormWithBaseView_Efun(aServerCode, aRoleName, aRoleLevel, aRoleId, aRemark, creditId);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.LogError("SDKTBshowPlatFormWithBaseView_Efun");
            // Android receives only server code, role id and role level, in that order; role name,
            // remark and creditId reach only the iOS call, and this branch ignores is_develop.
            DlBillingAndroid.Instance.SDKTBshowPlatFormWithBaseView_Efun(aServerCode, aRoleId, aRoleLevel);
            
        }
    }


	/// <summary>
	/// TBExchange and TBCheckOrder, like TBGameRecommend and TBEnterBBS further down, act only on
	/// iOS.
	/// </summary>
	public static void TBExchange()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCExchange();
		}
	}

	public static void TBCheckOrder(string order)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCCheckOrder(order);
		}
	}

	public static void TBUserCenter(int tag)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCUserCenter(tag);
		}
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            Debug.LogError("TBUserCenter");
            // The third name is the same logout success name TBLogout passes, so that outcome is
            // reported under the same name as a completed logout; tag is used only on iOS.
            DlBillingAndroid.Instance.SDKEnterMemberCenter("u9_entermembercent_succ", "u9_entermembercent_fail", "u9_logout_succ");
        }
    }

	public static void TBGameRecommend(int tag)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCGameRecommend(tag);
		}
	}

	public static void TBEnterBBS(int tag)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCEnterBBS(tag);
		}
	}

	public static void TBCreaterRole(string svrID, string roleID, string roleName,string svr_is)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			XCAddRole(svrID, roleID, roleName);
		}
        if (Application.platform == RuntimePlatform.Android && !platformSys.Ins.is_develop)
        {
            Debug.LogError("SDKCreateRole");
            // svr_is is sent only on Android; iOS gets the other three values.
            DlBillingAndroid.Instance.SDKCreateRole(svrID, roleID, roleName, svr_is);
        }
    }

    //调用u9分享接口
    public static void TBu9ToMomoShareToFeed(string content, string callbackIdentifier, string imagePath, string summ)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            u9ToMomoShareToFeed(content, callbackIdentifier, imagePath, summ);
        }
        // This call sits outside both platform checks, so it runs on every platform and ignores
        // is_develop, sending only content and imagePath; callbackIdentifier and summ reach iOS
        // only.
        DlBillingAndroid.Instance.SDKMomoShare(content, imagePath);
    }

    //米陌帮助
    public static void TBu9ToMomoShowFAQ(string description)
    {
        // The help, forum and logout wrappers from here on act only on iOS and do nothing
        // elsewhere.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            u9ToMomoShowFAQ(description);
        }
    }

    //米陌论坛
    public static void TBu9ToMomoTieba()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            u9ToMomoTieba();
        }
    }

    //退出米陌
    public static void TBu9ToMomoLogout()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            u9ToMomoLogout();
        }
    }

	public static void App_Init()
	{

	}

	public static void App_buyGoods(int tag)
	{
		

	}
}
