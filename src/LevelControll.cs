/*
 * Shows a level's number and the saved difficulty when the level starts, and sets the game speed
 * to match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelControll : MonoBehaviour {

    public Text LevelText;

    // Use this for initialization
    void Start ()
    {
        int num =  SceneManager.GetActiveScene().buildIndex;
        // The build index is shown as the level number, in line with the "LevelN" button names in
        // BtnClickListner.
        LevelText.text = "第"+num.ToString()+"关";
        Image easyImage = transform.Find("EasyImage").GetComponent<Image>();
        Image normalImage = transform.Find("NormalImage").GetComponent<Image>();
        Image difficultImage = transform.Find("DifficultImage").GetComponent<Image>();
        // 难度选择
        if (PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Easy)
        {
            Time.timeScale = 1;
            easyImage.enabled = true;
        }
        else if (PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Normal)
        {
            Time.timeScale = 1;
            normalImage.enabled = true;
        }
        else if (PlayerPrefs.GetInt(LocalSaveKey.Difficulty) == LocalSaveValue.Difficult)
        {
            // Hard mode speeds up all scaled time and physics by 1.28. Easy and Normal set it back
            // to 1, and any other stored value leaves the speed unchanged with no badge shown.
            Time.timeScale = 1.28f;
            difficultImage.enabled = true;
        }

    }
	


}
