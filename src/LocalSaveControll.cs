/*
 * Awake writes a default PlayerPrefs value for every setting, ending, level and achievement key
 * not yet stored. Start then reads those values back to set up a menu: the difficulty marker, the
 * obstacle color and tube material, which level buttons are unlocked and marked, the reverse-move
 * text color, the volume sprite and audio flag, the unlimited-mode stars and crown, and one crown
 * per ending. Unity runs Awake before Start, which is what lets Start read keys that were just
 * defaulted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalSaveControll : MonoBehaviour
{
    // 进入游戏初始化,初始化完毕保存
    void Awake()
    {
        // 初始化玩家
        if (!PlayerPrefs.HasKey(LocalSaveKey.EndIntro))
        {
            // Every block in Awake writes a default only when HasKey is false, so progress and
            // settings saved on earlier runs are left as they are.
            PlayerPrefs.SetInt(LocalSaveKey.EndIntro, LocalSaveValue.NewPlayer);
        }
        // 声音
        if (!PlayerPrefs.HasKey(LocalSaveKey.Volum))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Volum, LocalSaveValue.VolumOn);
        }
        // 颜色
        if (!PlayerPrefs.HasKey(LocalSaveKey.ColorChoose))
        {
            PlayerPrefs.SetInt(LocalSaveKey.ColorChoose, 0);
        }
        // 设定难度
        if (!PlayerPrefs.HasKey(LocalSaveKey.Difficulty))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Normal);
        }
        // 障碍颜色
        if (!PlayerPrefs.HasKey(LocalSaveKey.ObstacleColor))
        {
            // The obstacle color is kept as a string name. ChooseObstacleColor matches it against
            // the names of objects tagged ObstacleColor.
            PlayerPrefs.SetString(LocalSaveKey.ObstacleColor, LocalSaveValue.ObstacleColorValue);
        }

        // 无尽界面用的
        if (!PlayerPrefs.HasKey(LocalSaveKey.ScoreInUnlimit))
        {
            PlayerPrefs.SetInt(LocalSaveKey.ScoreInUnlimit, 0);
        }

        // 结局 走一段路 暗夜
        // 走一段路
        if (!PlayerPrefs.HasKey(LocalSaveKey.Walking))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Walking, LocalSaveValue.WalkingNotPass);
        }
        // 走一段路
        if (!PlayerPrefs.HasKey(LocalSaveKey.WalkingFail))
        {
            PlayerPrefs.SetInt(LocalSaveKey.WalkingFail, 0);
        }
        // 暗夜
        if (!PlayerPrefs.HasKey(LocalSaveKey.DarkNight))
        {
            PlayerPrefs.SetInt(LocalSaveKey.DarkNight, LocalSaveValue.DarkNightNotPass);
        }
        // 变形
        if (!PlayerPrefs.HasKey(LocalSaveKey.Change))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Change, LocalSaveValue.ChangeNotPass);
        }
        // 曲奇
        if (!PlayerPrefs.HasKey(LocalSaveKey.Cookie))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Cookie, LocalSaveValue.CookieNotPass);
        }
        // 曲奇失败
        if (!PlayerPrefs.HasKey(LocalSaveKey.CookieFail))
        {
            PlayerPrefs.SetInt(LocalSaveKey.CookieFail, 0);
        }
        // 曲奇2
        if (!PlayerPrefs.HasKey(LocalSaveKey.Cookie2))
        {
            PlayerPrefs.SetInt(LocalSaveKey.Cookie2, LocalSaveValue.Cookie2NotPass);
        }
        // 暗夜2
        if (!PlayerPrefs.HasKey(LocalSaveKey.DarkNight2))
        {
            PlayerPrefs.SetInt(LocalSaveKey.DarkNight2, LocalSaveValue.DarkNight2NotPass);
        }
        // 反转世界
        if (!PlayerPrefs.HasKey(LocalSaveKey.ReverseWorld))
        {
            PlayerPrefs.SetInt(LocalSaveKey.ReverseWorld, LocalSaveValue.ReverseWorldNotPass);
        }
        print("反转世界：" + PlayerPrefs.GetInt(LocalSaveKey.ReverseWorld));
        // 反转世界2
        if (!PlayerPrefs.HasKey(LocalSaveKey.ReverseWorld2))
        {
            PlayerPrefs.SetInt(LocalSaveKey.ReverseWorld2, LocalSaveValue.ReverseWorld2NotPass);
        }
        print("反转世界2：" + PlayerPrefs.GetInt(LocalSaveKey.ReverseWorld2));


        // 记录无尽摔死次数
        if (!PlayerPrefs.HasKey(LocalSaveKey.FailAmount))
        {
            // LocalSaveValue.FailAmount is a static field, not a constant, so the default written
            // here is whatever it holds when Awake runs: 0 unless something has changed it.
            PlayerPrefs.SetInt(LocalSaveKey.FailAmount, LocalSaveValue.FailAmount);
        }
        // 键控制运动
        if (!PlayerPrefs.HasKey(LocalSaveKey.ReverseMove))
        {
            // The default is NormalMove (1). ReverseBtnTextColor treats any other stored value as
            // reversed.
            PlayerPrefs.SetInt(LocalSaveKey.ReverseMove, LocalSaveValue.NormalMove);
        }
        if (!PlayerPrefs.HasKey(LocalSaveKey.ifMusic))
        {
           PlayerPrefs.SetInt(LocalSaveKey.ifMusic,0);
        }
        // 24个关卡
        List<string> AllLevel = LocalSaveKey.GetAllLevel();
        // GetAllLevel yields Level1 to Level24 in order, so index i-1 pairs with level i. Missing
        // level keys get LevelNotPass (0), and existing ones are only printed.
        for(int i =1; i <= LocalSaveKey.levelAmount;i++)
        {
            if (!PlayerPrefs.HasKey(AllLevel[i-1]))
            {
                PlayerPrefs.SetInt(AllLevel[i-1], LocalSaveValue.LevelNotPass);
            }
            else
            {
                print(AllLevel[i - 1] + ":" + PlayerPrefs.GetInt(AllLevel[i - 1]));
            }
        }

        // 通关地图数
        if (!PlayerPrefs.HasKey(LocalSaveKey.PassUp))
        {
            PlayerPrefs.SetInt(LocalSaveKey.PassUp, 0);
        }
        // 电梯相关
        if (!PlayerPrefs.HasKey(LocalSaveKey.StartGameBtnCount))
        {
            PlayerPrefs.SetInt(LocalSaveKey.StartGameBtnCount, 0);
        }
        // 成就

        GameObject[] achieveGroup = GameObject.FindGameObjectsWithTag("Achieve");
        // Achievement keys are the names of objects tagged Achieve. FindGameObjectsWithTag returns
        // only active objects, so inactive ones get no default here, and two objects with the same
        // name share one key.
        for (int i = 0; i < achieveGroup.Length; i++)
        {
            if (!PlayerPrefs.HasKey(achieveGroup[i].name)) PlayerPrefs.SetInt(achieveGroup[i].name,0);
        }
    }

    public Transform easy;
    public Transform normal;
    public Transform difficult;
    /// <summary>
    /// Start reads each button's progress by the button's object name, so the names must equal the
    /// level keys. The array order must follow level order, because the state of button i decides
    /// whether button i+1 is enabled.
    /// </summary>
    public GameObject[] levelBtns;
    public GameObject crownUnlimit;
    /// <summary>
    /// Colored by TurnStarToColor, which may ask for five stars, so at least five entries are
    /// needed.
    /// </summary>
    public GameObject[] starForUnlimit;
    public GameObject crownWalking;
    public GameObject crownDarkNight;
    public GameObject crownDarkNight2;
    public GameObject crownChange;
    public GameObject crownCookie;
    public GameObject crownCookie2;
    public GameObject crownReverse;
    public GameObject crownReverse2;
    /// <summary>
    /// Receives the chosen swatch's color in ChooseObstacleColor. As a shared material, every
    /// renderer using it shows the change.
    /// </summary>
    public Material tubeMat;
    public Text reverseBtnText;
    public GameObject Volum;
    public Sprite VolumOn;
    public Sprite VolumOff;


    void Start()
    {
        // Time.timeScale is global and is not reset by loading a scene, so it is set back to
        // normal speed here.
        Time.timeScale = 1;
        print("time;" + Time.timeScale);

        // 选择难度，并初始化
        if(PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Easy)
        {
            easy.Find("ChooseTip").gameObject.GetComponent<Image>().enabled = true;
        }
        else if(PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Normal)
        {
            normal.Find("ChooseTip").gameObject.GetComponent<Image>().enabled = true;
        }
        else if(PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Difficult)
        {
            difficult.Find("ChooseTip").gameObject.GetComponent<Image>().enabled = true;
        }
        // 选择颜色
        ChooseObstacleColor();
        // 选择关卡
        for (int i = 0; i < levelBtns.Length; i++)
        {
            // Each level button must have children named Green and Head that carry Image
            // components.
            Image green = levelBtns[i].transform.Find("Green").GetComponent<Image>();
            Image head = levelBtns[i].transform.Find("Head").GetComponent<Image>();
            // 通过了
            if (PlayerPrefs.GetInt(levelBtns[i].name) == LocalSaveValue.LevelPassEasy)
            {
                // The bound is levelAmount (24), not levelBtns.Length. It skips the last level,
                // which has no next button.
                if ((i + 1) < LocalSaveKey.levelAmount)
                {
                    levelBtns[i + 1].GetComponent<Button>().enabled = true;
                    levelBtns[i + 1].GetComponent<Image>().color = new Color(0,253,253,253);
                }

            }
            // 通过了普通
            else if (PlayerPrefs.GetInt(levelBtns[i].name) == LocalSaveValue.LevelPassNormal)
            {
                if ((i + 1) < LocalSaveKey.levelAmount)
                {
                    levelBtns[i + 1].GetComponent<Button>().enabled = true;
                    levelBtns[i + 1].GetComponent<Image>().color = new Color(0, 253, 253, 253);
                }
                green.enabled = true;
             
            }     
            // 通过了
            else if (PlayerPrefs.GetInt(levelBtns[i].name) == LocalSaveValue.LevelPassDifficult)
            {
                if ((i + 1) < LocalSaveKey.levelAmount)
                {
                    levelBtns[i + 1].GetComponent<Button>().enabled = true;
                    levelBtns[i + 1].GetComponent<Image>().color = new Color(0, 253, 253, 253);
                }
                // A difficult pass shows Head and hides Green, while an easy pass shows neither.
                green.enabled = false;
                head.enabled = true;
            }
            else
            {
                // For an unpassed level, only the next Button is disabled; its Image color is left
                // as the scene set it.
                if ((i + 1) < LocalSaveKey.levelAmount)
                {
                    levelBtns[i + 1].GetComponent<Button>().enabled = false;
                }

            }

        }
        // 键的颜色
        ReverseBtnTextColor();
        // 音量初始化
        VolumSprite();
        // 选择结局2
        CrownForLimit();
        // These crown methods only enable images and never disable them.
        CrownForWalking();
        CrownForDarkNight();
        CrownForChange();
        CrownForCookie();
        CrownForCookie2();
        CrownForDarkNight2();
        CrownForReverseWorld();
        CrownForReverseWorld2();

    }
    void ChooseObstacleColor()
    {
        // Matches the stored color name against each swatch's name. The match gets its ChooseTip
        // shown and copies its Image color to tubeMat, and the others have their tip hidden. If
        // nothing matches, tubeMat keeps its current color.
        GameObject[] colors = GameObject.FindGameObjectsWithTag("ObstacleColor");
        for (int j = 0; j < colors.Length; j++)
        {
            if (PlayerPrefs.GetString(LocalSaveKey.ObstacleColor) == colors[j].name)
            {
                colors[j].transform.Find("ChooseTip").GetComponent<Image>().enabled = true;
                tubeMat.color = colors[j].GetComponent<Image>().color;
            }
            else
            {
                colors[j].transform.Find("ChooseTip").GetComponent<Image>().enabled = false;
            }
            print(colors[j].name);
        }
    }
    void CrownForLimit()
    {
        // Uses the saved best score with the same tiers as CountForUnlimit, except that the last
        // test is >= 200000. A score of exactly 200000 still takes the 100000 to 200000 branch
        // first, so the crown appears only above 200000.
        int score = PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit);
        print("无尽分数" + score);
        if (score > 0 && score <= 5000)
        {
            TurnStarToColor(1);
        }
        else if (score > 5000 && score <= 15000)
        {
            TurnStarToColor(2);
        }
        else if (score > 15000 && score <= 50000)
        {
            TurnStarToColor(3);
        }
        else if (score > 50000 && score <= 100000)
        {
            TurnStarToColor(4);
        }
        else if (score > 100000 && score <= 200000)
        {
            TurnStarToColor(5);
        }
        else if (score >= 200000)
        {
            TurnStarToColor(5);
            crownUnlimit.GetComponent<Image>().enabled = true;
        }
    }

    void TurnStarToColor(int howMany)
    {
        for (int i = 0; i < howMany; i++)
        {
            // Colors the first howMany entries of starForUnlimit.
            starForUnlimit[i].GetComponent<Image>().color = new Color(135, 0, 255);
        }
    }
    void CrownForWalking()
    {
        // Each ending crown shows only when its key equals the Pass value 1, so the default 0
        // leaves it hidden.
        if (PlayerPrefs.GetInt(LocalSaveKey.Walking) == LocalSaveValue.WalkingPass)
        {
            crownWalking.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForDarkNight()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.DarkNight) == LocalSaveValue.DarkNightPass)
        {
            crownDarkNight.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForDarkNight2()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.DarkNight2) == LocalSaveValue.DarkNight2Pass)
        {
            crownDarkNight2.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForChange()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.Change) == LocalSaveValue.ChangePass)
        {
            crownChange.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForCookie()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.Cookie) == LocalSaveValue.CookiePass)
        {
            crownCookie.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForCookie2()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.Cookie2) == LocalSaveValue.Cookie2Pass)
        {
            crownCookie2.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForReverseWorld()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.ReverseWorld) == LocalSaveValue.ReverseWorldPass)
        {
            crownReverse.GetComponent<Image>().enabled = true;
        }
    }
    void CrownForReverseWorld2()
    {
        if (PlayerPrefs.GetInt(LocalSaveKey.ReverseWorld2) == LocalSaveValue.ReverseWorld2Pass)
        {
            crownReverse2.GetComponent<Image>().enabled = true;
        }
    }
    void ReverseBtnTextColor()
    {
        // White for NormalMove (1), gray for anything else, such as ReverseMove (-1).
        if(PlayerPrefs.GetInt(LocalSaveKey.ReverseMove) == LocalSaveValue.NormalMove)
        {
            reverseBtnText.color = Color.white;
         }
        else
        {
            reverseBtnText.color = Color.gray;
        }
     }
    void VolumSprite()
    {
        // Sets the static BtnClickListner.playBtnAudios flag from the stored volume, true only for
        // VolumOn (1), before choosing the matching sprite.
        BtnClickListner.playBtnAudios = PlayerPrefs.GetInt(LocalSaveKey.Volum) == LocalSaveValue.VolumOn;
        if(PlayerPrefs.GetInt(LocalSaveKey.Volum) == LocalSaveValue.VolumOn)
        {
            Volum.GetComponent<Image>().sprite = VolumOn;
        }
        else
        {
            Volum.GetComponent<Image>().sprite = VolumOff;
        }
    }
}
