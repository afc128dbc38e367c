/*
 * Drives whole arena battles frame by frame and checks the battle's rules: movement, targeting,
 * death and recycling, the result message, basic and skill damage, regeneration, and drop pickup.
 * Each test gets a fresh scene from the constructor, which enters an arena battle whose roles are
 * read by index through BattleSceneTests.role: 0 and 1 are the player's hero and knight, 2 and 3
 * the enemy archer and knight. Properties are changed through setBaseProp before frames run, so
 * the fighting logic sees them from its next update. The statics resultSpy.result and the arena
 * flag are reset first, because scenes from earlier tests leave them set.
 */
using System.IO;
using UnityEngine;
using Xunit;
using P = xdRolePropSpc.enuXdRoleProp;

// Hears the battle's result as MainGameLogic does.
public class resultSpy : MonoBehaviour
{
    /// <summary>
    /// Starts at -1 so a loop can tell that no result has arrived yet; as a static it outlives the
    /// scene, so each constructor resets it.
    /// </summary>
    public static int result = -1;
    /// <summary>
    /// Receives the GetBattleSceneResult message sent to the MainGameLogic object; the first test
    /// expects 1 once both enemy roles are dead.
    /// </summary>
    void GetBattleSceneResult(int r) { result = r; }
}

public class FightTests
{
    public FightTests()
    {
        arenaSys.Ins.is_init_net = false;
        resultSpy.result = -1;
        // A new random folder under the temp path for every test, so files written by one scene
        // never reach the next.
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
        BattleSceneTests.enterArenaBattle();
    }

    /// <summary>
    /// Reaches the damage and regeneration logic that sits behind each role's roleBehaviorEvent
    /// component.
    /// </summary>
    static roleBehaviorEventInner fighter(xdBaseRoleLogic lg) { return lg.GetComponent<roleBehaviorEvent>().inner; }

    /// <summary>
    /// Writes a base property; final and current values are derived from it during the following
    /// frames.
    /// </summary>
    static void set(xdBaseRoleLogic lg, P p, float v) { lg.propIO.setBaseProp(p, v); }

    [Fact]
    public void TheRolesFightUntilOneSideStandsAndTheResultGoesBack()
    {
        GameObject.Find("MainGameLogic").AddComponent<resultSpy>();
        xdBaseRoleLogic hero = BattleSceneTests.role(0), archer = BattleSceneTests.role(2), knight = BattleSceneTests.role(3);
        set(hero, P.rpAttack, 3000);
        set(hero, P.rpDodgePre, 1);
        set(BattleSceneTests.role(1), P.rpDodgePre, 1);
        // Dodge chance 1 on both player roles means no enemy hit lands, and attack 3000 lets the
        // hero end the fight; after 15 frames both sides have walked toward each other.
        Scene.frames(15);
        Assert.True(knight.transform.position.x < 5);
        Assert.True(hero.transform.position.x > -5);
        Assert.True(hero.mTargetLg == archer || hero.mTargetLg == knight);
        // A hit far above any health kills the archer at once; its zone object must then be queued
        // in recycleObjList.
        archer.notifyHitMe(new xdRolePropSpc.xdDamageInfo { damage = 99999 }, hero, true);
        Assert.True(archer.isRoleDead());
        Assert.Contains(archer.selfInZone, sceneZoneManager.inst.recycleObjList);
        // Runs up to 60 × 30 frames but stops at the first result, so a quick win does not waste
        // frames.
        for (int i = 0; i < 60 && resultSpy.result < 0; i++) Scene.frames(30);
        Assert.Equal(1, resultSpy.result);
        Assert.True(knight.isRoleDead());
        // After the result, 120 more frames are enough for the scene to switch back to mainScene.
        Scene.frames(120);
        Assert.Equal("mainScene", Application.loadedLevelName);
    }

    [Fact]
    public void TwoFightersThatCloseInHitEachOther()
    {
        // Cycling roles 1 and 2 out and removing all skills leaves only basic attacks between hero
        // and knight, and zero regeneration keeps every lost point lost.
        xdBaseRoleLogic hero = BattleSceneTests.role(0), knight = BattleSceneTests.role(3);
        BattleSceneTests.role(1).cycleSelfDirect();
        BattleSceneTests.role(2).cycleSelfDirect();
        foreach (xdBaseRoleLogic lg in new[] { hero, knight })
        {
            lg.removeAllSkill();
            set(lg, P.rpHealthRecv, 0);
            set(lg, P.rpDodgePre, 0);
        }
        // Out on the map, where a hair's step is below the coordinates' float resolution.
        hero.putRoleInMap(new Vector3(100, 0, 0));
        // Seven units apart on x with a small z offset, so they must close in along both axes
        // before attacking.
        knight.putRoleInMap(new Vector3(107, 0, 0.53f));
        Scene.frames(150);
        // Starting health is 2000 for the hero and 1600 for the enemy knight (as SkillTests also
        // shows), so each bound proves at least one hit landed.
        Assert.True(hero.propIO.getAgeProp(P.rpHealth) < 2000);
        Assert.True(knight.propIO.getAgeProp(P.rpHealth) < 1600);
    }

