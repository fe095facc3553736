// The host's part of the three scenes (../shared/SCENES.md): it makes the objects, adds the
// project's components and sets the fields the scripts expect to find set. Positions, sizes,
// masses and pool sizes are this example's own plain choices.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the objects of the title, main menu and level scenes in code. Register gives Host each
/// scene name with its builder, and each builder makes GameObjects through Obj, Label and Button,
/// adds the game's components and wires their fields to one another. Pages, menus, bullets and
/// level areas that scripts switch on later are made through Hidden, so Commands' find and show
/// skip them until then. Pooled animals stay active but are parked below the ground with their
/// components off. The level builder also registers the settings toggles in ToggleHandlers, which
/// the toggle command reads.
/// </summary>
public static class Scenes
{
    /// <summary>What a toggle's change sends, as NGUI's toggle would: the handler it is wired to.</summary>
    public static readonly Dictionary<UIToggle, Action> ToggleHandlers = new Dictionary<UIToggle, Action>();

    public static void Register()
    {
        Host.AddScene("Title", Title);
        Host.AddScene("MainMenu", MainMenuScene);
        Host.AddScene("Level_RockMount", Level);
    }

    /// <summary>
    /// Position is set after parenting and goes to transform.position, so x, y and z are world
    /// coordinates, not offsets from the parent. LevelObject therefore adds cx to every child's x
    /// itself.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the same object so it can wrap Obj inline. Deactivating it hides its children too,
    /// so Find reports them as hidden.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

    static UILabel Label(string name, GameObject parent, string text)
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A button here is only a label. Most start hidden; those passed false show as soon as their
    /// parent does.
    /// </summary>
    static GameObject Button(string name, GameObject parent, string text, bool hidden = true)
    {
        GameObject go = Label(name, parent, text).gameObject;
        return hidden ? Hidden(go) : go;
    }

    static void Title()
    {
        GameObject go = Obj("LetUsGo");
        // LetUsGo gets the label it drives as a child of its own object.
        go.AddComponent<LetUsGo>().TouchToPlay = Label("TouchToPlay", go, "TOUCH TO PLAY");
    }

