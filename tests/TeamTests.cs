/*
 * Drives the team-setting popup through the Scene harness with scripted clicks and frame steps,
 * then checks the widgets it builds and the team data the game server keeps. xUnit builds a new
 * TeamTests for each Fact, so the constructor gives every test a newly started scene. The helpers
 * open one formation or follow the arena route, then fetch hero cards from the grid, slot heads
 * from the camp panel, the notice text or a server-side team. Tests that start a fight call
 * loadsBattle, which restarts the scene so the next formation opens in a new scene.
 */
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class TeamTests
{
    /// <summary>
    /// Path prefixes for the formation panel (slots, power, captain, fight) and the hero card grid;
    /// helpers and click commands append child names to them.
    /// </summary>
    const string camp = "PopWindow/TeamSetting/Camp/";
    const string grid = "PopWindow/TeamSetting/Heroes/Grid";

    public TeamTests()
    {
        arenaSys.Ins.is_init_net = false;
        // Each test starts in its own randomly named folder under the temp path, so files one test
        // writes are not seen by the next.
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    static void open(CampInfoList.Formation formation)
    {
        // The formation must be set before the list is fetched, since the fetch and ShowInitCamp
        // build for the current formation; kZY alone passes 1 to GetCampList.
        CampInfoList.Ins.formation = formation;
        if (formation == CampInfoList.Formation.kZY) CampInfoList.Ins.GetCampList(1);
        else CampInfoList.Ins.GetCampList();
        PopInformationWindow.ins.ShowInitCamp();
        // One frame lets the popup lay out its cards before the tests query them.
        Scene.frames(1);
    }

    // The arena team, opened as the player does: from the opponent chooser.
    internal static void openArenaTeam()
    {
        Scene.command("send Arena OpenUI");
        Scene.command("click Arena/Main/EnterButton");
        Scene.command("click Arena/Chooser/Opponents/Role1");
    }

    static lgHeroCardMag card(int i) { return GameObject.Find(grid).transform.GetChild(i).GetComponent<lgHeroCardMag>(); }
    /// <summary>
    /// Returns null when the slot holds no card, which the captain-removal test relies on.
    /// </summary>
    static lgHeroCardMag head(int slot) { return GameObject.Find(camp + "Slot" + slot).GetComponentInChildren<lgHeroCardMag>(); }
    static string notice() { return GameObject.Find("Notice/Dialog/Text").GetComponent<UILabel>().text; }
    /// <summary>
    /// Reads the server's own record, keyed by the team id as a string, so tests see what was saved
    /// rather than the client's copy.
    /// </summary>
    static JsonNode team(int id) { return GameServer.Server.Ins.world["player"]["teams"][id.ToString()]; }

    [Fact]
    public void OpenListsTheHeroesAndLoadsTheTeam()
    {
        openArenaTeam();
        Assert.Equal(new[] { "Hero", "Knight", "Archer", "Mage" }, new[] { card(0).BabyInfo.prop.Name, card(1).BabyInfo.prop.Name, card(2).BabyInfo.prop.Name, card(3).BabyInfo.prop.Name });
        Assert.Equal(4, GameObject.Find(grid).transform.childCount);
        // Knight sits in slot 1 of the arena team, so its grid card is marked selected.
        Assert.True(card(1).SelectMark.activeSelf);
        Assert.True(head(0).isleader);
        Assert.Equal("Knight", head(1).BabyInfo.prop.Name);
        // 7500 is the full arena team; once the captain leaves, the remaining team shows 3000.
        Assert.Equal("7500", GameObject.Find(camp + "Power").GetComponent<UILabel>().text);

        // Switches the grid to the expedition list: three cards, with partial health and a dead
        // hero.
        CampGrid.Ins.OpenYZCamp(7);
        Scene.frames(1);
        Assert.Equal(3, GameObject.Find(grid).transform.childCount);
        Assert.Equal(0.5f, card(1).HpLine.sliderValue);
        Assert.True(card(2).DeadMark.activeSelf);
        Assert.Equal(UIStringMag.inst.yz_Title, GameObject.Find("PopWindow/TeamSetting/Heroes/Title").GetComponent<UILabel>().text);

        // A team the client does not hold yet stands empty until the server's answer fills it.
        GameServer.Server.Ins.world["player"]["teams"]["102"] = JsonNode.Parse("{\"slots\": [11, 0, 0, 0, 0], \"captain\": 11}");
        CampInfoList.Ins.GetCampList(2);
        // The slot is still null straight after the request; untilIdle lets the reply arrive, and
        // 11 is the first entry of the slots set above.
        Assert.Null(CampInfoList.Ins.CampListData[0]);
        Scene.untilIdle();
        Assert.Equal(11, CampInfoList.Ins.CampListData[0].uuid);
    }

    [Fact]
    public void JobTabsFilterTheListUntilReopenedAndCloseHides()
    {
        openArenaTeam();
        Scene.command("click PopWindow/TeamSetting/Heroes/Job1");
        Assert.Equal(2, GameObject.Find(grid).GetComponentsInChildren<lgHeroCardMag>().Length);
        Scene.command("click PopWindow/TeamSetting/Heroes/Job0");
        Assert.Equal("Mage", GameObject.Find(grid).GetComponentInChildren<lgHeroCardMag>().BabyInfo.prop.Name);
        Scene.command("click PopWindow/TeamSetting/Heroes/Close");
        Assert.True(GameObject.Find("PopWindow/TeamSetting") == null);
        // Reopening shows all four cards again, so a job filter lasts only until the popup is
        // rebuilt.
        open(CampInfoList.Formation.kJJC);
        Assert.Equal(4, GameObject.Find(grid).GetComponentsInChildren<lgHeroCardMag>().Length);
    }

    [Fact]
    public void PuttingAHeroInFliesItToTheSlotAndTheFirstLeads()
    {
        open(CampInfoList.Formation.kZY);
        Scene.command("click " + grid + "/#2");
        // Ten frames give the card time to fly into its slot before positions are checked.
        Scene.frames(10);
        Assert.True(card(2).SelectMark.activeSelf);
        Assert.Equal(Vector3.zero, head(0).transform.localPosition);
        // The join effect under the slot has exactly one child, so it was spawned once.
        Assert.Equal(1, head(0).transform.FindChild("AE_JoinTeam").childCount);
        Assert.True(head(0).isleader);
        // With the team empty before, the first hero placed becomes captain on the server.
        Assert.Equal(12, (int)team(101)["captain"]);
        Scene.command("click " + grid + "/#1");
        Scene.frames(10);
        Assert.Equal("5250", GameObject.Find(camp + "Power").GetComponent<UILabel>().text);
        Assert.False(head(1).isleader);
        Assert.Equal("Knight", head(1).BabyInfo.prop.Name);
    }

    [Fact]
    public void TakingTheCaptainOutFreesTheCardAndPassesTheLead()
    {
        openArenaTeam();
        Scene.command("click " + camp + "Slot0/#0");
        Scene.frames(10);
        // Slot 0 is now empty, and its card in the grid is free to pick again.
        Assert.Null(head(0));
        Assert.False(card(0).SelectMark.activeSelf);
        Assert.True(card(0).collider.enabled);
        Assert.True(head(1).isleader);
        Assert.Equal(11, (int)team(2)["captain"]);
        Assert.Equal(1, CampGrid.Ins.count);
        Assert.Equal("3000", GameObject.Find(camp + "Power").GetComponent<UILabel>().text);
    }

    [Fact]
    public void CaptainModeNeedsTwoMembersAndMovesTheLead()
    {
        open(CampInfoList.Formation.kYZ);
        Scene.command("click " + camp + "Captain");
        // An empty expedition team cannot enter captain mode and only gets a notice.
        Assert.Equal(UIStringMag.inst.noRole, notice());

        openArenaTeam();
        Scene.command("click " + camp + "Captain");
        Assert.True(GameObject.Find(camp + "Header1").GetComponent<UISprite>().enabled);
        Assert.False(GameObject.Find(camp + "Header0").GetComponent<UISprite>().enabled);
        Assert.Equal(UIStringMag.inst.cancelCaption, GameObject.Find(camp + "Captain/Label").GetComponent<UILabel>().text);
        // Picking slot 1 hands it the lead and leaves captain mode, so its header marker goes off.
        Scene.command("click " + camp + "Slot1/#0");
        Assert.True(head(1).isleader);
        Assert.False(head(0).isleader);
        Assert.False(GameObject.Find(camp + "Header1").GetComponent<UISprite>().enabled);
        Assert.Equal(11, (int)team(2)["captain"]);
    }

    // The fight begins: the battle of that kind loads behind the loading screen.
    static void loadsBattle(DUType_ type)
    {
        Assert.Equal(type, xdBattleSceneLeader.inst.NowDuType);
        Assert.Equal("loadingScene", Application.loadedLevelName);
        // The loading scene replaces the popup, so a new scene is needed before the next formation
        // opens.
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    [Fact]
    public void FightButtonChecksTheTeamThenStartsTheModesFight()
    {
        open(CampInfoList.Formation.kYZ);
        Scene.command("click " + camp + "Fight");
        Assert.Equal(UIStringMag.inst.yz_can_not_battle, notice());
        Scene.command("click " + grid + "/#2");
        Scene.frames(10);
        Scene.command("click " + camp + "Fight");
        // Card 2 of the expedition list is the dead hero, and a team holding it is refused.
        Assert.Equal(UIStringMag.inst.yz_can_not_up_by_dead, notice());

        openArenaTeam();
        Scene.command("click " + camp + "Captain");
        Scene.command("click " + camp + "Fight");
        // The fight is blocked while captain mode is on; toggling it off lets the PK start against
        // role 104.
        Assert.Equal(UIStringMag.inst.yz_can_not_up_by_captain, notice());
        Scene.command("click " + camp + "Captain");
        Scene.command("click " + camp + "Fight");
        Assert.Equal(104, xdBattleSceneLeader.inst.thisPKRole.world_uuid);
        Assert.Equal(2, (int)GameServer.Server.Ins.world["arena"]["curFightTimes"]);
        loadsBattle(DUType_.PK);

        open(CampInfoList.Formation.kZY);
        Scene.command("click " + grid + "/#1");
        Scene.frames(10);
        CampGrid.Ins.ExamMagid = 0;
        Scene.command("click " + camp + "Fight");
        Assert.Equal(1, xdBattleSceneLeader.inst.ZY_Type);
        loadsBattle(DUType_.Shilian);

        open(CampInfoList.Formation.kJDC);
        Scene.command("click " + grid + "/#1");
        Scene.frames(10);
        Scene.command("click " + camp + "Fight");
        loadsBattle(DUType_.Normal);

        open(CampInfoList.Formation.kYZ);
        Scene.command("click " + grid + "/#0");
        Scene.frames(10);
        Scene.command("click " + camp + "Fight");
        loadsBattle(DUType_.Yuanzheng);
    }

    [Fact]
    public void TheExpeditionsOgreCastsEachSkillOfItsRow()
    {
        open(CampInfoList.Formation.kYZ);
        Scene.command("click " + grid + "/#0");
        Scene.frames(10);
        Scene.command("click " + camp + "Fight");
        // Waits up to 300 frames for the ogre to spawn before reading its skills.
        for (int i = 0; i < 300 && GameObject.Find("roleDir/NPC_Ogre__1") == null; i++) Scene.frames(1);
        xdBaseRoleLogic ogre = GameObject.Find("roleDir/NPC_Ogre__1/lbi").GetComponent<xdBaseRoleLogic>();
        Assert.Equal(6, ogre.mSkillList.Count);
        // Steps up to 600 frames until none of the six skills has mCoolDownAge at or below zero.
        for (int i = 0; i < 600 && ogre.mSkillList.Exists(sk => sk.mCoolDownAge <= 0); i++) Scene.frames(1);
        Assert.DoesNotContain(ogre.mSkillList, sk => sk.mCoolDownAge <= 0);
    }
}