    [Fact]
    public void DamageFollowsItsKindDodgeSpreadAndCrit()
    {
        // Worked pairs: attack 100 against defense 0 gives 100, defense 100 halves it to 50, and
        // attack 0.5 still deals at least 1; damageRealFunc cuts 100 to 50 at real defense 500.
        Assert.Equal(100, roleBehaviorEventInner.damageFunc(100, 0, 0, 0));
        Assert.Equal(50, roleBehaviorEventInner.damageFunc(100, 100, 0, 0));
        Assert.Equal(1, roleBehaviorEventInner.damageFunc(0.5f, 100, 0, 0));
        Assert.Equal(50, roleBehaviorEventInner.damageRealFunc(100, 500));

        xdBaseRoleLogic hero = BattleSceneTests.role(0), knight = BattleSceneTests.role(3);
        roleBehaviorEventInner hits = fighter(hero);
        set(hero, P.rpAttackDblHitPre, 0);
        set(knight, P.rpDefense, 0);
        set(knight, P.rpDodgePre, 0);
        xdRolePropSpc.xdDamageInfo di = hits.getDamage(knight, null);
        Assert.Equal(xdRolePropSpc.xdDamageTyp.normal, di.type);
        // The hero's 150 attack with a spread of ±5% gives 142.5 to 157.5; dodge and defense are
        // zeroed and crit chance is 0, so the type is normal.
        Assert.InRange(di.damage, 142.5f, 157.5f);
        set(hero, P.rpAttackDblHitPre, 1);
        set(hero, P.rpAttackDblPre, 2);
        di = hits.getDamage(knight, null);
        // Crit chance 1 forces a crit and multiplier 2 doubles the spread range to 285–315.
        Assert.Equal(xdRolePropSpc.xdDamageTyp.critical, di.type);
        Assert.InRange(di.damage, 285f, 315f);
        set(hero, P.rpDamageSort, 2);
        // Damage sort 2 marks the second type as real.
        Assert.Equal(xdRolePropSpc.xdDamageTyp.real, fighter(hero).getDamage(knight, new xdRolePropSpc.xdRoleProp()).type2);
        set(knight, P.rpDodgePre, 1);
        di = hits.getDamage(knight, null);
        Assert.Equal(xdRolePropSpc.xdDamageTyp.dodge, di.type);
        // A sure dodge yields the dodge type and no damage at all.
        Assert.Equal(0, di.damage);
        set(knight, P.rpDodgePre, 0);

        set(hero, P.rpDamageSort, 1);
        // A passed snapshot is used instead of the hero's live props: attack 100, sure crit at ×3,
        // and sort 1 makes the second type magic.
        xdRolePropSpc.xdRoleProp snapshot = new xdRolePropSpc.xdRoleProp();
        snapshot.propList[(int)P.rpAttack] = 100;
        snapshot.propList[(int)P.rpAttackDblHitPre] = 1;
        snapshot.propList[(int)P.rpAttackDblPre] = 3;
        di = hits.getDamage(knight, snapshot);
        Assert.Equal(xdRolePropSpc.xdDamageTyp.critical, di.type);
        Assert.Equal(xdRolePropSpc.xdDamageTyp.magic, di.type2);

        xdSkillEffect eff = new xdSkillEffect { effTplIf = new skillEffectData { effectType = shengXiaoType.set_lifeRec, impact_type = (int)P.rpMagicAttack, spellModifyValue = 2, lvlEffectValue = 30 } };
        set(hero, P.rpMagicAttack, 100);
        di = hits.getSkillEffectDamage(eff, knight, null);
        Assert.Equal(xdRolePropSpc.xdDamageTyp.recovery, di.type);
        // Recovery is the level value plus modifier times the named property: 30 + 2 × 100 = 230.
        Assert.Equal(230, di.damage);
        eff.effTplIf.effectType = shengXiaoType.set_magicDamage;
        set(knight, P.rpMagicDefense, 0);
        set(knight, P.rpRealDefensePre, 500);
        set(hero, P.rpRealDefensePre, 0);
        // Same 230 as magic damage, halved by real defense 500 to 115, matching
        // damageRealFunc(100, 500) = 50.
        Assert.Equal(115, hits.getSkillEffectDamage(eff, knight, null).damage);
    }