    static void MainMenuScene()
    {
        Obj("GameDataPlayerPrefs").AddComponent<GameDataPlayerPrefs>();
        Obj("ScoreDataPlayerPrefs").AddComponent<ScoreDataPlayerPrefs>();
        MainMenuController controller = Obj("MainMenuController").AddComponent<MainMenuController>();
        controller.AdMobPluginObject = Hidden(Obj("AdMobPluginObject", controller.gameObject));
        Obj("GameCenterController").AddComponent<GameCenterController>();
        Obj("ForChartBoost").AddComponent<ForChartBoost>();
        // LabelRes is made before the pages so that each page's labels can be stored in it as they
        // are created. Many labels end up referenced both by LabelRes and by their page's script.
        LabelRes res = Obj("LabelRes").AddComponent<LabelRes>();

        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        GameObject root = menu.gameObject;
        menu.theMainMenu = Hidden(Obj("theMainMenu", root));
        // The labels are children of their page, so while the page is hidden, find reports them as
        // hidden and show leaves them out.
        res.MainMenuDummy = Label("MainMenuDummy", menu.theMainMenu, "PRACTICE: DUMMY");
        res.MainMenuWolves = Label("MainMenuWolves", menu.theMainMenu, "PRACTICE: WOLVES");
        res.MainMenuMission = Label("MainMenuMission", menu.theMainMenu, "MISSION");
        res.MainMenuEndless = Label("MainMenuEndless", menu.theMainMenu, "ENDLESS");
        res.MainMenuUpgrade = Label("MainMenuUpgrade", menu.theMainMenu, "HELP & UPGRADE");
        res.MainMenuScore = Label("MainMenuScore", menu.theMainMenu, "SCORE & HELP");

        menu.theLoadingPage = Hidden(Obj("theLoadingPage", root));
        LoadingPage loading = menu.theLoadingPage.AddComponent<LoadingPage>();
        // The chained assignment gives LoadingPage and LabelRes the same label object.
        loading.Title = res.LabelLoading = Label("Title", menu.theLoadingPage, "LOADING...");
        loading.Content = res.LabelCaution = Label("Content", menu.theLoadingPage, "Protect the sheep. Wolves are coming.");

        menu.theMemuDifficulty = Hidden(Obj("theMemuDifficulty", root));
        res.MenuDifficaultyEasy = Label("MenuDifficaultyEasy", menu.theMemuDifficulty, "EASY");
        res.MenuDifficaultyNormal = Label("MenuDifficaultyNormal", menu.theMemuDifficulty, "NORMAL");
        res.MenuDifficaultyHard = Label("MenuDifficaultyHard", menu.theMemuDifficulty, "HARD");
        res.MenuDifficaultyBack = Label("MenuDifficaultyBack", menu.theMemuDifficulty, "BACK");

        menu.theMenuNewContinue = Hidden(Obj("theMenuNewContinue", root));
        res.MenuNewContinueNew = Label("MenuNewContinueNew", menu.theMenuNewContinue, "NEW");
        res.MenuNewContinueContinue = Label("MenuNewContinueContinue", menu.theMenuNewContinue, "CONTINUE");
        res.MenuNewContinueBack = Label("MenuNewContinueBack", menu.theMenuNewContinue, "BACK");

        menu.theScoreHelp = Hidden(Obj("theScoreHelp", root));
        ScoreAndHelp scoreHelp = menu.theScoreHelp.AddComponent<ScoreAndHelp>();
        scoreHelp.Label_Title = Label("Label_Title", menu.theScoreHelp, "");
        scoreHelp.Label_Content = Label("Label_Content", menu.theScoreHelp, "");
        // A bare object with no label or component, so show prints nothing for it.
        scoreHelp.buttonGameCenter = Obj("buttonGameCenter", menu.theScoreHelp);
        res.HelpScoreHelpAndScore = Label("HelpScoreHelpAndScore", menu.theScoreHelp, "HELP / SCORE");
        res.HelpScoreBack = Label("HelpScoreBack", menu.theScoreHelp, "BACK");

        menu.theUpgradePage = Hidden(Obj("theUpgradePage", root));
        UpgradePage upgrade = menu.theUpgradePage.AddComponent<UpgradePage>();
        // These reuse the loading page's names Title and Content; find reaches whichever copy is
        // active first.
        upgrade.Title = res.UpgradeTitle = Label("Title", menu.theUpgradePage, "UPGRADE");
        upgrade.Content = res.UpgradeContent = Label("Content", menu.theUpgradePage, "");
        // Active itself but not showing until theUpgradePage is activated, since activeInHierarchy
        // needs every parent active.
        upgrade.ButtonRateMe = Button("ButtonRateMe", menu.theUpgradePage, "RATE ME", false);
        res.UpgradeUpgrade = Label("UpgradeUpgrade", menu.theUpgradePage, "UPGRADE");
        res.UpgradeBack = Label("UpgradeBack", menu.theUpgradePage, "BACK");

        menu.theHelpAndUpgrade = Hidden(Obj("theHelpAndUpgrade", root));
        res.HelpUpgradeUpgrade = Label("HelpUpgradeUpgrade", menu.theHelpAndUpgrade, "UPGRADE");
        res.HelpUpgradeWebsite = Label("HelpUpgradeWebsite", menu.theHelpAndUpgrade, "WEBSITE");
        res.HelpUpgradeBack = Label("HelpUpgradeBack", menu.theHelpAndUpgrade, "BACK");

        menu.thePageNewFeature = Hidden(Obj("thePageNewFeature", root));
        // No field keeps this label; it is reached only through thePageNewFeature.
        Label("NewFeature", menu.thePageNewFeature, "NEW: endless mode, hit effects and the action camera.");
        // These four sit directly under the active MainMenu object, so they show as soon as the
        // scene loads.
        menu.theButtonUpgrade = Button("theButtonUpgrade", root, "UPGRADE", false);
        menu.theLabelFree = Label("theLabelFree", root, "FREE").gameObject;
        menu.theLabelPro = Label("theLabelPro", root, "PRO").gameObject;
        menu.theButtonScore = Button("theButtonScore", root, "SCORE", false);
    }

