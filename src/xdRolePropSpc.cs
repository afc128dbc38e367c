using System.Collections.Generic;

/// <summary>
/// The roles' stats, camps and damage.
/// </summary>
public class xdRolePropSpc
{
    /// <summary>
    /// The stats, each a slot of xdRoleProp.propList. The slots of health (1), mana (3), walk speed (8), physical
    /// (9) and magic (10) penetration, attack (11), attack delay (13) and crit damage (14) are fixed by the code.
    /// </summary>
    public enum enuXdRoleProp
    {
        rpLevel = 0,
        rpHealth = 1,
        rpHealthRecv = 2,
        rpMana = 3,
        rpManaRecv = 4,
        rpQuality = 5,
        rpHealthRecvPre = 6,
        rpMagicAttack = 7,
        rpWalkSpeed = 8,
        rpDefenseSpPre = 9,
        rpMagicDefenseSpPre = 10,
        rpAttack = 11,
        rpAttackDblHitPre = 12,
        rpAttackCDTime = 13,
        rpAttackDblPre = 14,
        rpDefense = 15,
        rpMagicDefense = 16,
        rpDodgePre = 17,
        rpHealthStealPre = 18,
        rpSkillCDReducePre = 19,
        rpDamageSort = 20,
        rpShootAttack = 21,
        rpShield = 22,
        rpAttackView = 23,
        rpAlertView = 24,
        rpEyeView = 25,
        rpAlertAttackSort = 26,
        rpNoAttack = 27,
        rpDamageReduce = 28,
        rpTenacity = 29,
        rpRealDefensePre = 30,
        rpSunViewDist = 31,
        rpNightViewDist = 32,
        rpRotSpeed = 33,
        epe_strength = 34,
        epe_agile = 35,
        epe_wit = 36,
        eps_Stamina = 37,
    }

    /// <summary>
    /// A value for each stat.
    /// </summary>
    public class xdRoleProp
    {
        public const int propCount = 41;
        public string name = string.Empty;
        public float[] propList = new float[propCount];

        public xdRoleProp()
        {
        }

        /// <summary>
        /// The check copy of an all-zero set: each slot holds its index plus the offset.
        /// </summary>
        public xdRoleProp(float offset)
        {
            for (int n = 0; n < propCount; n++)
                propList[n] = n + offset;
        }
    }

    public enum enuXdCampState
    {
        none,
        alliance,
        against,
    }

    /// <summary>
    /// A camp and how it stands to the others.
    /// </summary>
    public class xdCampCls
    {
        public int campId;
        public List<xdRoleCampTyp> relativeList = new List<xdRoleCampTyp>();
    }

    public class xdRoleCampTyp
    {
        public int campId;
        public enuXdCampState state;

        public xdRoleCampTyp(int campId, enuXdCampState state)
        {
            this.campId = campId;
            this.state = state;
        }
    }

    public enum xdDamageTyp
    {
        none,
        normal,
        dodge,
        critical,
        magic,
        real,
        recovery,
        recoveryMagic,
    }

    public enum xdDamageAttackTyp
    {
        physical,
        skill,
    }

    public struct xdDamageInfo
    {
        /// <summary>
        /// No damage.
        /// </summary>
        public static xdDamageInfo def;

        public float damage;
        public xdDamageTyp type;
        public xdDamageAttackTyp attackType;
        public xdDamageTyp type2;
    }
}
