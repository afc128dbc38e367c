/*
 * Checks small lobby pieces in isolation: screen switching by game state, auto-closing panels, the
 * click flash, drag summing, time formatting, the skill pack layout, and message framing and
 * replies in the network client. The assembly-wide attribute turns off parallel tests, because
 * scenes and singletons such as gameState.inst and netClient.Ins are shared statics that one test
 * at a time must own. Each test starts its own scene in a new temp folder.
 */
using System.IO;
using System.Text;
using pomeloUnityClient;
using SimpleJson;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LobbyPartsTests
{
    public LobbyPartsTests()
    {
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    static bool shown(string path) { return GameObject.Find(path) != null; }

    [Fact]
    public void GameStateSwitchesScreensAndClocksOnlyWhileGaming()
    {
        Assert.True(shown("GameState/StartScreen"));
        Assert.False(shown("GameState/PlayingScreen"));

        gameState.inst.curState = gameState.game_state.gs_gaming;
        Scene.frames(3);
        Assert.True(shown("GameState/PlayingScreen"));
        Assert.False(shown("GameState/StartScreen"));
        // The game clock runs only while gaming: three frames add exactly three frame times.
        Assert.Equal(3 * Scene.frameTime, gameState.inst.gameStartTime, 4);

        gameState.inst.curState = gameState.game_state.gs_gameend;
        Scene.frames(3);
        Assert.True(shown("GameState/GameOverScreen"));
        Assert.True(shown("GameState/PlayingScreen"));
        // At game end the playing screen stays under the game-over screen and the clock stops.
        Assert.Equal(3 * Scene.frameTime, gameState.inst.gameStartTime, 4);

        gameState.inst.curState = gameState.game_state.gs_start;
        // Setting gs_start acts at once, with no frame run: the clock resets to 0 and the screens
        // switch.
        Assert.Equal(0, gameState.inst.gameStartTime);
        Assert.True(shown("GameState/StartScreen"));
        Assert.False(shown("GameState/GameOverScreen"));
    }

    [Fact]
    public void AutoCloseHidesAtStartAndOnIniObjShowSkippingEmptySlots()
    {
        Assert.False(shown("Tips"));
        autoCloseUI ui = GameObject.Find("Panel").GetComponent<autoCloseUI>();
        // A null inserted between the two panels checks that IniObjShow skips empty slots instead
        // of failing.
        ui.startAutoClose = new GameObject[] { ui.startAutoClose[0], null, ui.startAutoClose[1] };
        Scene.command("send Panel IniObjShow");
        // The empty reply means nothing under Panel is shown any more.
        Assert.Equal("", Scene.command("show Panel"));
    }

    [Fact]
    public void ClickFlashPlaysWhileHeldAndOnceOnRelease()
    {
        Transform effect = GameObject.Find("FlashButton").transform.GetChild(0);
        Assert.False(effect.gameObject.activeSelf);
        ParticleSystem ps = effect.gameObject.particleSystem;

        Scene.command("send FlashButton OnPress true");
        Assert.True(effect.gameObject.activeSelf);
        Scene.command("frames 4");
        int held = ps.playCount;
        // While held, the effect plays at least five times over four frames, more than once per
        // frame on average.
        Assert.True(held >= 5);
        Scene.command("send FlashButton OnPress false");
        Scene.command("frames 4");
        // Releasing adds exactly one more play.
        Assert.Equal(held + 1, ps.playCount);
    }

    [Fact]
    public void DragsAddUpAndReleaseReportsAndResets()
    {
        Vector2 reported = new Vector2(-1, -1);
        GameObject.Find("Dupanel").GetComponent<lgDupanelCheckDrag>().myCB_OnDragFinished = v => reported = v;
        Scene.command("send Dupanel OnDrag 3,4");
        Scene.command("send Dupanel OnDrag 1,-2");
        Scene.command("send Dupanel OnPress false");
        // Drags add up: (3, 4) + (1, -2) = (4, 2), reported on release.
        Assert.Equal(4f, reported.x);
        Assert.Equal(2f, reported.y);
        Scene.command("send Dupanel OnPress false");
        // The total was reset on release, so a second release reports zero.
        Assert.Equal(0f, reported.x);
    }

    [Fact]
    public void FormatTimeWritesHoursMinutesSeconds()
    {
        UILabel label = Scene.label("Clock", null, "");
        // 3725 seconds = 1 × 3600 + 2 × 60 + 5.
        lgDefine.defineFormatTime(3725, label);
        Assert.Equal("01:02:05", label.text);
        lgDefine.defineFormatTime(-5, label);
        Assert.Equal("00:00:00", label.text);
        // Hours are not wrapped at 24 and may take more than two digits; negative input clamps to
        // zero.
        lgDefine.defineFormatTime(100 * 3600 + 59, label);
        Assert.Equal("100:00:59", label.text);
    }

    [Fact]
    public void SkillPackSlotsAreLaidOutInRows()
    {
        Transform pack = GameObject.Find("SkillUI/SkillPack").transform;
        Assert.Equal(80f, pack.GetChild(1).localPosition.x);
        Assert.Equal(0f, pack.GetChild(2).localPosition.x);
        // Slots sit 80 apart across a row and rows 90 apart, consistent with two slots per row.
        Assert.Equal(-90f, pack.GetChild(3).localPosition.y);
    }

    [Fact]
    public void EncodeFramesIdAndRouteBeforeTheBody()
    {
        JsonObject msg = new JsonObject();
        msg["n"] = 1;
        string framed = Protocol.encode(200, "area.a", msg);
        // The id 200 takes four characters, high byte first (200 is 0xC8), then one character for
        // the route length 6, then the route and JSON body.
        Assert.Equal("\0\0\0\u00c8\u0006area.a{\"n\":1}", framed);
        // A 256-character route is rejected, in line with its length having only one character.
        Assert.Throws<System.ArgumentException>(() => Protocol.encode(1, new string('r', 256), msg));
    }

    [Fact]
    public void ReplyReachesTheWaitingCallbackOnALaterFrame()
    {
        string reply = null;
        Net.netClient.Ins.request("nowhere.handler", new JsonObject(), r => reply = r);
        Assert.Null(reply);
        Scene.untilIdle();
        // The callback never runs during request; the error reply with code 500 for an unknown
        // route arrives only when later frames run.
        Assert.Contains("\"code\":500", reply);
    }
}
