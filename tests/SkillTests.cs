/*
 * Casts each skill on the four roles of an arena battle and checks health, position, summons and
 * buffs afterwards. The constructor turns off auto attacks and regeneration and places the roles,
 * so only the skill under test changes anything; starting health is 2000 for the hero, 900 for the
 * archer and 1600 for the enemy knight. give loads a skill the way role creation does, and cast
 * fires it at once, while delayed effects need frames to run.
 */
using System.IO;
using UnityEngine;
using Xunit;
using P = xdRolePropSpc.enuXdRoleProp;

// Each skill cast on the roles of an arena battle, held still: the player's hero and knight, the enemy archer
// and knight.
public class SkillTests
{
    /// <summary>
    /// The enemy knight is called foe here to tell it apart from the player's knight.
    /// </summary>
    readonly xdBaseRoleLogic hero, knight, archer, foe;

    public SkillTests()
    {
        arenaSys.Ins.is_init_net = false;
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
        BattleSceneTests.enterArenaBattle();
        hero = BattleSceneTests.role(0); knight = BattleSceneTests.role(1); archer = BattleSceneTests.role(2); foe = BattleSceneTests.role(3);
        foreach (xdBaseRoleLogic lg in new[] { hero, knight, archer, foe })
        {
            lg.orgAttack = false;
            lg.propIO.setBaseProp(P.rpHealthRecv, 0);
        }
        // The hero, knight and archer sit within two units of each other; the foe stands far away
        // at (20, 20), out of reach of any area effect.
        at(hero, 0, 0); at(knight, 0, 2); at(archer, 2, 0); at(foe, 20, 20);
    }

    static void at(xdBaseRoleLogic lg, float x, float z) { lg.putRoleInMap(new Vector3(x, 0, z)); }
    static float hp(xdBaseRoleLogic lg) { return lg.propIO.getAgeProp(P.rpHealth); }
    static void setHp(xdBaseRoleLogic lg, float v) { lg.propIO.setAgeProp(P.rpHealth, v); }

    // The skill loaded as createRole loads it: the prefab's class, its settings, the table's row.
    static T give<T>(xdBaseRoleLogic lg, int skillId) where T : xdSkillBase
    {
        // The prefab's settings are copied in before the table row is applied, the same order role
        // creation follows.
        skillData data = skillDB.Ins.getSkill(skillId);
        xdSkillBase prefab = ((GameObject)Resources.Load("skillSetting/" + data.className)).GetComponent<xdSkillBase>();
        xdSkillBase sk = lg.loadSkill(prefab.GetType().Name, data.autoSpell, data.spType);
        sk.copyData(prefab);
        sk.initSkillInner(data);
        return (T)sk;
    }

    [Fact]
    public void ARoleCastsItsReadySkillAtItsTargetThenCoolsDown()
    {
        // The hero's first skill from the battle setup heals, so with an enemy target it heals the
        // caster.
        xdSkillShengguangshu sk = (xdSkillShengguangshu)hero.mSkillList[0];
        at(archer, 1, 0);
        setHp(hero, 1000);
        hero.orgAttack = true;
        Scene.frames(2);
        Assert.Same(archer, hero.mTargetLg);
        // Within two frames the hero targets the nearest enemy, and the cast heals 150: 1000 to
        // 1150.
        Assert.Equal(1150, hp(hero));
        Assert.InRange(sk.mCoolDownAge, 5.5f, 6f);
        Scene.frames(30);
        // The cooldown of about six seconds blocks a second heal during the next 30 frames.
        Assert.Equal(1150, hp(hero));
    }

    [Fact]
    public void ChanraoHitsItsTarget()
    {
        give<xdSkillChanrao>(hero, 6).cast(archer);
        // One hit takes the archer from 900 to about 801.
        Assert.InRange(hp(archer), 801, 802);
    }

    [Fact]
    public void ChongjiboHitsAndPushesTheEnemiesAroundTheCaster()
    {
        at(archer, 2, 2); at(foe, 10, 2);
        give<xdSkillChongjibo>(knight, 1).cast(archer);
        Assert.True(hp(archer) < 900);
        // The archer at (2, 2) is pushed six units away from the knight at (0, 2), to (8, 0, 2);
        // the foe at x 10, the allied hero and the shake count show which roles the blast reached.
        Assert.Equal(new Vector3(8, 0, 2), archer.transform.position);
        Assert.Equal(1600, hp(foe));
        Assert.Equal(2000, hp(hero));
        Assert.Equal(1, sceneZoneManager.inst.shakeCount);
    }

