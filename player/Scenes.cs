// The scenes, built in code with only the objects and field values that the scripts look up.
// Prefabs sit under an inactive holder; textures and sounds are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
    static class Scenes
    {
        public static void Register()
        {
            Engine.Scenes[0] = Menu;
        }

        static GameObject prefabs;

        /// <summary>The UI root, far below the islands so that no ray or body meets the widgets.</summary>
        static Transform NewAnchor()
        {
            GameObject a = new GameObject("Anchor") { layer = 5 };
            a.transform.position = new Vector3(0, -100000, 0);
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            return a.transform;
        }

        static GameObject Prefab(string name, params Type[] components)
        {
            GameObject g = new GameObject(name) { layer = 5 };
            g.transform.parent = prefabs.transform;
            foreach (Type t in components) g.AddComponent(t);
            return g;
        }

        static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            GameObject g = new GameObject(name) { layer = parent.layer };
            g.transform.parent = parent.transform;
            foreach (Type t in components) g.AddComponent(t);
            return g;
        }

        static Texture2D[] Textures(string name, int count) =>
            Enumerable.Range(0, count).Select(i => new Texture2D(name + i)).ToArray();

        /// <summary>An NGUI button: its script, collider, sound and press animation, with a texture
        /// and a label below it.</summary>
        static Transform Button(Type script)
        {
            GameObject b = Prefab(script == typeof(ButtonClick) ? "butClc" : "butPrs", script, typeof(BoxCollider),
                typeof(UIButton), typeof(UIPlaySound), typeof(Animation));
            b.GetComponent<UIPlaySound>().audioClip = new AudioClip("click");
            Child(b, "Texture", typeof(UITexture));
            Child(b, "Label", typeof(UILabel));
            return b.transform;
        }

        static Transform Texture()
        {
            GameObject t = Prefab("txtN", typeof(UITexture));
            UITexture u = t.GetComponent<UITexture>();
            u.width = u.height = 556;
            return t.transform;
        }

        static Transform[] Labels(int count) =>
            Enumerable.Range(0, count).Select(i => Prefab("lab" + i, typeof(UILabel)).transform).ToArray();

        /// <summary>Scene 0: the menu.</summary>
        static void Menu()
        {
            NewAnchor();
            BolumMap map = new GameObject("BolumMap").AddComponent<BolumMap>();
            map.panel = Prefab("panel", typeof(UIPanel)).transform;
            map.butClc = Button(typeof(ButtonClick));
            map.txtN = Texture();
            map.lab = Labels(4);
            map.bRes = Textures("bRes", 34);
            new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        }
    }
}
