// The example host's scene: the objects the game's scenes would hold, and the player's commands. The tests build
// their scene and drive it with this same code.
using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Static host shared by the tests and the example: start must run first, because it installs build
/// as the scene hook. The prefabs root created by lobby is shared by every builder that makes a
/// template.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Each simulated frame advances the loop by a thirtieth of a second (about 0.0333 s), so 30
    /// frames make one second of game time.
    /// </summary>
    public const float frameTime = 1f / 30f;

    // A fresh start: the engine's objects, the game server's world, the assets, the lobby, and the first frame.
    public static void start(string dataRoot)
    {
        // The data root is set before the server starts or anything loads, so both read from the
        // given folder.
        Application.dataRoot = dataRoot;
        // Reset runs before the server and the scene hook are set up, so that a second start also
        // begins from a reset loop.
        PlayerLoop.Reset();
        GameServer.Server.start();
        // The hook must be in place before LoadLevel, which then calls build with "mainScene".
        Application.sceneBuilder = build;
        // The assets are registered once, before the first level. Their root survives later loads,
        // so battle levels still find them by path.
        assets();
        Application.LoadLevel("mainScene");
        // This lets the lobby run its first frames and receive any server replies its startup
        // triggered before start returns.
        untilIdle();
    }

    // The scene of that name, as Unity would load it: the lobby, the loading screen, or a battle map.
    static void build(string name)
    {
        // The client is created only on the first build. DontDestroyOnLoad keeps it through later
        // loads, where Ins is already set.
        if (Net.netClient.Ins == null) UnityEngine.Object.DontDestroyOnLoad(obj("Net", null).AddComponent<Net.netClient>());
        // Any name other than "mainScene" or "loadingScene" counts as a battle map and gets only a
        // Terrain object.
        if (name == "mainScene") lobby();
        else if (name == "loadingScene") loading();
        else obj("Terrain", null).AddComponent<Terrain>();
    }

    static void loading()
    {
        // This builds the chain LoadingCamera, then Camera, then Anchor, and returns Anchor as the
        // parent for the loading screen's parts.
        GameObject anchor = obj("LoadingCamera/Camera/Anchor".Split('/'), null);
        obj("BGPanel/LoadingPlane".Split('/'), anchor).AddComponent<Renderer>();
        GameObject bar = obj("TiaoPanel/TiaoScroll_Bar".Split('/'), anchor);
        // The slider and the loadingProcessBar live on the same object, and the bar field is
        // pointed at that slider.
        bar.AddComponent<loadingProcessBar>().bar = bar.AddComponent<UISlider>();
        // The tip label sits at the scene root and starts empty.
        label("TishiLabel", null, "");
    }

    // A path of new objects under parent; the last is returned.
    static GameObject obj(string[] path, GameObject parent)
    {
        // Each part becomes the child of the one before it. For example, A/B/C under P gives P,
        // then A, then B, then C, and C is returned. An empty path returns parent unchanged.
        foreach (string part in path) parent = obj(part, parent);
        return parent;
    }

    // The assets the battle loads by path, under a root that stays: its prefabs and textures, blank as the art is missing.
    static void assets()
    {
        // The root is created inactive, so every template under it stays out of the running scene
        // even though the templates themselves are active.
        GameObject root = obj("Assets", null, false);
        UnityEngine.Object.DontDestroyOnLoad(root);
        obj("camera", root).AddComponent<cameraControl>();
        obj("GUI/miniMapDir/XD_MiniMap".Split('/'), root).AddComponent<Renderer>();
        obj("roleDir", root);
        obj("BattleGui", root);
        // FindChild looks up each name among the children made above, so these names must match
        // them exactly. "GUI" carries the minimap under it.
        foreach (string prefab in new[] { "camera", "GUI", "roleDir", "BattleGui" })
            Resources.register("UI/" + prefab, root.transform.FindChild(prefab).gameObject);
        GameObject orb = obj("healOrb", root);
        xdDropItemLogic drop = orb.AddComponent<xdDropItemLogic>();
        drop.itemFx = obj("fx_orb", root);
        drop.getItemFx = obj("fx_orb_taken", root);
        drop.skillId = 4;
        drop.dropUpSkillName = "xdSkillShengguangshu";
        Resources.register("role/dropItem/healOrb", orb);
        // Each skill's prefab: its component, with its effects left blank; a projectile skill's ammo a placeholder.
        foreach (skillData skill in skillDB.Ins.list_skills)
        {
            // A skill whose prefab is already registered is skipped, so skills that share a class
            // name share one prefab.
            if (Resources.Load("skillSetting/" + skill.className) != null) continue;
            GameObject prefab = obj(skill.className, root);
            // The class name is resolved in the assembly that holds xdSkillBase, and that
            // component type is added to the prefab.
            Component component = prefab.AddComponent(typeof(xdSkillBase).Assembly.GetType(skill.className));
            // GetField finds only a public instance field named exactly shootAmmo, so only those
            // skills get an ammo placeholder.
            System.Reflection.FieldInfo ammo = component.GetType().GetField("shootAmmo");
            if (ammo != null) ammo.SetValue(component, obj("ammo_" + skill.className, root));
            Resources.register("skillSetting/" + skill.className, prefab);
        }
        // Textures are registered with nothing but a name: one generic loading image and one
        // minimap image per map's sceneName.
        Resources.register("tex/sceneLoad/Loading00", new Texture { name = "Loading00" });
        foreach (mapBaseInfo map in mapDB.Ins.list_maps)
            Resources.register("tex/sceneLoad/" + map.sceneName + "_mini", new Texture { name = map.sceneName + "_mini" });
    }

    // Prefabs are not part of the scene: they wait, inactive, under this root.
    static GameObject prefabs;

    /// <summary>
    /// A null parent leaves the object at the scene root. active is applied to the new object
    /// itself, not to its parent.
    /// </summary>
    public static GameObject obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    public static UILabel label(string name, GameObject parent, string text, bool active = true)
    {
        UILabel l = obj(name, parent, active).AddComponent<UILabel>();
        l.text = text;
        return l;
    }

    /// <summary>
    /// prefabs is created first because most builders below put their templates under it. arena
    /// must run before team, which finds the PopWindow that arena creates.
    /// </summary>
    static void lobby()
    {
        prefabs = obj("Prefabs", null, false);
        GameObject main = obj("MainGameLogic", null);
        main.AddComponent<xdBattleSceneLeader>();
        main.AddComponent<SoundMag>();
        main.AddComponent<dotaClient>();
        main.AddComponent<lgPushNotice>();
        main.AddComponent<xiaoLaBaShowMgr>();
        obj("Panel_Index", null).AddComponent<UIIndexPanelLogic>();
        obj("PlatformMsg", null).AddComponent<platform_notice_handle>();
        notice();
        Loading loading = obj("Loading", null).AddComponent<Loading>();
        // The spinner starts hidden, and the Loading component gets it as its spinner object.
        loading.spinner = label("Spinner", loading.gameObject, "Loading...", false).gameObject;
        bulletin();
        sellDialog();
        inventory();
        arena();
        team();

        GameObject index = obj("UIIndex", null);
        index.AddComponent<UIIndexLogic>();
        obj("UserCenterButton", index).AddComponent<btUserCenterClick>();
        obj("GameUserCenterButton", index).AddComponent<gameUserCenterClick>();
        obj("MomoLogoutButton", index).AddComponent<LogOutMomo>();
        obj("ForumButton", index).AddComponent<BBSEvent>();
        obj("CodeButton", index).AddComponent<activationcode>();
        obj("Version", null).AddComponent<versionDes>();

        // The object starts inactive so that gameState's three screens are assigned before Unity
        // wakes it when it is activated below.
        GameObject states = obj("GameState", null, false);
        gameState gs = states.AddComponent<gameState>();
        gs.ui_gameStart = label("StartScreen", states, "Start", false).gameObject;
        gs.ui_gaming = label("PlayingScreen", states, "Playing", false).gameObject;
        gs.ui_gameOver = label("GameOverScreen", states, "Game over", false).gameObject;
        states.SetActive(true);

        obj("Tips", null).AddComponent<autoCloseObj>();
        GameObject panel = obj("Panel", null);
        // The Hint and Arrow labels are handed to autoCloseUI as the objects it starts closing.
        panel.AddComponent<autoCloseUI>().startAutoClose = new GameObject[] { label("Hint", panel, "Hint").gameObject, label("Arrow", panel, "Arrow").gameObject };

        // The click effect is a template under the inactive Prefabs root. ClickFlash gets the
        // template and the button that hosts it.
        GameObject effect = obj("clickEffect", prefabs);
        effect.AddComponent<ParticleSystem>();
        GameObject button = obj("FlashButton", null);
        ClickFlash flash = button.AddComponent<ClickFlash>();
        flash.prefabs = effect;
        flash.parent = button;

        obj("Dupanel", null).AddComponent<lgDupanelCheckDrag>();

        GameObject skills = obj("SkillUI", null);
        skill_ui_pack pack = skills.AddComponent<skill_ui_pack>();
        // The skill item template is an empty label under Prefabs.
        pack.skillItem = label("skillItem", prefabs, "").gameObject;
        pack.skillPack = obj("SkillPack", skills);
        UIGrid grid = pack.skillPack.AddComponent<UIGrid>();
        grid.maxPerLine = 2;
        grid.cellWidth = 80;
        grid.cellHeight = 90;
        // Four empty slots in a grid of two per line give a two-by-two layout of 80 by 90 cells.
        for (int i = 0; i < 4; i++) obj("Slot" + i, pack.skillPack);
    }

    static UIButtonMessage button(string name, GameObject parent, GameObject target, string functionName)
    {
        // The caption is the object's own name. A click sends functionName to target.
        UIButtonMessage b = label(name, parent, name).gameObject.AddComponent<UIButtonMessage>();
        b.target = target;
        b.functionName = functionName;
        return b;
    }

    // The notice dialog: its text, the text input, OK and Cancel.
    static void notice()
    {
        GameObject root = obj("Notice", null);
        NoticeMsg n = root.AddComponent<NoticeMsg>();
        // The dialog starts hidden. OK and Cancel send OnOk and OnCancel to the root, where
        // NoticeMsg is.
        n.dialog = obj("Dialog", root, false);
        n.text = label("Text", n.dialog, "");
        n.input = label("Input", n.dialog, "");
        n.cost = label("Cost", n.dialog, "");
        n.costIcon = sprite("Icon", n.cost.gameObject, "");
        n.times = label("Times", n.dialog, "");
        button("OK", n.dialog, root, "OnOk");
        n.cancelBt = button("Cancel", n.dialog, root, "OnCancel").gameObject;
        n.loginUI = label("Login", null, "Login", false).gameObject;
    }

    // The login bulletin: its rows go under Rows; the row and separator prefabs; the quit button.
    static void bulletin()
    {
        GameObject root = obj("Bulletin", null);
        lgBulletinMag mag = root.AddComponent<lgBulletinMag>();
        mag.BulletinUIRoot = obj("Rows", root);
        mag.QuitBt = label("Quit", root, "Quit").gameObject;
        TweenAlpha fade = label("Title", root, "News").gameObject.AddComponent<TweenAlpha>();
        // The title's fade starts disabled, so it plays only when showAnimList is run.
        fade.enabled = false;
        mag.showAnimList = new UITweener[] { fade };

        GameObject row = obj("bulletinRow", prefabs);
        lgInfoItem item = row.AddComponent<lgInfoItem>();
        // The row template's name text is scaled to 20 and its data text to 18.
        item.Name = label("Name", row, "");
        item.Name.transform.localScale = new Vector3(20, 20, 1);
        item.Data = label("Data", row, "");
        item.Data.transform.localScale = new Vector3(18, 18, 1);
        mag.bulletinOnePrab = row;
        UISprite line = obj("separator", prefabs).AddComponent<UISprite>();
        line.spriteName = "line";
        mag.jiangePrab = line.gameObject;
    }

    static UISprite sprite(string name, GameObject parent, string spriteName, bool active = true)
    {
        UISprite s = obj(name, parent, active).AddComponent<UISprite>();
        s.spriteName = spriteName;
        return s;
    }

    // A button: its collider, its background and its caption.
    static GameObject uiButton(string name, GameObject parent, string caption, string atlas = "UI_Button")
    {
        GameObject b = obj(name, parent);
        // The collider is what makes the button clickable. command refuses to click an object
        // whose collider is disabled.
        b.AddComponent<BoxCollider>();
        obj("Background", b).AddComponent<UISlicedSprite>().atlas = lgAtlasMag.inst.GetThisAtlas(atlas);
        label("Label", b, caption);
        return b;
    }

    static void sellDialog()
    {
        GameObject root = obj("SellDialog", null);
        UISellInventoryMag mag = root.AddComponent<UISellInventoryMag>();
        mag.dialog = obj("Dialog", root, false);
        mag.CountLabel = label("Count", mag.dialog, "");
        mag.PriceLabel = label("Price", mag.dialog, "");
        // The messages are OnAdd, OnSub, OnOk and OnCancel. "OK" maps to "OnOk" to match the
        // method names in UISellInventoryMag.
        foreach (string b in new[] { "Add", "Sub", "OK", "Cancel" }) button(b, mag.dialog, root, "On" + (b == "OK" ? "Ok" : b));
    }

    // The inventory: the detail panel on the left, the tabs and the slots on the right, the rune panel.
    static void inventory()
    {
        GameObject root = obj("Inventory", null);
        UIInventoryMag mag = root.AddComponent<UIInventoryMag>();
        // Both side panels start hidden. The Detail object's fade starts disabled;
        // InventoryItemEvent.CallFunc plays it.
        GameObject left = obj("Left", root, false);
        mag.Panel_Left = left.AddComponent<UIButtonTween>();
        GameObject detail = obj("Detail", left);
        detail.AddComponent<UIPanel>();
        detail.AddComponent<TweenAlpha>().enabled = false;
        // InventoryItemEvent.CallFunc finds this child by the name Panel_InventoryDetail and sets
        // its alpha, so the name must stay.
        obj("Panel_InventoryDetail", detail).AddComponent<UIPanel>();
        UIInventoryLeftMag info = detail.AddComponent<UIInventoryLeftMag>();
        info.ItemPic = sprite("ItemPic", detail, "").gameObject;
        info.Skin_Quality = sprite("Quality", detail, "");
        info.Skin_QualityBG = sprite("QualityBG", detail, "");
        info.ItemName = label("Name", detail, "");
        info.ItemDetail = label("Desc", detail, "");
        info.ItemPrice = label("Price", detail, "");
        info.ItemCount = label("Count", detail, "");
        info.GodEquipLevel = label("Level", detail, "");
        info.ButtonUse = uiButton("UseButton", detail, "Use");
        info.ButtonSell = uiButton("SellButton", detail, "Sell", "UI_ButtonRed");

        GameObject right = obj("Right", root, false);
        mag.Panel_Right = right.AddComponent<UIButtonTween>();
        mag.ItemGrid = obj("Grid", right).AddComponent<UIGrid>();
        mag.ItemGrid.maxPerLine = 4;
        // The grid holds four slots per line in cells of 100 by 100.
        mag.ItemGrid.cellWidth = mag.ItemGrid.cellHeight = 100;
        string[] tabs = { "All", "Property", "Material", "Equip", "Equipment" };
        // Pages and PagesActive have one entry per tab, so index i in both refers to the same tab.
        // Each tab's active mark starts hidden.
        mag.Pages = new GameObject[tabs.Length];
        mag.PagesActive = new GameObject[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            mag.Pages[i] = uiButton("Tab" + i, right, tabs[i]);
            mag.PagesActive[i] = sprite("Active", mag.Pages[i], "UI_TabActive", false).gameObject;
        }
        // This is an empty array rather than null.
        mag.ClassfyActive = new GameObject[0];
        mag.PanelRunesButton = uiButton("RunesButton", right, "Runes");
        mag.PanelStoreButton = uiButton("StoreButton", right, "Sort");
        mag.JudgeBar = obj("ScrollBar", right).AddComponent<UIScrollBar>();
        mag.PanelBG = sprite("Background", right, "UI_BagBG");
        mag.Panel_Runes = label("Runes", root, "Runes", false).gameObject;

        GameObject slot = obj("itemSlot", prefabs);
        slot.AddComponent<BoxCollider>();
        InventoryItemEvent ev = slot.AddComponent<InventoryItemEvent>();
        ev.ItemPic = sprite("Icon", slot, "");
        ev.Skin_Quality = sprite("Frame", slot, "");
        ev.ItemCount = label("Count", slot, "");
        // The selection mark starts hidden, matching a slot that is not selected.
        ev.SelectMark = sprite("Select", slot, "UI_Select", false).gameObject;
        mag.ItemPrefb = slot;
    }

    static UILabel[] labels(string prefix, GameObject parent, int n)
    {
        UILabel[] l = new UILabel[n];
        // Names run from prefix0 to prefix(n-1). For example, labels("Try", x, 5) makes Try0 to
        // Try4.
        for (int i = 0; i < n; i++) l[i] = label(prefix + i, parent, "");
        return l;
    }

    static TweenPosition slide(GameObject go, float fromX, float toX)
    {
        // The tween moves only along x, from fromX to toX, and starts disabled until it is played.
        TweenPosition tw = go.AddComponent<TweenPosition>();
        tw.from = new Vector3(fromX, 0, 0);
        tw.to = new Vector3(toX, 0, 0);
        tw.enabled = false;
        return tw;
    }

    // The arena: the player's standing and tries on the main panel, the ranks, the opponent chooser.
    static void arena()
    {
        // The PopWindow is created here and stays active, so team can find it by name.
        GameObject pop = obj("PopWindow", null);
        pop.AddComponent<PopInformationWindow>().PvpLog = label("PvpLog", pop, "Fight log", false).gameObject.AddComponent<lgPvPLog>();
        GameObject reward = obj("RewardPanel", null);
        uiBattleFieldRewardMag rewards = reward.AddComponent<uiBattleFieldRewardMag>();
        rewards.panel = obj("Panel", reward, false);
        rewards.describe = label("Describe", rewards.panel, "");

        GameObject row = obj("rankRow", prefabs);
        row.AddComponent<BoxCollider>();
        PVPRankListItem item = row.AddComponent<PVPRankListItem>();
        item.RankCount = label("Rank", row, "");
        item.Name = label("Name", row, "");
        item.Level = label("Level", row, "");
        item.Crown = sprite("Crown", row, "");
        item.CrownAtlas = "UI_Icon_Rank";
        item.CrownSprite = new[] { "UI_Crown_Gold", "UI_Crown_Silver", "UI_Crown_Bronze" };
        GameObject digit = sprite("digit", prefabs, "").gameObject;

        // The arena root is built inactive and activated only at the end, after every field of
        // UIPVPMag has been assigned.
        GameObject root = obj("Arena", null, false);
        UIPVPMag mag = root.AddComponent<UIPVPMag>();
        mag.PanelMain = obj("Main", root);
        // The main panel slides from x 0 to -1000, and the chooser from 1000 to 0. The chooser
        // also starts placed at 1000, off to the side.
        slide(mag.PanelMain, 0, -1000);
        GameObject main = mag.PanelMain;
        mag.WaitEnter = label("WaitEnter", main, "");
        mag.PlayerName = label("PlayerName", main, "");
        mag.CurrentRank = obj("CurrentRank", main);
        mag.NoPaiming = label("NoRank", main, "").gameObject;
        mag.PicPrefab = digit;
        mag.Prestige = label("Merit", main, "");
        mag.WinCount = label("WinCount", main, "");
        mag.TopRank = label("TopRank", main, "");
        mag.RankList = obj("Ranks", main).AddComponent<UIGrid>();
        mag.RankList.maxPerLine = 1;
        mag.RankList.cellHeight = 60;
        mag.Rankprefb = row;
        mag.PayMoneyCount = label("Price", main, "");
        mag.ChallengeCountObj = obj("Tries", main);
        // There are five try labels, eight cooldown digit labels and six opens-in digit labels.
        mag.ChallengeCount = labels("Try", mag.ChallengeCountObj, 5);
        mag.ColdTimeObj = obj("Cold", main, false);
        mag.ColdTime = labels("Cold", mag.ColdTimeObj, 8);
        mag.PayMoneyButton = uiButton("PayButton", main, "Buy");
        mag.EnterButton = uiButton("EnterButton", main, "Challenge");
        mag.ChallengeLog = label("Log", main, "");
        mag.RefreshTime = label("RefreshTime", main, "");
        mag.RefreshButton = uiButton("RefreshButton", main, "");
        mag.LeftTimesGameObject = obj("OpensIn", main, false);
        mag.LeftTimes = labels("Digit", mag.LeftTimesGameObject, 6);
        mag.Refreshtime = label("Sweep", main, "");
        button("RewardButton", main, root, "openReward");
        button("LogButton", main, root, "ShowLog");
        button("ShopButton", main, root, "PopShop");

        mag.ChooseMag = obj("Chooser", root);
        slide(mag.ChooseMag, 1000, 0);
        mag.ChooseMag.transform.localPosition = new Vector3(1000, 0, 0);
        lgPKChooseMag chooser = mag.ChooseMag.AddComponent<lgPKChooseMag>();
        chooser.RoleList = obj("Opponents", mag.ChooseMag).AddComponent<UIGrid>();
        // The chooser reuses the rank row as its opponent template.
        chooser.RolePrefab = row;
        root.SetActive(true);
    }

    // The team screen over the lobby: the hero list with its job tabs, the five slots, captain and fight buttons;
    // and the screens that open it for a fight: the trial screen and the mine war's.
    static void team()
    {
        // GameObject.Find finds only active objects, so this needs arena to have run first and
        // left PopWindow active.
        GameObject pop = GameObject.Find("PopWindow");
        PopInformationWindow window = pop.GetComponent<PopInformationWindow>();
        // The team setting is built inactive under PopWindow and activated last, after CampGrid
        // and the hero list are wired.
        GameObject setting = obj("TeamSetting", pop, false);
        window.Panel_TeamSetting = setting;

        GameObject card = obj("heroCard", prefabs);
        card.AddComponent<BoxCollider>();
        lgHeroCardMag mag = card.AddComponent<lgHeroCardMag>();
        mag.Icon = sprite("Icon", card, "");
        mag.Name = label("Name", card, "");
        mag.Level = label("Level", card, "");
        mag.SelectMark = sprite("Select", card, "UI_Select", false).gameObject;
        mag.LeaderMark = sprite("Leader", card, "UI_Captain", false).gameObject;
        mag.DeadMark = sprite("Dead", card, "UI_Dead", false).gameObject;
        mag.HpLine = obj("Hp", card, false).AddComponent<UISlider>();
        obj("AE_JoinTeam", card);

        GameObject top = obj("Heroes", setting);
        window.Panel_TeamTop = top;
        HeroGridList heroes = top.AddComponent<HeroGridList>();
        heroes.Title = label("Title", top, "");
        heroes.closeBtn = uiButton("Close", top, "Close");
        heroes.roleInfo_Prefab = card;
        heroes.hero_Grid = obj("Grid", top).AddComponent<UIGrid>();
        heroes.hero_Grid.maxPerLine = 4;
        heroes.hero_Scrollbar = obj("ScrollBar", top).AddComponent<UIScrollBar>();
        lgHeroListPlanMag jobs = top.AddComponent<lgHeroListPlanMag>();
        jobs.heroList = heroes;
        // Job -1 is the "All" tab. Every tab passes its job as nClickId to the same
        // lgHeroListPlanMag.
        foreach (int job in new[] { -1, 0, 1, 2 })
        {
            btHeroListPlaneEvent tab = uiButton("Job" + job, top, job < 0 ? "All" : "Job " + job).AddComponent<btHeroListPlaneEvent>();
            tab.nClickId = job;
            tab.HeroListLogic = jobs;
        }

        GameObject campGo = obj("Camp", setting);
        CampGrid camp = campGo.AddComponent<CampGrid>();
        camp.FightValueLbl = label("Power", campGo, "0");
        for (int i = 0; i < 5; i++)
        {
            GameObject slot = obj("Slot" + i, campGo);
            // The five slots sit in a row at x 0, 100, 200, 300 and 400, at y -300. Each slot gets
            // a captain header whose sprite component starts disabled.
            slot.transform.localPosition = new Vector3(100 * i, -300, 0);
            camp.campList_UIObjs.Add(slot);
            UISprite header = sprite("Header" + i, campGo, "UI_CaptainChoose");
            header.enabled = false;
            camp.campList_UIHeaders.Add(header.gameObject);
        }
        GameObject effect = obj("joinEffect", prefabs);
        effect.AddComponent<ParticleSystem>();
        camp.effect = effect;
        camp.btn_Fight = uiButton("Fight", campGo, "Fight");
        // The captain button's caption comes from UIStringMag rather than a fixed string.
        camp.btn_setCaptain = uiButton("Captain", campGo, UIStringMag.inst.setCaption);
        camp.mainMag = obj("MineWar", null).AddComponent<uiBattleFieldPipeiMag>();
        lgUIExamMag trial = obj("Trial", null).AddComponent<lgUIExamMag>();
        trial.list_shiliancfg.Add(new shilianCfg { type = 1, mapID = 1 });
        camp.Exammag = trial;
        camp.modcfg = new shilianModCfg { nZYType = 1 };
        camp.modcfg.list_race.AddRange(new[] { 1, 2 });
        setting.AddComponent<autoCloseObj>();
        setting.SetActive(true);
    }

    // A path as GameObject.Find takes it, where a part "#N" stands for the Nth child.
    public static GameObject find(string path)
    {
        // Only the first "/#" is handled. For "A/B/#2/C", parent is Find("A/B"), rest is "2/C",
        // child 2 is taken, then C is found under it by FindChild.
        int hash = path.IndexOf("/#");
        // A path without "/#" goes straight to GameObject.Find.
        if (hash < 0) return GameObject.Find(path);
        GameObject parent = GameObject.Find(path.Substring(0, hash));
        if (parent == null) return null;
        string rest = path.Substring(hash + 2);
        int slash = rest.IndexOf('/');
        Transform child = parent.transform.GetChild(int.Parse(slash < 0 ? rest : rest.Substring(0, slash)));
        if (slash >= 0) child = child.FindChild(rest.Substring(slash + 1));
        // A child that is missing, or inactive anywhere up its hierarchy, yields null, so command
        // reports it as no object.
        return child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
    }

    public static void frames(int n)
    {
        // Zero or a negative n runs no frames.
        for (int i = 0; i < n; i++) PlayerLoop.Frame(frameTime);
    }

    // At least one frame, then on until no reply is on its way.
    public static void untilIdle()
    {
        int n = 0;
        // At least one frame runs. The count stops the loop after 300 frames, ten seconds of game
        // time, even if the server is still busy.
        do PlayerLoop.Frame(frameTime);
        while (GameServer.Server.Ins.busy && ++n < 300);
    }

    // One line of the player's input; returns what it prints.
    public static string command(string line)
    {
        // The line splits into at most three words, and the third keeps its spaces. For example,
        // "send Notice OnOk" gives send, Notice and OnOk.
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        // "frames N" runs N frames and returns at once, without waiting for the server.
        if (w[0] == "frames")
        {
            frames(int.Parse(w[1]));
            return "";
        }
        // Every other verb needs an object. An unknown verb whose object is missing also gets "no
        // object".
        GameObject go = w.Length > 1 ? find(w[1]) : null;
        if (go == null) return "no object " + (w.Length > 1 ? w[1] : "") + "\n";
        StringBuilder shown = new StringBuilder();
        switch (w[0])
        {
            case "click":
                // Clicking is refused only when a collider exists and is disabled. An object with
                // no collider is still clicked.
                if (go.collider != null && !go.collider.enabled) return "not clickable " + w[1] + "\n";
                UICamera.Notify(go, "OnClick", null);
                break;
            case "type": go.GetComponent<UILabel>().text = w.Length > 2 ? w[2] : ""; break;
            case "send":
                // The rest of the line is split once into a method name and one optional argument,
                // which argument converts.
                string[] m = w[2].Split(' ', 2);
                go.SendMessage(m[0], m.Length > 1 ? argument(m[1]) : null);
                break;
            case "show":
                // GetComponentsInChildren skips inactive objects by default, and disabled widgets
                // are skipped too. A label prints as "name: text", a sprite as "name:
                // [spriteName]".
                foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>())
                {
                    if (!widget.enabled) continue;
                    UISprite sprite = widget as UISprite;
                    UILabel l = widget as UILabel;
                    if (l != null) shown.Append(widget.name + ": " + l.text + "\n");
                    if (sprite != null) shown.Append(widget.name + ": [" + sprite.spriteName + "]\n");
                }
                // show only reads the scene, so it returns without running frames.
                return shown.ToString();
            default: return "unknown command " + w[0] + "\n";
        }
        // After a click, a typed text or a message, frames run until the server has replied, so
        // the next command sees the result.
        untilIdle();
        return "";
    }

    static object argument(string text)
    {
        int i;
        float f;
        bool b;
        string[] xy = text.Split(',');
        // The order decides the type. "true" is a bool, "3" an int rather than a float, "1.5,2" a
        // Vector2 of 1.5 and 2, "0.5" a float, and anything else stays a string.
        if (bool.TryParse(text, out b)) return b;
        if (int.TryParse(text, out i)) return i;
        if (xy.Length == 2 && float.TryParse(xy[0], out f)) return new Vector2(f, float.Parse(xy[1]));
        if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) return f;
        return text;
    }
}
