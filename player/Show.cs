// What the screen would show: the visible widgets under Anchor, the last frame's GUI draws and, in
// an island, the flight and mission readout.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Prints the screen state and finds tappable buttons, all measured relative to the object
    /// named Anchor.
    /// </summary>
    static class Show
    {
        /// <summary>
        /// Looked up by name on every use, so it always follows the loaded scene's anchor.
        /// </summary>
        static Transform Anchor => GameObject.Find("Anchor")?.transform;

        /// <summary>Pixel position from the screen's centre; on screen within 640 by 400.</summary>
        static bool OnScreen(Transform t)
        {
            Vector3 p = Anchor.InverseTransformPoint(t.position);
            // The limits are half of 1280 by 800 plus half a pixel. A widget at local x 640 is on
            // screen; one at x 641 is not.
            return Math.Abs(p.x) <= 640.5f && Math.Abs(p.y) <= 400.5f;
        }

        /// <summary>The visible, enabled button whose code is code.</summary>
        public static GameObject Button<T>(int code, Func<T, int> grvNo) where T : Component
        {
            // Returns the first match in Engine.Objects order. A button whose UIButton is disabled
            // is passed over, so Click then reports that no button has that code.
            foreach (GameObject g in Engine.Objects)
            {
                T b = g.GetComponent<T>();
                if (b == null || grvNo(b) != code || !g.activeInHierarchy || !OnScreen(g.transform)) continue;
                UIButton ub = g.GetComponent<UIButton>();
                // A button without a UIButton counts as enabled.
                if (ub == null || ub.isEnabled) return g;
            }
            return null;
        }

        public static void Print()
        {
            Console.WriteLine("screen of scene " + Application.loadedLevel + ":");
            // The island readout follows the widgets only when the loaded level is above 0.
            if (Anchor != null) Widgets(Anchor);
            foreach (string d in GUI.Draws) Console.WriteLine("  gui " + d);
            if (Application.loadedLevel > 0) Readout();
            Console.WriteLine("  sounds heard: " + NGUITools.Played);
        }

        /// <summary>
        /// Newlines become " | " so each label prints on one line.
        /// </summary>
        static string Text(string s) => "\"" + s.Replace("\n", " | ") + "\"";

        static void Widgets(Transform t)
        {
            // An inactive object hides its whole subtree.
            if (!t.gameObject.activeInHierarchy) return;
            ButtonClick click = t.GetComponent<ButtonClick>();
            ButtonPress press = t.GetComponent<ButtonPress>();
            if (click != null || press != null)
            {
                if (OnScreen(t))
                {
                    UITexture tx = t.GetComponentInChildren<UITexture>();
                    UILabel lb = t.GetComponentInChildren<UILabel>();
                    UIButton ub = t.GetComponent<UIButton>();
                    Console.WriteLine("  " + (click != null ? "button " + click.grvNo : "hold button " + press.grvNo) +
                        " " + tx?.mainTexture?.name + (lb != null && lb.text.Length > 0 ? " " + Text(lb.text) : string.Empty) +
                        (ub != null && !ub.isEnabled ? " (disabled)" : string.Empty));
                }
                // A button prints as a single line, and its texture and label children are not
                // visited again.
                return;
            }
            // An off-screen plain widget is not printed, but the loop below still visits its
            // children, which may be on screen.
            if (OnScreen(t))
            {
                UILabel label = t.GetComponent<UILabel>();
                if (label != null && label.text.Length > 0) Console.WriteLine("  label " + Text(label.text));
                UITexture tex = t.GetComponent<UITexture>();
                Vector3 p = Anchor.InverseTransformPoint(t.position);
                if (tex != null)
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  texture {0} {1:F0}x{2:F0} at ({3:F0}, {4:F0})",
                        tex.mainTexture?.name, tex.width * Math.Abs(t.lossyScale.x), tex.height * Math.Abs(t.lossyScale.y), p.x, p.y));
            }
            // The children are copied to an array before recursing.
            foreach (Transform c in Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray()) Widgets(c);
        }

        /// <summary>
        /// One decimal place with an invariant decimal point, for example 12.3.
        /// </summary>
        static string F(float f) => f.ToString("F1", CultureInfo.InvariantCulture);

        static void Line(string name, object value) => Console.WriteLine("  " + name + ": " + value);

        /// <summary>The flight and mission readout of an island, one "name: value" a line.</summary>
        static void Readout()
        {
            Line("position", stt.heliPos);
            Line("heading", F(stt.heliRot));
            Line("ghd", F(stt.ghd));
            Line("speed", F(stt.heliHiz) + " km/h, climb " + F(stt.dikHiz) + " m/s");
            Line("rotor", Helikopter.anaPerHizi.ToString("F3", CultureInfo.InvariantCulture));
            Line("durum", stt.durum);
            Line("health", F(stt.canDegeri));
            Line("targets", stt.canliHedef + "/" + stt.toplamHedef);
            Line("target", stt.hedefPos + " at " + F(Vector3.Distance(stt.hedefPos, stt.heliPos)) + ", angle " + F(stt.hedefAci));
            Line("ammo", stt.mermiSayisi + " bullets, " + stt.roketSayisi + " rockets");
            // Any slhMod other than 2 prints as the gun.
            Line("weapon", stt.slhMod == 2 ? "rockets" : "gun");
            // Lists the enabled cameras in a fixed order, adding each camera's own detail.
            Line("camera", string.Join(", ", new[] { "CamDis", "CamCpt", "CamDurbun" }.Select(GameObject.Find)
                .Where(g => g != null && g.camera.enabled).Select(g => g.name + (g.name == "CamDis"
                    ? " (distance " + F(KamKontDis.distance) + ", height " + F(KamKontDis.height) + ")"
                    : g.name == "CamDurbun" ? " (field of view " + F(g.camera.fieldOfView) + ")" : string.Empty))));
            Line("mode", "oyunModu " + stt.oyunModu + ", ekranNo " + stt.ekranNo + ", otoMod " + stt.otoMod + ", oyunNo " + stt.oyunNo);
            GameObject radar = GameObject.Find("Radar"), sea = GameObject.Find("Deniz");
            // The explosion count includes only active objects, so blast prefabs under the
            // inactive holder are left out; a missing tail light reads 0.
            Line("effects", "tail light " + F(GameObject.Find("KuyrukLambasi")?.light.intensity ?? 0) +
                ", radar " + (radar ? F(radar.transform.eulerAngles.y) : "-") +
                ", sea at " + (sea ? F(sea.transform.position.x) + " " + F(sea.transform.position.z) : "-") +
                ", explosions " + Engine.Objects.Count(g => g.activeInHierarchy && g.GetComponent<TimedObjectDestructor>() != null) +
                ", fps " + GameObject.Find("FPS")?.guiText.text);
        }
    }
}
