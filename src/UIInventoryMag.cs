/*
 * Drives a tabbed inventory window. It copies the player's item stacks from itemPackMgr into a
 * flat list of display entries, splitting stacks larger than their layer limit, then sorts that
 * list and instantiates one prefab slot per entry under a grid. Each slot's InventoryItemEvent is
 * then filled from its entry. Tab clicks arrive through btInventoryEvent components added in Start
 * and reach CallFunc, which highlights the tab and filters slots by the type each slot reports,
 * while the selected slot is tracked by polling every frame. OpenUI, CloseUI and OnNetOK choose
 * between a full slot rebuild and a data-only refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInventoryMag : MonoBehaviour {

    /// <summary>
    /// Side panels shown by OpenUI and hidden by CloseUI; when the right one's tween finishes,
    /// OnFinished resets the left detail panel.
    /// </summary>
    public UIButtonTween Panel_Left;
    public UIButtonTween Panel_Right;

    /// <summary>
    /// Cloned once per ItemList entry by CreateItems; it must carry an InventoryItemEvent
    /// component, since every later step looks that component up on each slot.
    /// </summary>
    public GameObject ItemPrefb;
    public UIGrid ItemGrid;
	/// <summary>
	/// Tab buttons used by index 0 to 4 as all, property, material, equip and equipment; each needs
	/// a child named Label holding its caption, and Start gives button i click id i.
	/// </summary>
	public GameObject[] Pages;
    /// <summary>
    /// Highlight objects matched to Pages by index; CallFunc and UIinit switch all of them off
    /// before turning the chosen one on.
    /// </summary>
    public GameObject[] PagesActive;
    public GameObject[] ClassfyActive;
    public GameObject Panel_Runes;
    public GameObject PanelRunesButton;
    public GameObject PanelStoreButton;
    public UISprite PanelBG;



    /// <summary>
    /// Index into lsItems of the selected slot, or -1 for none; FlashSelect updates it from slot
    /// clicks and CloseUI resets it.
    /// </summary>
    int LastSelect = -1;
    /// <summary>
    /// Slot objects in the same order as ItemList; GetPageItems and SetPackageItemState index both
    /// lists with one counter, so their counts must match.
    /// </summary>
    List<GameObject> lsItems = new List<GameObject>();
    /// <summary>
    /// Display entries rebuilt by SplitItems, one per stack piece, so a single pack item can
    /// produce several entries.
    /// </summary>
    List<InventoryItems> ItemList = new List<InventoryItems>();

    /// <summary>
    /// Compared with the selected slot's NowKey in GetPageItems; the old selection's detail is only
    /// reopened when they match. Nothing in this class assigns it.
    /// </summary>
    public int Key;
    /// <summary>
    /// Running counter that SplitItems resets to 0 and stamps on each entry, so keys follow build
    /// order, before any sorting.
    /// </summary>
    int OnlyKey;

    int nCurPage;//当前页码
    int nLastPage;//上一个页码
    /// <summary>
    /// Plain tab captions captured by UIinit; CallFunc and CloseUI write them back to remove the
    /// colour markup added to the active tab.
    /// </summary>
    string AllOldname;
    string propertyOldname;
    string materialOldname;
    string equipOldname;
    string equipmentOldname;

    /// <summary>
    /// Set by ClassfyType and cleared at the end of GetPageItems, so it blocks restoring the
    /// previous selection for exactly one refresh after a tab change.
    /// </summary>
    bool changeType = false;
    bool bIsSort = false;

    public UIScrollBar JudgeBar;

    /// <summary>
    /// Whether the window is open; OnNetOK uses it to choose between a data-only rebuild and a full
    /// refresh.
    /// </summary>
    bool UIopen = false;
    /// <summary>
    /// Set by OpenUI so the next GetPageItems selects slot 0 instead of restoring LastSelect;
    /// cleared once that happens and by CloseUI.
    /// </summary>
    bool OpenInit = false;//其他页跳转详情页

    /// <summary>
    /// Active tab filter; none shows every slot.
    /// </summary>
    Items_Type Now_ItemType;

    /// <summary>
    /// Instance handed out through Ins; set in Awake and again in Start, and cleared in OnDestroy
    /// so Ins reads null once the object is destroyed.
    /// </summary>
    static UIInventoryMag _ins = null;
    public static UIInventoryMag Ins
    {
        get
        {
            return _ins;
        }
    }

    public void OnDestroy()
    {
        _ins = null;
    }

    void Awake()
    {
        _ins = this;
    }


	// Use this for initialization
	void Start () {

        _ins = this;

		// Each tab button gets a click forwarder whose id is its index, which CallFunc maps to a
		// tab; ids 5 and 6 below go to the rune and store buttons.
		for(int i=0;i<Pages.Length;i++)
		{
			
			btInventoryEvent bt=	Pages[i].AddComponent<btInventoryEvent>();
			bt.nClickId=i;
			bt.InventoryLogic=this;
		}
        btInventoryEvent btrunes = PanelRunesButton.AddComponent<btInventoryEvent>();
        btrunes.nClickId = 5;
        btrunes.InventoryLogic = this;

        btInventoryEvent btstore = PanelStoreButton.AddComponent<btInventoryEvent>();
        btstore.nClickId = 6;
        btstore.InventoryLogic = this;


        //切换进道具页
        PagesActive[0].SetActive(true);
        nCurPage = 0;

        // Hooks the right panel's tween completion so the left detail panel is reset each time it
        // finishes.
        Panel_Right.onFinished = OnFinished;    
	}

    /// <summary>
    /// Drops all slots and entries; nothing is rebuilt until the next UpdateItems or OnNetOK.
    /// </summary>
    public void re_login_game()
    {
        ClearItems();
        ItemList.Clear();
    }

	// Update is called once per frame
	void Update () {
		
        // Selection is polled every frame from the slots rather than pushed by slot events.
        FlashSelect();

	}

    //更新详情页
    void OnFinished(UITweener tween)
    {
        UIInventoryLeftMag.Ins.RestItem(false);
    }

    /// <summary>
    /// Addresses slots 0 to 19 by fixed index, so at least 20 slots must exist. Every slot except
    /// the selected one is reset to unselected, and the selected one is re-marked after the loop so
    /// its state is the last one applied.
    /// </summary>
    public void SetItemsPage(int nPage)
    {
        for (int i = 0; i < 20; i++)
        {
            if (i != LastSelect)
                lsItems[i].GetComponent<InventoryItemEvent>().SetLastNonSelect();

            lsItems[i].GetComponent<InventoryItemEvent>().SetCurrentPage(nPage);
        }

        if (LastSelect >= 0)
            lsItems[LastSelect].GetComponent<InventoryItemEvent>().SetLastSelect();
    }

	/// <summary>
	/// Handles a button by id: 0 to 4 switch tabs, 5 opens the rune panel and 6 re-sorts and
	/// refreshes. Highlights are cleared and captions restored first, so ids 5 and 6 leave no tab
	/// highlighted.
	/// </summary>
	public void CallFunc(int nClickId)
	{
        SoundMag.Ins.Play("DUI3", false, PlayType.PT_Effect);

		for(int i=0;i<PagesActive.Length;i++)
		{
			PagesActive[i].SetActive(false);
		}

        Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text = AllOldname;
        Pages[1].transform.FindChild("Label").GetComponent<UILabel>().text = propertyOldname;
        Pages[2].transform.FindChild("Label").GetComponent<UILabel>().text = materialOldname;
        Pages[3].transform.FindChild("Label").GetComponent<UILabel>().text = equipOldname;
        Pages[4].transform.FindChild("Label").GetComponent<UILabel>().text = equipmentOldname;


        switch(nClickId)
		{
		case 0:
            PagesActive[0].SetActive(true);
            Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + AllOldname + UIStringMag.inst.UI_ColorEnd;
            // Reclassifying only when the type really changes avoids rebuilding every slot when
            // the current tab is clicked again.
            if (Now_ItemType != Items_Type.none)
                ClassfyType(Items_Type.none);
			break;
		case 1:
            PagesActive[1].SetActive(true);
            Pages[1].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + propertyOldname + UIStringMag.inst.UI_ColorEnd;
            if (Now_ItemType != Items_Type.property)
                ClassfyType(Items_Type.property);
			break;
		case 2:
            PagesActive[2].SetActive(true);
            Pages[2].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + materialOldname + UIStringMag.inst.UI_ColorEnd;
            if (Now_ItemType != Items_Type.material)
                ClassfyType(Items_Type.material);
			break;
		case 3:
            PagesActive[3].SetActive(true);
            Pages[3].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + equipOldname + UIStringMag.inst.UI_ColorEnd;
            if (Now_ItemType != Items_Type.equip)
                ClassfyType(Items_Type.equip);
			break;
		case 4:
            PagesActive[4].SetActive(true);
            Pages[4].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + equipmentOldname + UIStringMag.inst.UI_ColorEnd;
            if (Now_ItemType != Items_Type.equipment)
                ClassfyType(Items_Type.equipment);
			break;
		}

        if (nClickId == 5) //rune
        {
            Panel_Runes.SetActive(true);
        }
        else if (nClickId == 6) //store
        {
            // Sorts ItemList in place and rewrites the existing slots without recreating them,
            // which works because the number of entries is unchanged.
            StoreItemType(Now_ItemType);
            SetPackageItemState();
            GetPageItems();
        }


	}
    /// <summary>
    /// Builds one prefab instance per ItemList entry, named Item0, Item1 and so on, parented under
    /// the grid at local origin with unit scale. Each slot receives its index through SetButton,
    /// and LastSelect is later used as an index into lsItems. The grid is flagged to lay them out
    /// again; an empty ItemList leaves no slots.
    /// </summary>
    void CreateItems()
    {
        // After ClearItems the list is empty, so the block below always runs.
        if (lsItems.Count != 0)
            ClearItems();

        if (lsItems.Count == 0)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject oo = Instantiate(ItemPrefb) as GameObject;
                oo.transform.parent = ItemGrid.transform;
                oo.transform.localPosition = new Vector3(0, 0, 0);
                oo.transform.localScale = Vector3.one;
                oo.name = "Item" + i.ToString();

                lsItems.Add(oo);
                lsItems[i].GetComponent<InventoryItemEvent>().SetButton(i);
            }
            ItemGrid.repositionNow = true;
        }
    }
    /// <summary>
    /// Slots are hidden and detached before Destroy, because Unity only destroys them at the end of
    /// the frame and the grid would otherwise still see them as children.
    /// </summary>
    void ClearItems()
    {
        for (int i = 0; i < lsItems.Count; i++)
        {
            lsItems[i].SetActive(false);
            lsItems[i].transform.parent = null;
            Object.Destroy(lsItems[i], 0.0f);
        }
        lsItems.Clear();
    }
    /// <summary>
    /// Calls SetEqupItemUnLock on as many slots as there are entries, relying on CreateItems having
    /// made both lists the same length.
    /// </summary>
    void SetPackageItemState()
    {
        if (lsItems.Count > 0)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItemUnLock();             
            }
        }
    }

    /// <summary>
    /// Formats a property value as the colour prefix followed by the value rounded to a whole
    /// number, so 12.6 gives "13". The listed type ids and the default use the same format, so
    /// every nType gives the same text.
    /// </summary>
    public string SetValue(int nType, float fValue, string sColor)
    {
        string Color;
        switch(nType)
        {
            case 14:
            case 15:
            case 18:
            case 19:
            case 34:
            case 36:
                Color = sColor + fValue.ToString("f0");
                break;
            default:
                Color = sColor + fValue.ToString("f0");
                break;
        }
        return Color;
    }

    /// <summary>
    /// Rebuilds ItemList from itemPackMgr's list. A stack whose count exceeds its layer_count is
    /// cut into full stacks plus a remainder: count 25 with layer_count 10 gives 10, 10 and 5,
    /// count 20 gives 10 and 10, and a count of 10 or less takes the single-entry branch. Tab
    /// filtering happens later in GetPageItems, so every item is built here.
    /// </summary>
    void SplitItems(Items_Type type)
    {
        InventoryItems tempItem;
        int nItemCount;
        int nLayoutCount;
        // Keys restart at 0 on every rebuild, so a key only identifies an entry within one build
        // of ItemList.
        OnlyKey = 0;
        if (ItemList.Count > 0)
            ItemList.Clear();


        for (int i = 0; i < itemPackMgr.Ins.list_items.Count; i++)
        {
            nItemCount = itemPackMgr.Ins.list_items[i].count;
            nLayoutCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.layer_count;

            if (nItemCount > nLayoutCount)
            {
                // Each pass emits one full stack and subtracts layer_count; it stops once at most
                // one stack is left, which the code after the loop emits.
                for (; nItemCount > nLayoutCount; nItemCount -= nLayoutCount)
                {
                    tempItem = new InventoryItems();
                    tempItem.nPackType = (int)itemPackMgr.Ins.list_items[i].item_data.pack_type;

                    // For it_equip items the count field carries the equipment level instead of a
                    // stack size, and the item is always marked sellable.
                    if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                    {
                        tempItem.nItemLayoutCount = nLayoutCount;
                        tempItem.nItemMaxLayoutCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.layer_count;
                        tempItem.nCansale = itemPackMgr.Ins.list_items[i].item_data.itemRef.can_sale;
                    }
                    else
                    {
                        godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                        tempItem.nItemLayoutCount = itemAttr.lvl;
                        tempItem.nCansale = 1;
                    }

                    tempItem.nItemId = itemPackMgr.Ins.list_items[i].item_data.itemRef.id;
                    tempItem.sItem_altas = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_atlas;
                    tempItem.sItem_Sprite = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_spriteName;
                    tempItem.sItem_Name = itemPackMgr.Ins.list_items[i].item_data.itemRef.name;

                    //神装不使用金币卖出,是神装使用客户端计算价格
                    if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                    {
                        tempItem.nPrice = itemPackMgr.Ins.list_items[i].item_data.itemRef.price;
                    }
                    else
                    {
                        godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                        // This equipment is priced by get_sell_price rather than the table price,
                        // and its uuid identifies the individual piece.
                        tempItem.nPrice = itemAttr.get_sell_price();
                        tempItem.GodUUID = itemAttr.uuid;

                        tempItem.sItem_Name = itemAttr.NickName;
                    }

                    tempItem.nQuality = itemPackMgr.Ins.list_items[i].item_data.itemRef.quality;

                    if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                    {
                        tempItem.sItem_Desc = itemPackMgr.Ins.list_items[i].item_data.itemRef.describe;
                    }
                    else
                    {
                        godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                        // The description gets one line per property, with the name from
                        // equipDefine.prop_descrip_cn by prop_id and the value from SetValue;
                        // appending to the initially null string in C# yields just the joined
                        // lines.
                        List<roleProp> tempProp = itemAttr.list_prop;
                        for (int j = 0; j < tempProp.Count; j++)
                        {
                            tempItem.sItem_Desc += equipDefine.prop_descrip_cn[tempProp[j].prop_id]
                                + ": " + SetValue(tempProp[j].prop_id, tempProp[j].prop_value, string.Empty) + "\n\r";
                        }
                    }

                    tempItem.nUsingType = itemPackMgr.Ins.list_items[i].item_data.itemRef.using_type;
                    tempItem.nUsingTargetType = itemPackMgr.Ins.list_items[i].item_data.itemRef.condition_type;
                    tempItem.fUsingTarget = itemPackMgr.Ins.list_items[i].item_data.itemRef.limit_param;
                    tempItem.nCanUsing = itemPackMgr.Ins.list_items[i].item_data.itemRef.is_can_use;

                    // Every piece split from one stack carries this same index into itemPackMgr's
                    // list.
                    tempItem.nItemIndex = i; //物品的真实索引

                    // For packs the count adds items, resources and one more if a monster is
                    // included: 2 items, 1 resource and a monster give 4.
                    if (tempItem.nUsingType == 1)//物品包
                    {
                        tempItem.nIncludeItemsCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemList.Count;//集合
                        tempItem.nIncludeItemsCount += itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemResourceList.Count; //资源
                        if (itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.baby != null)
                        {
                            tempItem.nIncludeItemsCount++;//怪兽
                        }
                    }
                    else
                    {
                        tempItem.nIncludeItemsCount = 0;
                    }

                    tempItem.OnlyKey = OnlyKey;
                    OnlyKey++;
                    ItemList.Add(tempItem);
                }
                // Remainder piece with whatever the loop left, between 1 and layer_count.
                tempItem = new InventoryItems();
                tempItem.nPackType = (int)itemPackMgr.Ins.list_items[i].item_data.pack_type;
                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.nItemLayoutCount = nItemCount;
                    tempItem.nItemMaxLayoutCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.layer_count;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    tempItem.nItemLayoutCount = itemAttr.lvl;
                }
                tempItem.nItemId = itemPackMgr.Ins.list_items[i].item_data.itemRef.id;
                tempItem.sItem_altas = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_atlas;
                tempItem.sItem_Sprite = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_spriteName;
                tempItem.sItem_Name = itemPackMgr.Ins.list_items[i].item_data.itemRef.name;

                //神装不使用金币卖出,是神装使用客户端计算价格
                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.nPrice = itemPackMgr.Ins.list_items[i].item_data.itemRef.price;
                    tempItem.nCansale = itemPackMgr.Ins.list_items[i].item_data.itemRef.can_sale;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    tempItem.nPrice = itemAttr.get_sell_price();
                    tempItem.GodUUID = itemAttr.uuid;

                    tempItem.sItem_Name = itemAttr.NickName;
                    tempItem.nCansale = 1;
                }

                tempItem.nQuality = itemPackMgr.Ins.list_items[i].item_data.itemRef.quality;

                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.sItem_Desc = itemPackMgr.Ins.list_items[i].item_data.itemRef.describe;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    List<roleProp> tempProp = itemAttr.list_prop;
                    for (int j = 0; j < tempProp.Count; j++)
                    {
                        tempItem.sItem_Desc += equipDefine.prop_descrip_cn[tempProp[j].prop_id]
                            + ": " + SetValue(tempProp[j].prop_id, tempProp[j].prop_value, string.Empty) + "\n\r";
                    }
                }

                tempItem.nUsingType = itemPackMgr.Ins.list_items[i].item_data.itemRef.using_type;
                tempItem.nUsingTargetType = itemPackMgr.Ins.list_items[i].item_data.itemRef.condition_type;
                tempItem.fUsingTarget = itemPackMgr.Ins.list_items[i].item_data.itemRef.limit_param;
                tempItem.nCanUsing = itemPackMgr.Ins.list_items[i].item_data.itemRef.is_can_use;

                tempItem.nItemIndex = i; //物品的真实索引

                if (tempItem.nUsingType == 1)//物品包
                {
                    tempItem.nIncludeItemsCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemList.Count;//集合
                    tempItem.nIncludeItemsCount += itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemResourceList.Count; //资源
                    if (itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.baby != null)
                    {
                        tempItem.nIncludeItemsCount++;//怪兽
                    }
                }
                else
                {
                    tempItem.nIncludeItemsCount = 0;
                }

                tempItem.OnlyKey = OnlyKey;
                OnlyKey++;
                ItemList.Add(tempItem);
            }
            else
            {
                // Count within layer_count, so one entry carries the whole stack.
                tempItem = new InventoryItems();
                tempItem.nPackType = (int)itemPackMgr.Ins.list_items[i].item_data.pack_type;

                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.nItemLayoutCount = itemPackMgr.Ins.list_items[i].count;
                    tempItem.nItemMaxLayoutCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.layer_count;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    tempItem.nItemLayoutCount = itemAttr.lvl;
                }

                tempItem.nItemId = itemPackMgr.Ins.list_items[i].item_data.itemRef.id;
                tempItem.sItem_altas = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_atlas;
                tempItem.sItem_Sprite = itemPackMgr.Ins.list_items[i].item_data.itemRef.icon_spriteName;
                tempItem.sItem_Name = itemPackMgr.Ins.list_items[i].item_data.itemRef.name;

                //神装不使用金币卖出,是神装使用客户端计算价格
                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.nPrice = itemPackMgr.Ins.list_items[i].item_data.itemRef.price;
                    tempItem.nCansale = itemPackMgr.Ins.list_items[i].item_data.itemRef.can_sale;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    tempItem.nPrice = itemAttr.get_sell_price();
                    tempItem.GodUUID = itemAttr.uuid;

                    tempItem.sItem_Name = itemAttr.NickName;
                    tempItem.nCansale = 1;
                }

                tempItem.nQuality = itemPackMgr.Ins.list_items[i].item_data.itemRef.quality;

                if (itemPackMgr.Ins.list_items[i].item_data.pack_type != item_type.it_equip)
                {
                    tempItem.sItem_Desc = itemPackMgr.Ins.list_items[i].item_data.itemRef.describe;
                }
                else
                {
                    godEquipBase itemAttr = (godEquipBase)itemPackMgr.Ins.list_items[i].item_data;
                    List<roleProp> tempProp = itemAttr.list_prop;
                    for (int j = 0; j < tempProp.Count; j++)
                    {
                        tempItem.sItem_Desc += equipDefine.prop_descrip_cn[tempProp[j].prop_id]
                            + ": " + SetValue(tempProp[j].prop_id, tempProp[j].prop_value, string.Empty) + "\n\r";
                    }
                }

                tempItem.nUsingType = itemPackMgr.Ins.list_items[i].item_data.itemRef.using_type;
                tempItem.nUsingTargetType = itemPackMgr.Ins.list_items[i].item_data.itemRef.condition_type;
                tempItem.fUsingTarget = itemPackMgr.Ins.list_items[i].item_data.itemRef.limit_param;
                tempItem.nCanUsing = itemPackMgr.Ins.list_items[i].item_data.itemRef.is_can_use;

                tempItem.nItemIndex = i; //物品的真实索引

                if (tempItem.nUsingType == 1)//物品包
                {
                    tempItem.nIncludeItemsCount = itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemList.Count;//集合
                    tempItem.nIncludeItemsCount += itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.itemResourceList.Count; //资源
                    if (itemPackMgr.Ins.list_items[i].item_data.itemRef.RewardContent.baby != null)
                    {
                        tempItem.nIncludeItemsCount++;//怪兽
                    }
                }
                else
                {
                    tempItem.nIncludeItemsCount = 0;
                }

                tempItem.OnlyKey = OnlyKey;
                OnlyKey++;
                ItemList.Add(tempItem);
            }
        }
        Debug.Log(ItemList.Count);

    }
    /// <summary>
    /// Writes each entry's data, including the total entry count, into the slot of the same index,
    /// then restores or sets the selection and finally shows only slots matching the current tab.
    /// It never changes how many slots exist, so CreateItems must already have sized lsItems to
    /// ItemList.
    /// </summary>
    void GetPageItems()
    {
        if (lsItems.Count > 0)
        {
            for (int i = 0; i < lsItems.Count; i++)
            {
                lsItems[i].GetComponent<InventoryItemEvent>().SetNonSelect();
                lsItems[i].GetComponent<InventoryItemEvent>().RestItem();

                lsItems[i].GetComponent<InventoryItemEvent>().SetOnlyKey(ItemList[i].OnlyKey);
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItemCount(ItemList[i].nItemLayoutCount);
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItemId(ItemList[i].nItemId);
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItem(ItemList[i].sItem_altas, ItemList[i].sItem_Sprite);
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItemName(ItemList[i].sItem_Name);
                lsItems[i].GetComponent<InventoryItemEvent>().SetEqupItemPrice(ItemList[i].nPrice);
                lsItems[i].GetComponent<InventoryItemEvent>().SetSkinQuality(ItemList[i].nQuality);
                lsItems[i].GetComponent<InventoryItemEvent>().SetItemDetail(ItemList[i].sItem_Desc);
                lsItems[i].GetComponent<InventoryItemEvent>().SetUsingParam(ItemList[i].nUsingTargetType, ItemList[i].fUsingTarget,
                    ItemList[i].nItemIndex, ItemList[i].nIncludeItemsCount,
                    ItemList.Count,
                    ItemList[i].nUsingType, ItemList[i].nCanUsing, ItemList[i].nCansale, ItemList[i].GodUUID,ItemList[i].nPackType);

            }


            // The previous selection is restored only on a plain refresh, not on first open and
            // not right after a tab change.
            if (lsItems.Count != 0 && LastSelect >= 0 && !OpenInit && !changeType)
            {
                // The list may have shrunk since the selection was made; with 5 slots and
                // LastSelect 7, it is clamped to 4.
                if (LastSelect >= lsItems.Count)
                    LastSelect = lsItems.Count - 1;

                // Detail is reopened only if the slot at that index still reports the expected
                // key, since rebuilding or sorting can place a different entry there.
                if (lsItems[LastSelect].GetComponent<InventoryItemEvent>().NowKey == Key)
                {
                    lsItems[LastSelect].GetComponent<InventoryItemEvent>().SetSelect();
                    lsItems[LastSelect].GetComponent<InventoryItemEvent>().CallFunc(false, LastSelect);
                }
            }


            // On open, the first slot is selected and its detail shown, then the flag is cleared
            // so later refreshes restore the selection instead.
            if (lsItems.Count != 0 && OpenInit)
            {
                LastSelect = 0;
                lsItems[LastSelect].GetComponent<InventoryItemEvent>().SetSelect();
                lsItems[LastSelect].GetComponent<InventoryItemEvent>().CallFunc(false, LastSelect);
                OpenInit = false;
            }
        }
        //显示符合分类的物品
        if (lsItems.Count > 0)
        {
            for (int i = 0; i < lsItems.Count; i++)
            {
                // Hide every slot first, then re-enable only the ones matching the tab. Both
                // equipment tabs show nType 2, and the material tab also accepts it.
                lsItems[i].SetActive(false);

                if (Now_ItemType == Items_Type.none)
                {
                    lsItems[i].SetActive(true);
                }
                else if (Now_ItemType == Items_Type.equip || Now_ItemType == Items_Type.equipment)
                {
                    if (lsItems[i].GetComponent<InventoryItemEvent>().nType == 2)
                    {
                        lsItems[i].SetActive(true);
                    }
                }
                else if (Now_ItemType == Items_Type.material)
                {
                    if (lsItems[i].GetComponent<InventoryItemEvent>().nType == 3 ||
                        lsItems[i].GetComponent<InventoryItemEvent>().nType == 2)
                    {
                        lsItems[i].SetActive(true);
                    }
                }
                else if (Now_ItemType == Items_Type.property)
                {
                    if (lsItems[i].GetComponent<InventoryItemEvent>().nType == 1)
                    {
                        lsItems[i].SetActive(true);
                    }
                }


            }
            ItemGrid.repositionNow = true;
        }
        // Cleared here so the tab-change suppression above lasts exactly one refresh, even when
        // there are no slots.
        changeType = false;
    }


    /// <summary>
    /// Sorts by pack type and then id on the "all" tab, and by id alone on the other tabs. Equal
    /// keys keep no guaranteed order, since List.Sort is not stable.
    /// </summary>
    void StoreItemType(Items_Type type)
    {
        if (type == Items_Type.none)//排序
        {
            ItemList.Sort(
                delegate(InventoryItems left, InventoryItems right)
                {
                    // Pack type decides first, id breaks ties. Pack types 1 and 3 give -2, so the
                    // first sorts ahead; ids 5 and 2 in one pack give 50 - 20 = 30, so the second
                    // sorts ahead.
                    return left.nPackType != right.nPackType ? left.nPackType - right.nPackType : left.nItemId * 10 - right.nItemId * 10;
                }
            );
        }
        else
        {
            ItemList.Sort(
                delegate(InventoryItems left, InventoryItems right)
                {
                    return left.nItemId * 10 - right.nItemId * 10;
                }
                );
        }
        bIsSort = true;
    }
    //按照分类查找
    public void ClassfyType(Items_Type type)
    {
        Now_ItemType = type;
        changeType = true;
        JudgeBar.scrollValue = 0;
        UpdateItems();
    }
    /// <summary>
    /// Order matters: entries are built and sorted before slots are made, so slot i shows sorted
    /// entry i, and slots must exist before the next two steps index them by entry count.
    /// </summary>
    void UpdateItems()
    {
           SplitItems(Now_ItemType);
           StoreItemType(Now_ItemType);
           CreateItems();
           SetPackageItemState();
           GetPageItems();
    }
    /// <summary>
    /// Adopts the click id of any slot reporting an id other than -1 and other than LastSelect,
    /// unselecting the previous slot first. With LastSelect 2 and slot 5 reporting 5, slot 2 is
    /// unselected and LastSelect becomes 5. If several slots report, the last one in the loop wins.
    /// </summary>
    void FlashSelect()
    {
        for (int i = 0; i < lsItems.Count; i++)
        {
            if (lsItems[i].GetComponent<InventoryItemEvent>().GetButtonClickId() != -1 && lsItems[i].GetComponent<InventoryItemEvent>().GetButtonClickId() != LastSelect)
            {
                if (LastSelect == -1)
                {
                    LastSelect = lsItems[i].GetComponent<InventoryItemEvent>().GetButtonClickId();
                }
                else
                {
                    lsItems[LastSelect].GetComponent<InventoryItemEvent>().SetNonSelect();
                    LastSelect = lsItems[i].GetComponent<InventoryItemEvent>().GetButtonClickId();
                }

            }
        }
    }
	/// <summary>
	/// Opens the window on the all tab, marks the first slot to be selected, makes the left detail
	/// panels fully transparent and rebuilds every slot.
	/// </summary>
	public void OpenUI()
	{

        Now_ItemType = Items_Type.none;
        OpenInit = true;
		UIopen=true;

        JudgeBar.scrollValue = 0;

        if (Panel_Left != null)
        {
            Panel_Left.gameObject.SetActive(true);
        }
        if (Panel_Right != null)
        {
            Panel_Right.gameObject.SetActive(true);
        }
        // Must run while the captions are plain, as CloseUI leaves them, because UIinit stores the
        // current label text as the plain name.
        UIinit();

        if (UIInventoryLeftMag.Ins)
        {
            UIInventoryLeftMag.Ins.gameObject.GetComponent<TweenAlpha>().Play(false); ;
            UIInventoryLeftMag.Ins.gameObject.GetComponent<UIPanel>().alpha = 0;
            UIInventoryLeftMag.Ins.transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
        }
        UpdateItems();
	}


	/// <summary>
	/// Hides the window and destroys the slots but keeps ItemList, so OnNetOK can refresh data
	/// while closed. Captions are restored so the next UIinit reads them uncoloured.
	/// </summary>
	public void CloseUI()
	{
        Now_ItemType = Items_Type.none;
		UIopen=false;
		if (Panel_Left != null)
		{
			Panel_Left.gameObject.SetActive (false);
		}
		if (Panel_Right != null)
		{
			Panel_Right.gameObject.SetActive (false);
		}

        if (UIInventoryLeftMag.Ins)
        {
            UIInventoryLeftMag.Ins.gameObject.GetComponent<TweenAlpha>().Play(false); ;
            UIInventoryLeftMag.Ins.gameObject.GetComponent<UIPanel>().alpha = 0;
            UIInventoryLeftMag.Ins.transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 0;
        }

        LastSelect = -1;
        OpenInit = false;
        ClearItems();


        Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text = AllOldname;
        Pages[1].transform.FindChild("Label").GetComponent<UILabel>().text = propertyOldname;
        Pages[2].transform.FindChild("Label").GetComponent<UILabel>().text = materialOldname;
        Pages[3].transform.FindChild("Label").GetComponent<UILabel>().text = equipOldname;
        Pages[4].transform.FindChild("Label").GetComponent<UILabel>().text = equipmentOldname;
	}


    /// <summary>
    /// Captures the five tab captions as plain names, colours the all tab and leaves only its
    /// highlight on.
    /// </summary>
    public void UIinit()
    {
        AllOldname = Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text;
        propertyOldname = Pages[1].transform.FindChild("Label").GetComponent<UILabel>().text;
        materialOldname = Pages[2].transform.FindChild("Label").GetComponent<UILabel>().text;
        equipOldname = Pages[3].transform.FindChild("Label").GetComponent<UILabel>().text;
        equipmentOldname = Pages[4].transform.FindChild("Label").GetComponent<UILabel>().text;

        Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text = UIIndexPanelLogic.Ins.LabelColor + AllOldname + UIStringMag.inst.UI_ColorEnd;


        for (int i = 0; i < PagesActive.Length; i++)
        {
            PagesActive[i].SetActive(false);
        }
        PagesActive[0].SetActive(true);
    }
    /// <summary>
    /// Sends UIReturnBack to the given object before closing.
    /// </summary>
    public void ReturnOnClick(GameObject fromObject)
	{
		fromObject.SendMessage ("UIReturnBack");
		CloseUI ();
	}
	
	public void QuitUI()
	{
        CloseUI();
	}

    /// <summary>
    /// Refresh entry point: while closed no slots exist, so only ItemList is rebuilt; while open
    /// the full UpdateItems rebuild runs and keeps the current tab.
    /// </summary>
    public void OnNetOK()
    {
        if(!UIopen)
        {
            SplitItems(Now_ItemType);
        }
        else
        {
            UpdateItems();
        }
    }
}
