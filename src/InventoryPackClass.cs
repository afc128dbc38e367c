/*
 * Defines plain data records for inventory items and runes, plus two NGUI views that display them.
 * RunesItemEvent fills one rune cell with an icon, a count and a quality frame, and attaches a
 * click relay. UIInventoryLeftMag is a scene singleton for the selected-item detail panel. Callers
 * push the item's display data, its use parameters and its use and sell permissions into it. Its
 * use and sell buttons then route through UISellInventoryMag's count dialog to SellItemCallBack or
 * UseItemCallBack, which send the request through itemPackMgr or dotaClient and reset the panel.
 * Awake must run first, because every setter relies on the labels and atlases it caches.
 */
using UnityEngine;

/// <summary>
/// One inventory entry as a flat record of display, pricing and usage fields, with no behaviour of
/// its own.
/// </summary>
public class InventoryItems
{
    public int nItemMaxLayoutCount;			//道具的叠加数量上限
    public int nItemLayoutCount;			//目前道具的叠加数量
    public int nItemId; 					//道具Index
    public string sItem_altas;				//道具显示的atlas
    public string sItem_Sprite;				//道具显示Atlas对应的图片
    public string sItem_Name;				//道具名
    public string sItem_Desc;				//道具详情
    public int nPrice;						//道具卖出价格
    public int nQuality;
    public int nUsingType;					//不同ItemType有不同的定义
    public int nUsingTargetType;			//道具效果目标类型
    public int nCansale;
    public float fUsingTarget;				//道具效果类型数值
    public int nIncludeItemsCount;			//包含多少样本的物品总数量。主要用于合成时计算格子够不够。
    public int nItemIndex;					//道具背包内序列值(用于排列顺序)
    public int nCanUsing;					//<=0为不能使用&1为不能合成
    public string GodUUID;					//装备唯一标识值
    public int nPackType;					//道具类型
    public int OnlyKey;						//服务端返回唯一标识
}

/// <summary>
/// One rune kind: its type, how many are held, the atlas and sprite used to draw it, and its
/// quality.
/// </summary>
public class InventoryRunes
{
    public int nType;
    public int nRunesCount;
    public string sReunesAltas;
    public string sRenuesSprite;
    public int nQuality;
}

//以下为界面逻辑使用

public class RunesItemEvent : MonoBehaviour
{
    /// <summary>
    /// Receives the btItemRunesEvent relay in SetButton, so clicks on this object reach CallFunc.
    /// </summary>
    public GameObject Items;
    public UISprite ItemPic;
    public UILabel ItemCount;
    public UISprite Skin_Quality;
    public UISprite Skin_QualityBG;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Resolves the atlas by name through lgAtlasMag before assigning the sprite name; unlike the
    /// detail panel's version, empty names are not filtered.
    /// </summary>
    public void SetItemPic(string icon_atlas, string icon_spriteName)
    {
        ItemPic.atlas = lgAtlasMag.inst.GetThisAtlas(icon_atlas);
        ItemPic.spriteName = icon_spriteName;
    }

    public void SetItemCount(int nCount)
    {
        ItemCount.text = nCount.ToString();
    }

    /// <summary>
    /// Call once per cell: each call adds another relay component to Items, and every relay
    /// forwards the same click.
    /// </summary>
    public void SetButton(int nClickId)
    {
        btItemRunesEvent BtReunesEvent = Items.AddComponent<btItemRunesEvent>();

        BtReunesEvent.nClickId = nClickId;
        BtReunesEvent.ItemsLogic = this;
    }

    /// <summary>
    /// Only logs the id; no rune action is taken here.
    /// </summary>
    public void CallFunc(int nClickId)
    {
        Debug.Log("Button Click ID" + nClickId);
    }

    /// <summary>
    /// Maps quality 1 to 6 to white, green, blue, purple, orange and gold frame and background
    /// sprites from two fixed atlases, so 4 gives the purple pair. Any other value leaves the
    /// current sprites unchanged.
    /// </summary>
    public void SetSkinQuality(int nQuality)
    {
        switch (nQuality)
        {
            case 1:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_White";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_White";
                break;
            case 2:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Green";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Green";
                break;
            case 3:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Blue";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Blue";
                break;
            case 4:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Purple";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Purple";
                break;
            case 5:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Orange";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Orange";
                break;
            case 6:
                Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
                Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Gold";
                Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
                Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Gold";
                break;
        }
    }
}

