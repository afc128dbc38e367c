public class normalRoleBase
{
    /// <summary>
    /// The role's id among the player's heroes.
    /// </summary>
    public int uuid;
    public string NickName;
    public roleBaseData prop = new roleBaseData();
    public int lvl;
    public int star;
    public bool is_call;
    public bool isCaptain;
    /// <summary>
    /// Hit points left on the expedition: below 0 full, 0 dead, 10000 a full bar.
    /// </summary>
    public int yz_blood = -1;
    public int coin;
    public int diamond;
    public int merit;
    public int vip;

    public normalRoleBase copy()
    {
        return (normalRoleBase)MemberwiseClone();
    }

    public int getFight()
    {
        return prop.power * lvl;
    }

    public void useItemForMe(int id, int n)
    {
        itemPackMgr.Ins.ask("area.itemHandler.useItem", id, n);
    }
}
