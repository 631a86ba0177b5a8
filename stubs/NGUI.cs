// Stand-in for the NGUI user-interface kit: the widgets, buttons and sound calls the game uses. A
// widget keeps its values; the player reads them to print the screen and to tap buttons.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
    public int fontSize = 16;
    public Font trueTypeFont;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public int depth;
}

/// <summary>A disabled button gets no taps.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>Plays its clip when its button is tapped, at its volume.</summary>
public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1;
    public float pitch = 1;

    void OnClick() => NGUITools.PlaySound(audioClip, volume, pitch);
}

public static class NGUITools
{
    /// <summary>How many sounds were loud enough to hear.</summary>
    public static int Played { get; private set; }

    /// <summary>A sound at volume 0.01 or less is not heard.</summary>
    public static void PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip != null && volume > 0.01f) Played++;
    }
}