/// <summary>
/// Detail panel for the selected inventory item; the static instance is set in Awake and cleared in
/// OnDestroy.
/// </summary>
public class UIInventoryLeftMag : MonoBehaviour
{
    public GameObject ItemPic;
    public UISprite Skin_Quality;
    public UISprite Skin_QualityBG;
    public UILabel ItemName;
    public UILabel ItemDetail;
    public UILabel ItemPrice;
    public UILabel ItemCount;
    public GameObject ButtonUse;
    public GameObject ButtonSell;
    public UILabel GodEquipLevel;
    public UIScrollBar JudgeBar;

    /// <summary>
    /// Null before Awake and after OnDestroy, so code reaching the panel through Ins must tolerate
    /// null.
    /// </summary>
    private static UIInventoryLeftMag _ins = null;
    public static UIInventoryLeftMag Ins
    {
        get
        {
            return _ins;
        }
    }

    /// <summary>
    /// Item id sent in sell requests for consumables and resources; -1 until SetItemId is called.
    /// </summary>
    private int nItemID = -1;
    private int nItemCount;
    private int nItemPrice;
    private int nUsingTargetType;
    private float fUserTraget;                  //使用目标的值。
    /// <summary>
    /// Index into itemPackMgr.Ins.list_items for the selected item; -1 means nothing is selected.
    /// SetUsingParam sets it and RestItem clears it.
    /// </summary>
    private int nItemDataIndex = -1;
    private int nIncludeItemsCount;            //包含多少样本的物品总数量。主要用于合成时计算格子够不够。                 
    private int nCurrentItemsCount;            //当前有多少样本的数量
    private int nUsingItemType;                //不同的物品,使用方式不同

    /// <summary>
    /// Copied from SetIsCanUse; 0 means usable, and CallFunc branches on it for both buttons.
    /// </summary>
    private int nIsCanUsing;
    private int nIsCanSale;
    /// <summary>
    /// Gray copy of the use button's atlas, shared by the disabled state of both buttons.
    /// </summary>
    private UIAtlas GrayAtlas;
    private UIAtlas BackupAtlas;
    private UIAtlas SellBackupAtlas;
    private string sGodUUID;                   //装备唯一标识号
    /// <summary>
    /// Pack kind (1 consumable, 2 equipment, 3 resource, per SellItemCallBack) chosen in
    /// SetIsCanUse; it decides the sell limit and which sell request is sent.
    /// </summary>
    private int nPackType;
    /// <summary>
    /// Original button captions captured in Awake, so graying always wraps the clean text and color
    /// tags never stack up.
    /// </summary>
    private string oldUseName;
    private string oldSaleName;
    private UILabel UseNameLabel;
    private UILabel SaleNameLabel;
    private xiaoLaBaShowMgr xiaolabaMgr;

    /// <summary>
    /// 因为这个资源上NGUI图集的使用方式不正确,在Atlas仍被引用时销毁游戏物件会导致设为Font的Atlas的sprite图集内容改变
    /// </summary>
    public void OnDestroy()
    {
        GrayAtlas = null;
        BackupAtlas = null;
        SellBackupAtlas = null;
        // Clearing the static reference makes Ins return null instead of a destroyed component.
        _ins = null;
    }

