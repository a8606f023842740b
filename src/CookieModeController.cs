/*
 * Runs the dessert-collecting mode. It counts the objects tagged Dessert at start, and
 * CookieRotate lowers that count as each dessert is picked up. At zero it saves the pass flag for
 * whichever cookie scene is active and calls PassGame.Pass.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CookieModeController : MonoBehaviour {

    public GameObject pass;
    private PassGame passGame;

    private GameObject[] desserts;
    public Text countText;
    public int count;
    public AudioClip win;
    private int playTime;


    // Use this for initialization
    void Start () {
        desserts = GameObject.FindGameObjectsWithTag("Dessert");
        count = desserts.Length;
        passGame = pass.GetComponent<PassGame>();
    }

     

    // Update is called once per frame
    void Update () {
        countText.text = "剩余甜点："+count;
        // At zero, this block runs again every frame: the pass flag and Pass are repeated, but
        // playTime lets the win clip play only once.
        if (count == 0) {
            if (SceneManager.GetActiveScene().name == "Cookie")
            {
                PlayerPrefs.SetInt(LocalSaveKey.Cookie, LocalSaveValue.CookiePass);
            }
            else {
                PlayerPrefs.SetInt(LocalSaveKey.Cookie2, LocalSaveValue.Cookie2Pass);
            }
            
            if (BtnClickListner.playBtnAudios)
            {
                playTime++;
                if (playTime == 1)
                {
                    AudioSource.PlayClipAtPoint(win, transform.position);
                }
            }
            passGame.Pass();
        }
    }


}
