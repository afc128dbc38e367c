/*
 * One inventory slot holds its own copy of its item's fields, which its setters fill, and shows
 * the icon, frame and count. A click, arriving as an OnClick message, marks the slot selected and
 * pushes every stored field into the UIInventoryLeftMag instance. It then plays that panel's fade
 * and stores the slot's key in UIInventoryMag as the current selection. SetSkinQuality must have
 * run with a quality from 1 to 6 before a click, because CallFunc indexes the quality names with
 * it.
 */
using UnityEngine;

/// <summary>
/// One slot of the inventory grid: what it shows, and on a click it selects itself and shows its item in the
/// detail panel.
/// </summary>
public class InventoryItemEvent : MonoBehaviour
{
    public UISprite ItemPic;
    public UISprite Skin_Quality;
    public UILabel ItemCount;
    public GameObject SelectMark;

    /// <summary>
    /// A quality runs from 1 to 6 and indexes this array minus one. For example, quality 3 gives
    /// "UI_Icon_ItemsFrame_Blue".
    /// </summary>
    static string[] QualityName = { "White", "Green", "Blue", "Purple", "Orange", "Gold" };

    /// <summary>
    /// This stays -1 until SetButton gives the slot an id.
    /// </summary>
    int nClickId = -1;
    bool bSelect = false;
    int nPage;
    public int NowKey;
    public int nType;

    int nCount;
    int nItemId;
    string sAtlas = string.Empty;
    string sSprite = string.Empty;
    string sName;
    int nPrice;
    int nQuality;
    string sDetail;
    int nUsingTargetType;
    float fUsingTarget;
    int nItemIndex;
    int nIncludeItemsCount;
    int nCurrentItemsCount;
    int nUsingType;
    int nCanUsing;
    int nCansale;
    string sGodUUID;

    public void SetButton(int nId)
    {
        nClickId = nId;
    }

    public int GetButtonClickId()
    {
        // An unselected slot reports -1 whatever its id.
        return bSelect ? nClickId : -1;
    }

    void OnClick()
    {
        SetSelect();
        CallFunc(true, nClickId);
    }

    public void SetSelect()
    {
        bSelect = true;
        SelectMark.SetActive(true);
    }

    public void SetNonSelect()
    {
        bSelect = false;
        SelectMark.SetActive(false);
    }

    public void SetLastSelect()
    {
        SetSelect();
    }

    public void SetLastNonSelect()
    {
        SetNonSelect();
    }

    public void SetCurrentPage(int page)
    {
        nPage = page;
    }

    public void SetEqupItemUnLock()
    {
        ItemPic.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only the display is cleared. The stored item fields keep their values for a later CallFunc.
    /// </summary>
    public void RestItem()
    {
        ItemPic.spriteName = string.Empty;
        Skin_Quality.spriteName = "UI_Icon_ItemsFrame_Empty";
        ItemCount.text = string.Empty;
    }

    public void SetOnlyKey(int key)
    {
        NowKey = key;
    }

    public void SetEqupItemCount(int n)
    {
        nCount = n;
        ItemCount.text = n.ToString();
    }

    public void SetEqupItemId(int id)
    {
        nItemId = id;
    }

    public void SetEqupItem(string icon_atlas, string icon_spriteName)
    {
        sAtlas = icon_atlas;
        sSprite = icon_spriteName;
        ItemPic.atlas = lgAtlasMag.inst.GetThisAtlas(icon_atlas);
        ItemPic.spriteName = icon_spriteName;
    }

    public void SetEqupItemName(string name)
    {
        sName = name;
    }

    public void SetEqupItemPrice(int price)
    {
        nPrice = price;
    }

    public void SetSkinQuality(int quality)
    {
        nQuality = quality;
        Skin_Quality.atlas = lgAtlasMag.inst.GetThisAtlas("UI_Icon_Frame");
        // The frame comes from the UI_Icon_Frame atlas and is named after the quality, as in the
        // table above.
        Skin_Quality.spriteName = "UI_Icon_ItemsFrame_" + QualityName[quality - 1];
    }

    public void SetItemDetail(string detail)
    {
        sDetail = detail;
    }

    public void SetUsingParam(int usingTargetType, float usingTarget, int itemIndex, int includeItemsCount, int currentItemsCount,
        int usingType, int canUsing, int cansale, string godUUID, int packType)
    {
        nUsingTargetType = usingTargetType;
        fUsingTarget = usingTarget;
        nItemIndex = itemIndex;
        nIncludeItemsCount = includeItemsCount;
        nCurrentItemsCount = currentItemsCount;
        nUsingType = usingType;
        nCanUsing = canUsing;
        nCansale = cansale;
        // A null godUUID is stored as empty. packType becomes nType, which CallFunc uses to tell
        // equipment apart.
        sGodUUID = godUUID ?? string.Empty;
        nType = packType;
    }

    /// <summary>
    /// Shows this slot's item in the detail panel and makes it the screen's selection.
    /// </summary>
    public void CallFunc(bool bClick, int nId)
    {
        UIInventoryLeftMag left = UIInventoryLeftMag.Ins;
        left.SetItemPic(sAtlas, sSprite);
        left.SetSkinQuality("UI_Icon_Frame", "UI_Icon_ItemsFrame_" + QualityName[nQuality - 1]);
        left.SetSkinQualityBG("UI_Icon_Frame_BG", "UI_Icon_ItemsFrame_BG_" + QualityName[nQuality - 1]);
        left.SetItemName(nQuality, sName);
        left.SetItemDetail(sDetail);
        left.SetItemPrice(nPrice);
        left.SetItemCount(nCount);
        left.SetLeftItemCount(nCount);
        left.SetItemId(nItemId);
        left.SetUsingParam(nUsingTargetType, fUsingTarget, nItemIndex, nIncludeItemsCount, nCurrentItemsCount, nUsingType, sGodUUID);
        left.SetIsCanUse(nCanUsing, nType, nCansale);
        // For equipment, the count is shown as the god equipment level. For everything else the
        // level is hidden.
        if (nType == (int)item_type.it_equip)
        {
            left.SetGodEquipLevel(nCount);
            left.ShowGodEquipLevel();
        }
        else
        {
            left.HideGodeEquipLevel();
        }
        left.GetComponent<TweenAlpha>().Play(true);
        // The detail panel's alpha is set to 1 directly, alongside the fade. This relies on a
        // child named Panel_InventoryDetail under the left panel.
        left.transform.FindChild("Panel_InventoryDetail").GetComponent<UIPanel>().alpha = 1;
        UIInventoryMag.Ins.Key = NowKey;
    }
}