    static void Level()
    {
        // The cameras, player, map marker and both prefabs come first because Pools and
        // LevelObject store references to them.
        GameManager manager = Obj("GameManager").AddComponent<GameManager>();
        GameObject asCamera = Obj("AS_Camera");
        asCamera.AddComponent<AS_ActionCamera>();
        // AS_Camera has a Camera of its own, apart from the player's eye camera made below.
        asCamera.AddComponent<Camera>();
        manager.AS_Camera = asCamera;

        // The player: its aim turns the whole object; the camera and the gun look along it.
        GameObject player = Obj("GunHanddle");
        GunHanddle handle = player.AddComponent<GunHanddle>();
        manager.gunMouseLook = player.AddComponent<MouseLooking>();
        GameObject eye = Obj("MainCamera", player);
        // The MainCamera tag is what Unity's Camera.main looks up.
        eye.tag = "MainCamera";
        Camera fps = eye.AddComponent<Camera>();
        handle.Guns = Obj("Guns", player);
        handle.Guns.AddComponent<Gun>();

        gunMarker marker = Obj("gunMarker").AddComponent<gunMarker>();
        marker.mapRoot = Obj("mapRoot", null, 0, -100, 0);
        marker.player = player;
        marker.mapCamera = Obj("mapCamera", null, 0, 0, 0);
        Camera mapCamera = marker.mapCamera.AddComponent<Camera>();
        mapCamera.orthographic = true;
        // The map root sits 100 units below the origin. An orthographic size of 40 is half the
        // view height, so the map camera shows 80 units top to bottom and, at 1280 by 720, about
        // 142 across.
        mapCamera.orthographicSize = 40f;
        marker.theFPScamera = fps;

        // Components go on the prefab objects after Host.Prefab returns them. AnimalTag gets a
        // TagMesh child with the renderer one level below it and two materials, WolfTag first and
        // SheepTag second.
        GameObject markPrefab = Host.Prefab(Obj("mapMarker"));
        markPrefab.AddComponent<mapMarker>();
        GameObject tagPrefab = Host.Prefab(Obj("AnimalTag"));
        AnimalTagControl tagControl = tagPrefab.AddComponent<AnimalTagControl>();
        tagControl.TagMesh = Obj("TagMesh", tagPrefab).transform;
        tagControl.RenderInChild = Obj("RenderInChild", tagControl.TagMesh.gameObject).AddComponent<Renderer>();
        tagControl.TagMaterial = new[] { new Material("WolfTag"), new Material("SheepTag") };

        Pools(tagPrefab);
        Menus();

        // The area centres are 300 apart (0, 300 … 1500), and an area reaches only 30 units either
        // side of its centre, so the six areas never overlap.
        manager.DummyLevel = LevelObject("DummyLevel", 0, -35, 10, -40, player, marker, markPrefab);
        manager.WolfLevel = LevelObject("WolfLevel", 300, 30, 12, -40, player, marker, markPrefab);
        manager.Mission = new[]
        {
            LevelObject("Mission1", 600, 0, 10, -45, player, marker, markPrefab),
            LevelObject("Mission2", 900, -40, 14, -25, player, marker, markPrefab),
            LevelObject("Mission3", 1200, 40, 8, -30, player, marker, markPrefab),
        };
        manager.Endless = LevelObject("Endless", 1500, 0, 12, -42, player, marker, markPrefab);
    }

