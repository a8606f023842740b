/*
 * Tracks a run in unlimited mode. While the player's BallMotion.gameover is false, it adds frame
 * time to a timer, measures how far the player has fallen since Start, and shows both values
 * rounded to two decimals. Once gameover is true, every frame turns time times distance into a
 * score and shows a rated score line. It colors one to five stars, and above 200000 it also shows
 * a crown. It saves the score as the best under LocalSaveKey.ScoreInUnlimit when it is not lower
 * than the stored one.
 */
using UnityEngine;
using UnityEngine.UI;
public class CountForUnlimit : MonoBehaviour
{

    public Text timeText;
    public Text distanceText;
    public Text scoreText;
    public Text bestScoreText;
    public GameObject player;

    float time;
    float distance;
    /// <summary>
    /// Starting height, captured in Start. Distance is yPos minus the current height, so falling
    /// down gives a positive value.
    /// </summary>
    float yPos;
    public GameObject[] starForUnlimit;
    public GameObject crown;
    // Use this for initialization
    void Start()
    {
        yPos = player.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.GetComponent<BallMotion>().gameover)
        {
            //计时器
            time += Time.deltaTime;
            // 保留两位小数
            timeText.text = "时间:" + System.Math.Round(time, 2);
            // 下落距离 = 初始位置 - 当前位置 = yPos - player.transform.position.y
            distance = yPos - player.transform.position.y;
            distanceText.text = "下降距离:" + System.Math.Round(distance, 2);

        }
        else
        {
            // time and distance stop changing after gameover, so this gives the same score every
            // frame. For example, 20 seconds and 300 units give 6000, which lands in the second
            // tier and colors two stars. A score of 0 or below matches no tier, so no text or
            // stars change.
            int score = (int)System.Math.Round((time * distance));
            if (score >0 && score<=5000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @弱爆啦！";
                TurnStarToColor(1);
            }
            else if (score > 5000 && score <= 15000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @给点力！";
                TurnStarToColor(2);
            }
            else if (score > 15000 && score <= 50000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @还不错！";
                TurnStarToColor(3);
            }
            else if (score > 50000 && score <= 100000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @厉害了！";
                TurnStarToColor(4);
            }
            else if (score > 100000 && score <= 200000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @简直超神！";
                TurnStarToColor(5);
            }
            else if (score > 200000)
            {
                scoreText.text = "此次得分：" + System.Math.Round((time * distance)) + " @无人能敌！获得皇冠！";
                
                TurnStarToColor(5);
                crown.GetComponent<Image>().enabled = true;

            }
            // Because the test is >=, an equal score rewrites the same value, and this runs every
            // frame after gameover.
            if (score >= PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit))
            {
                PlayerPrefs.SetInt(LocalSaveKey.ScoreInUnlimit, score);
            }
            bestScoreText.text = "历史最高分：" + PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit);
            print("最高分：" + PlayerPrefs.GetInt(LocalSaveKey.ScoreInUnlimit));

         
        }
    }
    void TurnStarToColor(int howMany)
    {
        for(int i=0;i< howMany; i++)
        {
            // Colors the first howMany stars. The largest call passes 5, so starForUnlimit needs
            // at least five entries.
            starForUnlimit[i].GetComponent<Image>().color = new Color(255,241,0);
        }
    }
}