    [Fact]
    public void ChongshengRevivesAfterABlockedDeathThenHitsAround()
    {
        give<xdSkillChongsheng>(hero, 7);
        at(archer, 1, 0);
        hero.notifyHitMe(new xdRolePropSpc.xdDamageInfo { damage = 5000 }, archer, true);
        // The lethal hit is blocked: the hero is not recycled at once.
        Assert.False(hero.mRecycleFlag);
        Scene.frames(1);
        Assert.Equal(footManLogic.enuFootManAct.death, hero.roleSpclState);
        // The death animation runs, then the hero is recycled, and about 65 frames later it is
        // revived with 800 health, 40% of 2000, hitting the archer nearby.
        Scene.frames(35);
        Assert.True(hero.mRecycleFlag);
        Scene.frames(65);
        Assert.False(hero.isRoleDead());
        Assert.Equal(800, hp(hero));
        Assert.True(hp(archer) < 900);
    }

    [Fact]
    public void DiYuHuoFallsOnTheTargetAndSummons()
    {
        give<xdSkillDiYuHuo>(hero, 3).cast(archer);
        // Nothing lands on the cast itself; the hit comes within 90 frames.
        Assert.Equal(900, hp(archer));
        Scene.frames(90);
        Assert.True(hp(archer) < 900);
        xdBaseRoleLogic summ = sceneZoneManager.inst.zoneRBObjList.FindLast(zo => zo.ftLg.mRoleCamp == hero.mRoleCamp).ftLg;
        Assert.NotSame(knight, summ);
        Assert.Equal(4800, summ.propIO.getBaseProp(P.rpHealth));
        // The summon takes the hero's side, 4800 health, and the archer's place at (2, 0, 0).
        Assert.Equal(new Vector3(2, 0, 0), summ.transform.position);
    }

    [Fact]
    public void DichuanciThrowsUpTheEnemiesOnItsLineAndHitsThemOnLanding()
    {
        // The archer at x 3 lies on the hero's line along x; the foe at z 5 does not.
        at(archer, 3, 0); at(foe, 0, 5);
        xdSkillDichuanci sk = give<xdSkillDichuanci>(hero, 8);
        sk.cast(archer);
        Scene.frames(10);
        Assert.True(archer.transform.position.y > 0);
        // At 10 frames the archer is in the air and not yet hurt; the damage comes on landing,
        // with y back to 0.
        Assert.Equal(900, hp(archer));
        Scene.frames(40);
        Assert.True(hp(archer) < 900);
        Assert.Equal(0, archer.transform.position.y);
        Assert.Equal(1600, hp(foe));

        // A cast that ends with no hit while a second is still on its way: the second still throws up.
        at(archer, 8, 0); at(foe, 20, 20);
        setHp(archer, 900);
        sk.cast(foe);
        Scene.frames(10);
        sk.cast(archer);
        Scene.frames(60);
        Assert.True(hp(archer) < 900);
    }

    [Fact]
    public void ShengguangshuHealsAnAllyOrElseTheCaster()
    {
        xdSkillShengguangshu sk = give<xdSkillShengguangshu>(hero, 4);
        setHp(knight, 1000);
        sk.cast(knight);
        // An ally target is healed by 150.
        Assert.Equal(1150, hp(knight));
        setHp(hero, 1500);
        sk.cast(archer);
        // An enemy target heals the caster instead and leaves the enemy untouched.
        Assert.Equal(1650, hp(hero));
        Assert.Equal(900, hp(archer));
    }

    [Fact]
    public void SiwangliandaoHitsThenHitsAgainByTheMissingHealth()
    {
        give<xdSkillSiwangliandao>(hero, 9).cast(archer);
        float first = hp(archer);
        Assert.True(first < 900);
        Scene.frames(30);
        // The second hit has not come after 30 frames.
        Assert.Equal(first, hp(archer));
        Scene.frames(30);
        float second = first - hp(archer);
        // The second hit is 75 times the fraction of health missing; e.g. a first hit leaving 810
        // gives 75 × 0.1 = 7.5.
        Assert.Equal(75 * (1 - first / 900), second, 2);
    }

