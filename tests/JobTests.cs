/*
 * Drives each player-facing feature through the game's scripts, starting from the fresh menu that
 * GameTest builds. A test acts with Click on a named object's handler, Program.Load, Program.Key,
 * Program.Wait or Program.Touch, then reads the result back from PlayerPrefs, scene objects or
 * captured sound output. PlayerPrefs values survive Program.Load within a test, so state set in
 * one scene can be checked in another. Waits add up, so the timings below are cumulative.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, run through its scripts as the example lays out and plays the scenes.
public class JobTests : GameTest
{
    [Fact]
    public void FirstStartSavesDefaultsAndKeepsWhatIsSaved()
    {
        // Right after the constructor's start, the defaults are already stored: new player, sound
        // on, Normal difficulty, black obstacles and normal controls.
        Assert.Equal(LocalSaveValue.NewPlayer, PlayerPrefs.GetInt(LocalSaveKey.EndIntro));
        Assert.Equal(LocalSaveValue.VolumOn, PlayerPrefs.GetInt(LocalSaveKey.Volum));
        Assert.Equal(LocalSaveValue.Normal, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
        Assert.Equal("Black", PlayerPrefs.GetString(LocalSaveKey.ObstacleColor));
        Assert.Equal(LocalSaveValue.NormalMove, PlayerPrefs.GetInt(LocalSaveKey.ReverseMove));
        // GetAllLevel must list exactly levelAmount levels, and the per-level and reward keys
        // checked next must exist.
        Assert.Equal(LocalSaveKey.levelAmount, LocalSaveKey.GetAllLevel().Count);
        Assert.All(new[] { "Level1", "Level24", LocalSaveKey.ScoreInUnlimit, LocalSaveKey.Cookie2, "Girl", "Cry" }, key => Assert.True(PlayerPrefs.HasKey(key)));
        // Overwrites one default and reloads the menu, so Easy only survives if the start keeps
        // values that already exist.
        PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Easy);
        Program.Load("0");
        Assert.Equal(LocalSaveValue.Easy, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
    }

    [Fact]
    public void MenuShowsWhatIsSaved()
    {
        // Every setting here is written straight to PlayerPrefs before the reload, so the checks
        // below show the menu reading saved values rather than reacting to clicks.
        PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Easy);
        PlayerPrefs.SetString(LocalSaveKey.ObstacleColor, "Red");
        PlayerPrefs.SetInt("Level1", LocalSaveValue.LevelPassNormal);
        PlayerPrefs.SetInt("Level2", LocalSaveValue.LevelPassDifficult);
        PlayerPrefs.SetInt(LocalSaveKey.ReverseMove, LocalSaveValue.ReverseMove);
        PlayerPrefs.SetInt(LocalSaveKey.Volum, LocalSaveValue.VolumOff);
        PlayerPrefs.SetInt(LocalSaveKey.ScoreInUnlimit, 60000);
        PlayerPrefs.SetInt(LocalSaveKey.Change, LocalSaveValue.ChangePass);
        Program.Load("0");
        Assert.True(Get<Image>("Easy/ChooseTip").enabled);
        Assert.False(Get<Image>("Normal/ChooseTip").enabled);
        Assert.True(Get<Image>("Red/ChooseTip").enabled);
        Assert.False(Get<Image>("Black/ChooseTip").enabled);
        Assert.Equal(new Color(1, 0, 0), Get<LocalSaveControll>("LocalSaveControll").tubeMat.color);
        // Level1 passed at Normal shows the Green mark, while Level2 passed at Difficult shows
        // Head instead of Green.
        Assert.True(Get<Image>("Level1/Green").enabled);
        Assert.True(Get<Image>("Level2/Head").enabled);
        Assert.False(Get<Image>("Level2/Green").enabled);
        // Level3 is clickable because Level2 is passed, while Level4 stays disabled because Level3
        // has no pass saved.
        Assert.True(Get<Button>("Level3").enabled);
        Assert.Equal(new Color(0, 253, 253, 253), Get<Image>("Level3").color);
        Assert.False(Get<Button>("Level4").enabled);
        Assert.Equal(Color.gray, Get<Text>("ReverseBtn/Text").color);
        Assert.Equal("VolumOff", Get<Image>("VolumBtn").sprite.name);
        // A best endless score of 60000 colours the stars up to Star4, leaves Star5 white and
        // shows no crown.
        Assert.Equal(new Color(135, 0, 255), Get<Image>("Unlimit/Star4").color);
        Assert.Equal(Color.white, Get<Image>("Unlimit/Star5").color);
        Assert.False(Get<Image>("Unlimit/Crown").enabled);
        // Change holds ChangePass, so its crown shows, while Cookie has no pass, so its crown
        // stays hidden.
        Assert.True(Get<Image>("Change/Crown").enabled);
        Assert.False(Get<Image>("Cookie/Crown").enabled);
    }

    [Fact]
    public void DifficultyIsSavedAndItsTipMoves()
    {
        // Each choice saves at once and moves the tip off the previous choice.
        Click("Easy", "ChooseEasy");
        Assert.Equal(LocalSaveValue.Easy, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
        Assert.True(Get<Image>("Easy/ChooseTip").enabled);
        Assert.False(Get<Image>("Normal/ChooseTip").enabled);
        Click("Normal", "ChooseNormal");
        Assert.Equal(LocalSaveValue.Normal, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
        Assert.True(Get<Image>("Normal/ChooseTip").enabled);
        Assert.False(Get<Image>("Easy/ChooseTip").enabled);
    }

    [Fact]
    public void ObstacleColourIsChosenAndTheTenthChoiceSetsGirl()
    {
        // The first colour choice saves its name, tints the shared tube material and moves the
        // tip.
        Click("Red", "ChooseObstacleColor");
        Assert.True(Get<Image>("Red/ChooseTip").enabled);
        Assert.False(Get<Image>("Black/ChooseTip").enabled);
        Assert.Equal(new Color(1, 0, 0), Get<LocalSaveControll>("LocalSaveControll").tubeMat.color);
        Assert.Equal("Red", PlayerPrefs.GetString(LocalSaveKey.ObstacleColor));
        // Clicks two to nine make nine choices in all, with Girl still 0; only the tenth choice
        // sets it to 1.
        for (int i = 2; i <= 9; i++) Click("Blue", "ChooseObstacleColor");
        Assert.Equal(0, PlayerPrefs.GetInt("Girl"));
        Click("Blue", "ChooseObstacleColor");
        Assert.Equal(1, PlayerPrefs.GetInt("Girl"));
    }

    [Fact]
    public void ReverseControlsAreConfirmedAndMoveTheBallTheOtherWay()
    {
        Click("ReverseSettingTabBtn", "SettingTabBtn");
        // While controls are normal the button opens ReverseWarn, and nothing is saved until
        // Confirm.
        Click("ReverseBtn", "ReverseMoveBtn");
        Assert.True(Get("ReverseWarn").activeSelf);
        Click("ReverseWarn/Confirm", "ConfirmReverseMove");
        Assert.False(Get("ReverseWarn").activeSelf);
        // Confirming saves reverse moves, sets the ReverseWorld flag to 1 and greys the button
        // text.
        Assert.Equal(LocalSaveValue.ReverseMove, PlayerPrefs.GetInt(LocalSaveKey.ReverseMove));
        Assert.Equal(1, PlayerPrefs.GetInt(LocalSaveKey.ReverseWorld));
        Assert.Equal(Color.gray, Get<Text>("ReverseBtn/Text").color);
        // Now that controls are reversed, the same button opens NormalWarn instead, and its Cancel
        // only closes it.
        Click("ReverseBtn", "ReverseMoveBtn");
        Assert.True(Get("NormalWarn").activeSelf);
        Click("NormalWarn/Cancel", "CancelNormalMove");
        Assert.False(Get("NormalWarn").activeSelf);
        Assert.Equal(LocalSaveValue.ReverseMove, PlayerPrefs.GetInt(LocalSaveKey.ReverseMove));
        Program.Load("ForestWalking");
        // Holding key 1 for a second moves the ball to negative x, the opposite of the positive x
        // the same key gives in PlayingALevel.
        Program.Key(1);
        Program.Wait(1);
        Assert.True(Get("Player").transform.position.x < 0);
    }

    [Fact]
    public void VolumeChoiceIsKeptWhenTheMenuIsShownAgain()
    {
        Click("VolumBtn", "ChangeVolum");
        Assert.Equal("VolumOff", Get<Image>("VolumBtn").sprite.name);
        Assert.Equal(LocalSaveValue.VolumOff, PlayerPrefs.GetInt(LocalSaveKey.Volum));
        // Losing a level and pressing Return brings the menu back, where the muted sprite must
        // still show.
        Program.Load("Level3");
        Program.Touch("Obstacle1");
        Click("GameOver/Return", "Return");
        Assert.Equal("VolumOff", Get<Image>("VolumBtn").sprite.name);
        // Repeats the constructor's reset and start so the start runs again with volume saved as
        // off; the Info click must then make no sound.
        BtnClickListner.playBtnAudios = true;
        Program.Start();
        Assert.DoesNotContain("[sound]", Sounds(() => Click("InfoBtn", "OpenCloseInfo")));
        Click("VolumBtn", "ChangeVolum");
        Assert.Equal("VolumOn", Get<Image>("VolumBtn").sprite.name);
        Assert.Contains("[sound] InfoBtn", Sounds(() => Click("InfoBtn", "OpenCloseInfo")));
    }

    [Fact]
    public void PanelsCanvasesAndTabsShowAndHide()
    {
        // Covers the show and hide routes: a panel's active state, a canvas's enabled flag, the
        // Info toggle and the two tab groups.
        Click("AchieveBtn", "OpenCanvas");
        Assert.True(Get("AchievePanel").activeSelf);
        Click("AchievePanel/CloseBtn", "CloseCanvas");
        Assert.False(Get("AchievePanel").activeSelf);
        Click("SettingBtn", "CanvasEnable");
        Assert.True(Get<Canvas>("SettingCanvas").enabled);
        Click("CloseSettingBtn", "CanvasDisable");
        Assert.False(Get<Canvas>("SettingCanvas").enabled);
        Click("InfoBtn", "OpenCloseInfo");
        Assert.True(Get("Info").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ExclamatoryMark"));
        Click("InfoBtn", "OpenCloseInfo");
        Assert.False(Get("Info").activeSelf);
        Click("EntertainTabBtn", "GameModeTabBtn");
        Assert.True(Get("EntertainTab").activeSelf);
        Assert.False(Get("DifficultyTab").activeSelf);
        // The unselected tab button is dimmed to grey and the selected one tinted, both at half
        // alpha.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Get<Image>("DifficultyTabBtn").color);
        Assert.Equal(new Color(0.5f, 1, 1, 0.5f), Get<Image>("EntertainTabBtn").color);
        Click("DifficultyTabBtn", "GameModeTabBtn");
        Assert.True(Get("DifficultyTab").activeSelf);
        Assert.False(Get("EntertainTab").activeSelf);
        Click("ReverseSettingTabBtn", "SettingTabBtn");
        Assert.True(Get("ReverseSettingTab").activeSelf);
        Assert.False(Get("ObstacleColorTab").activeSelf);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Get<Image>("ObstacleColorTabBtn").color);
    }

    [Fact]
    public void ButtonsGoBetweenScenes()
    {
        Click("Level1", "ChooseLevelBtn");
        Assert.Equal("Level1", Scene);
        Program.Touch("Exit");
        Click("GamePass/NextLevel", "NextLevel");
        Assert.Equal("Level2", Scene);
        Program.Touch("Obstacle1");
        // Restart reloads the same level with GameOver hidden, while Quit on that panel returns to
        // the menu.
        Click("GameOver/Restart", "Restart");
        Assert.Equal("Level2", Scene);
        Assert.False(Get("GameOver").activeSelf);
        Program.Touch("Obstacle1");
        Click("GameOver/Return", "Quit");
        Assert.Equal("Menu", Scene);
        var modes = new[] { ("Unlimit", "PlayUnLimit"), ("ForestWalking", "PlayWalking"), ("DarkNight", "PlayDarkNight"), ("Change", "PlayChange"),
            ("Cookie", "PlayCookie"), ("Cookie2", "PlayCookie2"), ("DarkNight2", "PlayDarkNight2"), ("Reverse", "PlayReverse"), ("Reverse2", "PlayReverse2") };
        // Each entertainment mode is opened from its tab in a freshly reloaded menu, then lost and
        // left with Return to check the way back.
        foreach (var (mode, method) in modes)
        {
            Program.Load("0");
            Click("EntertainTabBtn", "GameModeTabBtn");
            Click(mode, method);
            Assert.Equal(mode, Scene);
            Program.Touch("Obstacle1");
            Click("GameOver/Return", "Return");
            Assert.Equal("Menu", Scene);
        }
    }

    [Fact]
    public void PlayingALevel()
    {
        Program.Load("Level5");
        // At the default Normal difficulty the label carries the level's number, the Normal marker
        // shows and time runs at scale 1.
        Assert.Equal("第5关", Get<Text>("LevelText").text);
        Assert.True(Get<Image>("LevelControll/NormalImage").enabled);
        Assert.Equal(1, Time.timeScale);
        Transform ball = Get("Player").transform, camera = Get("Main Camera").transform, obstacle = Get("Obstacle1").transform;
        Vector3 angles = obstacle.eulerAngles;
        // After one second of key 1 the ball has fallen below -1 and moved past x = 1, the camera
        // sits 3 above it at the same x, and the obstacle has turned.
        Program.Key(1);
        Program.Wait(1);
        Assert.True(ball.position.y < -1);
        Assert.True(ball.position.x > 1);
        Assert.Equal(3, camera.position.y - ball.position.y, 3);
        Assert.Equal(ball.position.x, camera.position.x, 3);
        Assert.NotEqual(angles, obstacle.eulerAngles);
        // Hitting an obstacle ends the game and shows GameOver; the obstacle's angles then stay
        // the same for half a second, so its rotation stops.
        Program.Touch("Obstacle1");
        Assert.True(Get<BallMotion>("Player").gameover);
        Assert.True(Get("GameOver").activeSelf);
        angles = obstacle.eulerAngles;
        Program.Wait(0.5f);
        Assert.Equal(angles, obstacle.eulerAngles);
        // Reaching Exit after a fresh load passes the level instead, leaves gameover false and
        // saves a Normal pass for Level5.
        Program.Load("Level5");
        Program.Touch("Exit");
        Assert.False(Get<BallMotion>("Player").gameover);
        Assert.True(Get("GamePass").activeSelf);
        Assert.Equal(LocalSaveValue.LevelPassNormal, PlayerPrefs.GetInt("Level5"));
    }

    [Fact]
    public void IntroductionsHoldTheBallUntilClosedAndShowInTurn()
    {
        // A new player's first level shows CanvasForNew, and the ball stays at y = 0 for a whole
        // second.
        Program.Load("Level1");
        Assert.True(Get<Canvas>("CanvasForNew").enabled);
        Program.Wait(1);
        Assert.Equal(0, Get("Player").transform.position.y);
        // ImOldBtn closes the intro and saves EndIntro and PlayedFirst; only after that does the
        // ball start to fall.
        Click("ImOldBtn", "EndIntro");
        Assert.False(Get("CanvasForNew").activeSelf);
        Assert.Equal(LocalSaveValue.EndIntro, PlayerPrefs.GetInt(LocalSaveKey.EndIntro));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayedFirst"));
        Program.Wait(1);
        Assert.True(Get("Player").transform.position.y < 0);
        Program.Load("Level2");
        // With the first intro done, Level2 shows the new-area intro with gravity off until IKnow
        // is clicked, which saves EndNewArea and turns gravity on.
        Assert.True(Get<Canvas>("CanvasForNewArea").enabled);
        Assert.False(Get<Rigidbody>("Player").useGravity);
        Click("IKnowBtn", "IKnowForNewArea");
        Assert.Equal(LocalSaveValue.EndNewArea, PlayerPrefs.GetInt(LocalSaveKey.EndIntro));
        Assert.True(Get<Rigidbody>("Player").useGravity);
        // On later loads neither intro shows and gravity stays on.
        foreach (string level in new[] { "Level1", "Level2" })
        {
            Program.Load(level);
            Assert.False(Get(level == "Level1" ? "CanvasForNew" : "CanvasForNewArea").activeSelf);
            Assert.True(Get<Rigidbody>("Player").useGravity);
        }
    }

    [Fact]
    public void EndlessModeCopiesTheTubesAndScoresAtGameOver()
    {
        Program.Load("Unlimit");
        // After 3.1 seconds the copied segment sits at y = -63.
        Program.Wait(3.1f);
        Assert.Equal(-63, GameObject.Find("Matrix(Clone)").transform.position.y, 3);
        Program.Wait(12);
        // the oldest segment goes each time one is made, so the second is gone
        Assert.Equal(-169, GameObject.Find("Matrix(Clone)").transform.position.y, 3);
        // The time label shows 15.1, which is 3.1 plus 12 seconds of waiting.
        Assert.StartsWith("时间:15.1", Get<Text>("TimeText").text);
        Assert.StartsWith("下降距离:", Get<Text>("DistanceText").text);
        // Touching a tube ends the run; after one short wait the score is saved as the best, shown
        // in both score texts, and the first star is lit.
        Program.Touch("Tube1");
        Program.Wait(0.02f);
        int best = PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit);
        Assert.True(best > 0);
        Assert.StartsWith("此次得分：" + best + " @", Get<Text>("ScoreText").text);
        Assert.Equal("历史最高分：" + best, Get<Text>("BestScoreText").text);
        Assert.Equal(new Color(255, 241, 0), Get<Image>("Star1").color);
    }

    [Fact]
    public void ShapeChangeMovesTheBallTowardsANewSizeUntilGameOver()
    {
        // Two seconds in, the ball has grown past scale 2 along with its trail width and mass;
        // after a hit, one more second leaves the scale exactly as it was.
        Program.Load("Change");
        Program.Wait(2);
        GameObject ball = Get("Player");
        float size = ball.transform.localScale.x;
        Assert.True(size > 2);
        Assert.True(ball.GetComponent<TrailRenderer>().widthMultiplier > 2);
        Assert.True(ball.GetComponent<Rigidbody>().mass > 2);
        Program.Touch("Obstacle1");
        Program.Wait(1);
        Assert.Equal(size, ball.transform.localScale.x);
    }

    [Fact]
    public void EatingAllCookiesSavesTheCrownAndPasses()
    {
        // Within 0.1 seconds Dessert2 is already turning and the counter reads 3.
        Program.Load("Cookie");
        Transform dessert = Get("Dessert2").transform;
        Vector3 angles = dessert.eulerAngles;
        Program.Wait(0.1f);
        Assert.Equal("剩余甜点：3", Get<Text>("CountText").text);
        Assert.NotEqual(angles, dessert.eulerAngles);
        // An eaten dessert is destroyed at once, but the counter only drops to 2 after a short
        // wait.
        Program.Touch("Dessert1");
        Assert.Null(Get("Dessert1"));
        Program.Wait(0.02f);
        Assert.Equal("剩余甜点：2", Get<Text>("CountText").text);
        // Eating the last two desserts saves CookiePass, shows GamePass and puts exactly one win
        // sound line in the captured output.
        string sounds = Sounds(() =>
        {
            Program.Touch("Dessert2");
            Program.Touch("Dessert3");
            Program.Wait(0.5f);
        });
        Assert.Equal("剩余甜点：0", Get<Text>("CountText").text);
        Assert.Equal(LocalSaveValue.CookiePass, PlayerPrefs.GetInt(LocalSaveKey.Cookie));
        Assert.True(Get("GamePass").activeSelf);
        Assert.Single(sounds.Split('\n'), line => line.Contains("[sound] Win"));
    }

    [Fact]
    public void DarkNightTurnsThroughItsCycle()
    {
        // Times add up: the time label changes at 9, 17, 25 and 33 s; the warning is off at 9, on
        // at 15 and off again at 17; the night panel is black at 15 and clear at 31.
        Program.Load("DarkNight");
        Program.Wait(9);
        Assert.Equal("时间：傍晚", Get<Text>("TimeText").text);
        Assert.False(Get<Text>("Warning").enabled);
        Program.Wait(6);
        Assert.True(Get<Text>("Warning").enabled);
        Assert.Equal(Color.black, Get<Image>("NightPanel").color);
        Program.Wait(2);
        Assert.Equal("时间：午夜", Get<Text>("TimeText").text);
        Assert.False(Get<Text>("Warning").enabled);
        Program.Wait(8);
        Assert.Equal("时间：早上", Get<Text>("TimeText").text);
        Program.Wait(6);
        Assert.Equal(Color.clear, Get<Image>("NightPanel").color);
        Program.Wait(2);
        Assert.Equal("时间：中午", Get<Text>("TimeText").text);
    }

    [Fact]
    public void ReverseWorldCountsDownAndFlipsTheControlsTwice()
    {
        // The warning appears by 5.1 s, shows 3 at 6.1 s and 1 at 8.1 s with controls still
        // normal; at 9.1 s it clears and controls reverse, and by 18.1 s they are normal again.
        Program.Load("Reverse");
        MoveCamera move = Get<MoveCamera>("Main Camera");
        Text warn = Get<Text>("WarnText");
        Program.Wait(5.1f);
        Assert.Equal("准备进入反转世界", warn.text);
        Program.Wait(1);
        Assert.Equal("3", warn.text);
        Program.Wait(2);
        Assert.Equal("1", warn.text);
        Assert.Equal(LocalSaveValue.NormalMove, move.ReverseMove);
        Program.Wait(1);
        Assert.Equal("", warn.text);
        Assert.Equal(LocalSaveValue.ReverseMove, move.ReverseMove);
        Program.Wait(9);
        Assert.Equal(LocalSaveValue.NormalMove, move.ReverseMove);
    }

    [Fact]
    public void PassingAnAdventureSavesItsCrown()
    {
        // Each adventure is loaded and its Exit touched; its save key must read 1, and the
        // reloaded menu then shows the crown for all six.
        var modes = new[] { ("ForestWalking", LocalSaveKey.Walking), ("DarkNight", LocalSaveKey.DarkNight), ("Change", LocalSaveKey.Change),
            ("DarkNight2", LocalSaveKey.DarkNight2), ("Reverse", LocalSaveKey.ReverseWorld), ("Reverse2", LocalSaveKey.ReverseWorld2) };
        foreach (var (mode, key) in modes)
        {
            Program.Load(mode);
            Program.Touch("Exit");
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Program.Load("0");
        foreach (var (mode, key) in modes) Assert.True(Get<Image>(mode + "/Crown").enabled);
    }

    [Fact]
    public void VersionAndIconsAreShown()
    {
        // The menu's version label and the sprite names of the first two icon previews.
        Assert.Equal("V1.0   Evrivo", Get<Text>("Version").text);
        Assert.Equal("Icon1", Get<Image>("IconPreview/icon0").sprite.name);
        Assert.Equal("Icon2", Get<Image>("IconPreview/icon1").sprite.name);
    }
}
