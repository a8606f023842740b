// The game's scenes, laid out in code as the scene files would hold them (no Unity scene file is written): the objects
// that the scripts look up by name or tag, and each public field wired as the Inspector would. Art is a blank placeholder.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects get the names and tags that the scripts look up, so renaming one here breaks those
/// lookups; Build's order matters too, as PassGame treats build indices 1 to
/// LocalSaveKey.levelAmount as levels.
/// </summary>
public static class Scenes
{
    // 构建列表：0 菜单，1 到 24 关卡，然后奇遇模式
    public static readonly string[] Build = new[] { "Menu" }.Concat(Enumerable.Range(1, LocalSaveKey.levelAmount).Select(i => "Level" + i))
        .Concat(new[] { "Unlimit", "ForestWalking", "DarkNight", "Change", "Cookie", "Cookie2", "DarkNight2", "Reverse", "Reverse2" }).ToArray();

    /// <summary>
    /// Host.Load calls this after clearing every object. The menu has its own layout; every other
    /// scene first gets Play's shared objects and a GameController, then its mode's parts, and any
    /// name not listed, such as "Level7", falls to the level layout.
    /// </summary>
    public static void LayOut(string scene)
    {
        if (scene == "Menu")
        {
            Menu();
            return;
        }
        // Play must run first: the mode branches find "Player" and "Exit" with GameObject.Find,
        // which sees only objects already made and active.
        GameObject canvas = Play();
        GameObject controller = Make("GameController");
        switch (scene)
        {
            case "Unlimit": Unlimit(canvas, controller); break;
            case "Change": controller.AddComponent<ChangeModeController>().Player = GameObject.Find("Player"); break;
            case "Cookie": case "Cookie2": Cookie(canvas, controller); break;
            case "DarkNight": case "DarkNight2": Night(canvas, controller); break;
            case "Reverse": case "Reverse2": controller.AddComponent<ReverseWorldController>().warnText = MakeText("WarnText", canvas); break;
            case "ForestWalking": break;
            default: Level(scene, canvas); break;
        }
    }

