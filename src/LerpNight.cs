/*
 * Runs a 32-second day-night cycle for the dark-night mode. Each 8-second quarter sets the time
 * label. A full-screen panel eases toward black for the first two quarters and toward clear for
 * the last two.
 */
using UnityEngine;
using UnityEngine.UI;
public class LerpNight : MonoBehaviour {

    public Text timeText;
    public Image nightPanelImage;
    private float time;
    private float damp = 0.25f;
    public Text warning;

    // Use this for initialization
    void Start()
    {
        timeText.text = "时间：中午";
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        print(time + ";" + timeText.text + ";" + nightPanelImage.color);
        if (time < 8)
        {
            timeText.text = "时间：中午";
            // Each frame covers deltaTime × 0.25 of the remaining gap; at 60 fps that is about 0.4
            // percent, so the panel snaps at the end of each half.
            nightPanelImage.color = Color.Lerp(nightPanelImage.color, Color.black, Time.deltaTime * damp);
        }
        else if (time >= 8 && time < 16)
        {
            timeText.text = "时间：傍晚";
            nightPanelImage.color = Color.Lerp(nightPanelImage.color, Color.black, Time.deltaTime * damp);
            // From 14.5 seconds the panel is fully black and the warning shows until midnight
            // starts at 16.
            if (time >= 14.5f) {                
                nightPanelImage.color = Color.black;
                warning.enabled = true;
            }
        }
        else if (time >= 16 && time < 24)
        {
            timeText.text = "时间：午夜";
            nightPanelImage.color = Color.Lerp(nightPanelImage.color, Color.clear, Time.deltaTime * damp);
            warning.enabled = false;
        }
        else if (time >= 24 && time < 32)
        {
            timeText.text = "时间：早上";
            nightPanelImage.color = Color.Lerp(nightPanelImage.color, Color.clear, Time.deltaTime * damp);
            if (time >= 30)
            {
                nightPanelImage.color = Color.clear;
            }
        }
        if (time >= 32)
        {
            // Resetting to 0 starts the next cycle at noon, with the panel already clear from the
            // 30-second snap.
            time = 0;
        }
    }
}
