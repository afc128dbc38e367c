public class normalRoleBase
{
    public string NickName;
    public roleBaseData prop = new roleBaseData();
    public int lvl;
    public int star;
    public int coin;
    public int diamond;
    public int merit;
    public int vip;

    public void useItemForMe(int id, int n)
    {
        itemPackMgr.Ins.ask("area.itemHandler.useItem", id, n);
    }
}
