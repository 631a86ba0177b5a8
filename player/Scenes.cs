// The scenes, built in code with only the objects and field values that the scripts look up.
// Prefabs sit under an inactive holder; textures and sounds are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Builds each scene from code: Register maps scene numbers to builder methods, and each
    /// builder starts with NewAnchor before making anything else. It creates objects directly and
    /// wires them into the game scripts' public fields.
    /// </summary>
    static class Scenes
    {
        /// <summary>
        /// Scene 0 is the menu, and scenes 1 to 3 are islands with the same number.
        /// </summary>
        public static void Register()
        {
            Engine.Scenes[0] = Menu;
            for (int i = 1; i <= 3; i++)
            {
                // A for loop shares one variable across all its passes, so each lambda needs its
                // own copy. Without it, every island scene would call Island(4) and land in the
                // third island's branch.
                int ada = i;
                Engine.Scenes[i] = () => Island(ada);
            }
        }

        /// <summary>Layers: 0 the UI, buildings and terrorists, 4 the sea, 8 the ground, 9 the helicopter, 10 its
        /// bullets, rockets and explosions (SistemYonet keeps 10 from 9 and from 10).</summary>
        public const int GroundLayer = 8, Water = 4, Heli = 9, Shots = 10;

        /// <summary>
        /// The current scene's holder, replaced by each NewAnchor call. Prefab reads it, so
        /// NewAnchor must run first in every scene.
        /// </summary>
        static GameObject prefabs;

        /// <summary>The UI root, far below the islands so that no ray or body meets the widgets.</summary>
        static Transform NewAnchor()
        {
            GameObject a = new GameObject("Anchor");
            // Show measures widget positions relative to this object, so a widget at local (0,
            // 200) prints at (0, 200).
            a.transform.position = new Vector3(0, -100000, 0);
            prefabs = new GameObject("Prefabs");
            // Everything under this holder is inactive in hierarchy, so Show.Button and
            // Show.Widgets skip the prefabs.
            prefabs.SetActive(false);
            return a.transform;
        }

        /// <summary>
        /// Components are added in the order given, on an object parented under the current holder.
        /// </summary>
        static GameObject Prefab(string name, params Type[] components)
        {
            GameObject g = new GameObject(name);
            g.transform.parent = prefabs.transform;
            foreach (Type t in components) g.AddComponent(t);
            return g;
        }

        /// <summary>
        /// Size and center are in the object's local space; a trigger collider takes no physical
        /// contact.
        /// </summary>
        static BoxCollider Box(GameObject g, Vector3 size, Vector3 center, bool trigger = false)
        {
            BoxCollider b = g.AddComponent<BoxCollider>();
            b.size = size;
            b.center = center;
            b.isTrigger = trigger;
            return b;
        }

        /// <summary>A box of ground on the ground layer, given by its corners.</summary>
        static void Ground(string name, Vector3 min, Vector3 max)
        {
            // The box is centred between the corners. For island 1, AdaBati runs from (700, -50,
            // 700) to (1170, 60, 6300), giving centre (935, 5, 3500) and size (470, 110, 5600).
            GameObject g = new GameObject(name) { layer = GroundLayer };
            g.transform.position = (min + max) * 0.5f;
            Box(g, max - min, Vector3.zero);
        }

        /// <summary>A child at the given local position.</summary>
        static GameObject Child(GameObject parent, string name, Vector3 at, params Type[] components)
        {
            // The child takes its parent's layer, so parts of HeliAtak sit on the Heli layer
            // unless they are reassigned later, as MermiAlevi is.
            GameObject g = new GameObject(name) { layer = parent.layer };
            g.transform.parent = parent.transform;
            g.transform.localPosition = at;
            foreach (Type t in components) g.AddComponent(t);
            return g;
        }

        /// <summary>
        /// Textures are numbered from 0, so Textures("joy", 9) gives joy0 to joy8.
        /// </summary>
        static Texture2D[] Textures(string name, int count) =>
            Enumerable.Range(0, count).Select(i => new Texture2D(name + i)).ToArray();

        /// <summary>An NGUI button: its script, collider, sound and press animation, with a texture
        /// and a label below it.</summary>
        static Transform Button(Type script)
        {
            // Any script type other than ButtonClick gets the name "butPrs".
            GameObject b = Prefab(script == typeof(ButtonClick) ? "butClc" : "butPrs", script, typeof(BoxCollider),
                typeof(UIButton), typeof(UIPlaySound), typeof(Animation));
            // UIPlaySound's default volume of 1 is above NGUITools' 0.01 limit, so each tap on
            // this button raises the count of sounds heard.
            b.GetComponent<UIPlaySound>().audioClip = new AudioClip("click");
            // Show.Widgets finds this texture and label through GetComponentInChildren to print
            // the button's line.
            Child(b, "Texture", Vector3.zero, typeof(UITexture));
            Child(b, "Label", Vector3.zero, typeof(UILabel));
            return b.transform;
        }

        static Transform Texture()
        {
            GameObject t = Prefab("txtN", typeof(UITexture));
            UITexture u = t.GetComponent<UITexture>();
            // A square of 556 by 556 pixels.
            u.width = u.height = 556;
            return t.transform;
        }

        /// <summary>
        /// The label prefabs are named lab0, lab1 and so on; MenuYonet reads lab[4], which the
        /// island's Labels(8) provides.
        /// </summary>
        static Transform[] Labels(int count) =>
            Enumerable.Range(0, count).Select(i => Prefab("lab" + i, typeof(UILabel)).transform).ToArray();

        /// <summary>Scene 0: the menu.</summary>
        static void Menu()
        {
            // The returned anchor is not used here; the call still creates the anchor and the
            // prefab holder that Prefab needs.
            NewAnchor();
            BolumMap map = new GameObject("BolumMap").AddComponent<BolumMap>();
            map.panel = Prefab("panel", typeof(UIPanel)).transform;
            map.butClc = Button(typeof(ButtonClick));
            map.txtN = Texture();
            map.lab = Labels(4);
            map.bRes = Textures("bRes", 34);
            // GoogleAnalytics.Awake keeps the first instance across scenes and destroys any later
            // one, so reloading the menu leaves a single analytics object.
            new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        }
    
        /// <summary>An explosion or impact that removes itself after its time.</summary>
        static GameObject Blast(string name, float time)
        {
            // Blasts sit on the Shots layer and last timeOut seconds, for example 3 for
            // KazaPatlama and 1 for MermiPatlama.
            GameObject g = Prefab(name, typeof(AudioSource), typeof(ParticleEmitter), typeof(TimedObjectDestructor));
            g.layer = Shots;
            g.GetComponent<TimedObjectDestructor>().timeOut = time;
            return g;
        }

        /// <summary>
        /// Buildings default to layer 0; pads, runways, the ship and gozKule pass GroundLayer
        /// instead.
        /// </summary>
        static GameObject Building(string name, Vector3 size, Vector3 center, int layer = 0)
        {
            GameObject g = Prefab(name);
            g.layer = layer;
            Box(g, size, center);
            return g;
        }

        /// <summary>Scenes 1-3: island ada with its terrain, the helicopter, the game's managers
        /// (SistemYonet first, MenuYonet last) and the prefabs their fields hold.</summary>
        static void Island(int ada)
        {
            Transform anchor = NewAnchor();
            UITexture perde = Child(anchor.gameObject, "Perde", Vector3.zero, typeof(UITexture)).GetComponent<UITexture>();
            // At 1280 by 800 this texture exactly fills Show's on-screen area of plus or minus 640
            // by 400 around the anchor.
            perde.width = 1280;
            perde.height = 800;
            perde.mainTexture = new Texture2D("Perde");
            GameObject analog = Child(anchor.gameObject, "AnalogGos", new Vector3(0, -250, 0), typeof(UITexture));
            analog.GetComponent<UITexture>().mainTexture = new Texture2D("AnalogGos");
            Child(anchor.gameObject, "Pusula", new Vector3(0, 200, 0), typeof(UITexture)).GetComponent<UITexture>().mainTexture = new Texture2D("Pusula");
            GameObject mesafe = Child(anchor.gameObject, "HedefMesafesi", new Vector3(0, 240, 0), typeof(HedefMesafesi));
            Child(mesafe, "Label", Vector3.zero, typeof(UILabel));

            SistemYonet sistem = new GameObject("SistemYonet").AddComponent<SistemYonet>();
            Helikopter helikopter = new GameObject("Helikopter").AddComponent<Helikopter>();
            // The mask combines bits 8 and 4, which is 256 + 16 = 272: the ground and the sea.
            helikopter.terLayer = (1 << GroundLayer) | (1 << Water);
            SilahYonet silah = new GameObject("SilahYonet").AddComponent<SilahYonet>();
            HedefYonet hedef = new GameObject("HedefYonet").AddComponent<HedefYonet>();
            OyunBirimleri birimler = new GameObject("OyunBirimleri").AddComponent<OyunBirimleri>();

            GameObject heli = new GameObject("HeliAtak") { layer = Heli };
            // The helicopter starts 5000 units up, well above every ground box, whose tops reach
            // at most 566.6.
            heli.transform.position = new Vector3(0, 5000, 0);
            heli.AddComponent<Rigidbody>();
            Box(heli, new Vector3(3, 2, 6), Vector3.zero);
            heli.AddComponent<AudioSource>();
            heli.AddComponent<HeliKiriciIndi>();
            GameObject kaza = Blast("KazaPatlama", 3);
            GameObject anaPer = Child(heli, "AnaPervane", new Vector3(0, 1.6f, 0), typeof(KazaOldu));
            // Both rotors are triggers, with aksam 1 for the main rotor and 2 for the tail rotor,
            // and both share the single KazaPatlama prefab assigned below.
            Box(anaPer, new Vector3(10, 0.2f, 10), Vector3.zero, true);
            anaPer.GetComponent<KazaOldu>().aksam = 1;
            GameObject kuyPer = Child(heli, "KuyrukPervanesi", new Vector3(0.4f, 0.8f, -5.6f), typeof(KazaOldu));
            Box(kuyPer, new Vector3(0.3f, 1.6f, 1.6f), Vector3.zero, true);
            kuyPer.GetComponent<KazaOldu>().aksam = 2;
            anaPer.GetComponent<KazaOldu>().patlama = kuyPer.GetComponent<KazaOldu>().patlama = kaza;
            GameObject gun = Child(heli, "Silah", new Vector3(0, -0.8f, 2.5f));
            GameObject mermi = Child(gun, "MermiAlevi", Vector3.zero, typeof(ParticleSystem), typeof(AudioSource), typeof(CarpHelMermisi));
            // MermiAlevi is moved from the inherited Heli layer to Shots.
            mermi.layer = Shots;
            mermi.GetComponent<ParticleSystem>().startSpeed = 800;
            // With a speed of 800 and a lifetime of 3, a bullet particle can travel 2400 units.
            mermi.GetComponent<ParticleSystem>().startLifetime = 3;
            mermi.GetComponent<CarpHelMermisi>().patlama = Blast("MermiPatlama", 1);
            Child(gun, "NamluAlevi", Vector3.zero, typeof(ParticleEmitter));
            GameObject durbun = Child(gun, "CamDurbun", Vector3.zero, typeof(Camera));
            // The scope camera starts off, and its mask starts inactive; sistem.durbunMask holds
            // that same mask object.
            durbun.GetComponent<Camera>().enabled = false;
            GameObject mask = Child(durbun, "DurbunMask", new Vector3(0, 0, 1));
            mask.SetActive(false);
            Child(heli, "CamCpt", new Vector3(0, 0.064f, 2.08f), typeof(Camera), typeof(KamKontCpit));
            Child(heli, "KuyrukLambasi", new Vector3(0, 1, -6), typeof(Light), typeof(KuyLmb));
            CockpitGostergeleri gauges = heli.AddComponent<CockpitGostergeleri>();
            // The gauge needles are children of AnalogGos, placed left and right of its centre at
            // (0, -250); altIbre1 and altIbre2 share the same spot.
            gauges.gyro = Child(analog, "gyro", Vector3.zero);
            gauges.hizIbre = Child(analog, "hizIbre", new Vector3(-200, 0, 0));
            gauges.dikeyHizIbre = Child(analog, "dikeyHizIbre", new Vector3(-100, 0, 0));
            gauges.rpmIbre = Child(analog, "rpmIbre", new Vector3(100, 0, 0));
            gauges.altIbre1 = Child(analog, "altIbre1", new Vector3(200, 0, 0));
            gauges.altIbre2 = Child(analog, "altIbre2", new Vector3(200, 0, 0));
            gauges.pusula = Child(analog, "pusula", new Vector3(300, 0, 0));
            GameObject camDis = new GameObject("CamDis");
            camDis.AddComponent<Camera>();
            camDis.AddComponent<KamKontDis>();

            // Any value other than 1 or 2 selects the third island's spot.
            Vector3 us = ada == 1 ? new Vector3(1270, 28, 4260) : ada == 2 ? new Vector3(3661, 566.6f, 1576) : new Vector3(1574, 31.5f, 5438);
            // Leaves a window 300 wide around the spot, from 100 below to 200 above on x and z.
            // For island 1 that is x 1170 to 1470 and z 4160 to 4460.
            float x0 = us.x - 100, x1 = us.x + 200, z0 = us.z - 100, z1 = us.z + 200;
            Ground("AdaBati", new Vector3(700, -50, 700), new Vector3(x0, 60, 6300));
            Ground("AdaDogu", new Vector3(x1, -50, 700), new Vector3(6300, 60, 6300));
            Ground("AdaGuney", new Vector3(x0, -50, 700), new Vector3(x1, 60, z0));
            Ground("AdaKuzey", new Vector3(x0, -50, z1), new Vector3(x1, 60, 6300));
            // The floor under the window tops out at the spot's height, while the four surrounding
            // boxes top out at 60. On island 1 the floor runs from y -50 to 28; on island 2 it
            // rises to 566.6.
            Ground("AdaUsZemini", new Vector3(x0, -50, z0), new Vector3(x1, us.y, z1));
            GameObject sea = new GameObject("Deniz") { layer = Water };
            sea.transform.position = new Vector3(3500, 0, 3500);
            // A box 10 units tall centred 5 below the object, so the sea's top face lies at y 0
            // over a 20000 by 20000 area.
            Box(sea, new Vector3(20000, 10, 20000), new Vector3(0, -5, 0));
            sea.AddComponent<DenizeDustu>();
            SuScript su = sea.AddComponent<SuScript>();
            su.heli = heli;
            su.mavi = Child(sea, "Mavi", Vector3.zero).transform;
            GameObject fps = new GameObject("FPS");
            fps.AddComponent<GUIText>();
            fps.AddComponent<FPSCounter>();
            zGostergeler z = new GameObject("zGostergeler").AddComponent<zGostergeler>();
            z.gs0 = new GUIStyle();
            z.gs1 = new GUIStyle();
            z.gs2 = new GUIStyle();
            z.gs3 = new GUIStyle();
            z.gs4 = new GUIStyle();

            sistem.hedefKare = Prefab("hedefKare");
            sistem.artikil = Prefab("artikil");
            sistem.durbunMask = mask;
            sistem.patlama = Prefab("HeliYaniyor", typeof(AudioSource), typeof(ParticleEmitter));
            sistem.joyRes = Textures("joy", 9);

            // A rocket has a rigidbody without gravity, so it keeps its height unless something
            // else moves it.
            GameObject roket = Prefab("roket", typeof(Rigidbody), typeof(AudioSource), typeof(CarpHelRoket));
            roket.layer = Shots;
            roket.GetComponent<Rigidbody>().useGravity = false;
            Box(roket, new Vector3(0.3f, 0.3f, 1.5f), Vector3.zero);
            roket.GetComponent<CarpHelRoket>().patlama = Blast("RoketPatlama", 3);
            silah.roket = roket;
            silah.merCarpmasi = Blast("MermiCarpmasi", 1);
            silah.ac = new AudioClip("basla");

            GameObject terorist = Prefab("terorist");
            // The root terorist prefab has no components; the shooting child carries the collider,
            // the particle system that TeroristVeAtesi emits from, and the two muzzle flashes it
            // alternates.
            GameObject tgun = Child(terorist, "Terorist", Vector3.zero, typeof(ParticleSystem), typeof(TeroristVeAtesi));
            Box(tgun, new Vector3(1, 2, 1), Vector3.zero);
            tgun.GetComponent<ParticleSystem>().startSpeed = 800;
            TeroristVeAtesi ates = tgun.GetComponent<TeroristVeAtesi>();
            ates.namAleviA = Child(tgun, "NamAleviA", Vector3.zero, typeof(ParticleEmitter));
            ates.namAleviB = Child(tgun, "NamAleviB", Vector3.zero, typeof(ParticleEmitter));
            hedef.terorist = terorist;
            hedef.yarali = Prefab("yarali");

            birimler.kule = Building("kule", new Vector3(8, 20, 8), new Vector3(0, 10, 0));
            Child(birimler.kule, "Radar", new Vector3(0, 21, 0), typeof(RadarDondurme));
            birimler.bina = Building("bina", new Vector3(10, 6, 10), new Vector3(0, 1, 0));
            birimler.hangar = Building("hangar", new Vector3(20, 8, 25), new Vector3(0, 2, 0));
            birimler.kulube = Building("kulube", new Vector3(4, 3, 4), Vector3.zero);
            // This is a 0.2-thick slab centred 0.1 down, so its top face is level with the
            // object's origin. pist and zemin follow the same pattern.
            birimler.heliPark = Building("heliPark", new Vector3(15, 0.2f, 15), new Vector3(0, -0.1f, 0), GroundLayer);
            birimler.jeep = Prefab("jeep");
            birimler.koseDirek = Prefab("koseDirek");
            birimler.duvar = Prefab("duvar");
            birimler.direk = Prefab("direk");
            birimler.cit = Prefab("cit");
            birimler.pist = Building("pist", new Vector3(12, 0.2f, 40), new Vector3(0, -0.1f, 0), GroundLayer);
            birimler.zemin = Building("zemin", new Vector3(12.97f, 0.2f, 17.42f), new Vector3(0, -0.1f, 0), GroundLayer);
            birimler.gemi = Building("gemi", new Vector3(150, 5, 150), Vector3.zero, GroundLayer);
            // Spans 2000 units downward from its origin, and lies on the ground layer inside the
            // helicopter's terrain mask.
            birimler.gozKule = Building("gozKule", new Vector3(12, 2000, 12), new Vector3(0, -1000, 0), GroundLayer);

            // MenuYonet is created after every other manager and its fields are filled below.
            MenuYonet menu = new GameObject("MenuYonet").AddComponent<MenuYonet>();
            menu.panel = Prefab("panel", typeof(UIPanel)).transform;
            menu.sprite = Prefab("sprite", typeof(UITexture)).transform;
            UITexture frame = menu.sprite.GetComponent<UITexture>();
            frame.width = 200;
            frame.height = 20;
            frame.mainTexture = new Texture2D("sprite");
            // hedefBilgisi scales bar1's x by health divided by 10. Show prints width times scale,
            // so a health of 5 shows a bar of 100x20 and a health of 0 or less shows 0x20.
            menu.bar = Prefab("bar", typeof(UITexture)).transform;
            UITexture bar = menu.bar.GetComponent<UITexture>();
            bar.width = 200;
            bar.height = 20;
            bar.mainTexture = new Texture2D("bar");
            menu.animOk = Prefab("animOk", typeof(UITexture)).transform;
            menu.animOk.GetComponent<UITexture>().mainTexture = new Texture2D("animOk");
            menu.butClc = Button(typeof(ButtonClick));
            menu.butPrs = Button(typeof(ButtonPress));
            menu.txtN = Texture();
            menu.lab = Labels(8);
            menu.hRes = Textures("hRes", 12);
            menu.bRes = Textures("bRes", 34);
            menu.ac = new AudioClip("kazandin");
            menu.vakvak = new AudioClip("kaybettin");
        }
}
}
