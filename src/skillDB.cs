using System.Collections.Generic;

public class skillDB
{
    private static skillDB _ins = null;
    public static skillDB Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new skillDB();
                _ins.list_skills = gameTable.load<List<skillData>>("skills");
            }
            return _ins;
        }
    }

    public List<skillData> list_skills;

    public skillData getSkill(int id)
    {
        return list_skills.Find(s => s.id == id);
    }
}
