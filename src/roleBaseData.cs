using System.Collections.Generic;

/// <summary>
/// A row of the role table: the role's model, job and stats, and its skills.
/// </summary>
public class roleBaseData
{
    public int id;
    public string Name;
    public int quality;
    /// <summary>
    /// The role's job.
    /// </summary>
    public int race;
    public int hero_career;
    /// <summary>
    /// Power at level 1.
    /// </summary>
    public int power;
    public string fbxName;
    public int life;
    public int lifeRec;
    public int magic;
    public int magicRec;
    public int normalAttack;
    public int phyDefense;
    public int phyDefense_strike;
    public int magicDefense;
    public int magicDefense_strike;
    public int critProb;
    public int critValue;
    public int dodgeProb;
    public int lifeGet;
    public int attackSpeed;
    public int CDReduce;
    public int moveSpeed;
    public int attack_type;
    public int rat;
    public int shield;
    public int MagicShield;
    public int attackRange;
    public int guardRange;
    public int seeRange;
    public int lifeRecPer;
    public int fStrength;
    public int fAgile;
    public int fWit;
    public int fStamina;
    public int skillAttack;
    public int teancity;
    /// <summary>
    /// The ids of the role's skills in the skill table.
    /// </summary>
    public List<int> skills = new List<int>();

    public roleBaseData copy()
    {
        return (roleBaseData)MemberwiseClone();
    }
}
