// The player: does for the game what Unity's player does for a built game. It builds scene 0,
// runs the frames and turns typed commands into taps, presses and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public const string Help =
            "commands: frames N | click CODE | hold CODE N | key NAME N | touch X Y N | show | prefs | quit";

        public static int Main(string[] args)
        {
            PlayerPrefs.Load(args.Length > 0 ? args[0] : "prefs.txt");
            Scenes.Register();
            Console.WriteLine("scene 0 (menu) loaded; " + Help);
            Engine.LoadScene(0);
            Engine.Frame();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (Run(line.Trim())) break;
            }
            if (Engine.QuitRequested) Console.WriteLine("the game has quit");
            return 0;
        }

        /// <summary>Runs one command; true when it is quit.</summary>
        static bool Run(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return false;
            int Arg(int i) => int.Parse(w[i], CultureInfo.InvariantCulture);
            try
            {
                switch (w[0])
                {
                    case "frames":
                        Frames(Arg(1));
                        break;
                    case "click":
                        Click(Arg(1));
                        break;
                    case "hold":
                        Hold(Arg(1), Arg(2));
                        break;
                    case "key":
                        Key(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Arg(w.Length - 1));
                        break;
                    case "touch":
                        Touch(Arg(1), Arg(2), Arg(3));
                        break;
                    case "show":
                        Show.Print();
                        break;
                    case "prefs":
                        foreach (var p in PlayerPrefs.All.Where(p => p.Value != 0).OrderBy(p => p.Key.Length).ThenBy(p => p.Key))
                            Console.WriteLine(p.Key + " = " + p.Value);
                        break;
                    case "quit":
                        return true;
                    default:
                        Console.WriteLine("unknown command: " + line + "; " + Help);
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line + "; " + Help);
            }
            return false;
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
        }

        /// <summary>A tap reaches a button as NGUI sends it: OnClick; then 30 frames, since some
        /// buttons send their code 0.3 s late.</summary>
        static void Click(int code)
        {
            GameObject b = Show.Button<ButtonClick>(code, c => c.grvNo);
            if (b == null)
            {
                Console.WriteLine("no button " + code + " on the screen");
                return;
            }
            b.SendMessage("OnClick");
            Frames(30);
        }

        /// <summary>OnPress(true), N frames, OnPress(false) and one more frame.</summary>
        static void Hold(int code, int n)
        {
            GameObject b = Show.Button<ButtonPress>(code, c => c.grvNo);
            if (b == null)
            {
                Console.WriteLine("no hold button " + code + " on the screen");
                return;
            }
            b.SendMessage("OnPress", true);
            Frames(n);
            b.SendMessage("OnPress", false);
            Frames(1);
        }

        /// <summary>The key is down in the first frame, held N frames and up in one more.</summary>
        static void Key(string name, int n)
        {
            Input.Press(name);
            Frames(n);
            Input.Release(name);
            Frames(1);
        }

        /// <summary>Finger 0 at pixel (x, y) from the bottom left: it begins, stays N frames, then ends.</summary>
        static void Touch(int x, int y, int n)
        {
            var t = new UnityEngine.Touch { fingerId = 0, position = new Vector2(x, y), phase = TouchPhase.Began };
            for (int i = 0; i < n && !Engine.QuitRequested; i++)
            {
                Input.SetTouches(t);
                Engine.Frame();
                t.phase = TouchPhase.Stationary;
            }
            t.phase = TouchPhase.Ended;
            Input.SetTouches(t);
            Frames(1);
            Input.SetTouches();
        }
    }
}