    private void Awake()
    {
        // Must be assigned first, because the SetIsCanUse and SetIsCanSell calls below go through
        // Ins.
        _ins = this;
        ItemDetail.text = string.Empty;
        ItemPrice.text = "0";
        ItemName.text = string.Empty;

        // Click id 0 is use and 1 is sell, matching the two branches of CallFunc.
        btLeftInventoryEvent BtLeftEventUse = ButtonUse.AddComponent<btLeftInventoryEvent>();
        BtLeftEventUse.nClickId = 0;
        BtLeftEventUse.ButtonLogic = this;

        btLeftInventoryEvent BtLeftEventSell = ButtonSell.AddComponent<btLeftInventoryEvent>();
        BtLeftEventSell.nClickId = 1;
        BtLeftEventSell.ButtonLogic = this;

        // Both atlases are read from the use button's current sprite, before any state change
        // swaps it for the gray one.
        GrayAtlas = lgAtlasMag.transGrayAtlas(ButtonUse.GetComponentInChildren<UISlicedSprite>().atlas);
        BackupAtlas = ButtonUse.GetComponentInChildren<UISlicedSprite>().atlas;
        // The sell atlas is cached separately: SetIsCanUse and SetIsCanSell restore the sell button with it.
        SellBackupAtlas = ButtonSell.GetComponentInChildren<UISlicedSprite>().atlas;

        // Each button needs a child named "Label" holding a UILabel; otherwise the GetComponent
        // call fails here.
        UseNameLabel = ButtonUse.transform.FindChild("Label").GetComponent<UILabel>();
        oldUseName = UseNameLabel.text;
        SaleNameLabel = ButtonSell.transform.FindChild("Label").GetComponent<UILabel>();
        oldSaleName = SaleNameLabel.text;
        // The panel starts with use and sell disabled and pack type 2 until an item is selected.
        Ins.SetIsCanUse(-1, 2, -1);
        Ins.SetIsCanSell(false);
        HideGodeEquipLevel();
        // Requires a GameObject named "MainGameLogic" in the scene.
        xiaolabaMgr = GameObject.Find("MainGameLogic").gameObject.GetComponent<xiaoLaBaShowMgr>();
    }

