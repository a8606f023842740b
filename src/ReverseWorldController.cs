/*
 * Runs a repeating countdown. After warnTime (5) seconds it shows a warning, then 3, 2 and 1 at
 * one-second steps. At 9 seconds it clears the text, flips the sign of ReverseMove on the main
 * camera's MoveCamera and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReverseWorldController : MonoBehaviour
{
    float time;


    float warnTime = 5;
    public Text warnText;

    MoveCamera moveCamera;
    void Start()
    {
        moveCamera = Camera.main.GetComponent<MoveCamera>();
    }

    
    void Update()
    {
        time = time+Time.deltaTime;
        // The checks are not else-if, so at later times several match in one frame and the last
        // one written wins.
        if(time >= warnTime)
        {
            warnText.text = "准备进入反转世界";
        }
        if(time >= (warnTime+1))
        {
            warnText.text = "3";
        }
        if(time >= (warnTime+2))
        {
            warnText.text = "2";
        }
        if(time >= (warnTime+3))
        {
            warnText.text = "1";
        }
        if (time >= (warnTime + 4))
        {
            warnText.text = string.Empty;
            moveCamera.ReverseMove = -moveCamera.ReverseMove;
            time = 0;

        }
    }
}