    /// <summary>Hidden as AnimalPool hides them, far below the ground: components off.</summary>
    static GameObject Animal(string name, GameObject pool, float radius)
    {
        // The y of −500 parks the animal far below the areas at y = 0. Because Obj uses world
        // coordinates, the Body child is also placed at −500, not 500 further down.
        GameObject go = Obj(name, pool, 0, -500, 0);
        go.AddComponent<Animation>().enabled = false;
        SphereCollider body = go.AddComponent<SphereCollider>();
        body.radius = radius;
        body.enabled = false;
        Rigidbody rb = go.AddComponent<Rigidbody>();
        // With gravity off, the parked body stays at −500 instead of falling; angularDrag 10 damps
        // its spin.
        rb.useGravity = false;
        rb.angularDrag = 10f;
        go.AddComponent<LegAnimator>().enabled = false;
        // The renderer sits on a Body child, so the animal's own object holds collider, rigidbody
        // and behaviours while its look is switched separately.
        Obj("Body", go, 0, -500, 0).AddComponent<Renderer>().enabled = false;
        return go;
    }

    static void Pools(GameObject tagPrefab)
    {
        AnimalPool animals = Obj("AnimalPool").AddComponent<AnimalPool>();
        animals.sheeppool = new GameObject[4];
        for (int i = 0; i < animals.sheeppool.Length; i++)
        {
            // Names count from 1, Loco_Sheep1 to Loco_Sheep4. A sheep's body radius is 0.8 against
            // 1 for a wolf.
            GameObject sheep = animals.sheeppool[i] = Animal("Loco_Sheep" + (i + 1), animals.gameObject, 0.8f);
            SheepBehavior behavior = sheep.AddComponent<SheepBehavior>();
            // The behaviour starts disabled like the other parked components, and it holds the
            // AnimalTag prefab.
            behavior.enabled = false;
            behavior.theTag = tagPrefab;
            sheep.AddComponent<StatusSheep>();
            // Two trigger children follow: a 10-unit CheckWolfRange sphere, and a 1-unit GotBeat
            // sphere whose RootObject points back at the sheep.
            GameObject range = Obj("SHEEP_CheckWolfRange", sheep, 0, -500, 0);
            range.AddComponent<CheckWolfRange>();
            SphereCollider rangeSphere = range.AddComponent<SphereCollider>();
            rangeSphere.isTrigger = true;
            rangeSphere.radius = 10f;
            GameObject beat = Obj("GotBeat", sheep, 0, -500, 0);
            beat.AddComponent<GotBeat>().RootObject = sheep;
            SphereCollider beatSphere = beat.AddComponent<SphereCollider>();
            beatSphere.isTrigger = true;
            beatSphere.radius = 1f;
        }
        animals.wolvespool = new GameObject[8];
        for (int i = 0; i < animals.wolvespool.Length; i++)
        {
            GameObject wolf = animals.wolvespool[i] = Animal("Loco_WOLF" + (i + 1), animals.gameObject, 1f);
            WolfBehavior behavior = wolf.AddComponent<WolfBehavior>();
            behavior.enabled = false;
            behavior.theTag = tagPrefab;
            // Wolves get no trigger children; Status keeps their hit points, 100 by default.
            wolf.AddComponent<Status>();
        }

        BulletPool bullets = Obj("BulletPool").AddComponent<BulletPool>();
        bullets.bulletpool = new GameObject[3];
        for (int i = 0; i < bullets.bulletpool.Length; i++)
        {
            // Unlike animals, bullets are parked by deactivating them. Each has a gravity-free
            // rigidbody, a 0.05-radius collider and BulletCount.
            GameObject bullet = bullets.bulletpool[i] = Hidden(Obj("Bullet" + (i + 1), bullets.gameObject));
            bullet.AddComponent<Rigidbody>().useGravity = false;
            bullet.AddComponent<SphereCollider>().radius = 0.05f;
            bullet.AddComponent<BulletCount>();
        }
        // The three hit-ground objects and the spark are bare hidden objects with no components.
        bullets.HitGroundpool = new GameObject[3];
        for (int i = 0; i < bullets.HitGroundpool.Length; i++)
            bullets.HitGroundpool[i] = Hidden(Obj("HitGround" + (i + 1), bullets.gameObject));
        bullets.sparkbullet = Hidden(Obj("sparkbullet", bullets.gameObject));
    }

