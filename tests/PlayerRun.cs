using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One run of the player as a fresh process with its own prefs file: the commands are
    /// typed in, then what it printed and what it saved are read.</summary>
    public sealed class PlayerRun
    {
        public string Output { get; }
        readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        internal PlayerRun(string output, string prefsFile)
        {
            Output = output;
            foreach (string line in File.ReadAllLines(prefsFile))
            {
                string[] kv = line.Split('=');
                prefs[kv[0]] = int.Parse(kv[1]);
            }
        }

        /// <summary>Starts the player with the saved keys given as "Kyt11=3" and types the commands.</summary>
        public static PlayerRun Start(string savedKeys, params string[] commands)
        {
            using var session = new Session(savedKeys);
            session.Type(commands);
            return session.End();
        }

        /// <summary>The commands that open a level from the menu's level grid, then the given ones.</summary>
        public static string[] Play(int level, params string[] then) =>
            new[] { "click 102", "click " + (50 + (level + 9) / 10), "click " + level }.Concat(then).ToArray();

        /// <summary>A number in the readout: the first one after "name: ".</summary>
        public float Number(string name) => Number(LastScreen, name);

        public static float Number(string screen, string name) =>
            float.Parse(Read(screen, name).Split(' ', ',')[0].Trim('(', ','), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The x, y and z of a position in the readout.</summary>
        public static float[] Position(string screen, string name) =>
            Read(screen, name).Split(')')[0].Trim('(').Split(", ").Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();

        /// <summary>A saved key, 0 when it was never written.</summary>
        public int Kyt(int n) => prefs.TryGetValue("Kyt" + n, out int v) ? v : 0;

        /// <summary>What each show printed, in order.</summary>
        public IList<string> Screens => Output.Split("screen of scene ").Skip(1).ToList();

        public string LastScreen => Screens.Last();

        /// <summary>The scene that the last show was printed in.</summary>
        public int Loaded() => int.Parse(LastScreen.Substring(0, LastScreen.IndexOf(':')));

        /// <summary>The value after "name: " in the last island readout.</summary>
        public string Read(string name) => Read(LastScreen, name);

        public static string Read(string screen, string name)
        {
            int i = screen.IndexOf("  " + name + ": ", StringComparison.Ordinal);
            Assert.True(i >= 0, name + " is not in the readout");
            int start = i + name.Length + 4;
            int end = screen.IndexOf('\n', start);
            return screen.Substring(start, end - start).Trim();
        }
    }

    /// <summary>A player process that is typed to while it runs, to play as a user who reads the
    /// screen between moves.</summary>
    public sealed class Session : IDisposable
    {
        readonly Process process;
        readonly string prefsFile = Path.GetTempFileName();
        readonly StringBuilder output = new StringBuilder();

        /// <summary>What the last Do printed, ending with its show.</summary>
        public string Last { get; private set; } = string.Empty;

        public Session(string savedKeys)
        {
            File.WriteAllText(prefsFile, savedKeys.Replace(' ', '\n'));
            string player = Path.Combine(AppContext.BaseDirectory, "player.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", "exec \"" + player + "\" \"" + prefsFile + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
        }

        public void Type(params string[] commands)
        {
            foreach (string c in commands) process.StandardInput.WriteLine(c);
        }

        /// <summary>Types the commands and a show, and reads up to the end of that show.</summary>
        public string Do(params string[] commands)
        {
            Type(commands);
            Type("show");
            var text = new StringBuilder();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null)
            {
                text.AppendLine(line);
                if (line.StartsWith("  sounds heard:")) break;
            }
            Assert.NotNull(line);
            output.Append(text);
            Last = text.ToString();
            return Last;
        }

        public string Read(string name) => PlayerRun.Read(Last, name);
        public float Number(string name) => PlayerRun.Number(Last, name);
        public float[] Position(string name) => PlayerRun.Position(Last, name);

        /// <summary>Quits and returns the whole run.</summary>
        public PlayerRun End()
        {
            process.StandardInput.Close();
            output.Append(process.StandardOutput.ReadToEnd());
            Assert.True(process.WaitForExit(300000), "the player did not end");
            var run = new PlayerRun(output.ToString(), prefsFile);
            Assert.DoesNotContain("error:", run.Output);
            return run;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
            File.Delete(prefsFile);
        }
    }
}
