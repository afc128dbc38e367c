using System.Collections.Generic;

public class normalRoleBase
{
    /// <summary>
    /// The role's id among the player's heroes.
    /// </summary>
    public int uuid;
    public string NickName;
    public string nickName
    {
        get { return NickName; }
        set { NickName = value; }
    }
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
    public List<skillData> list_skill = new List<skillData>();
    /// <summary>
    /// What the role wears, by slot; slot 1 is the weapon.
    /// </summary>
    public List<equipBase> list_equip = new List<equipBase>(new equipBase[6]);

    public normalRoleBase copy()
    {
        normalRoleBase role = (normalRoleBase)MemberwiseClone();
        role.list_skill = new List<skillData>(list_skill);
        return role;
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
