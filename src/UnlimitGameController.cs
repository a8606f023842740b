/*
 * Every 3 seconds spawns a copy of matrix at its position minus distance times x, so each copy
 * sits 53 units lower and 3 units right of the previous one. Once x reaches 4, after the third
 * spawn, a second 3-second timer destroys the oldest copy each time.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlimitGameController : MonoBehaviour
{

    float Timer;
    float TimerForDestroy;
    Vector3 distance = new Vector3(-3,53,0);
    List<GameObject> cloneList = new List<GameObject>();
    public GameObject matrix;
    private int x = 1;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer >= 3)
        {
            Timer = 0;
            GameObject instance = Instantiate(matrix,matrix.transform.position-distance*x, Quaternion.identity);
            cloneList.Add(instance);
            x++;

        }
        if(x>=4)
        {
            TimerForDestroy += Time.deltaTime;
            if (TimerForDestroy >= 3)
            {
                TimerForDestroy = 0;
                Destroy(cloneList[0]);
                cloneList.RemoveAt(0);
            }
        }
    }
}
