/*
 * Tests for the arena screen: the ranks and tries shown on opening, sliding to the opponent
 * chooser, buying tries, resetting the cool-down, the countdowns, the tries left after a fight and
 * the return button. The constructor clears is_init_net and starts the scene on a fresh folder, so
 * the first OpenUI in each test fetches the arena state from the local server. Tests change that
 * state through the arena node of the server world, writing end times as 1000000 plus a number of
 * seconds. They read the results back from labels found by path.
 */
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class ArenaTests
{
    public ArenaTests()
    {
        // With the flag cleared, the next OpenUI is expected to ask the server instead of reusing
        // data it already holds.
        arenaSys.Ins.is_init_net = false;
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    /// <summary>
    /// The server's live arena data: a write here changes what the next fetch returns.
    /// </summary>
    static JsonNode arena { get { return GameServer.Server.Ins.world["arena"]; } }
    static string text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    /// <summary>
    /// A path counts as shown when Find returns an object for it, so a hidden part reads as not
    /// shown.
    /// </summary>
    static bool shown(string path) { return GameObject.Find(path) != null; }
    /// <summary>
    /// The tries count is made of three labels read as Try2, Try1, Try0, giving for example "3/5".
    /// </summary>
    static string tries() { return text("Arena/Main/Tries/Try2") + text("Arena/Main/Tries/Try1") + text("Arena/Main/Tries/Try0"); }

    [Fact]
    public void OpenListsTheRanksAndTheTries()
    {
        Scene.command("send Arena OpenUI");
        Transform ranks = GameObject.Find("Arena/Main/Ranks").transform;
        Assert.Equal(5, ranks.childCount);
        PVPRankListItem first = ranks.GetChild(0).GetComponent<PVPRankListItem>();
        Assert.Equal("[ffd700]Borin", first.Name.text);
        Assert.Equal("UI_Crown_Gold", first.Crown.spriteName);
        // First place shows a crown and no number; fourth place shows its number and hides the
        // crown.
        Assert.Equal("", first.RankCount.text);
        Assert.Equal("4", ranks.GetChild(3).GetComponent<PVPRankListItem>().RankCount.text);
        Assert.False(ranks.GetChild(3).GetComponent<PVPRankListItem>().Crown.gameObject.activeSelf);
        Assert.Equal("Lv.20", ranks.GetChild(4).GetComponent<PVPRankListItem>().Level.text);
        Assert.Equal("[ffffff]Hero", text("Arena/Main/PlayerName"));
        Assert.Equal("102_5", GameObject.Find("Arena/Main/CurrentRank").transform.GetChild(0).GetComponent<UISprite>().spriteName);
        Assert.Equal("20", text("Arena/Main/Price"));
        Assert.Equal("3/5", tries());

        // Changing the server data alone does not change the screen: the second open still shows
        // 3/5. Only after is_init_net is cleared does the third open fetch again, hide the tries
        // and show the cool-down.
        arena["curFightTimes"] = 0;
        arena["coldEnd"] = 1000000 + 3725;
        Scene.command("send Arena OpenUI");
        Assert.Equal(5, ranks.childCount);
        Assert.Equal("3/5", tries());
        arenaSys.Ins.is_init_net = false;
        Scene.command("send Arena OpenUI");
        Assert.False(shown("Arena/Main/Tries"));
        // 3725 seconds is 1 h 2 min 5 s. The check reads the hour and minute digits and only the
        // tens digit of the seconds, Cold1.
        Assert.Equal("01:02:0", text("Arena/Main/Cold/Cold7") + text("Arena/Main/Cold/Cold6") + ":" + text("Arena/Main/Cold/Cold4") + text("Arena/Main/Cold/Cold3") + ":" + text("Arena/Main/Cold/Cold1"));
    }

    [Fact]
    public void ChallengeSlidesTheChooserInOrOffersToBuy()
    {
        Scene.command("send Arena OpenUI");
        Scene.command("click Arena/Main/EnterButton");
        // Forty frames let the slide finish, leaving the chooser at x 0 and the main panel at
        // -1000.
        Scene.frames(40);
        Assert.Equal(3, GameObject.Find("Arena/Chooser/Opponents").transform.childCount);
        Assert.Equal(0f, GameObject.Find("Arena/Chooser").transform.localPosition.x);
        Assert.Equal(-1000f, GameObject.Find("Arena/Main").transform.localPosition.x);

        // With no tries left, the enter button offers a recharge instead of the chooser.
        arenaSys.Ins.curFightTimes = 0;
        Scene.command("click Arena/Main/EnterButton");
        Assert.Contains(UIStringMag.inst.str_Duchongzhi, Scene.command("show Notice"));
    }

    [Fact]
    public void BuyingTriesCostsDiamondsWithinTheVipLimit()
    {
        arena["curFightTimes"] = 0;
        Scene.command("send Arena OpenUI");
        Scene.command("click Arena/Main/PayButton");
        // The dialog shows 0 of 2 purchases. At the price of 20 shown on opening, 80 diamonds left
        // means the player starts with 100, and the purchase fills the tries to 5/5.
        Assert.Equal("0/2", text("Notice/Dialog/Times"));
        Scene.command("click Notice/Dialog/OK");
        Assert.Equal(80, dotaClient.Ins.theMe.diamond);
        Assert.Equal("5/5", tries());

        // At two purchases the limit is reached, and OK gives DT149. With 10 diamonds, clicking
        // the pay button itself gives DT55.
        arenaSys.Ins.curReflashTimes = 2;
        Scene.command("click Arena/Main/PayButton");
        Scene.command("click Notice/Dialog/OK");
        Assert.Contains(UIStringMag.inst.notice["DT149"], Scene.command("show Notice"));
        dotaClient.Ins.theMe.diamond = 10;
        Scene.command("click Arena/Main/PayButton");
        Assert.Contains(UIStringMag.inst.notice["DT55"], Scene.command("show Notice"));
    }

    [Fact]
    public void ResettingTheCoolDownCostsFiftyDiamonds()
    {
        // The reset takes 50 of the 100 diamonds and gives the tries back.
        arena["curFightTimes"] = 0;
        arena["coldEnd"] = 1000000 + 600;
        Scene.command("send Arena OpenUI");
        Scene.command("click Arena/Main/RefreshButton");
        Assert.Equal("50", text("Notice/Dialog/Cost"));
        Scene.command("click Notice/Dialog/OK");
        Assert.Equal(50, dotaClient.Ins.theMe.diamond);
        Assert.Equal("5/5", tries());

        // With 49 diamonds, one short of the cost, OK gives DT21.
        dotaClient.Ins.theMe.diamond = 49;
        Scene.command("click Arena/Main/RefreshButton");
        Scene.command("click Notice/Dialog/OK");
        Assert.Contains(UIStringMag.inst.notice["DT21"], Scene.command("show Notice"));
    }

    [Fact]
    public void CountdownsHideTheEntranceAndGiveTheTriesBack()
    {
        // While the opening countdown runs, the enter button is hidden; the countdown's six digits
        // are read from Digit0 to Digit5.
        arena["NextOpenTime"] = 1000000 + 3725;
        arena["curFightTimes"] = 0;
        arena["coldEnd"] = 1000000 + 2;
        Scene.command("send Arena OpenUI");
        Assert.False(shown("Arena/Main/EnterButton"));
        Assert.Equal("010204", text("Arena/Main/OpensIn/Digit0") + text("Arena/Main/OpensIn/Digit1") + text("Arena/Main/OpensIn/Digit2")
            + text("Arena/Main/OpensIn/Digit3") + text("Arena/Main/OpensIn/Digit4") + text("Arena/Main/OpensIn/Digit5"));
        // Ninety frames plus idle time outlast the two-second cool-down, and its end gives the
        // tries back.
        Scene.frames(90);
        Scene.untilIdle();
        Assert.Equal("5/5", tries());
        // With JJCReflashTime at 0, one frame is enough for the enter button to show again.
        dotaClient.Ins.JJCReflashTime = 0;
        Scene.frames(1);
        Assert.True(shown("Arena/Main/EnterButton"));
    }

    [Fact]
    public void AfterAFightTheArenaShowsOneTryFewer()
    {
        // A won fight (result 1) followed by 120 frames returns to the lobby, where the count has
        // dropped from 3 to 2.
        BattleSceneTests.enterArenaBattle();
        GameObject.Find("MainGameLogic").SendMessage("GetBattleSceneResult", 1);
        Scene.frames(120);
        Scene.command("send Arena OpenUI");
        Assert.Equal("2/5", tries());
    }

    [Fact]
    public void ReturnClosesTheChooserThenTheScreen()
    {
        Scene.command("send Arena OpenUI");
        Scene.command("click Arena/Main/EnterButton");
        // The first return closes the chooser, which empties its opponents and slides it out to x
        // 1000; the second return closes the arena screen.
        UIPVPMag.Ins.ReturnOnClick(null);
        Scene.frames(40);
        Assert.Equal(0, GameObject.Find("Arena/Chooser/Opponents").transform.childCount);
        Assert.Equal(1000f, GameObject.Find("Arena/Chooser").transform.localPosition.x);
        UIPVPMag.Ins.ReturnOnClick(null);
        Assert.False(shown("Arena"));
    }
}
