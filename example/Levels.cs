/*
 * Turns three level indices into builders that create the game's objects directly. Register hands
 * indices 0, 1 and 2 to Host with BuildMovie, BuildSplash and BuildGame. Small helpers make named
 * objects under a parent, clickable buttons with a BoxCollider and UIButton, labels, sphere
 * colliders, rows spaced 100 units apart and tube prefabs. BuildGame puts the game's scripts on
 * one root, then creates the path, player, prefabs, gate and UI, and assigns each new object to
 * the public fields of those scripts; several objects and arrays are handed to more than one
 * script. PathRadius and TubeRadius place the waypoints on a circle and offset the runner, camera
 * and prefab triggers from the player's position.
 */
using UnityEngine;

/// <summary>
/// Builds the game's three levels in code, as Unity loaded them from scenes: each script on its
/// object with its public fields wired. Art is a blank placeholder: plain objects, blank clips.
/// </summary>
public static class Levels
{
    /// <summary>Radius of the closed path, of the tube around it, and its number of waypoints.</summary>
    public const float PathRadius = 2000, TubeRadius = 100;
    public const int WayPoints = 20;

    /// <summary>
    /// Program.Main calls this before Host.Load(0), so all three builders are registered under
    /// indices 0 to 2 before any level is loaded.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, BuildMovie);
        Host.Register(1, BuildSplash);
        Host.Register(2, BuildGame);
    }

    /// <summary>
    /// The parent is set before SetActive, so an object made with active false under an active
    /// parent is inactive itself. A null parent leaves it a root, which Program.Find reaches
    /// through Host.Roots.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The BoxCollider is what makes the object clickable from standard input: Program's click
    /// command refuses a target with no enabled collider. The UIButton is fetched again by
    /// GetComponent where a script needs it, as for the item bar.
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>();
        return go;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UILabel>();
    }

    /// <summary>
    /// Adds script T to a new active button and returns the script rather than the object; callers
    /// reach the object through gameObject, as with the menu and replay buttons.
    /// </summary>
    static T Button<T>(string name, GameObject parent) where T : Component, new()
    {
        return Button(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Trigger true is used for pickups, the path cube and the gate; false for the solid spheres on
    /// the player and the runner.
    /// </summary>
    static SphereCollider Sphere(GameObject go, float radius, bool trigger)
    {
        SphereCollider c = go.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>A prefab whose child sits at the tube's radius with the given script and a trigger.</summary>
    static GameObject TubePrefab<T>(string name, GameObject holder) where T : Component, new()
    {
        // The root stays at the holder's origin and the child is raised TubeRadius, 100 units, on
        // local y, mirroring the runner's -TubeRadius offset under the player; the child's trigger
        // has radius 6.
        GameObject root = Obj(name, holder);
        GameObject child = Obj(name + "Trigger", root);
        child.transform.localPosition = new Vector3(0, TubeRadius, 0);
        child.AddComponent<T>();
        Sphere(child, 6, true);
        return root;
    }

    /// <summary>
    /// Each element is named by its index, so Program.Find reaches the fourth item button of the
    /// run bar as UI/Run/Items/3. Element i sits at local x = 100 * i, so a row of six spans x 0 to
    /// 500. With buttons true each element also gets a BoxCollider and UIButton.
    /// </summary>
    static GameObject[] Row(GameObject parent, int count, bool buttons)
    {
        var row = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            row[i] = buttons ? Button(i.ToString(), parent) : Obj(i.ToString(), parent);
            row[i].transform.localPosition = new Vector3(i * 100, 0, 0);
        }
        return row;
    }

    /// <summary>
    /// One label, all with the same name, under each row element; labels[i] belongs to row[i], and
    /// an empty row gives an empty array.
    /// </summary>
    static UILabel[] Labels(GameObject[] row, string name)
    {
        var labels = new UILabel[row.Length];
        for (int i = 0; i < row.Length; i++) labels[i] = Label(name, row[i]);
        return labels;
    }

    static void BuildMovie()
    {
        // Level 0: two roots, each with one script and no children.
        Obj("Movie").AddComponent<PlayMovieBegin>();
        Obj("EndDate").AddComponent<EndDateControl>();
    }

    static void BuildSplash()
    {
        // Loading and Tip start inactive; Count lives under Tip and so stays hidden until Tip is
        // activated, while PressX sits directly on the active splash root.
        GameObject splash = Obj("Splash");
        controllerOne one = splash.AddComponent<controllerOne>();
        one.canApress = true;
        one.loadingInfo = Obj("Loading", splash, false);
        one.shoubingInfo = Obj("Tip", splash, false);
        one.countLabel = Label("Count", one.shoubingInfo);
        one.alabelnow = Label("PressX", splash);
    }

    static void BuildGame()
    {
        // The game's state and data scripts, on one object that stays active.
        GameObject game = Obj("Game");
        // Every game script sits on this single root; the locals kept here are those whose public
        // fields are filled further down, once the objects they point at exist.
        GameStateControl state = game.AddComponent<GameStateControl>();
        FenshuData fenshu = game.AddComponent<FenshuData>();
        DataCost cost = game.AddComponent<DataCost>();
        game.AddComponent<DaojuDate>();
        game.AddComponent<ChuiZiDate>();
        game.AddComponent<ZhuangTaiDate>();
        game.AddComponent<ChengJiuDate>();
        game.AddComponent<JiNengDate>();
        game.AddComponent<ShijiDate>();
        TaskControl task = game.AddComponent<TaskControl>();
        JiNengShow jineng = game.AddComponent<JiNengShow>();
        game.AddComponent<InputControl>();
        PathControl path = game.AddComponent<PathControl>();
        ObstaclIns obstacles = game.AddComponent<ObstaclIns>();
        ChangJingControl changjing = game.AddComponent<ChangJingControl>();
        RunCameraControl runCamera = game.AddComponent<RunCameraControl>();
        GameOverData over = game.AddComponent<GameOverData>();
        AllButtonshowHide menuPanels = game.AddComponent<AllButtonshowHide>();
        SoundControl sound = game.AddComponent<SoundControl>();
        ChangeSround sround = game.AddComponent<ChangeSround>();
        RunPoolingSystem pool = game.AddComponent<RunPoolingSystem>();

        // Two AudioSources on their own child objects, one per field; Program's show names the
        // clip of a looping source that is playing.
        sound.musicSource = Obj("Music", game).AddComponent<AudioSource>();
        sound.effectSource = Obj("Sound", game).AddComponent<AudioSource>();
        sound.shijieClips = new AudioClip[6];
        sround.allSround = new GameObject[6];
        // Six blank clips and six scenery roots, both indexed 0 to 5; only Shijie0 starts active,
        // and ChangeSround.ChangeAllSround later sets each root active exactly when its index
        // equals the world number it is given.
        for (int i = 0; i < 6; i++)
        {
            sound.shijieClips[i] = new AudioClip { name = "shijie" + i };
            sround.allSround[i] = Obj("Shijie" + i, null, i == 0);
        }
        sound.beginClip = new AudioClip { name = "begin" };
        sound.shangdianClip = new AudioClip { name = "shangdian" };
        sound.douziClip = new AudioClip { name = "douzi" };
        sound.zuanshiClip = new AudioClip { name = "zuanshi" };

        // The closed path, and the mover that carries the runner round it inside the tube.
        GameObject wayManager = Obj("Path");
        wayManager.tag = "wayManager";
        SWS.PathManager pathManager = wayManager.AddComponent<SWS.PathManager>();
        pathManager.waypoints = new Transform[WayPoints];
        for (int i = 0; i < WayPoints; i++)
        {
            // Waypoints are spaced evenly on a circle of PathRadius in the XZ plane, 18 degrees
            // apart: i = 0 gives (2000, 0, 0) and i = 5 gives angle pi/2 and (0, 0, 2000), up to
            // float rounding.
            float angle = 2 * System.MathF.PI * i / WayPoints;
            pathManager.waypoints[i] = Obj(i.ToString(), wayManager).transform;
            pathManager.waypoints[i].position = new Vector3(PathRadius * System.MathF.Cos(angle), 0, PathRadius * System.MathF.Sin(angle));
        }
        GameObject player = Obj("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Sphere(player, 1, false);
        // The mover gets the manager that holds the twenty waypoints, not the waypoint array
        // itself.
        SWS.splineMove mover = player.AddComponent<SWS.splineMove>();
        mover.pathContainer = pathManager;
        mover.speed = 360;
        // The player starts at waypoint 0 turned toward waypoint 1, so its forward follows the
        // circle: from (2000, 0, 0) toward about (1902.1, 0, 618.0), mostly along +z.
        player.transform.position = pathManager.waypoints[0].position;
        player.transform.rotation = Quaternion.LookRotation(pathManager.waypoints[1].position - pathManager.waypoints[0].position);
        // The runner is a child and moves with the player; its PlayerRun tag is what Program's
        // show looks up to print the runner's position.
        GameObject runner = Obj("Runner", player);
        runner.tag = "PlayerRun";
        runner.AddComponent<Rigidbody>();
        Sphere(runner, 5, false);
        // TubeRadius below the player in its local frame; the runner model gets the same offset so
        // that model and collider coincide.
        runner.transform.localPosition = new Vector3(0, -TubeRadius, 0);
        GameObject runnerModel = Obj("RunnerModel", player);
        runnerModel.transform.localPosition = new Vector3(0, -TubeRadius, 0);
        GameObject pet = Obj("Pet", player, false);
        // Inactive at first; local (0, -90, 5) puts it 10 units above the runner's offset and 5
        // ahead.
        pet.transform.localPosition = new Vector3(0, -TubeRadius + 10, 5);
        GameObject mainCamera = Obj("MainCamera", player);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        // Local (0, -90, -40): 10 units above the runner's offset and 40 behind along the player's
        // forward.
        mainCamera.transform.localPosition = new Vector3(0, -TubeRadius + 10, -40);
        // PathControl gets both the moving player and the offset runner; RunCameraControl gets the
        // camera, the runner model and the pet.
        path.moveObj = player;
        path.runner = runner;
        jineng.player = player;
        runCamera.cameraRun = mainCamera;
        runCamera.runerPlayer = runnerModel;
        runCamera.playerFly = pet;
        runCamera.shaders = new Shader();

        // Prefabs under one inactive holder, so that only their copies run.
        GameObject holder = Obj("Prefabs", null, false);
        // The path cube carries the pathpoint tag and a radius 10 trigger, and ObstaclIns keeps it
        // as the object to copy.
        GameObject objCube = Obj("objCube", holder);
        objCube.tag = "pathpoint";
        objCube.AddComponent<TrggerControlEnter>();
        Sphere(objCube, 10, true);
        obstacles.objCube = objCube;
        // Six pool entries, each holding a one-item array with its own Teng prefab whose trigger
        // child carries GameOverControl.
        pool.inObjsShuZu = new InsObjElement[6];
        for (int i = 0; i < 6; i++)
        {
            pool.inObjsShuZu[i] = new InsObjElement { insObjs = new[] { TubePrefab<GameOverControl>("Teng" + i, holder) } };
        }
        // Three pickup prefabs, each with its script on the raised trigger child.
        pool.xianDouObj = TubePrefab<XianDouPlus>("XianDou", holder);
        pool.xiandouShuangBeiObj = TubePrefab<XianDouShouBeiPlus>("XianDouShuangBei", holder);
        pool.zuanshiObj = TubePrefab<ZuanShiPlus>("ZuanShi", holder);

        // The gate to the next world, parked at the origin, off the path.
        GameObject gate = Obj("Gate");
        // The script and its radius 10 trigger are on the Change child, while ObstaclIns keeps the
        // Gate parent, so moving the parent carries the trigger with it.
        GameObject gateTrigger = Obj("Change", gate);
        ChangjingChange change = gateTrigger.AddComponent<ChangjingChange>();
        Sphere(gateTrigger, 10, true);
        obstacles.gateObj = gate;
        changjing.effectObj = Obj("Effect");
        changjing.effectParticleObj = Obj("Particle");
        changjing.effectParticle = changjing.effectParticleObj.AddComponent<ParticleSystem>();
        changjing.effectColor = new Color[6];
        // The colours fade from green to red across the six worlds: i = 0 gives (0, 1, 0.5, 1), i
        // = 2 gives (0.4, 0.6, 0.5, 1) and i = 5 gives (1, 0, 0.5, 1).
        for (int i = 0; i < 6; i++) changjing.effectColor[i] = new Color(i / 5f, 1 - i / 5f, 0.5f, 1);
        // Zero-length arrays rather than null.
        changjing.allmats = new Material[0];
        changjing.allmatsHoloType = new Material[0];
        changjing.partiMat = new Material();
        // An inactive root, not under the UI, handed to TaskControl.
        task.pointThing = Obj("PointThing", null, false);

        // The UI.
        GameObject ui = Obj("UI");
        GameObject menu = Obj("Menu", ui);
        UIBeginButton begin = Button<UIBeginButton>("Begin", menu);
        ShangdianButtonControl shopButton = Button<ShangdianButtonControl>("Shop", menu);
        ChouJiangButton lotteryButton = Button<ChouJiangButton>("Lottery", menu);
        SheZhiButtonControl settingsButton = Button<SheZhiButtonControl>("Settings", menu);
        JuQingButton storyButton = Button<JuQingButton>("Story", menu);
        Button<FanhuBegi>("Back", menu);
        cost.xiandouShowGUI = Label("Beans", menu);
        cost.zuanshiShowGUI = Label("Diamonds", menu);
        // The whole Menu object, with all its buttons and counters, is given as one field.
        menuPanels.beginButton = menu;

        // One inactive Pause button object is shared: the state control, the begin button, the
        // choose panel, the revive control and replay all receive this same object.
        GameObject pause = Button("Pause", ui, false);
        GUIPause guiPause = pause.AddComponent<GUIPause>();
        state.zanting = pause;
        begin.pauseButton = pause;

        // The Tilt and Touch choice starts hidden and is handed to the begin button.
        GameObject choose = Obj("Choose", ui, false);
        BeginChooseButton chooseButton = choose.AddComponent<BeginChooseButton>();
        chooseButton.title = Button("Tilt", choose);
        chooseButton.touch = Button("Touch", choose);
        chooseButton.pauseButton = pause;
        begin.touchChoose = choose;

        // The run's HUD, with the item bar and the timers of items in use.
        GameObject run = Obj("Run", ui, false);
        fenshu.fenshuUI = Label("Score", run);
        fenshu.mishuUI = Label("Distance", run);
        cost.xianDouShow_UI = Label("Beans", run);
        // The run HUD itself is given to ChangJingControl along with its progress slider.
        changjing.progressBar = Obj("Progress", run).AddComponent<UISlider>();
        changjing.changjingGUI = run;
        GameObject items = Obj("Items", run);
        UIJinengShow itemBar = items.AddComponent<UIJinengShow>();
        // Six item buttons, each with a Count label of the same index.
        itemBar.buttons = Row(items, 6, true);
        itemBar.labels = Labels(itemBar.buttons, "Count");
        itemBar.uibuttons = new UIButton[6];
        for (int i = 0; i < 6; i++)
        {
            // Each entry is the UIButton that Button added, so uibuttons[i] and buttons[i] are the
            // same element.
            itemBar.uibuttons[i] = itemBar.buttons[i].GetComponent<UIButton>();
            itemBar.buttons[i].AddComponent<Renderer>();
        }
        // A second row of six plain objects under Timers, each with a Seconds label, indexed 0 to
        // 5 like the item buttons.
        itemBar.jinnengShowButtons = Row(Obj("Timers", run), 6, false);
        itemBar.jinengShowTime = Labels(itemBar.jinnengShowButtons, "Seconds");
        // ChangJingControl shares the Items object and the very same button array as the item bar.
        changjing.daojuChooseButtons = items;
        changjing.daojuButtons = itemBar.buttons;
        // The flash sprite lives under the UI, inactive, but belongs to the gate's
        // ChangjingChange.
        change.flashObj = Obj("Flash", ui, false).AddComponent<UISprite>();

        GameObject pausePanel = Obj("PausePanel", ui, false);
        ContainuButton containu = pausePanel.AddComponent<ContainuButton>();
        containu.continueButton = Button("Continue", pausePanel);
        containu.fanhuiButton = Button("Back", pausePanel);
        // The GUIPause on the Pause button is given the pause panel, whose Continue and Back
        // buttons the controller also receives.
        guiPause.pauseButton = pausePanel;

        // The shop, whose tabs show one section at a time, the items first.
        GameObject shop = Obj("Shop", ui, false);
        TabControl tabs = shop.AddComponent<TabControl>();
        // Six tab buttons named 0 to 5; each gets a ShopTab once the sections exist.
        tabs.tabButtons = Row(Obj("Tabs", shop), 6, true);
        // Kept in a local so the controller's shop list can end with it.
        GameObject shopBack = Button("Back", shop);
        shopBack.AddComponent<FanHuiButton>();
        menuPanels.allGUI = shop;

        GameObject itemShop = Obj("Items", shop);
        // The panel and scroll view are kept for the controller, which gets this scroll view and
        // this panel.
        UIPanel itemPanel = itemShop.AddComponent<UIPanel>();
        UIScrollView itemScroll = itemShop.AddComponent<UIScrollView>();
        DaojuDataNumControl itemBuy = itemShop.AddComponent<DaojuDataNumControl>();
        itemBuy.buttons = Row(itemShop, 6, true);
        itemBuy.uilabels = Labels(itemBuy.buttons, "Count");

        GameObject packs = Obj("Packs", shop);
        JinBiButtonControl packButtons = packs.AddComponent<JinBiButtonControl>();
        // Twelve buttons named 0 to 11 in one row; Array.Copy splits them, 0 to 5 into
        // zuanshiButtons and 6 to 11 into jinbiButtons, while the controller gets all twelve.
        GameObject[] packList = Row(packs, 12, true);
        packButtons.zuanshiButtons = new GameObject[6];
        packButtons.jinbiButtons = new GameObject[6];
        System.Array.Copy(packList, 0, packButtons.zuanshiButtons, 0, 6);
        System.Array.Copy(packList, 6, packButtons.jinbiButtons, 0, 6);

        GameObject skills = Obj("Skills", shop);
        UIPanel skillPanel = skills.AddComponent<UIPanel>();
        UIScrollView skillScroll = skills.AddComponent<UIScrollView>();
        JinengButtonControl skillBuy = skills.AddComponent<JinengButtonControl>();
        skillBuy.guiButtons = new ThisButtonElement[4];
        var skillList = new GameObject[4];
        // Each of the four cards holds a button named by its index, ten Level sprites, Info and
        // Cost labels and a Done object; the chained assignment stores the same button in the
        // element and in skillList, which goes to the controller.
        for (int i = 0; i < 4; i++)
        {
            GameObject card = Obj("Skill" + i, skills);
            var element = new ThisButtonElement();
            element.button = skillList[i] = Button(i.ToString(), card);
            element.showSprites = new UISprite[10];
            for (int j = 0; j < 10; j++) element.showSprites[j] = Obj("Level" + j, card).AddComponent<UISprite>();
            element.infoXianDou = Label("Info", card);
            element.costXianDou = Label("Cost", card);
            element.duihao = Obj("Done", card);
            skillBuy.guiButtons[i] = element;
        }

        GameObject worlds = Obj("Worlds", shop);
        ShijiButtonCrol worldBuy = worlds.AddComponent<ShijiButtonCrol>();
        worldBuy.shijieButtons = new GameObject[5];
        worldBuy.uilables = new UILabel[5];
        worldBuy.uiSprites = new UISprite[5];
        for (int i = 0; i < 5; i++)
        {
            // Cards are named World1 to World5, one above their index, while their buttons are
            // named 0 to 4; each card sprite starts gray.
            GameObject card = Obj("World" + (i + 1), worlds);
            worldBuy.uiSprites[i] = card.AddComponent<UISprite>();
            worldBuy.uiSprites[i].color = Color.gray;
            worldBuy.shijieButtons[i] = Button(i.ToString(), card);
            worldBuy.uilables[i] = Label("Cost", card);
        }

        GameObject status = Obj("Status", shop);
        // Ten plain rows, each with a Value label; only the labels are kept.
        status.AddComponent<ZhuangTaiButtonControl>().uilablesZhuangTai = Labels(Row(status, 10, false), "Value");

        GameObject achievements = Obj("Achievements", shop);
        achievements.AddComponent<UIPanel>();
        UIScrollView achievementScroll = achievements.AddComponent<UIScrollView>();
        ChengJiuGUIShow achievementShow = achievements.AddComponent<ChengJiuGUIShow>();
        // Sixteen rows, each with a Text label and an inactive Won marker of the same index.
        GameObject[] achievementRows = Row(achievements, 16, false);
        achievementShow.uilables = Labels(achievementRows, "Text");
        achievementShow.iconOfWoner = new GameObject[16];
        for (int i = 0; i < 16; i++) achievementShow.iconOfWoner[i] = Obj("Won", achievementRows[i], false);
        // This order is the tab order: tab i shows sections[i], so tab 0 is items and tab 5
        // achievements. Only the items section starts active, the state a click on tab 0 would
        // leave. The same array object also goes to the revive control, the lottery and the
        // controller.
        GameObject[] sections = { itemShop, packs, skills, worlds, status, achievements };
        for (int i = 0; i < 6; i++)
        {
            ShopTab tab = tabs.tabButtons[i].AddComponent<ShopTab>();
            tab.sections = sections;
            tab.index = i;
            sections[i].SetActive(i == 0);
        }

        // The notice that beans or diamonds are short.
        GameObject notEnough = Obj("NotEnough", ui, false);
        NotEnouthXianDouShow notice = notEnough.AddComponent<NotEnouthXianDouShow>();
        notice.button = Button("Buy", notEnough);
        // The notice gets the packs section and the whole shop, besides its Buy button.
        notice.jinbi = packs;
        notice.guipanel = shop;
        Button<FanHuiButton>("Back", notEnough);
        cost.infoNotEnoughXianDou = notEnough;

        // The revive object with its countdown, and the end screen.
        GameObject revive = Button("Revive", ui, false);
        FuHuoButtonControl fuhuo = revive.AddComponent<FuHuoButtonControl>();
        fuhuo.guixiandouInfo = notEnough;
        fuhuo.shangDianObjs = sections;
        fuhuo.zanting = pause;
        over.guiFuhuoObj = revive;
        over.fuhuoSlider = Obj("Countdown", revive).AddComponent<UISlider>();
        over.runGUI = run;

        GameObject overScreen = Obj("Over", ui, false);
        fenshu.overFenshuUI = Label("Score", overScreen);
        fenshu.overMishuUI = Label("Distance", overScreen);
        fenshu.overBeiShuUI = Label("Multiplier", overScreen);
        cost.overXianDouUI = Label("Beans", overScreen);
        cost.overZuanShiUI = Label("Diamonds", overScreen);
        // The five end-screen labels in the order score, distance, multiplier, beans, diamonds.
        over.showEffectSprite = new[] { fenshu.overFenshuUI.gameObject, fenshu.overMishuUI.gameObject, fenshu.overBeiShuUI.gameObject, cost.overXianDouUI.gameObject, cost.overZuanShiUI.gameObject };
        over.guiOverObj = overScreen;
        state.wonObj = Obj("Won", overScreen, false);
        state.loseObj = Obj("Lose", overScreen, false);
        ButtonRePlay replay = Button<ButtonRePlay>("Replay", overScreen);
        replay.pauseButton = pause;
        replay.runGUI = run;
        // Index 0 is Replay, 1 Menu, 2 Lottery, 3 WeiBo and 4 WeiXin; the scripts of 1 to 4 are
        // added by index just below, and the controller gets the whole array.
        GameObject[] overButtons = { replay.gameObject, Button("Menu", overScreen), Button("Lottery", overScreen), Button("WeiBo", overScreen), Button("WeiXin", overScreen) };
        overButtons[1].AddComponent<FanhuiButton>();
        overButtons[2].AddComponent<ChouJiangButton>();
        overButtons[3].AddComponent<WeiBo>();
        overButtons[4].AddComponent<WeiXin>();

        // The golden-egg lottery.
        GameObject lottery = Obj("Lottery", ui, false);
        UIChouJiangButtonControl chouJiang = lottery.AddComponent<UIChouJiangButtonControl>();
        // Four rows of three, one element per egg: egg buttons, broken eggs, prizes and hammers.
        chouJiang.jinDanButtons = Row(Obj("Eggs", lottery), 3, true);
        chouJiang.zakaiJinDan = Row(Obj("Broken", lottery), 3, false);
        chouJiang.daojus = Row(Obj("Prizes", lottery), 3, false);
        // The prize labels are not stored in a field; they are reached only through the hierarchy,
        // as UI/Lottery/Prizes/0/Text.
        Labels(chouJiang.daojus, "Text");
        chouJiang.chuiziAnim = Row(Obj("Hammers", lottery), 3, false);
        // Chained assignments, so both fields of each pair hold the same button.
        chouJiang.goumaiXianDou = chouJiang.buttonXiandou = Button("BuyWithBeans", lottery);
        chouJiang.goumaiZuanshi = chouJiang.buttonZuanshi = Button("BuyWithDiamonds", lottery);
        chouJiang.chuizi_Num = Label("HammerCount", lottery);
        chouJiang.xianDou = Label("Beans", lottery);
        chouJiang.zuanshi = Label("Diamonds", lottery);
        chouJiang.chuiziObj = Obj("Hammer", lottery);
        chouJiang.shuaxinObj = Button("Refresh", lottery);
        GameObject lotteryClose = Button("Close", lottery);
        lotteryClose.AddComponent<FanHuiButton>();
        // The lottery also gets the shop, the notice and the shared sections array.
        chouJiang.guixiandou = shop;
        chouJiang.guixiandouInfo = notEnough;
        chouJiang.shangDianObjs = sections;
        menuPanels.chouJiang = lottery;

        // Settings.
        GameObject settings = Obj("Settings", ui, false);
        GUISheZhiControl sheZhi = settings.AddComponent<GUISheZhiControl>();
        sheZhi.shengyinControl = Obj("Volume", settings);
        sheZhi.shengyinSlider = sheZhi.shengyinControl.AddComponent<UISlider>();
        sheZhi.touchOne = Button("Tilt", settings);
        sheZhi.touchTwo = Button("Touch", settings);
        sheZhi.touchOneUI = Obj("TiltOn", settings);
        sheZhi.touchTwoUI = Obj("TouchOn", settings);
        sheZhi.zhongliganyingbutton = Obj("Sensitivity", settings);
        sheZhi.uiBar = sheZhi.zhongliganyingbutton.AddComponent<UIScrollBar>();
        // The scroll bar starts at 1; Program's drag command can move it at
        // UI/Settings/Sensitivity, and the volume slider at UI/Settings/Volume.
        sheZhi.uiBar.value = 1;
        Button<FanHuiButton>("Close", settings);
        settingsButton.shezhi = settings;

        // The story map with its 26 stages.
        GameObject story = Obj("Story", ui, false);
        JuQingMode juQing = story.AddComponent<JuQingMode>();
        // Twenty-six stage buttons named 0 to 25, each also carrying a sprite.
        juQing.buttons = Row(Obj("Stages", story), 26, true);
        foreach (GameObject stage in juQing.buttons) stage.AddComponent<UISprite>();
        juQing.taskObj = Obj("Task", story);
        juQing.taskInfo = Label("Info", juQing.taskObj);
        juQing.beginRunButton = Button("Go", juQing.taskObj);
        juQing.closeButton = Button("Close", juQing.taskObj);
        juQing.juqingModeObj = story;
        // Four plain tip objects under Tips.
        juQing.showRenwuObj = Row(Obj("Tips", story), 4, false);
        Button<FanHuiButton>("Back", story);
        storyButton.juqing = story;
        // The story map is given to both the story button and replay.
        replay.juqingMap = story;

        // The exit dialog, and the TV remote's pointers.
        GameObject exit = Obj("Exit", ui);
        GameObject[] exitButtons = { Button("Quit", exit), Button("Stay", exit) };
        exitButtons[0].AddComponent<QuitButtonOne>();
        exitButtons[1].AddComponent<QuitButtonTwo>();
        GameObject pointer = Obj("Pointer", ui);
        pointer.AddComponent<UISprite>();
        // The first pointer gets ShingEffect at rate 1; the second has only a sprite.
        pointer.AddComponent<ShingEffect>().rate = 1;
        GameObject pointer2 = Obj("Pointer2", ui);
        pointer2.AddComponent<UISprite>();

        // Built last, so that its Update comes after PathControl's: a stick turn it sets is read in
        // the next frame that has no physics step, and it clears tilt and touch turns once they are used.
        GameObject remote = Obj("Controller");
        // NibiruPay sits on the same object as the controller.
        controller control = remote.AddComponent<controller>();
        remote.AddComponent<NibiruPay>();
        control.pointObj = pointer;
        control.pointObj2 = pointer2;
        control.muilabe = Label("KeyCode", ui);
        // The menu buttons in the order begin, shop, lottery, settings, story.
        control.beginbuttons = new[] { begin.gameObject, shopButton.gameObject, lotteryButton.gameObject, settingsButton.gameObject, storyButton.gameObject };
        control.firstDatenum = begin;
        control.jieshuButtonObj = overButtons;
        control.fuhuo = revive;
        control.jiangliObj = lottery;
        // The three eggs, then buy with beans, buy with diamonds, refresh and close.
        control.jiangliObjButtonList = new[] { chouJiang.jinDanButtons[0], chouJiang.jinDanButtons[1], chouJiang.jinDanButtons[2], chouJiang.goumaiXianDou, chouJiang.goumaiZuanshi, chouJiang.shuaxinObj, lotteryClose };
        control.shangdianObj = shop;
        // The six shop tabs in tab order, then the shop's Back button.
        control.shangdianButtonList = new[] { tabs.tabButtons[0], tabs.tabButtons[1], tabs.tabButtons[2], tabs.tabButtons[3], tabs.tabButtons[4], tabs.tabButtons[5], shopBack };
        control.shangdianDaojuList = itemBuy.buttons;
        control.daojuUIScrollView = itemScroll;
        control.shijieList = worldBuy.shijieButtons;
        control.jinbiList = packList;
        control.jinengList = skillList;
        control.jinengScrollView = skillScroll;
        control.chengjiuScrollView = achievementScroll;
        control.daojuObj = items;
        control.daojuList = itemBar.buttons;
        control.zanting = pausePanel;
        control.zantingObj = new[] { containu.continueButton, containu.fanhuiButton };
        control.tuichuObj = exit;
        control.tuichuButtons = exitButtons;
        control.meiyouInfo = notEnough;
        control.meiyouButton = notice.button;
        // The same sections array the tabs, revive control and lottery hold.
        control.daojuObjSelfActive = sections;
        // The item and skill panels, in that order.
        control.mUIPanelRaw = new[] { itemPanel, skillPanel };
    }
}

/// <summary>A shop tab, as the scene's NGUI toggles were: a click shows its section and hides the other five.</summary>
public class ShopTab : MonoBehaviour
{
    /// <summary>
    /// The array shared by all six tabs; index is this tab's position in it.
    /// </summary>
    public GameObject[] sections;
    public int index;

    void OnClick()
    {
        // With index 2, sections[2] (skills) is made active and every other section inactive; an
        // index outside the array leaves all of them inactive.
        for (int i = 0; i < sections.Length; i++) sections[i].SetActive(i == index);
    }
}