    /// <summary>
    /// Click 1 sells and click 0 uses; both play the click sound first, then act only when an item
    /// is selected.
    /// </summary>
    public void CallFunc(int nClickId)
    {
        if (nClickId == 1)
        {
            SoundMag.Ins.Play("DUI3", false, PlayType.PT_Effect);
            // The sell path tests for -1, while the use path below requires an index of 0 or more.
            if (nItemDataIndex != -1)
            {
                // A usable item may be sold up to its whole stack when the count is positive.
                // Otherwise equipment is limited to one, so a stack of 12 with pack type 2 allows
                // only 1, and other kinds allow the whole stack.
                if (nIsCanUsing == 0)
                {
                    if (nItemCount > 0)
                    {
                        // The last argument is true for selling and false for using; the dialog
                        // later reports a confirm flag and a count to the registered callback.
                        UISellInventoryMag.Ins.SetSellMaxCount(nItemCount, nItemPrice, true);
                        UISellInventoryMag.Ins.SetSellCallback(SellItemCallBack);
                    }
                }
                else
                {
                    if (nPackType == 2)  //装备一次只卖一件，注意！PackType==2指的是装备字段
                    {

                        UISellInventoryMag.Ins.SetSellMaxCount(1, nItemPrice, true);
                        UISellInventoryMag.Ins.SetSellCallback(SellItemCallBack);
                    }
                    else
                    {
                        UISellInventoryMag.Ins.SetSellMaxCount(nItemCount, nItemPrice, true);
                        UISellInventoryMag.Ins.SetSellCallback(SellItemCallBack);
                    }
                }
            }
        }

        if (nClickId == 0)
        {
            SoundMag.Ins.Play("DUI3", false, PlayType.PT_Effect);
            if (nItemDataIndex >= 0)
            {
                if (nIsCanUsing == 0)
                {
                    int nIsCanUse;
                    // Items whose target type is 9 must also have a target value of exactly 1; any
                    // other value shows notice DT9 and stops.
                    if (nUsingTargetType == 9)   //如果效果作用目标是小喇叭将额外判定
                    {
                        if (fUserTraget == 1)
                        {
                            // Blocks use when nUsingItemType is 1 and the items it would produce
                            // do not fit. For example, 3 current plus 4 included is 7, which
                            // exceeds 6 free cells and shows DT12.
                            if (nUsingItemType == 1 && nCurrentItemsCount + nIncludeItemsCount > itemPackMgr.Ins.curCellCount)
                            {
                                NoticeMsg.Ins.CallNoticeMsg1Prefab("DT12", 0);
                            }
                            else
                            {
                                // A result of 0 from jugde_item_user means the item can be used.
                                nIsCanUse = itemUseHandle.Ins.jugde_item_user(itemPackMgr.Ins.list_items[nItemDataIndex].item_data, "0");

                                if (nIsCanUse == 0)
                                {
                                    // One use is capped at 5, so a stack of 8 offers 5 and a stack
                                    // of 3 offers 3.
                                    if (nItemCount >= 5)
                                    {
                                        UISellInventoryMag.Ins.SetSellMaxCount(5, nItemPrice, false);
                                    }
                                    else
                                    {
                                        UISellInventoryMag.Ins.SetSellMaxCount(nItemCount, nItemPrice, false);
                                    }
                                    UISellInventoryMag.Ins.SetSellCallback(UseItemCallBack);
                                }
                                else
                                {
                                    NoticeMsg.Ins.CallNoticeMsg1Prefab("DT11", 0);
                                }
                            }
                        }
                        else
                        {
                            NoticeMsg.Ins.CallNoticeMsg1Prefab("DT9", 0);
                        }
                    }
                    else
                    {
                        // Same cell check as the target-9 path, but here a failure shows DT11.
                        if (nUsingItemType == 1 && nCurrentItemsCount + nIncludeItemsCount > itemPackMgr.Ins.curCellCount)   //条件是：通货物品（64）并且当前背包不能持有数量小于当前物品数量。
                        {
                            NoticeMsg.Ins.CallNoticeMsg1Prefab("DT11", 0);
                        }
                        else
                        {
                            nIsCanUse = itemUseHandle.Ins.jugde_item_user(itemPackMgr.Ins.list_items[nItemDataIndex].item_data, "0");    //判定该物品能不能使用。
                            if (nIsCanUse == 0)
                            {
                                if (nItemCount >= 5)
                                {
                                    UISellInventoryMag.Ins.SetSellMaxCount(5, nItemPrice, false);
                                }
                                else
                                {
                                    UISellInventoryMag.Ins.SetSellMaxCount(nItemCount, nItemPrice, false);
                                }

                                UISellInventoryMag.Ins.SetSellCallback(UseItemCallBack);
                            }
                            else if (nIsCanUse == 4)
                            {
                                NoticeMsg.Ins.CallNoticeMsg1Prefab("DT10", 0);
                            }

                            else
                            {
                                NoticeMsg.Ins.CallNoticeMsg1Prefab("DT11", 0);
                            }
                        }
                    }
                }
                else
                {
                    // An item that cannot be used sends the player back to the index panel and
                    // opens the Player_Heraldry function.
                    UIInventoryMag.Ins.ReturnOnClick(GameObject.Find("Panel_Index"));

                    UIIndexPanelLogic.Ins.OpenFunc(ButtonFuncList_.Player_Heraldry);
                }
            }
        }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Returns the panel to an empty state with locked and empty sprites, no selection and zeroed
    /// target values. Stored price, count, pack type and permissions are kept.
    /// </summary>
    public void RestItem(bool IsLock)
    {
        ItemPic.GetComponent<UISprite>().atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Inventory");
        ItemPic.GetComponent<UISprite>().spriteName = "UI_Icon_BagLocker";
        Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
        Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Empty";
        Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame_BG");
        Skin_QualityBG.spriteName = "UI_Icon_ItemsFrame_BG_Empty";
        nUsingTargetType = 0;
        fUserTraget = 0;
        nItemDataIndex = -1;
        if (IsLock == false)
        {
            ItemPic.SetActive(false);
        }
        else
        {
            ItemPic.SetActive(true);
        }
        ItemDetail.text = string.Empty;
        ItemPrice.text = "0";
        ItemName.text = string.Empty;

        // Hides the icon and both frames; SetItemPic and the two quality setters show them again.
        ItemPic.GetComponent<UISprite>().gameObject.SetActive(false);
        Skin_Quality.gameObject.SetActive(false);
        Skin_QualityBG.gameObject.SetActive(false);
        HideGodeEquipLevel();
    }

    public void SetLeftItemCount(int _Count)
    {
        ItemCount.text = _Count.ToString();
    }

    /// <summary>
    /// The sprite is shown only when both names are non-empty; otherwise it is hidden. A null name
    /// throws on Length.
    /// </summary>
    public void SetItemPic(string icon_atlas, string icon_spriteName)
    {
        if (icon_atlas.Length > 0 && icon_spriteName.Length > 0)
        {
            ItemPic.SetActive(true);
            ItemPic.GetComponent<UISprite>().gameObject.SetActive(true);
            ItemPic.GetComponent<UISprite>().atlas = lgAtlasMag.inst.GetThisAtlas(icon_atlas);
            ItemPic.GetComponent<UISprite>().spriteName = icon_spriteName;
        }
        else
        {
            ItemPic.GetComponent<UISprite>().gameObject.SetActive(false);
        }
    }

    public void SetSkinQuality(string icon_atlas, string icon_spriteName)
    {
        if (icon_atlas.Length > 0 && icon_spriteName.Length > 0)
        {
            Skin_Quality.gameObject.SetActive(true);
            Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas(icon_atlas);
            Skin_Quality.spriteName = icon_spriteName;
        }
        else
        {
            Skin_Quality.gameObject.SetActive(false);
        }
    }

    public void SetSkinQualityBG(string icon_atlas, string icon_spriteName)
    {
        if (icon_atlas.Length > 0 && icon_spriteName.Length > 0)
        {
            Skin_QualityBG.gameObject.SetActive(true);
            Skin_QualityBG.atlas = lgAtlasMag.inst.GetThisAtlas(icon_atlas);
            Skin_QualityBG.spriteName = icon_spriteName;
        }
        else
        {
            Skin_QualityBG.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置物品显示名称
    /// </summary>
    /// <param name="nQuality">物品品质:1白2绿3蓝4紫5橙</param>
    /// <param name="sName">物品名称</param>
    public void SetItemName(int nQuality, string sName)
    {
        ItemName.text = sName;
    }

    public void SetItemDetail(string sDetail)
    {
        if (ItemDetail != null)
        {
            ItemDetail.text = sDetail;
        }
    }

    /// <summary>
    /// Stored as well as displayed, because CallFunc passes it on to the sell and use dialog.
    /// </summary>
    public void SetItemPrice(int nPrice)
    {
        nItemPrice = nPrice;
        ItemPrice.text = nPrice.ToString();
    }

    /// <summary>
    /// Only records the count for the dialog limits; SetLeftItemCount updates the label.
    /// </summary>
    public void SetItemCount(int nCount)
    {
        nItemCount = nCount;
    }

    public void SetItemId(int nItemId)
    {
        nItemID = nItemId;
    }

    //道具卖出CallBack
    public void SellItemCallBack(bool bIsSell, int nCount)
    {
        if (bIsSell)
        {
            switch (nPackType)
            {
                case 1:    //消耗品
                    itemPackMgr.Ins.ask_sellItem(nItemID, nCount);

                    RestItem(false);
                    gameObject.GetComponent<TweenAlpha>().Play(false);
                    transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
                    SetIsCanUse(-1, 2, -1);		    //默认情况下，道具的使用叹号为感叹号。
                    SetIsCanSell(false);
                    Loading.Ins.StartLoading();
                    break;
                case 2:     //装备	
                    // Equipment is sold by its unique id, so nothing happens when that id is
                    // empty.
                    if (sGodUUID != string.Empty)
                    {
                        itemPackMgr.Ins.ask_sell_hallow(sGodUUID);
                        RestItem(false);
                        gameObject.GetComponent<TweenAlpha>().Play(false);
                        transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
                        SetIsCanUse(-1, 2, -1);		    //默认情况下，道具的使用叹号为感叹号。
                        SetIsCanSell(false);
                        Loading.Ins.StartLoading();
                    }
                    break;
                case 3:			//资源
                    itemPackMgr.Ins.ask_sell_resource(nItemID, nCount);
                    RestItem(false);
                    gameObject.GetComponent<TweenAlpha>().Play(false);
                    transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
                    SetIsCanUse(-1, 2, -1);		    //默认情况下，道具的使用叹号为感叹号。
                    SetIsCanSell(false);
                    Loading.Ins.StartLoading();
                    break;
            }
        }
    }

    //道具使用CallBack
    public void UseItemCallBack(bool bIsUse, int nCount)
    {
        // The item id must be read from list_items before RestItem sets nItemDataIndex back to -1,
        // so this order matters. Unlike selling, no loading screen is started.
        if (bIsUse)
        {
            dotaClient.Ins.theMe.useItemForMe(itemPackMgr.Ins.list_items[nItemDataIndex].item_data.itemRef.id,
                                              nCount);
            RestItem(false);
            gameObject.GetComponent<TweenAlpha>().Play(false);
            transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
            SetIsCanUse(-1, 2, -1);                //默认情况下，道具的使用叹号为感叹号。
            SetIsCanSell(false);
        }
    }

    /// <summary>
    /// 设置道具使用方式
    /// </summary>
    /// <param name="nUsingType"></param>
    /// <param name="fUser"></param>
    public void SetUsingParam(int nUsingType, float fUser, int ItemDataIndex, int IncludeItemsCount, int CurrentItemsCount, int UsingType, string GodUUID)
    {
        nUsingTargetType = nUsingType;
        fUserTraget = fUser;
        nItemDataIndex = ItemDataIndex;
        nIncludeItemsCount = IncludeItemsCount;
        nCurrentItemsCount = CurrentItemsCount;
        nUsingItemType = UsingType;
        sGodUUID = GodUUID;
    }

    /// <summary>
    /// 设置道具UI是否能够使用
    /// </summary>
    /// <param name="IsCansale">1：能卖；其他：不能卖</param>
    /// <param name="IsCanUse">0：可以使用；其他：不能使用</param>
    public void SetIsCanUse(int IsCanUse, int PackType, int IsCansale)
    {
        if (IsCanUse == 0)
        {
            UseNameLabel.text = oldUseName;
            ButtonUse.GetComponentInChildren<UISlicedSprite>().atlas = BackupAtlas;
            ButtonUse.GetComponent<BoxCollider>().enabled = true;
            nIsCanUsing = IsCanUse;
            nPackType = PackType;
        }
        else
        {
            UseNameLabel.text = UIStringMag.inst.UI_GrayColor + oldUseName + UIStringMag.inst.UI_ColorEnd;
            if (PackType == 2)
            {
                ButtonUse.GetComponentInChildren<UISlicedSprite>().atlas = GrayAtlas;
                ButtonUse.GetComponent<BoxCollider>().enabled = false;
                nIsCanUsing = IsCanUse;
                nPackType = PackType;
            }
            else
            {
                ButtonUse.GetComponentInChildren<UISlicedSprite>().atlas = GrayAtlas;
                ButtonUse.GetComponent<BoxCollider>().enabled = false;
                nIsCanUsing = IsCanUse;
                nPackType = PackType;
            }
        }

        if (IsCansale == 1)
        {
            SaleNameLabel.text = oldSaleName;
            ButtonSell.GetComponentInChildren<UISlicedSprite>().atlas = SellBackupAtlas;
            ButtonSell.GetComponent<BoxCollider>().enabled = true;
            nIsCanSale = IsCansale;
        }
        else
        {
            SaleNameLabel.text = UIStringMag.inst.UI_GrayColor + oldSaleName + UIStringMag.inst.UI_ColorEnd;
            ButtonSell.GetComponentInChildren<UISlicedSprite>().atlas = GrayAtlas;
            ButtonSell.GetComponent<BoxCollider>().enabled = false;
            nIsCanSale = IsCansale;
        }
    }

    /// <summary>
    /// 设置道具是否能被卖出
    /// </summary>
    /// <param name="canSell">true：能卖；false：不能卖</param>
    public void SetIsCanSell(bool canSell)
    {
        if (canSell)
        {
            ButtonSell.GetComponentInChildren<UISlicedSprite>().atlas = SellBackupAtlas;
            ButtonSell.GetComponent<BoxCollider>().enabled = true;

        }
        else
        {
            ButtonSell.GetComponentInChildren<UISlicedSprite>().atlas = GrayAtlas;
            ButtonSell.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// 设置装备等级
    /// </summary>
    /// <param name="nLevel">装备等级</param>
    public void SetGodEquipLevel(int nLevel)
    {
        if (nLevel > 0)
        {
            GodEquipLevel.text = "+" + nLevel.ToString();
        }
        else
        {
            GodEquipLevel.text = string.Empty;
        }
    }

    public void ShowGodEquipLevel()
    {
        GodEquipLevel.gameObject.SetActive(true);
    }

    public void HideGodeEquipLevel()
    {
        GodEquipLevel.gameObject.SetActive(false);
    }

	/// <summary>
	/// When get_xlb_count reports zero, clears and hides the panel the same way a sale does and
	/// also resets the fade tween. Any other count leaves the panel untouched.
	/// </summary>
	public void UpdateXlbInPackage()
	{
		if (itemPackMgr.Ins.get_xlb_count() == 0)
		{
			Ins.SetLeftItemCount(itemPackMgr.Ins.get_xlb_count());
			Ins.RestItem(false);
			Ins.gameObject.GetComponent<TweenAlpha>().Play(false);
			Ins.gameObject.GetComponent<TweenAlpha>().Reset();
			Ins.transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
			Ins.SetIsCanUse(-1, 2, -1);		    //默认情况下，道具的使用叹号为感叹号。
			Ins.SetIsCanSell(false);
		}
	}
}
