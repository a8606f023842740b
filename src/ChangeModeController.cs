/*
 * Keeps resizing the player in a random cycle: a target size is drawn every 8 seconds, and scale,
 * trail width, trail length and mass ease toward it each frame until the game is over.
 */
using UnityEngine;

public class ChangeModeController : MonoBehaviour {

    public GameObject Player;
    private float time;
    private float randomScale = 1;

    // Use this for initialization
    void Start () {
        // The first target uses 6 to 14; later targets use the wider 0.02 to 14 range.
        randomScale = Random.Range(6f, 14f);
    }
	
	// Update is called once per frame
	void Update () {
        

        //尺寸控制
        time += Time.deltaTime;
        if (time > 8) {
            randomScale = Random.Range(0.02f, 14);
            time = 0;
            print(randomScale);
        }
        if (!Player.GetComponent<BallMotion>().gameover)
        {
            Player.transform.localScale = Vector3.Lerp(Player.transform.localScale, new Vector3(randomScale, randomScale, randomScale), Time.deltaTime * 0.5f);
            //尾迹控制
            Player.GetComponent<TrailRenderer>().widthMultiplier = Mathf.Lerp(Player.GetComponent<TrailRenderer>().widthMultiplier, randomScale, Time.deltaTime * 0.5f);
            // Trail length follows the size, so a target of 10 gives 0.35 + 10 / 2.5 = 4.35
            // seconds.
            Player.GetComponent<TrailRenderer>().time = Mathf.Lerp(Player.GetComponent<TrailRenderer>().time, 0.35f + randomScale / 2.5f, Time.deltaTime * 0.5f);
            Player.GetComponent<Rigidbody>().mass = Mathf.Lerp(Player.GetComponent<Rigidbody>().mass, randomScale, Time.deltaTime * 0.5f);

        }
    }
}
