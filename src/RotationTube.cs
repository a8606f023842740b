/*
 * Spins the object around its z axis by rotateSpeed degrees each frame while the tagged Player's
 * BallMotion is not gameover, optionally starting from a random angle. When ifReverse is set, it
 * flips direction after a random interval and picks a new interval each time.
 */
using UnityEngine;

public class RotationTube : MonoBehaviour
{
    //旋转方向
    public bool ifReverse;
    public float rotateSpeed = 3;
    public bool ifStartRotation = true;

    public int minTime = 7;
    public int maxTime = 15;

    float time;
    float whenReverse;
    GameObject player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // The int overload of Random.Range excludes the maximum, so with the defaults the interval
        // is 7 to 14 whole seconds.
        whenReverse = Random.Range(minTime, maxTime);
        if(ifStartRotation)
        {
            //使障碍物一开始旋转一定角度
            int _z = Random.Range(0, 360);
            transform.Rotate(new Vector3(0, 0, _z));
        }
    }
    void Update()
    {
        if (!player.GetComponent<BallMotion>().gameover)
        {
            // The rotation step is a fixed amount per frame, not scaled by deltaTime.
            transform.Rotate(new Vector3(0, 0, rotateSpeed));
            Reverse();
        }
    }
    /// <summary>
    /// 旋转反向
    /// </summary>
    void Reverse()
    {
        if(ifReverse)
        {
            time += Time.deltaTime;
            if (time >= whenReverse)
            {
                whenReverse = Random.Range(minTime, maxTime);
                rotateSpeed = -rotateSpeed;
                time = 0;
            }
        }
    }
}
