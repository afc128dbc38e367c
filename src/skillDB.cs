/*
 * Loads the skills and skillEffects tables together the first time Ins is read, and getSkill and
 * getEffect search their own list by id.
 */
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
                _ins.list_effects = gameTable.load<List<skillEffectData>>("skillEffects");
            }
            return _ins;
        }
    }

    public List<skillData> list_skills;
    public List<skillEffectData> list_effects;

    public skillEffectData getEffect(int id)
    {
        // The first match wins, and an id with no row gives the default.
        return list_effects.Find(e => e.id == id);
    }

    public skillData getSkill(int id)
    {
        return list_skills.Find(s => s.id == id);
    }
}
