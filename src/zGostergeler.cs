/*
 * Draws an IMGUI speed tape at the right of the screen and a three-chevron vertical-direction sign
 * at the left. OnGUI sets the shown value and the descent timer inis, then gosterge draws the tape
 * and dikeyYonGoster the chevrons: red while descending, blinking below height 100, or green and
 * flipped while climbing.
 */
using UnityEngine;

public class zGostergeler : MonoBehaviour
{
    public GUIStyle gs0;
    public GUIStyle gs1;
    public GUIStyle gs2;
    public GUIStyle gs3;
    public GUIStyle gs4;
    
    float nx, ny;
    float yuks;
    string txt = string.Empty;
    float inis = 1.0f;
    float inb = 1.0f;

    Matrix4x4 matrixBackup;
    /// <summary>
    /// Screen ratios against a 1280×800 layout, taken once when the component is created.
    /// </summary>
    float orX = Screen.width / 1280.0f;
    float orY = Screen.height / 800.0f;


    void OnGUI()
    {
        yuks = stt.ghd;
        if (stt.otoMod > 1) ny = stt.ucusYuksekligi; else ny = yuks;
        if (ny < 0) ny = 0;
        // Overwrites the altitude value just computed, so the tape always shows the speed, which
        // Helikopter already keeps in km/h.
        ny = stt.heliHiz;
        gosterge(Screen.width-oX(54), -16, ny, "Km/h");
        // inis counts down at 2 per second and restarts at 2 + ln(height), with a minimum of 2;
        // inb is half of that, and red shows while inis > inb. At height 20 this is about 5.0, so
        // the chevrons are red for 1.25 s and dark for 1.25 s.
        if (stt.dikHiz < -0.01f)
        if ((yuks < 100))
        {
            if (inis < 0)
            {
                inis = 2 + Mathf.Log(yuks);
                if (inis < 2) inis = 2;
                inb = 0.5f * inis;
            }

            inis -= 2 * Time.deltaTime;
        }
        else inis = inb * 2;
        else inis = 0;
        // Not descending sets inis to 0, so red is off and only the climb case can draw.
        dikeyYonGoster((int)oX(10), (int)(Screen.height * 0.268f));
    }

    public void gosterge(float x, float x1, float d, string s)
    {
        GUI.Label(new Rect(x+oX(x1), Screen.height * 0.02f, 60, 18), s, gs4);
        GUI.Label(new Rect(x + oX(3), Screen.height * 0.29f, oX(22), 2), string.Empty, gs1);
        GUI.Label(new Rect(x, Screen.height * 0.05f, oX(3), Screen.height * 0.55f), string.Empty, gs0);
        // nx and ny are reused as scratch here; d + 30 is floored to a multiple of 10, and the
        // remainder shifts the tape.
        nx = d + 30;
        ny = nx;
        nx =Mathf.FloorToInt(nx/10)*10;
        ny -= nx;
        // 10 units span 0.07 of the screen height, so d always falls 0.28 of the height down: for
        // d = 47, labels 70…10 start at 0.119.
        ny = Screen.height * 0.07f * ny / 10;
        for (int i=0;i<7; i++)
         GUI.Label(new Rect(x + oX(2), Screen.height * 0.07f + i * Screen.height * 0.07f+ ny, 60, 18), "- " + Mathf.Abs(nx-10*i), gs4);
    }

        
    
    /// <summary>
    /// Returns ln(d+1) − 1 clamped at 0; d = 9 gives about 1.30.
    /// </summary>
    public float logHs(float d)
    {
        return (Mathf.Log(d + 1) - 1)>=0? (Mathf.Log(d + 1) - 1):0;
    }
    
    public float oX(float d)
    {
        return d * orX;
    }

    public float oY(float d)
    {
        return d * orY;
    }

    public void dikeyYonGoster(int x, int y)
    {
        if (yuks < 0.2f) return;
        // Nothing is drawn below height 0.2, or when level, or when descending with inis at or
        // below inb.
        if (inis > inb)
        {
        gs3.normal.textColor = Color.red;
        GUI.Box(new Rect(x, y, 1, 1), "V\nV\nV", gs3);
        }
        else if (stt.dikHiz > 0.01f)
        {
            gs3.normal.textColor = Color.green;
            // Turns the GUI matrix 180° about a point near the chevrons, so the same "V" text
            // points upward.
            GUIUtility.RotateAroundPivot(180.0f, new Vector2(x + 4, y + 27));
        GUI.Box(new Rect(x, y, 1, 1), "V\nV\nV", gs3);
        }
    }

}