    [Fact]
    public void SiwanmaichongSendsPulsesToTheNearest()
    {
        at(knight, 1, 0); at(archer, 2, 0); at(foe, 6, 0);
        setHp(knight, 1000); setHp(hero, 1000);
        give<xdSkillSiwanmaichong>(hero, 2).cast(archer);
        // The caster heals itself at once; within 15 frames a pulse heals the nearest ally and
        // hits the nearest enemy, and the foe at x 6 is passed over.
        Assert.Equal(1150, hp(hero));
        Scene.frames(15);
        Assert.Equal(1150, hp(knight));
        Assert.True(hp(archer) < 900);
        Assert.Equal(1600, hp(foe));
    }

    [Fact]
    public void TongBuffsAnAllyAndHitsAnEnemy()
    {
        xdSkillTong sk = give<xdSkillTong>(hero, 10);
        sk.cast(knight);
        // The buff raises the knight's defense from 40 to 90 and adds one entry to its buffer
        // list.
        Assert.Equal(90, knight.propIO.getFinalProp(P.rpDefense));
        Assert.Single(knight.mBufferList);
        sk.cast(archer);
        Assert.True(hp(archer) < 900);
        Scene.frames(160);
        // After 160 frames the buff has ended and defense is back to 40.
        Assert.Equal(40, knight.propIO.getFinalProp(P.rpDefense));
    }

    [Fact]
    public void ZhaohuanshurenSummonsOverTimeWithTheCastersStats()
    {
        int before = sceneZoneManager.inst.zoneRBObjList.Count;
        give<xdSkillZhaohuanshuren>(hero, 11).cast(archer);
        Scene.frames(1);
        // One summon appears in the next frame and another within 40 frames.
        Assert.Equal(before + 1, sceneZoneManager.inst.zoneRBObjList.Count);
        Scene.frames(40);
        Assert.Equal(before + 2, sceneZoneManager.inst.zoneRBObjList.Count);
        xdBaseRoleLogic summ = sceneZoneManager.inst.zoneRBObjList[before + 1].ftLg;
        // The summon takes the hero's health of 2000 and attack of 150, with an attack interval of
        // 1.
        Assert.Equal(2000, summ.propIO.getBaseProp(P.rpHealth));
        Assert.Equal(150, summ.propIO.getBaseProp(P.rpAttack));
        Assert.Equal(1, summ.propIO.getBaseProp(P.rpAttackCDTime));
        Assert.Same(hero.mRoleCamp, summ.mRoleCamp);
    }

    [Fact]
    public void ZibaoBurnsItsOwnHealthIntoTheHit()
    {
        xdSkillZibao sk = give<xdSkillZibao>(archer, 5);
        float plain = archer.GetComponent<roleBehaviorEvent>().inner.getSkillEffectDamage(sk.spell1EffList[0], hero, null).damage;
        setHp(archer, 90);
        sk.cast(hero);
        // At 90 health, a tenth of its 900, the archer deals 0.6 of its normal skill damage, and
        // it dies from the cast.
        Assert.Equal(plain * 0.6f, 2000 - hp(hero), 2);
        Assert.True(archer.isRoleDead() && archer.mRecycleFlag);
    }

    [Fact]
    public void ZidongHuifuHealsTheAlliesAroundTheTarget()
    {
        setHp(knight, 1000); setHp(hero, 1000); setHp(archer, 500);
        give<xdSkillZidongHuifu>(hero, 12).cast(knight);
        Assert.Equal(1150, hp(knight));
        // Both allies near the knight are healed by 150; the enemy archer is not.
        Assert.Equal(1150, hp(hero));
        Assert.Equal(500, hp(archer));
    }

    [Fact]
    public void ZiranzhiliHealsTheAllyAndPushesItsEnemiesAway()
    {
        at(knight, 10, 0); at(archer, 12, 0); at(foe, 2, 0);
        setHp(knight, 1000);
        give<xdSkillZiranzhili>(hero, 13).cast(knight);
        Assert.Equal(1150, hp(knight));
        // Around the healed knight at x 10, the archer at x 12 is pushed to 19, while the foe at x
        // 2 is out of range and stays put.
        Assert.Equal(new Vector3(19, 0, 0), archer.transform.position);
        Assert.True(hp(archer) < 900);
        Assert.Equal(new Vector3(2, 0, 0), foe.transform.position);
    }
}