    /// <summary>A level's area around its sheep spawn point (cx, 0, 0), its gun position offset
    /// by (gx, gy, gz); wolves come from the north and their routes circle the sheep.</summary>
    static GameObject LevelObject(string name, float cx, float gx, float gy, float gz, GameObject player, gunMarker marker, GameObject markPrefab)
    {
        // The whole area starts hidden. The managers and points made below are its children,
        // placed at world positions derived from cx.
        GameObject level = Hidden(Obj(name, null, cx, 0, 0));
        LevelManager levelManager = level.AddComponent<LevelManager>();
        SheepManager sheep = Obj("SheepManager", level, cx, 0, 0).AddComponent<SheepManager>();
        WolvesManager wolves = Obj("WolvesManager", level, cx, 0, 0).AddComponent<WolvesManager>();
        levelManager.sheepManager = sheep;
        levelManager.wolvesManager = wolves;
        levelManager.player = player.transform;
        // For WolfLevel, cx = 300 and the offset (30, 12, −40) put gunPos at (330, 12, −40).
        levelManager.gunPos = Obj("gunPos", level, cx + gx, gy, gz).transform;

        sheep.levelManager = levelManager;
        sheep.RootSheep = Obj("RootSheep", null, cx, 0, 0).transform; // outside the level: its sheep stay active when the level is switched off
        sheep.spawnPoint = Obj("SheepSpawnPoint", level, cx, 0, 0).transform;
        // Sheep start at (cx, 0, 4). Route A runs on the west at x = cx − 6 and route B on the
        // east at x = cx + 6, each from z = 6 to z = −6; these points are plain transforms with no
        // trigger.
        sheep.wayPointStart = Obj("SheepWayStart", level, cx, 0, 4).transform;
        sheep.wayPointsListA = new[] { Obj("SheepWayA1", level, cx - 6, 0, 6).transform, Obj("SheepWayA2", level, cx - 6, 0, -6).transform };
        sheep.wayPointsListB = new[] { Obj("SheepWayB1", level, cx + 6, 0, 6).transform, Obj("SheepWayB2", level, cx + 6, 0, -6).transform };
        // One map root, map camera and marker prefab serve both managers in all six areas.
        sheep.theMapRoot = wolves.theMapRoot = marker.mapRoot.transform;
        sheep.theMapCamera = wolves.theMapCamera = marker.mapCamera.GetComponent<Camera>();
        sheep.theMark = wolves.theMark = markPrefab;

        wolves.levelManager = levelManager;
        // RootWolves also has no parent, so hiding the level does not hide what is placed under
        // it.
        wolves.RootWolves = Obj("RootWolves", null, cx, 0, 0).transform;
        // The spawns at (cx − 30, 0, 70) and (cx + 30, 0, 70) lie 35 units north of the wolves'
        // start point at z = 35.
        wolves.spawnPoints = new[] { Obj("WolfSpawn1", level, cx - 30, 0, 70).transform, Obj("WolfSpawn2", level, cx + 30, 0, 70).transform };
        wolves.wayPointStart = WayPoint("WolfWayStart", level, cx, 35);
        // Route A runs down the west side from (cx − 20, 15) to (cx − 20, −15), then crosses south
        // to (cx + 20, −15); route B mirrors it from the east. A2 and B3 sit on the same spot, as
        // do A3 and B2, so those pairs of triggers coincide.
        wolves.wayPointsListA = new[] { WayPoint("WolfWayA1", level, cx - 20, 15), WayPoint("WolfWayA2", level, cx - 20, -15), WayPoint("WolfWayA3", level, cx + 20, -15) };
        wolves.wayPointsListB = new[] { WayPoint("WolfWayB1", level, cx + 20, 15), WayPoint("WolfWayB2", level, cx + 20, -15), WayPoint("WolfWayB3", level, cx - 20, -15) };
        return level;
    }

