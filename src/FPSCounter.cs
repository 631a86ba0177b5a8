/*
 * Shows frames per second in this object's GUIText, averaged over each updateInterval; it disables
 * itself if no GUIText is attached.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
    public float updateInterval = 0.5f;

    float accum = 0;
    int frames = 0;
    float timeleft;

    void Start()
    {
        if (!guiText)
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's rate scaled by timeScale: a 0.02 s frame adds 50, so 25 such frames
        // over 0.5 s display 50.00.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0)
        {
            guiText.text = (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
