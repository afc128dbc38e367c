/*
 * Opens the inventory screen in a fresh scene and drives it only through Scene.command strings:
 * send delivers a message to a named object, click presses a button by path, show reads an
 * object's state back. Tabs filter the grid by kind, the sort and runes buttons act on the pack,
 * and clicking a slot fills the detail panel on the left. Selling and using go through a shared
 * count dialog and then update coins, itemPackMgr and the grid. The last test checks that
 * quitting, going back to the index and logging in again each clear the screen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    public InventoryTests()
    {
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
        // Every test starts with the screen already open, so paths under Inventory exist from the
        // first line.
        Scene.command("send Inventory OpenUI");
    }

    /// <summary>
    /// Grid slots are named Item0, Item1 and so on, in display order.
    /// </summary>
    static GameObject slot(int i) { return GameObject.Find("Inventory/Right/Grid/Item" + i); }
    static string text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    const string detail = "Inventory/Left/Detail/";

    [Fact]
    public void OpenListsOneSlotAStackWithTheFirstSelected()
    {
        Assert.True(GameObject.Find("Inventory/Left") != null);
        Assert.Equal("[ffcc00]All[-]", text("Inventory/Right/Tab0/Label"));
        Assert.Equal(7, GameObject.Find("Inventory/Right/Grid").transform.childCount);
        // One item entry of 25 is shown as stacks of 10, 10 and 5, each in its own slot, for seven
        // slots in all.
        Assert.Equal(new[] { "10", "10", "5" }, new[] { text("Inventory/Right/Grid/Item0/Count"), text("Inventory/Right/Grid/Item1/Count"), text("Inventory/Right/Grid/Item2/Count") });
        Assert.Equal(0, slot(0).GetComponent<InventoryItemEvent>().GetButtonClickId());
        Assert.Equal("Healing potion", text(detail + "Name"));
    }

    [Fact]
    public void TabsShowOnlyTheirKindAndButtonsSortAndOpenRunes()
    {
        GameObject.Find("Inventory/Right/ScrollBar").GetComponent<UIScrollBar>().scrollValue = 0.5f;
        Scene.command("click Inventory/Right/Tab3");
        // Changing tabs scrolls the grid back to the top, even after it was moved halfway down.
        Assert.Equal(0f, GameObject.Find("Inventory/Right/ScrollBar").GetComponent<UIScrollBar>().scrollValue);
        Assert.Single(GameObject.Find("Inventory/Right/Grid").GetComponentsInChildren<InventoryItemEvent>());
        Assert.Equal("[ffcc00]Equip[-]", text("Inventory/Right/Tab3/Label"));
        Assert.Equal("All", text("Inventory/Right/Tab0/Label"));
        Scene.command("click Inventory/Right/Tab4");
        Assert.Equal("blade", Assert.Single(GameObject.Find("Inventory/Right/Grid").GetComponentsInChildren<InventoryItemEvent>()).ItemPic.spriteName);
        Scene.command("click Inventory/Right/Tab1");
        Assert.Equal(5, GameObject.Find("Inventory/Right/Grid").GetComponentsInChildren<InventoryItemEvent>().Length);

        // After the sort button, the potion comes first.
        Scene.command("click Inventory/Right/StoreButton");
        Assert.Equal("potion", GameObject.Find("Inventory/Right/Grid/Item0/Icon").GetComponent<UISprite>().spriteName);
        Scene.command("click Inventory/Right/RunesButton");
        Assert.True(GameObject.Find("Inventory/Runes") != null);
    }

    [Fact]
    public void DetailsShowTheItemAndEnableItsButtons()
    {
        Scene.command("click Inventory/Right/Grid/Item5");
        Assert.Equal("Sun blade +3", text(detail + "Name"));
        Assert.Contains("攻击: 120", text(detail + "Desc"));
        Assert.Equal("150", text(detail + "Price"));
        Assert.Equal("+3", text(detail + "Level"));
        Assert.Equal("UI_Icon_ItemsFrame_Purple", GameObject.Find(detail + "Quality").GetComponent<UISprite>().spriteName);
        // The Use button of an equipment item is disabled, so the click is refused with this
        // reply.
        Assert.Equal("not clickable " + detail + "UseButton\n", Scene.command("click " + detail + "UseButton"));
        Assert.Equal("UI_ButtonRed", GameObject.Find(detail + "SellButton/Background").GetComponent<UISlicedSprite>().atlas.name);

        Scene.command("click Inventory/Right/Grid/Item0");
        Assert.Equal("Use", text(detail + "UseButton/Label"));
        Assert.Equal("Sell", text(detail + "SellButton/Label"));
        Assert.Equal(-1, slot(5).GetComponent<InventoryItemEvent>().GetButtonClickId());
    }

    [Fact]
    public void SellingPaysAndShrinksThePack()
    {
        // RestItem false clears the detail panel, and with nothing selected Sell opens no dialog.
        Scene.command("send Inventory/Left/Detail RestItem false");
        Scene.command("click " + detail + "SellButton");
        Assert.True(GameObject.Find("SellDialog/Dialog") == null);
        Scene.command("click Inventory/Right/Grid/Item0");
        Scene.command("click " + detail + "SellButton");
        // The dialog starts at one of the ten in the slot; Add raises it to two, priced at 10.
        Assert.Equal("1/10", text("SellDialog/Dialog/Count"));
        Scene.command("click SellDialog/Dialog/Add");
        Assert.Equal("10", text("SellDialog/Dialog/Price"));
        Scene.command("click SellDialog/Dialog/OK");
        // Coins go from 1000 to 1010; the entry drops from 25 to 23, so the third stack now reads
        // 3.
        Assert.Equal(1010, dotaClient.Ins.theMe.coin);
        Assert.Equal(23, itemPackMgr.Ins.list_items[0].count);
        Assert.Equal("3", text("Inventory/Right/Grid/Item2/Count"));
        Assert.True(GameObject.Find("Loading/Spinner") == null);

        Scene.command("click Inventory/Right/Grid/Item5");
        Scene.command("click " + detail + "SellButton");
        Assert.Equal("1/1", text("SellDialog/Dialog/Count"));
        Scene.command("click SellDialog/Dialog/OK");
        // The single blade sells for 150, so coins reach 1160 and the grid shrinks from seven
        // slots to six.
        Assert.Equal(1160, dotaClient.Ins.theMe.coin);
        Assert.Equal(6, GameObject.Find("Inventory/Right/Grid").transform.childCount);
    }

    [Fact]
    public void UsingAppliesTheItemOrGivesTheNotice()
    {
        // With the cell count at 7, equal to the slots in use, using item 4 brings up the DT11
        // notice instead of the dialog.
        itemPackMgr.Ins.curCellCount = 7;
        Scene.command("click Inventory/Right/Grid/Item4");
        Scene.command("click " + detail + "UseButton");
        Assert.Contains(UIStringMag.inst.notice["DT11"], Scene.command("show Notice"));
        Scene.command("click Notice/Dialog/OK");

        itemPackMgr.Ins.curCellCount = 40;
        Scene.command("click " + detail + "UseButton");
        Assert.Equal("1/1", text("SellDialog/Dialog/Count"));
        Scene.command("click SellDialog/Dialog/OK");
        // With room in the pack, using it adds 3 to the first entry (25 to 28) and leaves four
        // entries.
        Assert.Equal(28, itemPackMgr.Ins.list_items[0].count);
        Assert.Equal(4, itemPackMgr.Ins.list_items.Count);

        Scene.command("click Inventory/Right/Grid/Item0");
        Scene.command("click " + detail + "UseButton");
        Assert.Equal("1/5", text("SellDialog/Dialog/Count"));
    }

    [Fact]
    public void QuitBackAndLoggingInAgainEmptyTheScreen()
    {
        Scene.command("send Inventory QuitUI");
        Assert.True(GameObject.Find("Inventory/Right") == null);
        // Quitting removes the panels but resets the first tab's label to plain text on the
        // manager's page list.
        Assert.Equal("All", GameObject.Find("Inventory").GetComponent<UIInventoryMag>().Pages[0].transform.FindChild("Label").GetComponent<UILabel>().text);

        Scene.command("send Inventory OpenUI");
        UIIndexPanelLogic.Ins.OpenFunc(ButtonFuncList_.Player_Heraldry);
        // Returning from the index while a function is open resets nowFunc to none and closes the
        // inventory.
        UIInventoryMag.Ins.ReturnOnClick(GameObject.Find("Panel_Index"));
        Assert.Equal(ButtonFuncList_.none, UIIndexPanelLogic.Ins.nowFunc);
        Assert.True(GameObject.Find("Inventory/Left") == null);

        Scene.command("send Inventory OpenUI");
        dotaClient.Ins.re_login_game(true);
        // Logging in again empties the grid within one frame.
        Scene.frames(1);
        Assert.Equal(0, GameObject.Find("Inventory/Right/Grid").transform.childCount);
    }
}
