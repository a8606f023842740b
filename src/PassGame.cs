/*
 * Handles reaching the exit: the first Player contact, or a direct Pass call, shows the game-pass
 * panel and records progress in PlayerPrefs. Numbered levels store the highest difficulty they
 * were passed on, while listed adventure scenes store a fixed pass value under their own key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PassGame : MonoBehaviour {

    private bool passed;

    private void OnTriggerEnter(Collider other)
    {
        // 球到达出口
        if (other.tag == "Player")
        {
            Pass();
        }
    }

    // 通关：显示通关面板，保存结果
    public void Pass()
    {
        // The flag makes repeated touches or clicks save only once per scene load.
        if (passed) return;
        passed = true;
        GameObject.Find("Canvas").GetComponent<FindCanvas>().GamePass().SetActive(true);
        Scene scene = SceneManager.GetActiveScene();
        // Build indices 1 to levelAmount are the levels in Scenes.Build, so index 3 saves under
        // the key "Level3".
        if (scene.buildIndex >= 1 && scene.buildIndex <= LocalSaveKey.levelAmount)
        {
            // 关卡记录通过时的难度，只记更高的
            string level = "Level" + scene.buildIndex;
            int difficulty = PlayerPrefs.GetInt(LocalSaveKey.Difficulty);
            // Only a higher difficulty overwrites: with 2 stored and 1 now, 2 stays.
            if (difficulty > PlayerPrefs.GetInt(level))
            {
                PlayerPrefs.SetInt(level, difficulty);
            }
            return;
        }
        // 奇遇模式结局
        switch (scene.name)
        {
            case "ForestWalking":
                PlayerPrefs.SetInt(LocalSaveKey.Walking, LocalSaveValue.WalkingPass);
                break;
            case "DarkNight":
                PlayerPrefs.SetInt(LocalSaveKey.DarkNight, LocalSaveValue.DarkNightPass);
                break;
            case "Change":
                PlayerPrefs.SetInt(LocalSaveKey.Change, LocalSaveValue.ChangePass);
                break;
            case "DarkNight2":
                PlayerPrefs.SetInt(LocalSaveKey.DarkNight2, LocalSaveValue.DarkNight2Pass);
                break;
            case "Reverse":
                PlayerPrefs.SetInt(LocalSaveKey.ReverseWorld, LocalSaveValue.ReverseWorldPass);
                break;
            case "Reverse2":
                PlayerPrefs.SetInt(LocalSaveKey.ReverseWorld2, LocalSaveValue.ReverseWorld2Pass);
                break;
        }
    }
}
