/*
 * On load, shows the intro canvas and turns off the player's gravity only for a new player;
 * otherwise it deactivates itself until BtnClickListner.EndIntro changes the key.
 */
using UnityEngine;

public class CanvasForNew : MonoBehaviour {

    GameObject player;
	// Use this for initialization
	void Awake () {
        Canvas canvas = GetComponent<Canvas>();
        if (PlayerPrefs.GetInt(LocalSaveKey.EndIntro) == LocalSaveValue.NewPlayer)
        {
            print("新手");
            player = GameObject.Find("Player");
            player.GetComponent<Rigidbody>().useGravity = false;
            canvas.enabled = true;
        }
        else {
            gameObject.SetActive(false);
        }
        
	}
}
