/*
 * After the intro has been dismissed, shows the new-area canvas and holds the player in place
 * without gravity; IKnowForNewArea stores another value so this canvas stays hidden afterwards.
 */
using UnityEngine;

public class CanvasForNewArea : MonoBehaviour {

    GameObject player;
	// Use this for initialization
	void Awake () {
        Canvas canvas = GetComponent<Canvas>();
        if (PlayerPrefs.GetInt(LocalSaveKey.EndIntro) == LocalSaveValue.EndIntro)
        {
            player = GameObject.Find("Player");
            player.GetComponent<Rigidbody>().useGravity = false;
            canvas.enabled = true;
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
}