    /// <summary>
    /// Unlike the sheep's points, each wolf waypoint carries wayPoint and an 8-unit trigger sphere.
    /// </summary>
    static Transform WayPoint(string name, GameObject level, float x, float z)
    {
        GameObject go = Obj(name, level, x, 0, z);
        go.AddComponent<wayPoint>();
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = 8f;
        return go.transform;
    }

    static void Menus()
    {
        // Each menu is a hidden child of AllMenuController's object, and its texts are also stored
        // in MenuResource. HUDInfo and HUDControl are not hidden, so they show when the level
        // loads.
        MenuResource res = Obj("MenuResource").AddComponent<MenuResource>();
        AllMenuController all = Obj("AllMenuController").AddComponent<AllMenuController>();
        GameObject ui = all.gameObject;

        all.practice = Hidden(Obj("MenuPractice", ui));
        MenuPractice practice = all.practice.AddComponent<MenuPractice>();
        // The inner assignment stores the label in MenuResource; MenuPractice keeps only its
        // GameObject.
        practice.Label_GameBackMain = (res.PractiseLabelBackMainMenu = Label("Label_GameBackMain", all.practice, "Back to the main menu?")).gameObject;
        practice.Label_GameEnd = (res.PractiseLabelEndOfPractise = Label("Label_GameEnd", all.practice, "End of practice")).gameObject;
        practice.ButtonYes = Button("ButtonYes", all.practice, "YES");
        practice.ButtonNo = Button("ButtonNo", all.practice, "NO");
        practice.ButtonMainMenu = Button("ButtonMainMenu", all.practice, "MAIN MENU");
        practice.ButtonRateMe = Button("ButtonRateMe", all.practice, "RATE ME", false);

        all.levelfree = Hidden(Obj("MenuLevelFree", ui));
        all.levelfree.AddComponent<MenuLevelFree>().ButtonRateMe = Button("ButtonRateMe", all.levelfree, "RATE ME", false);
        res.FreeMissionGameEnd = Label("FreeMissionGameEnd", all.levelfree, "END OF THE FREE LEVELS");
        res.FreeMissionFreeVersionInfo = Label("FreeMissionFreeVersionInfo", all.levelfree, "Upgrade to play more levels.");
        res.FreeMissionButtonUpgradeToPro = Label("FreeMissionButtonUpgradeToPro", all.levelfree, "UPGRADE");
        res.FreeMissionButtonMainMenu = Label("FreeMissionButtonMainMenu", all.levelfree, "MAIN MENU");

        all.level = Hidden(Obj("MenuLevel", ui));
        MenuLevel level = all.level.AddComponent<MenuLevel>();
        // The pause, over and end headings are made with Button, so each starts hidden and can be
        // shown alone inside the menu.
        level.Label_GamePause = Button("Label_GamePause", all.level, "PAUSE");
        level.Label_GameOver = Button("Label_GameOver", all.level, "LEVEL OVER");
        level.Label_GameEnd = Button("Label_GameEnd", all.level, "LEVEL END");
        level.ButtonContinue = Button("ButtonContinue", all.level, "CONTINUE");
        level.ButtonMainMenu = Button("ButtonMainMenu", all.level, "MAIN MENU");
        level.ButtonMainMenuEndGame = Button("ButtonMainMenuEndGame", all.level, "MAIN MENU");
        level.ButtonNewGame = Button("ButtonNewGame", all.level, "NEW GAME");
        level.LabelLevel = Label("LabelLevel", all.level, "");
        level.LabelTimeTaken = Label("LabelTimeTaken", all.level, "");
        level.LabelDifficulty = Label("LabelDifficulty", all.level, "");

        all.endless = Hidden(Obj("MenuEndless", ui));
        MenuEndless endless = all.endless.AddComponent<MenuEndless>();
        GameObject e = all.endless;
        endless.Label_GamePause = Button("Label_GamePause", e, "PAUSE");
        endless.Label_GameOver = Button("Label_GameOver", e, "GAME OVER");
        endless.ButtonContinue = Button("ButtonContinue", e, "CONTINUE");
        endless.ButtonMainMenu = Button("ButtonMainMenu", e, "MAIN MENU");
        endless.ButtonNew = Button("ButtonNew", e, "NEW");
        endless.ButtonReport = Button("ButtonReport", e, "REPORT");
        endless.labelWolvesKilled = Label("labelWolvesKilled", e, "");
        endless.labelSheepLost = Label("labelSheepLost", e, "");
        endless.labelShots = Label("labelShots", e, "");
        endless.labelHits = Label("labelHits", e, "");
        endless.labelTimeTanken = Label("labelTimeTanken", e, "");
        endless.labelWolvesKilledTotal = Label("labelWolvesKilledTotal", e, "");
        endless.labelSheepLostTotal = Label("labelSheepLostTotal", e, "");
        endless.labelShotsTotal = Label("labelShotsTotal", e, "");
        endless.labelHitsTotal = Label("labelHitsTotal", e, "");
        endless.labelTimeTankenTotal = Label("labelTimeTankenTotal", e, "");
        endless.labelDifficulty = Label("labelDifficulty", e, "");

        all.config = Hidden(Obj("WInConfig", ui));
        WInConfig config = all.config.AddComponent<WInConfig>();
        config.Title = Label("Title", all.config, "SETTINGS");
        config.TouchSpeed = Label("TouchSpeed", all.config, "TOUCH SPEED");
        // No onDragFinished is set here, so the slide command only changes the value unless a
        // script sets one.
        config.sliderTouchSpeed = Obj("sliderTouchSpeed", all.config).AddComponent<UISlider>();
        config.toggleActionCamera = Obj("toggleActionCamera", all.config).AddComponent<UIToggle>();
        config.toggleHitEffects = Obj("toggleHitEffects", all.config).AddComponent<UIToggle>();
        // UIToggle has no change event of its own, so these entries are the only way the toggle
        // command reaches WInConfig's handlers.
        ToggleHandlers[config.toggleActionCamera] = config.OnClickActionCamera;
        ToggleHandlers[config.toggleHitEffects] = config.OnClickHitEffects;

        all.LevelWaveInfo = Hidden(Obj("ShowLevelWaveInfo", ui));
        all.LevelWaveInfo.AddComponent<ShowLevelWaveInfo>().theLabel = Label("theLabel", all.LevelWaveInfo, "");

        OnScreenInfo info = Obj("OnScreenInfo", ui).AddComponent<OnScreenInfo>();
        // The same object becomes OnScreenInfo's panel and AllMenuController's HUDInfo.
        info.OnScreenInfoObject = all.HUDInfo = Obj("OnScreenInfoObject", info.gameObject);
        info.LabelWolvesKilled = Label("LabelWolvesKilled", info.OnScreenInfoObject, "0");
        info.LabelSheepLiving = Label("LabelSheepLiving", info.OnScreenInfoObject, "0");
        info.LabelTimeUsing = Label("LabelTimeUsing", info.OnScreenInfoObject, "");
        info.LabelLevel = Label("LabelLevel", info.OnScreenInfoObject, "");

        all.HUDControl = Obj("HUDControl", ui);
        // EasyButton raises its events with the object's name, so these names are what the button
        // handlers receive.
        foreach (string button in new[] { "BTFire", "BTZoomIn", "BTZoomOut", "BTHoldBreath", "BTAutoAim", "BTPause", "BTConfig" })
            Obj(button, all.HUDControl).AddComponent<EasyButton>();
        // transform.Find searches direct children by name. If BTAutoAim were left out of the list
        // above, it would return null and .gameObject would throw.
        all.ButtonAutoAim = all.HUDControl.transform.Find("BTAutoAim").gameObject;
    }
}
