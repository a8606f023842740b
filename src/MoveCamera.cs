/*
 * While BallMotion has not reported game over, each frame moves the Player sideways by horizontal
 * input times ReverseMove, speed and frame time, and keeps the camera at the offset from the ball
 * it had at Start.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

    // 键控制：1 正常，-1 反向
    public int ReverseMove;
    public float speed = 5;

    GameObject player;
    Vector3 offset;

    void Start () {
        ReverseMove = PlayerPrefs.GetInt(LocalSaveKey.ReverseMove);
        player = GameObject.FindGameObjectWithTag("Player");
        offset = transform.position - player.transform.position;
    }

    void Update () {
        if (!player.GetComponent<BallMotion>().gameover)
        {
            // 左右移动球，相机跟随
            player.transform.position += new Vector3(Input.GetAxis("Horizontal") * ReverseMove * speed * Time.deltaTime, 0, 0);
            transform.position = player.transform.position + offset;
        }
    }
}