    static void Menu()
    {
        // One material instance, handed to the save script here and to every menu button in the
        // final loop.
        Material tubeMat = new Material { name = "TubeMaterial", color = Color.black };
        Sprite volumOn = new Sprite { name = "VolumOn" }, volumOff = new Sprite { name = "VolumOff" };
        LocalSaveControll save = Make("LocalSaveControll").AddComponent<LocalSaveControll>();
        save.tubeMat = tubeMat;
        save.VolumOn = volumOn;
        save.VolumOff = volumOff;
        MakeText("Version", null).gameObject.AddComponent<VersionControll>();
        Make("IconPreview").AddComponent<IconPreview>().icons = new[] { new Sprite { name = "Icon1" }, new Sprite { name = "Icon2" } };
        foreach (string achieve in new[] { "Girl", "Cry" }) Make(achieve).tag = "Achieve";

        var buttons = new List<BtnClickListner>();
        // Every button made through Btn is recorded so that the loop at the end can give all of
        // them the same panels.
        BtnClickListner Btn(string name, GameObject parent)
        {
            BtnClickListner button = MakeButton(name, parent);
            buttons.Add(button);
            return button;
        }

        // 游戏模式：难度和奇遇两个页
        GameObject difficultyTab = Make("DifficultyTab"), entertainTab = Make("EntertainTab", null, false);
        Btn("DifficultyTabBtn", null);
        Btn("EntertainTabBtn", null);
        // A choice is a button with a hidden ChooseTip image child; it returns the button's
        // transform, which is the type the save script's difficulty fields take.
        Transform Choice(string name, GameObject parent)
        {
            BtnClickListner button = Btn(name, parent);
            MakeImage("ChooseTip", button.gameObject, false);
            return button.transform;
        }
        save.easy = Choice("Easy", difficultyTab);
        save.normal = Choice("Normal", difficultyTab);
        save.difficult = Choice("Difficult", difficultyTab);
        // Indices are level numbers less one: levelBtns[0] is "Level1", built under the difficulty
        // tab.
        save.levelBtns = Enumerable.Range(1, LocalSaveKey.levelAmount).Select(i => Btn("Level" + i, difficultyTab).gameObject).ToArray();
        // Each level button gets two hidden image children, Green first and then Head, from the
        // two loops.
        foreach (GameObject level in save.levelBtns) MakeImage("Green", level, false);
        foreach (GameObject level in save.levelBtns) MakeImage("Head", level, false);
        // Crown makes a mode button under the entertain tab with a hidden Crown child and returns
        // the crown, so crown.transform.parent is the button.
        GameObject Crown(string mode) => MakeImage("Crown", Btn(mode, entertainTab).gameObject, false).gameObject;
        save.crownUnlimit = Crown("Unlimit");
        // The five stars go under the Unlimit button, found as the crown's parent, and start
        // enabled, unlike the crown.
        save.starForUnlimit = Enumerable.Range(1, 5).Select(i => MakeImage("Star" + i, save.crownUnlimit.transform.parent.gameObject, true).gameObject).ToArray();
        save.crownWalking = Crown("ForestWalking");
        save.crownDarkNight = Crown("DarkNight");
        save.crownChange = Crown("Change");
        save.crownCookie = Crown("Cookie");
        save.crownCookie2 = Crown("Cookie2");
        save.crownDarkNight2 = Crown("DarkNight2");
        save.crownReverse = Crown("Reverse");
        save.crownReverse2 = Crown("Reverse2");

        // 设置画布：障碍颜色、键控制、音量
        GameObject settingCanvas = Make("SettingCanvas");
        Canvas settings = settingCanvas.AddComponent<Canvas>();
        // The settings object stays active but its Canvas starts disabled; SettingBtn holds it to
        // enable it and CloseSettingBtn to disable it.
        settings.enabled = false;
        Btn("SettingBtn", null).canvasEnable = settings;
        Btn("CloseSettingBtn", settingCanvas).canvasDis = settings;
        Btn("ObstacleColorTabBtn", settingCanvas);
        Btn("ReverseSettingTabBtn", settingCanvas);
        GameObject colorTab = Make("ObstacleColorTab", settingCanvas), reverseTab = Make("ReverseSettingTab", settingCanvas, false);
        // Each colour choice is tagged ObstacleColor, and its button image takes the matching
        // colour.
        foreach (var (name, color) in new[] { ("Black", Color.black), ("Red", new Color(1, 0, 0)), ("Blue", new Color(0, 0, 1)) })
        {
            Transform choice = Choice(name, colorTab);
            choice.gameObject.tag = "ObstacleColor";
            choice.GetComponent<Image>().color = color;
        }
        // The reverse button's label is a child named "Text", shared by the save script and every
        // button.
        save.reverseBtnText = MakeText("Text", Btn("ReverseBtn", reverseTab).gameObject);
        // Each warning panel starts inactive with its own Confirm and Cancel, so those names
        // repeat; a path such as "ReverseWarn/Confirm" tells them apart.
        GameObject reverseWarn = Make("ReverseWarn", settingCanvas, false), normalWarn = Make("NormalWarn", settingCanvas, false);
        foreach (GameObject warn in new[] { reverseWarn, normalWarn })
        {
            Btn("Confirm", warn);
            Btn("Cancel", warn);
        }
        BtnClickListner volum = Btn("VolumBtn", settingCanvas);
        volum.YesVolum = volumOn;
        volum.NoVolum = volumOff;
        save.Volum = volum.gameObject;

        // 说明页和成就面板
        GameObject info = Make("Info", null, false), achievePanel = Make("AchievePanel", null, false);
        Btn("InfoBtn", null);
        Btn("AchieveBtn", null).openPanel = achievePanel;
        Btn("CloseBtn", achievePanel).closePanel = achievePanel;

        // This runs after every Btn call, so buttons from Choice and Crown are wired too; buttons
        // made by MakeButton directly, as in Play and Level, are not.
        foreach (BtnClickListner button in buttons)
        {
            button.DifficultyTab = difficultyTab;
            button.EntertainTab = entertainTab;
            button.ObstacleColorTab = colorTab;
            button.ReverseSettingTab = reverseTab;
            button.ReverseWarn = reverseWarn;
            button.NormalWarn = normalWarn;
            button.ReverseBtnText = save.reverseBtnText;
            button.Info = info;
            button.tubeMat = tubeMat;
        }
    }

