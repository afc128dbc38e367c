/*
 * Keeps the player's pack as a list rebuilt from server JSON by setPack, and sends sell requests
 * through netClient. Every sell request shares CB_pack as its reply handler. CB_pack passes the
 * reply's player on to dotaClient, stops the loading screen and calls OnNetOK on the inventory
 * screen when one exists.
 */
using System.Collections.Generic;
using LitJson;
using SimpleJson;
using Net;

/// <summary>
/// The player's pack, as the server keeps it.
/// </summary>
public class itemPackMgr
{
    private static itemPackMgr _ins = null;
    public static itemPackMgr Ins
    {
        get
        {
            if (_ins == null)
                _ins = new itemPackMgr();
            return _ins;
        }
    }

    public List<itemPackObj<itemBase>> list_items = new List<itemPackObj<itemBase>>();
    /// <summary>
    /// How many slots the pack holds.
    /// </summary>
    public int curCellCount;

    /// <summary>
    /// Fills the pack from the player's data.
    /// </summary>
    public void setPack(JsonData p)
    {
        curCellCount = (int)p["cells"];
        // The list is cleared before filling, so it holds only the latest pack.
        list_items.Clear();
        JsonData pack = p["pack"];
        for (int i = 0; i < pack.Count; i++)
        {
            JsonData e = pack[i];
            itemBase item;
            // Equipment gets a godEquipBase carrying its uuid, level, nickname and props, and
            // every other type is a plain itemBase.
            if ((int)e["type"] == (int)item_type.it_equip)
            {
                godEquipBase equip = new godEquipBase();
                equip.uuid = (string)e["uuid"];
                equip.lvl = (int)e["lvl"];
                equip.NickName = (string)e["NickName"];
                for (int j = 0; j < e["props"].Count; j++)
                {
                    roleProp prop = new roleProp();
                    prop.prop_id = (int)e["props"][j]["id"];
                    // The value is read as an int and stored in the float prop_value.
                    prop.prop_value = (int)e["props"][j]["value"];
                    equip.list_prop.Add(prop);
                }
                item = equip;
            }
            else
            {
                item = new itemBase();
            }
            item.pack_type = (item_type)(int)e["type"];
            // getItem gives null for an id missing from the item table.
            item.itemRef = itemDataDB.Ins.getItem((int)e["id"]);
            itemPackObj<itemBase> obj = new itemPackObj<itemBase>();
            obj.count = (int)e["count"];
            // uuID holds the item id, not the equipment's uuid string.
            obj.uuID = (int)e["id"];
            obj.item_data = item;
            list_items.Add(obj);
        }
    }

    /// <summary>
    /// How many small horns the pack holds.
    /// </summary>
    public int get_xlb_count()
    {
        // Sums the counts, not the entries, of items with condition_type 9, so entries with counts
        // 3 and 2 give 5.
        int n = 0;
        foreach (itemPackObj<itemBase> p in list_items)
            if (p.item_data.itemRef.condition_type == 9)
                n += p.count;
        return n;
    }

    public void ask_sellItem(int id, int n)
    {
        ask("area.itemHandler.sellItem", id, n);
    }

    public void ask_sell_resource(int id, int n)
    {
        ask("area.itemHandler.sellResource", id, n);
    }

    public void ask_sell_hallow(string uuid)
    {
        JsonObject msg = new JsonObject();
        msg["uuid"] = uuid;
        netClient.Ins.request("area.itemHandler.sellHallow", msg, CB_pack);
    }

    /// <summary>
    /// Sends {id, n} on the route, and both numeric sell requests come through here.
    /// </summary>
    public void ask(string route, int id, int n)
    {
        JsonObject msg = new JsonObject();
        msg["id"] = id;
        msg["n"] = n;
        netClient.Ins.request(route, msg, CB_pack);
    }

    /// <summary>
    /// A reply that changed the pack: the player and the pack are taken again and the screen refreshed.
    /// </summary>
    void CB_pack(string data)
    {
        dotaClient.Ins.setMe(JsonMapper.ToObject(data)["player"]);
        Loading.Ins.StopLoading();
        // With no inventory screen open, Ins is null and only the player data is taken.
        if (UIInventoryMag.Ins != null)
            UIInventoryMag.Ins.OnNetOK();
    }
}