    [Fact]
    public void RegenerationEachSecondStopsAtTheMostAndCanBeCut()
    {
        xdBaseRoleLogic knight = BattleSceneTests.role(3);
        // Auto attacks are switched off on every role so health changes only through regeneration.
        knight.orgAttack = false;
        BattleSceneTests.role(2).orgAttack = false;
        BattleSceneTests.role(0).orgAttack = false;
        BattleSceneTests.role(1).orgAttack = false;
        knight.propIO.setAgeProp(P.rpHealth, 1000);
        set(knight, P.rpHealthRecv, 10);
        set(knight, P.rpHealthRecvPre, 0.01f);
        Scene.frames(31);
        // One tick adds the flat 10 plus 0.01 of the 1600 maximum health: 1000 + 10 + 16 = 1026.
        Assert.Equal(1026, knight.propIO.getAgeProp(P.rpHealth));
        roleBehaviorEventInner inner = fighter(knight);
        // Halving regeneration for five seconds makes the next tick 13: 1026 + 13 = 1039.
        inner.reduceRecHealth = 0.5f;
        inner.reduceRecHealthAge = 5;
        Scene.frames(31);
        Assert.Equal(1039, knight.propIO.getAgeProp(P.rpHealth));
        knight.propIO.setAgeProp(P.rpHealth, 1599);
        Scene.frames(62);
        // Starting at 1599, two ticks would pass the 1600 maximum, so health stops there.
        Assert.Equal(1600, knight.propIO.getAgeProp(P.rpHealth));
    }

    [Fact]
    public void ADropIsPickedUpByTheFirstAllyInReachAndReused()
    {
        xdBaseRoleLogic hero = BattleSceneTests.role(0), knight = BattleSceneTests.role(1), enemy = BattleSceneTests.role(3);
        // With nobody attacking, the only thing that moves the drop's state is roles walking into
        // reach.
        foreach (xdBaseRoleLogic lg in new[] { hero, knight, BattleSceneTests.role(2), enemy }) lg.orgAttack = false;
        hero.loadSkill("xdSkillBase", true, 1);
        ((GameObject)Resources.Load("role/dropItem/healOrb")).GetComponent<xdDropItemLogic>().dropUpSkillName = "xdSkillBase";
        enemy.putRoleInMap(new Vector3(0, 0, 10));
        knight.putRoleInMap(new Vector3(20, 0, 20));
        xdDropItemLogic item = xdDropItemLogic.appleDropItemObject("healOrb", new Vector3(0, 0, 10));
        // used is 1 while the drop lies on the map; neither the enemy standing on it nor the
        // distant knight takes it.
        Assert.Equal(1, item.used);
        Assert.Equal("DropItemDir", item.transform.parent.name);
        Scene.frames(3);
        Assert.Equal(1, item.used);
        knight.putRoleInMap(new Vector3(1, 0, 11));
        Scene.frames(3);
        // Once the knight is in reach, used falls to 0, the drop skill targets the knight, and the
        // next drop call hands back the same object.
        Assert.Equal(0, item.used);
        Assert.Same(knight, item.dropSkill.mSkillTargetLg);
        Assert.Same(item, xdDropItemLogic.appleDropItemObject("healOrb", new Vector3(4, 0, 4)));

        // With the middle item gone, then the first, the items left are still polled.
        xdDropItemLogic second = xdDropItemLogic.appleDropItemObject("healOrb", new Vector3(20, 0, -20));
        xdDropItemLogic third = xdDropItemLogic.appleDropItemObject("healOrb", new Vector3(-20, 0, -20));
        // Destroy takes effect at the end of a frame, hence the single frame before moving the
        // knight.
        Object.Destroy(second.gameObject);
        Scene.frames(1);
        knight.putRoleInMap(new Vector3(-20, 0, -20));
        Scene.frames(3);
        Assert.Equal(0, third.used);
        Object.Destroy(item.gameObject);
        Scene.frames(1);
        Assert.Same(third, xdDropItemLogic.appleDropItemObject("healOrb", new Vector3(-20, 0, -20)));
        Scene.frames(3);
        Assert.Equal(0, third.used);
    }
}
