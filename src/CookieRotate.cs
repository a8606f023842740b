/*
 * Spins a dessert each frame. When the player touches it, the dessert removes itself and lowers
 * the remaining count in CookieModeController.
 */
using UnityEngine;

public class CookieRotate : MonoBehaviour {

    float x;
    float y;
    float z;
    public GameObject gameController;

    // Use this for initialization
    void Start ()
    {
        // Random.Range with int arguments excludes the maximum, so each axis gets 1 degree per
        // frame.
        x = Random.Range(1, 2);
        y = Random.Range(1, 2);
        z = Random.Range(1, 2);
    }

    // Update is called once per frame
    void Update ()
    {
        transform.Rotate(x,y,z);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player"){
            Destroy(gameObject);
            gameController.GetComponent<CookieModeController>().count--;
        }
    }

}
