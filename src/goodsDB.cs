/*
 * Loads the goods table once, when Ins is first read, and gives the goods with a positive rmb
 * price as LitJson text.
 */
using System.Collections.Generic;
using LitJson;

public class goodsDB
{
    public class goods
    {
        public int id;
        public string name;
        public int rmb;
        public int diamond;
    }

    private static goodsDB _ins = null;
    public static goodsDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new goodsDB();
                _ins.list_goods = gameTable.load<List<goods>>("goods");
            }
            return _ins;
        }
    }

    public List<goods> list_goods;

    /// <summary>
    /// The goods sold for real money, as the shop's JSON text.
    /// </summary>
    public string get_all_rmb_goods_info()
    {
        // Goods with rmb of zero or below are left out, and no match gives an empty JSON array.
        return JsonMapper.ToJson(list_goods.FindAll(g => g.rmb > 0));
    }
}
