/*
 * Covers the steps around logging in: the bulletin, whose seen rows are recorded in
 * BulletinLog.txt under the temporary cache path, chat history per channel, parsing of reward
 * JSON, task table rows, and local push notices scheduled while the app is paused or quitting. The
 * constructor cancels leftover notifications before starting a fresh scene, because the
 * notification list is static and would otherwise carry over from earlier tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class LoginTests
{
    public LoginTests()
    {
        NotificationServices.CancelAllLocalNotifications();
        Scene.start(Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName()));
    }

    [Fact]
    public void BulletinShowsUnseenRowsThenQuitLetsTheLoginGoOn()
    {
        Transform rows = GameObject.Find("Bulletin/Rows").transform;
        GameObject.Find("Bulletin").GetComponent<lgBulletinMag>().IniBulletin();
        Assert.Equal("BG1", SoundMag.Ins.bgName);
        // Starting the bulletin plays BG1, writes -1 to the log file and shows the spinner until
        // the server reply arrives.
        Assert.Equal("-1", File.ReadAllText(Application.temporaryCachePath + "//BulletinLog.txt"));
        Assert.True(GameObject.Find("Loading/Spinner") != null);

        Scene.untilIdle();
        Assert.True(GameObject.Find("Loading/Spinner") == null);
        // After the reply, three rows are laid out top down and the spinner is gone.
        Assert.Equal(3, rows.childCount);
        Assert.Equal("Welcome", rows.GetChild(0).GetComponent<lgInfoItem>().Name.text);
        Assert.Equal(-56f, rows.GetChild(1).localPosition.y);
        Assert.Equal(-402f, rows.GetChild(1).localPosition.x);
        Assert.Equal(-88f, rows.GetChild(2).localPosition.y);
        // Running IniBulletin again rebuilds the same three rows in the same places instead of
        // adding more.
        Scene.command("send Bulletin IniBulletin");
        Assert.Equal(3, rows.childCount);
        Assert.Equal(-88f, rows.GetChild(2).localPosition.y);

        Scene.command("click Bulletin/Quit");
        // Quit destroys the rows and the bulletin, and the login screen comes up.
        Assert.Equal(0, rows.childCount);
        Assert.True(GameObject.Find("Bulletin") == null);
        Assert.True(GameObject.Find("Login") != null);
    }

    [Fact]
    public void NothingNewResetsTheFileAndClosesAtOnce()
    {
        // The log already lists rows 1 and 2 as seen, so there is nothing new to show.
        File.WriteAllText(Application.temporaryCachePath + "//BulletinLog.txt", "[{\"Id\":1},{\"Id\":2}]");
        Scene.command("send Bulletin IniBulletin");
        // The file is reset to -1 and the bulletin closes without waiting.
        Assert.Equal("-1", File.ReadAllText(Application.temporaryCachePath + "//BulletinLog.txt"));
        Assert.True(GameObject.Find("Bulletin") == null);
        Assert.True(GameObject.Find("Login") != null);
    }

    [Fact]
    public void ChatKeepsTheNewestTwentyOfEachChannel()
    {
        ChatControl chat = ChatControl.Ins;
        speakMsg first = new speakMsg();
        chat.GetMessage(first);
        for (int i = 0; i < 20; i++) chat.GetMessage(new speakMsg());
        chat.GetMessage(new speakMsg { pd = pd_type.pd_gonghui });
        chat.GetMessage(new speakMsg { pd = pd_type.pd_system });
        // Twenty-one public messages keep the newest twenty, dropping the first; a union message
        // goes to its own list and the system message to neither.
        Assert.Equal(20, chat.PublicMessageList.Count);
        Assert.DoesNotContain(chat.PublicMessageList, m => m.msg == first);
        Assert.Single(chat.UnionMessageList);

        // Logging in again empties every channel's list.
        dotaClient.Ins.re_login_game(true);
        Assert.Empty(chat.PublicMessageList);
        Assert.Empty(chat.UnionMessageList);
    }

    [Fact]
    public void RewardParsesEachKindAndSkipsOnlyBadEntries()
    {
        rewardContent r = new rewardContent();
        // Covers every kind at once, including an unknown item id 999, a zero quantity, an unknown
        // key and a non-number stamina value.
        r.init("{\"coin\":5,\"diamond\":7,\"expe_coin\":3,\"item\":[{\"id\":101,\"qtt\":2},{\"id\":999,\"qtt\":1},{\"id\":102,\"qtt\":0}]," +
            "\"ore\":[{\"id\":201,\"qtt\":4}],\"rune\":[{\"id\":202,\"qtt\":1}],\"hallow\":[{\"id\":301}],\"hero\":{\"id\":1,\"level\":9}," +
            "\"troop\":[{\"id\":2,\"star\":0}],\"bogus\":1,\"sta\":\"many\",\"merit\":8}");
        Assert.Equal(new[] { 5, 7, 3 }, new[] { r.coin, r.diamand, r.yzCoin });
        Assert.Equal("Healing potion", r.itemList[0].item_data.itemRef.name);
        // Only item 101 survives; 999 and the zero-quantity 102 are skipped.
        Assert.Single(r.itemList);
        // Ores and runes share one resource list: 201 and 202.
        Assert.Equal(2, r.itemResourceList.Count);
        Assert.Equal("Sun blade", r.thisGodEquip.name);
        Assert.Equal(9, r.list_thisBaby[0].lvl);
        Assert.Equal("Archer", r.thisBaby.prop.Name);
        // A troop star of 0 is read as 1.
        Assert.Equal(1, r.thisBaby.star);
        Assert.Equal(0, r.merit);
    }

    [Fact]
    public void TaskRowsTakeTheirRewardRowAndParseItOnce()
    {
        dailyRewardData daily = new dailyRewardData { icon = "tasks,coin", reward_id = 11, reward = "{}" };
        daily.initTable();
        // The icon is split at the comma into atlas and sprite name.
        Assert.Equal("tasks", daily.icon_atlas);
        Assert.Equal("coin", daily.icon_spriteName);
        // The description comes from reward row 11.
        Assert.Equal("20 coins and two potions", daily.description);
        rewardContent parsed = daily.RewardContent;
        Assert.Equal(20, parsed.coin);
        daily.reward = "{\"coin\":1}";
        // RewardContent is parsed once and cached: changing reward afterwards returns the same
        // object.
        Assert.Same(parsed, daily.RewardContent);

        mainLineRewardData main = new mainLineRewardData { icon = "nocomma", reward_id = 77, description = "kept" };
        main.initTable();
        // Without a comma the sprite name is empty, and the existing description stays.
        Assert.Equal("", main.icon_spriteName);
        Assert.Equal("kept", main.description);
    }

    [Fact]
    public void PushNoticesAreScheduledInTheBackgroundAndCancelledOnReturn()
    {
        GameObject main = GameObject.Find("MainGameLogic");
        lgPushNotice push = main.GetComponent<lgPushNotice>();
        Assert.Equal(2, push.NoticeList.Count);
        Scene.command("send MainGameLogic OnApplicationPause true");
        LocalNotification[] due = NotificationServices.scheduledLocalNotifications;
        // Pausing schedules both notices for today, at 12 and 18 hours; resuming cancels them.
        Assert.Equal(12, due[0].fireDate.Hour);
        Assert.Equal(18, due[1].fireDate.Hour);
        Assert.Equal(DateTime.Today, due[0].fireDate.Date);
        Scene.command("send MainGameLogic OnApplicationPause false");
        Assert.Empty(NotificationServices.scheduledLocalNotifications);

        push.AddOneNotice(new PushNoticeData_ { NoticeId = 1, NoticeMsg = "again" });
        // A notice with an id already listed does not make the list grow.
        Assert.Equal(2, push.NoticeList.Count);
        PlayerLoop.Quit();
        // Quitting schedules the two notices, but not when HasPushNotice is set.
        Assert.Equal(2, NotificationServices.scheduledLocalNotifications.Length);
        NotificationServices.CancelAllLocalNotifications();
        push.HasPushNotice = true;
        PlayerLoop.Quit();
        Assert.Empty(NotificationServices.scheduledLocalNotifications);

        // GetTime reads its argument as seconds: "60" is one minute after "0".
        Assert.Equal(push.GetTime("0").AddMinutes(1), push.GetTime("60"));
    }
}
