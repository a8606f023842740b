/*
 * Ends the game when the ball's trigger meets an Obstacle-tagged collider: it sets gameover and
 * shows the Canvas's game-over panel.
 */
using UnityEngine;

public class BallMotion : MonoBehaviour {

    // 游戏是否结束
    public bool gameover;

    private void OnTriggerEnter(Collider other)
    {
        // 碰到障碍物，游戏结束
        if (other.tag == "Obstacle")
        {
            gameover = true;
            GameObject.Find("Canvas").GetComponent<FindCanvas>().GameOver().SetActive(true);
        }
    }
}