    // 每个游戏场景都有的：球、相机、画布、障碍和出口
    static GameObject Play()
    {
        // The ball carries the game-over check, gravity, a trail and a collider, and its tag lets
        // MoveCamera and the touch command find it.
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<BallMotion>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<TrailRenderer>();
        player.AddComponent<Collider>();
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        // The player starts at the origin, so MoveCamera keeps the camera at an offset of (0, 3,
        // -10) from the ball.
        camera.transform.position = new Vector3(0, 3, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<MoveCamera>();
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<FindCanvas>();
        // Both end panels start inactive, so their buttons, including the two named Return, are
        // inactive in the hierarchy too.
        GameObject gameOver = Make("GameOver", canvas, false), gamePass = Make("GamePass", canvas, false);
        MakeButton("Restart", gameOver);
        MakeButton("Return", gameOver);
        MakeButton("NextLevel", gamePass);
        MakeButton("Return", gamePass);
        // The obstacles lie below the start at y -10 and -20, and only the second has ifReverse
        // set; the exit follows at -30.
        MakeObstacle("Obstacle1", null, -10);
        MakeObstacle("Obstacle2", null, -20).ifReverse = true;
        GameObject exit = Make("Exit");
        exit.transform.position = new Vector3(0, -30, 0);
        exit.AddComponent<Collider>();
        exit.AddComponent<PassGame>();
        return canvas;
    }

    static void Level(string scene, GameObject canvas)
    {
        LevelControll level = Make("LevelControll").AddComponent<LevelControll>();
        level.LevelText = MakeText("LevelText", canvas);
        foreach (string image in new[] { "EasyImage", "NormalImage", "DifficultImage" }) MakeImage(image, level.gameObject, false);
        // 新手引导在第一关，新区域引导在第二关
        if (scene == "Level1")
        {
            GameObject intro = Make("CanvasForNew");
            // The intro's Canvas starts disabled, and each of its buttons closes the same intro
            // object.
            intro.AddComponent<Canvas>().enabled = false;
            intro.AddComponent<CanvasForNew>();
            MakeButton("ImOldBtn", intro).closePanel = intro;
            MakeButton("IKnowBtn", intro).closePanel = intro;
        }
        else if (scene == "Level2")
        {
            GameObject intro = Make("CanvasForNewArea");
            intro.AddComponent<Canvas>().enabled = false;
            intro.AddComponent<CanvasForNewArea>();
            MakeButton("IKnowBtn", intro).closePanel = intro;
        }
    }

    static void Unlimit(GameObject canvas, GameObject controller)
    {
        // Tubes are placed by world position after parenting: Matrix at y -10 gives Tube1 a local
        // y of 0 and Tube2 a local y of -20.
        GameObject matrix = Make("Matrix");
        matrix.transform.position = new Vector3(0, -10, 0);
        MakeObstacle("Tube1", matrix, -10);
        MakeObstacle("Tube2", matrix, -30);
        controller.AddComponent<UnlimitGameController>().matrix = matrix;
        CountForUnlimit count = controller.AddComponent<CountForUnlimit>();
        // Transform.Find searches direct children, so it reaches GameOver even though it is
        // inactive, which GameObject.Find would miss.
        GameObject gameOver = canvas.transform.Find("GameOver").gameObject;
        count.player = GameObject.Find("Player");
        count.timeText = MakeText("TimeText", canvas);
        count.distanceText = MakeText("DistanceText", canvas);
        count.scoreText = MakeText("ScoreText", gameOver);
        count.bestScoreText = MakeText("BestScoreText", gameOver);
        count.starForUnlimit = Enumerable.Range(1, 5).Select(i => MakeImage("Star" + i, gameOver, true).gameObject).ToArray();
        count.crown = MakeImage("Crown", gameOver, false).gameObject;
    }

    static void Cookie(GameObject canvas, GameObject controller)
    {
        CookieModeController cookies = controller.AddComponent<CookieModeController>();
        // This is the Exit that Play made.
        cookies.pass = GameObject.Find("Exit");
        cookies.countText = MakeText("CountText", canvas);
        cookies.win = new AudioClip { name = "Win" };
        for (int i = 1; i <= 3; i++)
        {
            GameObject dessert = Make("Dessert" + i);
            dessert.tag = "Dessert";
            // Desserts sit at y -8, -16 and -24, between the start and the Exit at -30, each with
            // a collider and a link to the controller.
            dessert.transform.position = new Vector3(0, -8 * i, 0);
            dessert.AddComponent<Collider>();
            dessert.AddComponent<CookieRotate>().gameController = controller;
        }
    }

    static void Night(GameObject canvas, GameObject controller)
    {
        LerpNight night = controller.AddComponent<LerpNight>();
        night.timeText = MakeText("TimeText", canvas);
        night.nightPanelImage = MakeImage("NightPanel", canvas, true);
        night.nightPanelImage.color = Color.clear;
        night.warning = MakeText("Warning", canvas);
        night.warning.enabled = false;
    }

    // 一个有名字的物体，和它的组件
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        // The parent is set before SetActive, so a child of an inactive parent, like a button on a
        // hidden panel, is inactive in the hierarchy even when active is true.
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static Image MakeImage(string name, GameObject parent, bool enabled)
    {
        // The object itself stays active; "hidden" images here only have their Image component
        // disabled.
        Image image = Make(name, parent).AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    static Text MakeText(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// Each button gets a Button, an Image, an AudioSource and the click listener, but it is not
    /// added to the menu's Btn list.
    /// </summary>
    static BtnClickListner MakeButton(string name, GameObject parent)
    {
        GameObject o = Make(name, parent);
        o.AddComponent<Button>();
        o.AddComponent<Image>();
        o.AddComponent<AudioSource>();
        return o.AddComponent<BtnClickListner>();
    }

    /// <summary>
    /// BallMotion checks the Obstacle tag to end the game; y is a world position, even under a
    /// parent.
    /// </summary>
    static RotationTube MakeObstacle(string name, GameObject parent, float y)
    {
        GameObject o = Make(name, parent);
        o.tag = "Obstacle";
        o.transform.position = new Vector3(0, y, 0);
        o.AddComponent<Collider>();
        return o.AddComponent<RotationTube>();
    }
}
