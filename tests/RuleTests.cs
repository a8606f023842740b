/*
 * Pins down the conditions the features rest on: the unlock rule for Difficult, how a level's pass
 * value only rises, the endless score bands, mute and reward flags, the order of the two intros,
 * and obstacle rotation. Each test sets PlayerPrefs or drives a scene from the fresh menu that
 * GameTest provides. It then checks both the branch taken and the one refused.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void DifficultStaysLockedUntilAllLevelsArePassedAtNormalOrBetter()
    {
        // Levels 1 to 23 are passed at Normal but Level24 only at Easy, and that single Easy pass
        // is enough to refuse Difficult, leaving Normal saved and the Difficult tip off.
        for (int i = 1; i <= 23; i++) PlayerPrefs.SetInt("Level" + i, LocalSaveValue.LevelPassNormal);
        PlayerPrefs.SetInt("Level24", LocalSaveValue.LevelPassEasy);
        Click("Difficult", "ChooseDifficult");
        Assert.Equal(LocalSaveValue.Normal, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
        Assert.False(Get<Image>("Difficult/ChooseTip").enabled);
        // Raising Level24 to a Difficult pass unlocks Difficult: it saves, takes the tip from
        // Normal, and a level played at it runs at time scale 1.28 with the Difficult marker.
        PlayerPrefs.SetInt("Level24", LocalSaveValue.LevelPassDifficult);
        Click("Difficult", "ChooseDifficult");
        Assert.Equal(LocalSaveValue.Difficult, PlayerPrefs.GetInt(LocalSaveKey.Difficulty));
        Assert.True(Get<Image>("Difficult/ChooseTip").enabled);
        Assert.False(Get<Image>("Normal/ChooseTip").enabled);
        Program.Load("Level7");
        Assert.Equal(1.28f, Time.timeScale);
        Assert.True(Get<Image>("LevelControll/DifficultImage").enabled);
    }

    [Fact]
    public void ALevelKeepsOnlyTheHighestDifficultyPassed()
    {
        // Passes at Easy, then Difficult, then Normal: the first stores LevelPassEasy, the second
        // raises it to LevelPassDifficult, and the Normal pass leaves that value in place.
        foreach (int difficulty in new[] { LocalSaveValue.Easy, LocalSaveValue.Difficult, LocalSaveValue.Normal })
        {
            PlayerPrefs.SetInt(LocalSaveKey.Difficulty, difficulty);
            Program.Load("Level4");
            Program.Touch("Exit");
            Assert.Equal(difficulty == LocalSaveValue.Easy ? LocalSaveValue.LevelPassEasy : LocalSaveValue.LevelPassDifficult, PlayerPrefs.GetInt("Level4"));
        }
    }

    [Fact]
    public void ADisabledLevelButtonRefusesTheClick()
    {
        // A new player's Level3 button is disabled, so calling its handler leaves the scene as
        // Menu.
        Click("Level3", "ChooseLevelBtn");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void EndlessScoreBandsStarsCrownAndBestScore()
    {
        // Moving the ball to y = -250000 before losing gives a best above 200000, the top band's
        // text, Star5 lit and the crown.
        Program.Load("Unlimit");
        Program.Wait(1);
        Get("Player").transform.position = new Vector3(0, -250000, 0);
        Program.Wait(0.02f);
        Program.Touch("Tube1");
        Program.Wait(0.02f);
        int best = PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit);
        Assert.True(best > 200000);
        Assert.EndsWith(" @无人能敌！获得皇冠！", Get<Text>("ScoreText").text);
        Assert.Equal(new Color(255, 241, 0), Get<Image>("Star5").color);
        Assert.True(Get<Image>("Crown").enabled);
        // A second run lost after one second lands in the lowest band, with Star2 white and no
        // crown, and the saved best stays the earlier score; the menu still shows that crown and
        // Star5 filled.
        Program.Load("Unlimit");
        Program.Wait(1);
        Program.Touch("Tube1");
        Program.Wait(0.02f);
        Assert.EndsWith(" @弱爆啦！", Get<Text>("ScoreText").text);
        Assert.Equal(Color.white, Get<Image>("Star2").color);
        Assert.False(Get<Image>("Crown").enabled);
        Assert.Equal(best, PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit));
        Program.Load("0");
        Assert.True(Get<Image>("Unlimit/Crown").enabled);
        Assert.Equal(new Color(135, 0, 255), Get<Image>("Unlimit/Star5").color);
    }

    [Fact]
    public void TheSecondCookieSceneSavesItsOwnCrownAndIsSilentWhenMuted()
    {
        // Mutes first; eating all three desserts in Cookie2 then saves Cookie2Pass, leaves Cookie
        // at CookieNotPass and writes no sound line.
        Click("VolumBtn", "ChangeVolum");
        Program.Load("Cookie2");
        string sounds = Sounds(() =>
        {
            foreach (string dessert in new[] { "Dessert1", "Dessert2", "Dessert3" }) Program.Touch(dessert);
            Program.Wait(0.1f);
        });
        Assert.Equal(LocalSaveValue.Cookie2Pass, PlayerPrefs.GetInt(LocalSaveKey.Cookie2));
        Assert.Equal(LocalSaveValue.CookieNotPass, PlayerPrefs.GetInt(LocalSaveKey.Cookie));
        Assert.DoesNotContain("[sound]", sounds);
    }

    [Fact]
    public void ConfirmingNormalMoveSavesItAndCancellingReverseOnlyCloses()
    {
        // With reverse moves saved, the button opens NormalWarn; confirming saves normal moves,
        // whitens the text and sets Cry to 1.
        PlayerPrefs.SetInt(LocalSaveKey.ReverseMove, LocalSaveValue.ReverseMove);
        Click("ReverseSettingTabBtn", "SettingTabBtn");
        Click("ReverseBtn", "ReverseMoveBtn");
        Click("NormalWarn/Confirm", "ConfirmNormalMove");
        Assert.False(Get("NormalWarn").activeSelf);
        Assert.Equal(LocalSaveValue.NormalMove, PlayerPrefs.GetInt(LocalSaveKey.ReverseMove));
        Assert.Equal(Color.white, Get<Text>("ReverseBtn/Text").color);
        Assert.Equal(1, PlayerPrefs.GetInt("Cry"));
        // Controls are normal again, so the button now opens ReverseWarn, whose Cancel closes it
        // without saving.
        Click("ReverseBtn", "ReverseMoveBtn");
        Click("ReverseWarn/Cancel", "CancelReverseMove");
        Assert.False(Get("ReverseWarn").activeSelf);
        Assert.Equal(LocalSaveValue.NormalMove, PlayerPrefs.GetInt(LocalSaveKey.ReverseMove));
    }

    [Fact]
    public void TheNewAreaIntroWaitsForTheFirstIntroAndPlayedFirstOnlyFromImOld()
    {
        // Before the first intro is finished, Level2 keeps its new-area intro hidden and gravity
        // on.
        Program.Load("Level2");
        Assert.False(Get("CanvasForNewArea").activeSelf);
        Assert.True(Get<Rigidbody>("Player").useGravity);
        Program.Load("Level1");
        // Closing the Level1 intro with IKnowBtn still saves EndIntro but, unlike ImOldBtn, writes
        // no PlayedFirst key.
        Click("IKnowBtn", "EndIntro");
        Assert.Equal(LocalSaveValue.EndIntro, PlayerPrefs.GetInt(LocalSaveKey.EndIntro));
        Assert.False(PlayerPrefs.HasKey("PlayedFirst"));
    }

    [Fact]
    public void OnlyAReversingObstacleChangesDirection()
    {
        Program.Load("Level3");
        RotationTube steady = Get<RotationTube>("Obstacle1"), reversing = Get<RotationTube>("Obstacle2");
        bool flipped = false;
        // Over 750 frames the reversing obstacle's speed must go negative at least once, while the
        // steady obstacle stays at 3.
        for (int frame = 0; frame < 750; frame++)
        {
            Program.Wait(Program.FrameTime);
            flipped |= reversing.rotateSpeed < 0;
        }
        Assert.True(flipped);
        Assert.Equal(3, steady.rotateSpeed);
    }
}
