/*
 * Runs the game through the PlayerRun harness with scripted commands (clicks, frame advances, key
 * presses and "show" snapshots), then checks the captured screens, the output log, Loaded() and
 * the stored Kyt values for the tutorial and the island intro. Each test starts from a settings
 * string such as "Kyt41=1". The screen indexes used in the assertions follow the order of the
 * "show" commands, so adding or removing a "show" shifts every later index.
 */
using System.Linq;
using Xunit;
using static Tests.PlayerRun;

namespace Tests
{
    /// <summary>Jobs G17 and G18: the tutorial and the island intros, from the menu.</summary>
    public class TutorialAndIntroTests
    {
        /// <summary>
        /// Repeats the pair "click 202", "frames 40" n times and flattens it, so Steps(2) gives
        /// four commands in click, frames, click, frames order.
        /// </summary>
        static string[] Steps(int n) => Enumerable.Repeat(new[] { "click 202", "frames 40" }, n).SelectMany(c => c).ToArray();

        [Fact]
        public void G17_TutorialPointsAtEachButtonWithOnlyThatOneEnabledAndEndsInTheLevelGrid()
        {
            // The number of steps between snapshots decides which tutorial page each s[i]
            // captures. For example, s[1] comes after five steps. The first "click 3" is sent
            // while button 3 is still disabled, which produces the "no button 3" line checked
            // below.
            var commands = new[] { "click 102", "click 51", "click 33", "show" }
                .Concat(Steps(5)).Concat(new[] { "show" }).Concat(Steps(3)).Concat(new[] { "show", "click 3", "click 2", "frames 40", "show" })
                .Concat(Steps(2)).Concat(new[] { "show", "click 3", "frames 40", "show" }).Concat(Steps(1)).Concat(new[] { "show" })
                .Concat(Steps(4)).Concat(new[] { "show" }).Concat(Steps(4)).Concat(new[] { "show" }).Concat(Steps(1)).Concat(new[] { "show" });
            var run = Start("Kyt41=1", commands.ToArray());
            var s = run.Screens;
            Assert.Contains("Let's learn about the controls", s[0]);
            Assert.Contains("button 201 bRes16 (disabled)", s[0]);
            // Checks each of buttons 2 to 7 against resource b-1, so b=2 expects "button 2 bRes1
            // (disabled)".
            for (int b = 2; b <= 7; b++) Assert.Contains("button " + b + " bRes" + (b - 1) + " (disabled)", s[0]);
            Assert.Contains("Health Bar", s[1]);
            Assert.Contains("texture animOk 40x40 at (200, 344)", s[1]);
            Assert.Contains("Menu Button", s[2]);
            Assert.Contains("texture animOk 40x40 at (-234, -270)", s[2]);
            // Stripping "\r" and matching the trailing "\n" requires the line to end right after
            // bRes1. A "(disabled)" suffix would fail this check, so it asserts the button is
            // enabled.
            Assert.Contains("button 2 bRes1\n", s[2].Replace("\r", ""));
            Assert.Contains("button 3 bRes2 (disabled)", s[2]);
            Assert.Contains("no button 3 on the screen", run.Output);
            Assert.Contains("Display Settings", s[3]);
            Assert.Contains("button 73 bRes15", s[3]);
            Assert.Contains("Map-Mission Button", s[4]);
            Assert.DoesNotContain("button 73", s[4]);
            Assert.Contains("button 3 bRes2\n", s[4].Replace("\r", ""));
            Assert.Contains("Map/Mission Button", s[5]);
            Assert.Contains("texture hRes4", s[5]);
            Assert.Contains("Start/Stop Button", s[6]);
            Assert.DoesNotContain("texture hRes4", s[6]);
            Assert.Contains("button 4 bRes3\n", s[6].Replace("\r", ""));
            Assert.Contains("Switch Weapon", s[7]);
            Assert.Contains("button 81 bRes8", s[7]);
            Assert.Contains("Training Completed!", s[8]);
            Assert.Contains("button 202 bRes12", s[8]);
            Assert.Equal(0, run.Loaded());
            Assert.Contains("button 1 bRes23 \"1\"", run.LastScreen);
            Assert.Contains("button 2 bRes22", run.LastScreen);
            Assert.Equal(1, run.Kyt(11));
            Assert.Equal(1, run.Kyt(49));
            Assert.Equal(0, run.Kyt(9));
        }

        [Fact]
        public void G17_BackFromTheCompletionScreenRestartsTheTraining()
        {
            // Eight steps and the extra clicks lead into a second pass, and nine more steps reach
            // the completion screen before button 201 is clicked.
            var run = Start("Kyt41=1", new[] { "click 102", "click 51", "click 33" }.Concat(Steps(8))
                .Concat(new[] { "click 2", "click 202", "click 202", "click 3" }).Concat(Steps(9))
                .Concat(new[] { "show", "click 201", "frames 40", "show" }).ToArray());
            Assert.Contains("Training Completed!", run.Screens[0]);
            Assert.Contains("Joystick Left", run.LastScreen);
            Assert.Equal(1, run.Loaded());
        }

        [Fact]
        public void G18_IntroFliesItsStagesThenLandsAndReturnsToTheMenu()
        {
            // Makes 200 rounds of 50 frames, each followed by a snapshot, for 10000 frames in
            // total.
            var run = Start("", new[] { "click 105" }.Concat(Enumerable.Repeat(new[] { "frames 50", "show" }, 200).SelectMany(c => c)).ToArray());
            var island = run.Screens.Where(x => x.StartsWith("1:")).ToList();
            // Takes the number between "otoMod " and the first comma in each island screen's mode
            // field. Distinct keeps the order in which each number first appears.
            var stages = island.Select(x => int.Parse(Read(x, "mode").Split("otoMod ")[1].Split(',')[0])).Distinct().ToList();
            int[] order = { 13, 16, 17, 20 };
            // Other stage numbers may appear in between, but these four must occur in exactly this
            // order.
            Assert.Equal(order, stages.Where(order.Contains));
            Assert.True(island.Max(x => int.Parse(Read(x, "targets").Split('/')[1])) >= 16);
            // At least one snapshot must show a rocket count other than 18.
            Assert.Contains(island, x => !Read(x, "ammo").EndsWith(" 18 rockets"));
            Assert.True(island.Select(x => Read(x, "camera")).Distinct().Count() >= 3);
            Assert.Contains("analytics: screen Trailer ilk", run.Output);
            Assert.Contains("button 105", run.LastScreen);
            Assert.Equal(1, run.Kyt(41));
            Assert.DoesNotContain("load interstitial", run.Output);
        }

        [Fact]
        public void G18_EscapeLeavesAtOnceAndFromTheFourthViewAnAdIsAskedFor()
        {
            // Starting from 3, this viewing raises Kyt41 to 4, and both the ad request and the
            // "Trailer1: 4" analytics line are expected after it.
            var run = Start("Kyt41=3", "click 105", "frames 100", "key escape 1", "show");
            Assert.Equal(0, run.Loaded());
            Assert.Contains("ad: load interstitial", run.Output);
            Assert.Equal(4, run.Kyt(41));
            Assert.Contains("analytics: screen Trailer1: 4", run.Output);
        }
    }
}
