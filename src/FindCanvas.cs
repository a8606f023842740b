/*
 * Returns the GameOver and GamePass child objects of this canvas, found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindCanvas : MonoBehaviour
{

    public GameObject GameOver()
    {
        return transform.Find("GameOver").gameObject;

    }

    public GameObject GamePass()
    {
        return transform.Find("GamePass").gameObject;

    }


}
