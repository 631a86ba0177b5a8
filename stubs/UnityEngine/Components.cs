// Stand-ins for Unity's data components and assets (Camera, AudioSource, Animation, Light, GUIText,
// ParticleEmitter, Texture2D, AudioClip, Font) and the immediate GUI. They keep what they are told
// and print nothing; GUI calls add to the frame's list of draws, which the player can print.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum TransparencySortMode { Default, Perspective, Orthographic }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
        public TransparencySortMode transparencySortMode;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public float pitch = 1;

        public void Play() { }
    }

    public class Animation : Behaviour
    {
        public void Play() { }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }

    /// <summary>Unity's legacy particle emitter: only whether it emits and the particles' life.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit;
        public float maxEnergy = 1;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public static class Resources
    {
        /// <summary>The engine's built-in assets; only fonts are asked for.</summary>
        public static Object GetBuiltinResource(Type type, string path) =>
            type == typeof(Font) ? new Font(path) : null;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        internal static readonly List<string> draws = new List<string>();

        /// <summary>What OnGUI drew in the last frame, one line a draw.</summary>
        public static IReadOnlyList<string> Draws => draws;

        static void Add(string kind, Rect r, string what)
        {
            string turn = GUIUtility.rotation != 0 ? " turned " + GUIUtility.rotation.ToString(CultureInfo.InvariantCulture) : string.Empty;
            draws.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:F0}, {2:F0}){3}: {4}", kind, r.x, r.y, turn, what));
        }

        public static void Label(Rect position, string text, GUIStyle style) => Add("label", position, text.Replace("\n", " "));
        public static void Box(Rect position, string text, GUIStyle style) => Add("box", position, text.Replace("\n", " "));
        public static void DrawTexture(Rect position, Texture image) => Add("texture", position, image?.name);
    }

    public static class GUIUtility
    {
        internal static float rotation;

        /// <summary>Turns what is drawn after it in this OnGUI call.</summary>
        public static void RotateAroundPivot(float angle, Vector2 pivot) => rotation += angle;
    }
}
