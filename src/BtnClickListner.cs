/*
 * Handles the menu and in-game UI buttons: sounds, panels and canvases, movement direction,
 * difficulty, obstacle colour, intro prompts, settings tabs and scene loading. Each public method
 * is wired to a button, and many of them branch on this object's own name so one script serves
 * several buttons. Choices are saved with PlayerPrefs, where the intro canvases, level scripts and
 * other modes read them. The static sound flag is shared by every instance and is also read by the
 * cookie mode. Several methods find objects by name or path, so the scene must hold objects with
 * exactly those names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BtnClickListner : MonoBehaviour {

    /// <summary>
    /// Shown by OpenCanvas; closePanel is the one hidden by BtnMotion case 2.
    /// </summary>
    public GameObject openPanel;
    public GameObject closePanel;
    public Canvas canvasEnable;
    public Canvas canvasDis;
    public GameObject DifficultyTab;
    public GameObject EntertainTab;
    public GameObject ObstacleColorTab;
    public GameObject ReverseSettingTab;
    public GameObject ReverseWarn;
    public GameObject NormalWarn;
    public Text ReverseBtnText;
    public GameObject Info;
    /// <summary>
    /// Its colour is overwritten with the selected swatch's colour, so every renderer using this
    /// material changes too.
    /// </summary>
    public Material tubeMat;

    private AudioSource btnAudios;
    /// <summary>
    /// Static, so one toggle affects every button and also the win sound in CookieModeController.
    /// </summary>
    public static bool playBtnAudios = true;
    public Sprite NoVolum;
    public Sprite YesVolum;

   

    void Start()
    {
        // The source is cached only if one is present; BtnAudioPlay uses it whenever sound is on.
        if (gameObject.GetComponent<AudioSource>())
        {
            btnAudios = GetComponent<AudioSource>();
        }
    }

    public void ChangeVolum()
    {
        // The click plays before the flag flips, so turning sound off still clicks once, while
        // turning it on is silent.
        BtnAudioPlay();
        // The sprite shows the state after the toggle: NoVolum while sound is on, because the
        // click is about to turn it off.
        if (playBtnAudios) {
            GetComponent<Image>().sprite = NoVolum;
        } else {
            GetComponent<Image>().sprite = YesVolum;
        }
       
        playBtnAudios = !playBtnAudios;
        // Saved so the setting survives restarts; the value is written after the flip.
        PlayerPrefs.SetInt(LocalSaveKey.Volum, playBtnAudios ? LocalSaveValue.VolumOn : LocalSaveValue.VolumOff);
    }

    void BtnAudioPlay() {
        if (playBtnAudios)
        {
            btnAudios.Play();
        }
    }

    // 设置反向移动
    public void ReverseMoveBtn() {
            BtnAudioPlay();
        // Only opens the matching confirmation panel; the setting changes in ConfirmReverseMove or
        // ConfirmNormalMove.
        if (PlayerPrefs.GetInt(LocalSaveKey.ReverseMove) == LocalSaveValue.NormalMove)
        {
            ReverseWarn.SetActive(true);
        }
        else {
            NormalWarn.SetActive(true);
        }
    }

    public void ConfirmReverseMove() {

        PlayerPrefs.SetInt(LocalSaveKey.ReverseMove, LocalSaveValue.ReverseMove);
        ReverseWarn.SetActive(false);
        ReverseBtnText.color = Color.gray;
        // Confirming reverse also writes the ReverseWorld key, and the gray text marks reverse as
        // active.
        PlayerPrefs.SetInt(LocalSaveKey.ReverseWorld, LocalSaveValue.ReverseWorldPass);
    }

    public void CancelReverseMove() {
        ReverseWarn.SetActive(false);
       
    }

    public void ConfirmNormalMove()
    {
        PlayerPrefs.SetInt(LocalSaveKey.ReverseMove, LocalSaveValue.NormalMove);
        NormalWarn.SetActive(false);
        ReverseBtnText.color = Color.white;
        // Switching back to normal sets the "Cry" key to 1.
        PlayerPrefs.SetInt("Cry", 1);
    }

    public void CancelNormalMove()
    {
        NormalWarn.SetActive(false);
    }

    // open canvas
    public void OpenCanvas() {
        BtnAudioPlay();
        openPanel.SetActive(true);
    }

    // close canvas
    public void CloseCanvas()
    {
        BtnAudioPlay();
        // For index 2 the scene number is ignored, and only closePanel is hidden.
        BtnMotion(1, 2);
    }

    public void Quit() {
        // Case 3 always loads scene 0, whatever the first argument is.
        BtnMotion(1, 3);
    }

    //引导文字按钮
    public void EndIntro() {
        BtnMotion(1, 2);
        // 下一次不再显示引导文字
        PlayerPrefs.SetInt(LocalSaveKey.EndIntro, LocalSaveValue.EndIntro);
        // Only the button named ImOldBtn records PlayedFirst.
        if (gameObject.name == "ImOldBtn") {
            PlayerPrefs.SetInt("PlayedFirst",1);
        }
        // Restores the gravity that CanvasForNew turned off while the intro was shown; this needs
        // an object named Player with a Rigidbody.
        GameObject player = GameObject.Find("Player");
        player.GetComponent<Rigidbody>().useGravity = true;
    }

    public void IKnowForNewArea()
    {
        BtnMotion(1, 2);
        // 每个新区域只显示一遍兼顾EndIntro == 1
        PlayerPrefs.SetInt(LocalSaveKey.EndIntro, LocalSaveValue.EndNewArea);
        GameObject player = GameObject.Find("Player");
        player.GetComponent<Rigidbody>().useGravity = true;
    }

    public void Restart() {
        int buildScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(buildScene);
    }

    public void Return() {
        SceneManager.LoadScene(0);
    }
    // 难度选择按钮函数们
    public void ChooseEasy() {
        //难度
        PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Easy);
       
        // The selected button shows its own ChooseTip and hides the tips under the other two
        // difficulty buttons, which are found by path.
        transform.Find("ChooseTip").GetComponent<Image>().enabled = true;
        GameObject.Find("Normal/ChooseTip").GetComponent<Image>().enabled = false;
        GameObject.Find("Difficult/ChooseTip").GetComponent<Image>().enabled = false;
    }

    public void ChooseNormal() {
        PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Normal);
        transform.Find("ChooseTip").GetComponent<Image>().enabled = true;
        GameObject.Find("Easy/ChooseTip").GetComponent<Image>().enabled = false;
        GameObject.Find("Difficult/ChooseTip").GetComponent<Image>().enabled = false;
    }

    public void ChooseDifficult()
    {
        List<string> levels = LocalSaveKey.GetAllLevel();
        // Hard is selectable only if every level up to levelAmount holds at least LevelPassNormal.
        // For example, with 3 levels stored as pass, pass, fail, the loop breaks at i = 2 and
        // nothing changes.
        for (int i = 0; i < LocalSaveKey.levelAmount; i++)
        {
            // 只有难度第一玩过后，才显示困难选项
            if (PlayerPrefs.GetInt(levels[i]) >= LocalSaveValue.LevelPassNormal)
            {
                if (i == LocalSaveKey.levelAmount - 1)
                {
                    PlayerPrefs.SetInt(LocalSaveKey.Difficulty, LocalSaveValue.Difficult);
                    transform.Find("ChooseTip").GetComponent<Image>().enabled = true;
                    GameObject.Find("Normal/ChooseTip").GetComponent<Image>().enabled = false;
                    GameObject.Find("Easy/ChooseTip").GetComponent<Image>().enabled = false;
                }
                else {
                    continue;
                }

            }
            else {
                break;
            }

        }
    }

    public void ChooseObstacleColor()
    {
        // Every swatch tagged ObstacleColor is visited; the one with this button's name is marked,
        // applied and saved, and the others are unmarked.
        GameObject[] ObstacleColors = GameObject.FindGameObjectsWithTag("ObstacleColor");
        for (int i = 0; i < ObstacleColors.Length; i++)
        {
            if (ObstacleColors[i].name == gameObject.name)
            {
                ObstacleColors[i].transform.Find("ChooseTip").GetComponent<Image>().enabled = true;
                tubeMat.color = ObstacleColors[i].GetComponent<Image>().color;
                PlayerPrefs.SetString(LocalSaveKey.ObstacleColor, ObstacleColors[i].name);
            }
            else {
                ObstacleColors[i].transform.Find("ChooseTip").GetComponent<Image>().enabled = false;
            }
        }
        // Counts colour picks across sessions; from the 10th pick onward "Girl" is set to 1.
        PlayerPrefs.SetInt(LocalSaveKey.ColorChoose, PlayerPrefs.GetInt(LocalSaveKey.ColorChoose) + 1);
        if (PlayerPrefs.GetInt(LocalSaveKey.ColorChoose) >= 10)
        {
            PlayerPrefs.SetInt("Girl",1);
        }
    }

    public void NextLevel() {
        int buildScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(buildScene+1);
    }

    public void ChooseLevelBtn() {
        // A button named "Level12" becomes "12" and loads build index 12, so names must match the
        // build order.
        string str = transform.name.Replace("Level",string.Empty);
        int num = int.Parse(str);
        SceneManager.LoadScene(num);
    }


    public void CanvasEnable() {
         BtnAudioPlay();
        BtnMotion(1,4);
        
    }

    public void CanvasDisable() {
         BtnAudioPlay();
        BtnMotion(1,5);
        
    }
    
    #region 奇遇模式按钮函数们

    public void PlayUnLimit() {
        SceneManager.LoadScene("Unlimit");
    }

    public void PlayWalking()
    {
        SceneManager.LoadScene("ForestWalking");
    }

    public void PlayDarkNight()
    {
        SceneManager.LoadScene("DarkNight");
    }

    public void PlayChange()
    {
        SceneManager.LoadScene("Change");
    }

    public void PlayCookie()
    {
        SceneManager.LoadScene("Cookie");
    }
    public void PlayCookie2()
    {
        SceneManager.LoadScene("Cookie2");
    }
    public void PlayDarkNight2()
    {
        SceneManager.LoadScene("DarkNight2");
    }

    public void PlayReverse()
    {
        SceneManager.LoadScene("Reverse");
    }
    public void PlayReverse2()
    {
        SceneManager.LoadScene("Reverse2");
    }

    #endregion

    // 打开说明页面
    public void OpenCloseInfo() {
        BtnAudioPlay();
        // The same button opens and closes the panel, and any use also stores the ExclamatoryMark
        // key.
        Info.SetActive(!Info.activeSelf);
        // 打开过说明页面不再显示感叹号
        PlayerPrefs.SetInt("ExclamatoryMark",1);
    }
   

    //option
    void BtnMotion (int sceneNum, int index) {
        // An index outside 1 to 5 does nothing.
        switch(index){
            case 1:
            SceneManager.LoadScene(sceneNum);
            break;         
            case 2:
            closePanel.SetActive(false);
            break;

            case 3:
            SceneManager.LoadScene(0);
            break;

            case 4://enable Canvas
            canvasEnable.enabled = true;
            break;

            case 5://disable Canvas
            canvasDis.enabled = false;
            break;
        }
        
    }


    // --------------------------外观设置------------------------------

    // 游戏模式按钮控制
    public void GameModeTabBtn()
    {
        BtnAudioPlay();
        // One script serves both tab buttons: the name picks which tab to show, the other button
        // is dimmed, and this one is highlighted.
        if (gameObject.name == "DifficultyTabBtn")
        {
            GameObject.Find("EntertainTabBtn").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            DifficultyTab.SetActive(true);
            EntertainTab.SetActive(false);
        }
        else
        {
            GameObject.Find("DifficultyTabBtn").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            DifficultyTab.SetActive(false);
            EntertainTab.SetActive(true);
        }
        gameObject.GetComponent<Image>().color = new Color(0.5f, 1, 1, 0.5f);
    }

    // 移动设置按钮控制
    public void SettingTabBtn()
    {
        BtnAudioPlay();
        // 这样做减少了BtnClickListner脚本，若是每个按钮挂在就有了两个BtnClickListner脚本
        if (gameObject.name == "ObstacleColorTabBtn")
        {
            GameObject.Find("ReverseSettingTabBtn").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            ObstacleColorTab.SetActive(true);
            ReverseSettingTab.SetActive(false);
        }
        else
        {
            GameObject.Find("ObstacleColorTabBtn").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            ObstacleColorTab.SetActive(false);
            ReverseSettingTab.SetActive(true);
        }
        gameObject.GetComponent<Image>().color = new Color(0.5f, 1, 1, 0.5f);
    }



}
