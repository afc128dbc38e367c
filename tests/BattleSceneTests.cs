/*
 * Tests for the arena battle: entering it, role stats under buffs, the guard on tampered stats,
 * cloning a role, leaving for the lobby, moving on to another map and missing art.
 * enterArenaBattle is the shared way in, and ArenaTests uses it too. role(i) reads the role logic
 * under child i of roleDir, where 0 is the player's hero and 2 is an enemy archer. Each test
 * starts from a fresh folder with is_init_net cleared, and waits by stepping frames with
 * Scene.frames.
 */
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class BattleSceneTests
{
    public BattleSceneTests()
    {
        arenaSys.Ins.is_init_net = false;
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    // Into the arena's battle as the player goes: the chooser, the team, the fight button; then the loading.
    internal static void enterArenaBattle()
    {
        TeamTests.openArenaTeam();
        Scene.command("click PopWindow/TeamSetting/Camp/Fight");
        // The fight button first goes to loadingScene, which shows a non-empty hint.
        Assert.Equal("loadingScene", Application.loadedLevelName);
        Assert.NotEqual("", GameObject.Find("TishiLabel").GetComponent<UILabel>().text);
        // Loading takes several frames, so the helper steps one frame at a time, up to 300, until
        // roleDir exists. If it never appears, the helper returns anyway and the caller's next
        // Find fails.
        for (int i = 0; i < 300 && GameObject.Find("roleDir") == null; i++) Scene.frames(1);
    }

    internal static xdBaseRoleLogic role(int i)
    {
        // Each role is a child of roleDir, and that child's own child "lbi" carries the role's
        // logic.
        return GameObject.Find("roleDir").transform.GetChild(i).FindChild("lbi").GetComponent<xdBaseRoleLogic>();
    }

    /// <summary>
    /// The final value with buffs included, unlike getBaseProp and getAgeProp, which are also read
    /// below.
    /// </summary>
    static float stat(xdBaseRoleLogic lg, xdRolePropSpc.enuXdRoleProp p) { return lg.propIO.getFinalProp(p); }

    [Fact]
    public void EnteringLoadsTheMapAndPlacesBothSides()
    {
        enterArenaBattle();
        Assert.Equal("Map_PK", Application.loadedLevelName);
        Assert.True(GameObject.Find("camera") != null && GameObject.Find("GUI") != null && GameObject.Find("roleInfoGui") != null);
        Assert.Equal("Map_PK_mini", GameObject.Find("GUI/miniMapDir/XD_MiniMap").renderer.material.GetTexture("_MainTex").name);
        // Four roles are placed: role 0 is the player's hero under NPC_Hero__0, and role 2 is an
        // archer on the other side.
        Assert.Equal(4, GameObject.Find("roleDir").transform.childCount);
        xdBaseRoleLogic hero = role(0), archer = role(2);
        Assert.Equal("NPC_Hero__0", hero.transform.parent.name);
        Assert.True(hero.isPlayerSelf);
        Assert.Same(hero, xdBaseRoleLogic.playerMainPlayer);
        Assert.Equal(2000, hero.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
        Assert.IsType<xdSkillShengguangshu>(hero.mSkillTolList[0]);
        Assert.Null(hero.mSkillTolList[1]);
        Assert.Equal(0.5f, stat(archer, xdRolePropSpc.enuXdRoleProp.rpAttackCDTime));
        Assert.Equal(0.2f, stat(archer, xdRolePropSpc.enuXdRoleProp.rpAttackDblHitPre));
        Assert.Equal(xdRolePropSpc.enuXdCampState.against, hero.checkTargetRelative(archer));
        Assert.Equal("[ffffff]Cale", archer.headName);
    }

    [Fact]
    public void StatsAddBuffsAndCatchATamperedValue()
    {
        enterArenaBattle();
        xdBaseRoleLogic hero = role(0);
        int told = 0;
        // Counts the calls to the health-change listener.
        hero.nXzFuncByHealthChgList.Add(lg => told++);
        xdRolePropSpc.xdRoleProp buff = new xdRolePropSpc.xdRoleProp();
        buff.name = "blessing";
        buff.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttack] = 30;
        buff.propList[(int)xdRolePropSpc.enuXdRoleProp.rpHealth] = 500;
        // The buff adds 30 attack to the base 150, giving 180, and 500 health to 2000, giving
        // 2500, and the listener fires once. Removing the buff brings the values back to 150 and
        // 2000.
        hero.propIO.setAddProp(buff);
        Assert.Equal(180, stat(hero, xdRolePropSpc.enuXdRoleProp.rpAttack));
        Assert.Equal(2500, hero.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
        Assert.Equal(1, told);
        hero.propIO.setRemoveProp(buff);
        Assert.Equal(150, stat(hero, xdRolePropSpc.enuXdRoleProp.rpAttack));
        Assert.Equal(2000, hero.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
        // Taken off by name after a wound, the buff leaves the health that is below the new maximum.
        hero.propIO.setAddProp(buff);
        hero.propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, 1000);
        hero.propIO.setRemoveProp("blessing");
        Assert.Equal(1000, hero.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth));

        // Writing the base value directly, around propIO, leaves the final attack at 150. Once the
        // scene is idle, the server has counted one report.
        hero.propIO.baseProp.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttack] = 9999;
        Assert.Equal(150, stat(hero, xdRolePropSpc.enuXdRoleProp.rpAttack));
        Scene.untilIdle();
        Assert.Equal(1, (int)GameServer.Server.Ins.world["reports"]);
    }

    [Fact]
    public void ACloneTakesTheSourcesFinalStatsAndTheMakersCamp()
    {
        enterArenaBattle();
        xdBaseRoleLogic archer = role(2), hero = role(0);
        xdRolePropSpc.xdRoleProp buff = new xdRolePropSpc.xdRoleProp();
        buff.propList[(int)xdRolePropSpc.enuXdRoleProp.rpAttack] = 20;
        // The archer gains 20 attack, is wounded to 400 health and is moved. The clone's base
        // attack is expected to be 150, the archer's final attack with the buff, with a base
        // shield of 0 and 400 health. The clone has no skills, fights in the hero's camp and is
        // not the player.
        archer.propIO.setAddProp(buff);
        archer.propIO.setAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth, 400);
        archer.putRoleInMap(new Vector3(3, 0, 1));
        xdBaseRoleLogic clone = xdBattleSceneLeader.inst.copyCreateRole(archer, hero);
        Assert.Equal("NPC_Archer", clone.moduleName);
        Assert.Equal(150, clone.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpAttack));
        Assert.Equal(0, clone.propIO.getBaseProp(xdRolePropSpc.enuXdRoleProp.rpShield));
        Assert.Equal(400, clone.propIO.getAgeProp(xdRolePropSpc.enuXdRoleProp.rpHealth));
        Assert.Empty(clone.mSkillList);
        Assert.Same(hero.mRoleCamp, clone.mRoleCamp);
        Assert.False(clone.isPlayerSelf);
        Assert.Equal(new Vector3(3, 0, 1), clone.transform.position);
    }

    [Fact]
    public void LeavingGoesBackToTheLobbyWithTheBattleGone()
    {
        enterArenaBattle();
        GameObject.Find("MainGameLogic").SendMessage("GetBattleSceneResult", 1);
        Scene.frames(1);
        Assert.Equal("loadingScene", Application.loadedLevelName);
        // One frame after the result, loadingScene is up, MainGameLogic keeps only its Transform
        // and xdBattleSceneLeader, and roleDir is gone.
        Assert.Equal(new[] { typeof(Transform), typeof(xdBattleSceneLeader) },
            System.Array.ConvertAll(GameObject.Find("MainGameLogic").GetComponents<Component>(), c => c.GetType()));
        Assert.True(GameObject.Find("roleDir") == null);
        Scene.frames(120);
        Assert.Equal("mainScene", Application.loadedLevelName);
        Assert.True(GameObject.Find("Arena") != null);
        // Once the lobby has loaded, the three battle singletons are cleared and exactly one
        // xdBattleSceneLeader remains.
        Assert.True(xdMapInfoBulider.Inst == null && sceneZoneManager.Inst == null && lgByUseBattleScene.Inst == null);
        Assert.Single((xdBattleSceneLeader[])Object.FindObjectsOfType(typeof(xdBattleSceneLeader)));
    }

    [Fact]
    public void GoingOnLoadsTheNextMapInPlaceOfTheOld()
    {
        enterArenaBattle();
        xdBaseRoleLogic old = role(0);
        xdBattleSceneLeader.inst.goBackGameScene(mapDB.Ins.getMap(1));
        Scene.frames(120);
        Assert.Equal("Map_01", Application.loadedLevelName);
        // The old hero was destroyed with the old map, so it compares equal to null under Unity's
        // rule for destroyed objects.
        Assert.True(old == null);
        Assert.Equal(4, GameObject.Find("roleDir").transform.childCount);
    }

    [Fact]
    public void MissingArtIsRetriedOrPassedOverAndTheBattleIsSetUpOnce()
    {
        // Registered as null, the minimap texture and the skill setting both load as null. The
        // wait here is longer, up to 400 frames plus 30, after which there must be exactly one
        // camera, all four roles and the hero's skill.
        Resources.register("tex/sceneLoad/Map_PK_mini", null);
        Resources.register("skillSetting/xdSkillShengguangshu", null);
        enterArenaBattle();
        for (int i = 0; i < 400 && GameObject.Find("roleDir") == null; i++) Scene.frames(1);
        Scene.frames(30);
        int cameras = System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "camera").Length;
        Assert.Equal(1, cameras);
        Assert.Equal(4, GameObject.Find("roleDir").transform.childCount);
        Assert.IsType<xdSkillShengguangshu>(role(0).mSkillTolList[0]);
    }
}
