/*
 * Flies whole missions through a live player process. Fly seeds the keys that reach a level, opens
 * it through the level grid and takes off, then Visit, Land, Face and Kill steer by reading the
 * readout that ends each Session.Do. Every helper loop has a fixed cap and stops early once Done
 * sees "Completed!" or "Game Over", so a stuck flight ends its loop and the asserts report the
 * state. Tests then check targets left, ammo, health and mode readouts, the last screen, and the
 * Kyt keys saved when End closes the player.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.PlayerRun;

namespace Tests
{
    /// <summary>Jobs G7-G16: missions flown from the player with the game's keys and buttons, the
    /// weapons, the terrorists, losses and the level-complete screen.</summary>
    public class MissionTests
    {
        /// <summary>A saved terrorist mission of 8 at (3453, 3728) whose range, 300, leaves their
        /// bullets no life (a range under 400 gives a lifetime of 0).</summary>
        const string Harmless = " Kyt25=3453 Kyt26=3728 Kyt27=8 Kyt28=300";

        /// <summary>Opens the level from the grid, starts the rotor and lifts off.</summary>
        static Session Fly(int level, string keys)
        {
            // Level 3, for example, seeds "Kyt41=1 Kyt11=3 Kyt103=1 " followed by the test's extra
            // keys; Kyt41=1 skips the intro, as the menu tests show.
            var s = new Session("Kyt41=1 Kyt11=" + level + " Kyt" + (100 + level) + "=1 " + keys);
            // Play clicks start, then island 50 + (level + 9) / 10 (level 10 gives 51, level 11
            // gives 52), then the level, before the take-off keys and frames.
            s.Do(Play(level, "key x 1", "frames 300", "key w 100", "frames 50"));
            return s;
        }

        /// <summary>
        /// Only Last, the text of the latest Do, is checked, so the end text must appear in the
        /// screen just read.
        /// </summary>
        static bool Done(Session s) => s.Last.Contains("Completed!") || s.Last.Contains("Game Over");

        /// <summary>Lets the helicopter down in pulses of s, shorter near the ground, until it stands.</summary>
        static void Land(Session s)
        {
            // At most 25 pulses: above ghd 15 it holds s for 80 and waits 100 frames; lower down
            // it holds s for 60 and waits 200, and it stops once ghd drops below 0.5.
            for (int i = 0; i < 25 && !Done(s); i++)
            {
                bool high = s.Number("ghd") > 15;
                s.Do("key s " + (high ? 80 : 60), "frames " + (high ? 100 : 200));
                if (s.Number("ghd") < 0.5f) return;
            }
        }

        /// <summary>Over each target in turn with q, down onto it.</summary>
        static void Visit(Session s, int targets)
        {
            for (int i = 0; i < targets && !Done(s); i++)
            {
                // Each pass presses q once, then lands before the next; G8 shows that q alone also
                // steps through targets.
                s.Do("key q 1", "frames 5");
                Land(s);
            }
        }

        static float HorizontalDistance(Session s)
        {
            float[] p = s.Position("position"), t = s.Position("target");
            // Only x and z count, so height is ignored: a target 3 across and 4 along is at
            // distance 5 whatever its altitude.
            return (float)Math.Sqrt((p[0] - t[0]) * (p[0] - t[0]) + (p[2] - t[2]) * (p[2] - t[2]));
        }

        /// <summary>
        /// The invariant culture makes '.' the decimal point on any machine locale.
        /// </summary>
        static float Angle(Session s) => float.Parse(Regex.Match(s.Read("target"), @"angle (-?[\d.]+)").Groups[1].Value,
            System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The target distance label (HedefMesafesi): where the gun's line meets something.</summary>
        static int? GunDistance(Session s)
        {
            // Matches a whole line `  label "123"` or `  label "---"`; the optional \r allows
            // CRLF. "---" or no match fails TryParse and gives null.
            var m = Regex.Match(s.Last, "^  label \"(\\d+|---)\"\\r?$", RegexOptions.Multiline);
            return int.TryParse(m.Groups[1].Value, out int d) ? d : null;
        }

        /// <summary>Turns with the yaw keys until the heading is within 10 degrees of the bearing
        /// from the helicopter to (x, z), or away from it.</summary>
        static void Face(Session s, float x, float z, bool away = false)
        {
            float[] p = s.Position("position");
            // Atan2(dx, dz) measures the bearing from +z toward +x in degrees; away adds 180 to
            // point the other way.
            float bearing = (float)(Math.Atan2(x - p[0], z - p[2]) * 180 / Math.PI) + (away ? 180 : 0);
            for (int i = 0; i < 30; i++)
            {
                // This wraps the gap into -180..180. Adding 540 keeps it positive, since C# %
                // keeps the dividend's sign: bearing -170 with heading 100 gives (-270 + 540) %
                // 360 - 180 = 90, a right turn.
                float turn = ((bearing - s.Number("heading")) % 360 + 540) % 360 - 180;
                if (Math.Abs(turn) < 10) break;
                // The key is held for 7·√|turn| frames, clamped to 3..40, so a 20 degree gap holds
                // for 31 and a 90 degree gap for 40.
                s.Do("key " + (turn > 0 ? "right " : "left ") + Math.Clamp((int)(7 * Math.Sqrt(Math.Abs(turn))), 3, 40), "frames 60");
            }
        }

        /// <summary>Lands beside the group, on its side toward the island's middle, levels the gun and,
        /// target by target, turns until the gun's line meets the target (or a box in front of it that
        /// stays put when the gun rises), then fires. A gunman who stands on another's box is above the
        /// level gun's line, so the gun only rises toward him.</summary>
        static void Kill(Session s, bool rockets)
        {
            // Faces the island middle (3500, 3500) and moves forward in up to 8 pulses while still
            // within 18 of the target, so the landing stays clear of the group.
            s.Do("key q 1", "frames 5");
            Face(s, 3500, 3500);
            for (int i = 0; i < 8 && HorizontalDistance(s) < 18; i++) s.Do("key up 80", "frames 100");
            Land(s);
            s.Do("key s 100", "hold 83 120");
            // Click 81 switches to rockets, as G13 shows.
            if (rockets) s.Do("click 81");
            // This holds the gun distance seen just before a tilt step; it is cleared every pass,
            // so blocked only compares readings across one tilt.
            int? before = null;
            for (int i = 0; i < 80 && !Done(s); i++)
            {
                float a = Angle(s), d = HorizontalDistance(s);
                // The allowed heading error is atan(0.35 / d) in degrees, floored at 0.4: d = 10
                // gives about 2.0, while d = 100 gives 0.2, which becomes 0.4.
                float aim = Math.Max(0.4f, (float)(Math.Atan(0.35 / Math.Max(d, 1)) * 180 / Math.PI));
                int? gun = GunDistance(s);
                // The target counts as above when its y exceeds the helicopter's y minus 0.8.
                bool above = s.Position("target")[1] > s.Position("position")[1] - 0.8f;
                // Comparisons with a null int? are false, so a missing label never counts. For d =
                // 30, the line must end between 22 and 29, exclusive.
                bool onTarget = Math.Abs(a) < 3 * aim && gun > d - 8 && gun < d - 1;
                // A hit more than 8 short of the target that moved at most 1 across the last tilt
                // means something stays in the line, so the gun fires through it.
                bool blocked = Math.Abs(a) < 10 && gun < d - 8 && before != null && Math.Abs(gun.Value - before.Value) <= 1;
                before = null;
                // Fire is held for 50 frames with rockets and 10 with the gun, then 20 frames
                // pass.
                if (onTarget || blocked) s.Do("hold 82 " + (rockets ? 50 : 10), "frames 20");
                else if (Math.Abs(a) > aim)
                    s.Do("key " + (a > 0 ? "left " : "right ") + Math.Clamp((int)(7 * Math.Sqrt(Math.Abs(a))), 2, 40), "frames 40");
                else
                {
                    // 83 and 84 are the two tilt buttons; 84 is held only when the line misses or
                    // ends beyond the target and the target is not above.
                    s.Do((gun == null || gun > d) && !above ? "hold 84 2" : "hold 83 2");
                    before = gun;
                }
            }
        }

        [Fact]
        public void G7_Mission1FliesFromTheShipToTheBase()
        {
            using var s = Fly(1, "");
            // Level 1 runs as oyunNo 1 with a single target. Completing it is expected to save a
            // score in Kyt201 and raise Kyt11 to 2.
            Assert.Contains("oyunNo 1", s.Read("mode"));
            Visit(s, 1);
            var run = s.End();
            Assert.Contains("Level 1 Completed!", run.LastScreen);
            Assert.Equal("0/1", Read(run.LastScreen, "targets"));
            Assert.True(run.Kyt(201) > 0);
            Assert.Equal(2, run.Kyt(11));
        }

        [Fact]
        public void G8_Mission2PatrolsTenCoastPointsAndReturns()
        {
            using var s = Fly(2, "");
            // Level 2 starts at 11/11: ten coast points, each at height 25 on the 700 or 6300 line
            // in x or z, with q stepping past them to 1/11 before the last is visited.
            Assert.Equal("11/11", s.Read("targets"));
            for (int i = 0; i < 10; i++)
            {
                float[] coast = s.Position("target");
                Assert.Equal(25, coast[1]);
                Assert.True(coast[0] == 700 || coast[0] == 6300 || coast[2] == 700 || coast[2] == 6300, "off the island's edge: " + s.Read("target"));
                s.Do("key q 1", "frames 5");
            }
            Assert.Equal("1/11", s.Read("targets"));
            Visit(s, 1);
            var run = s.End();
            Assert.Contains("Level 2 Completed!", run.LastScreen);
            Assert.True(run.Kyt(202) > 0);
        }

        [Fact]
        public void G9_Mission3DeliversToFiveTowersThenTheBase()
        {
            // After the six deliveries, Kyt31 is expected to be 2, the value the next test seeds
            // to get the other tower set.
            using var s = Fly(3, "");
            Assert.Equal("6/6", s.Read("targets"));
            Visit(s, 6);
            var run = s.End();
            Assert.Contains("Level 3 Completed!", run.LastScreen);
            Assert.True(run.Kyt(203) > 0);
            Assert.Equal(2, run.Kyt(31));
        }

        [Fact]
        public void G9_TowersAlternateBetweenSingleAndDoubleSets()
        {
            using var single = Fly(3, "");
            single.Do("key q 1", "frames 5");
            // The positions are compared exactly, as printed with one decimal.
            Assert.Equal(new[] { 3477.1f, 418f, 3146.8f }, Position(single.Last, "target"));
            using var twin = Fly(3, "Kyt31=2");
            twin.Do("key q 1", "frames 5");
            Assert.Equal(new[] { 4587.2f, 782.7f, 4205.1f }, Position(twin.Last, "target"));
        }

        [Fact]
        public void G10_Mission5RescuesTheSoldierToTheShipThenTheBase()
        {
            // Level 7 runs as oyunNo 5; after the first visit, the next target sits 7.2 to 7.4
            // high, the same band G16 expects for the level 11 start.
            using var s = Fly(7, "");
            Assert.Equal("3/3", s.Read("targets"));
            Assert.Contains("oyunNo 5", s.Read("mode"));
            Visit(s, 1);
            Assert.Equal("2/3", s.Read("targets"));
            Assert.InRange(s.Position("target")[1], 7.2f, 7.4f);
            Visit(s, 2);
            var run = s.End();
            Assert.Contains("Level 7 Completed!", run.LastScreen);
            Assert.True(run.Kyt(207) > 0);
        }

        [Fact]
        public void G11_Mission11TerroristsWithTheMachineGunOnly()
        {
            // Level 4 runs as oyunNo 11, with no weapon switch button 81, so Kill fires the gun
            // only and the rocket count must still read 18 at the end. Kyt28 is expected to be
            // 500.
            using var s = Fly(4, "");
            Assert.Contains("oyunNo 11", s.Read("mode"));
            Assert.DoesNotContain("button 81", s.Last);
            Kill(s, false);
            var run = s.End();
            Assert.Contains("Level 4 Completed!", run.LastScreen);
            Assert.Equal("18 rockets", Read(run.LastScreen, "ammo").Split(", ")[1]);
            Assert.Equal(500, run.Kyt(28));
        }

        [Fact]
        public void G12_Mission12TerroristHuntWithRockets()
        {
            // Kyt155=2 and the Harmless keys give the 8 targets ("8/8"), which the rocket run must
            // clear.
            using var s = Fly(5, "Kyt155=2" + Harmless);
            Assert.Equal("8/8", s.Read("targets"));
            Assert.Contains("label \"********\"", s.Last);
            Kill(s, true);
            var run = s.End();
            Assert.Contains("Level 5 Completed!", run.LastScreen);
            Assert.DoesNotContain("18 rockets", Read(run.LastScreen, "ammo"));
            Assert.True(run.Kyt(205) > 0);
        }
    
        [Fact]
        public void G13_WeaponsSwitchFireTiltAndRunOut()
        {
            // Traces the weapons: 40 frames of fire drop rockets from 18 to 16 with 800 bullets;
            // back on the gun, 796 to 799 bullets remain after tilting; 500 more frames empty the
            // rockets and fall back to the gun; 6500 frames empty both and end in Game Over.
            var run = Start("Kyt41=1 Kyt11=5 Kyt105=1 Kyt155=2" + Harmless, Play(5, "show", "click 81", "show",
                "hold 82 40", "show", "click 81", "key left ctrl 20", "hold 83 200", "show",
                "click 81", "hold 82 500", "show", "hold 82 6500", "show"));
            var s = run.Screens;
            Assert.Equal("gun", Read(s[0], "weapon"));
            Assert.Contains("hold button 82 bRes9", s[0]);
            Assert.Equal("rockets", Read(s[1], "weapon"));
            Assert.Contains("hold button 82 bRes10", s[1]);
            Assert.Equal("800 bullets, 16 rockets", Read(s[2], "ammo"));
            Assert.Contains("label \"16\"", s[2]);
            Assert.Equal("gun", Read(s[3], "weapon"));
            Assert.InRange(int.Parse(Read(s[3], "ammo").Split(' ')[0]), 796, 799);
            // The second line of each screen is the gun label: it reads 0 to 2 before the
            // 200-frame tilt and something else after it.
            Assert.Matches("^  label \"[0-2]\"\r?$", s[2].Split('\n')[1]);
            Assert.DoesNotMatch("^  label \"[0-2]\"\r?$", s[3].Split('\n')[1]);
            Assert.Equal("gun", Read(s[4], "weapon"));
            Assert.Contains(", 0 rockets", Read(s[4], "ammo"));
            Assert.Contains("0 bullets, 0 rockets", Read(s[5], "ammo"));
            Assert.Contains("Game Over", s[5]);
        }

        [Fact]
        public void G14_TerroristsInRangeShootTheHelicopterDown()
        {
            // Range 700 instead of Harmless's 300 gives the terrorists' bullets a lifetime, so
            // after q the test polls in 2-frame steps for the first hit.
            using var s = Fly(5, "Kyt155=2 Kyt25=3453 Kyt26=3728 Kyt27=8 Kyt28=700");
            s.Do("frames 100");
            Assert.Equal("10.0", s.Read("health"));
            s.Do("key q 1");
            for (int i = 0; i < 20 && s.Number("health") == 10; i++) s.Do("frames 2");
            float health = s.Number("health");
            Assert.InRange(health, 0, 9.99f);
            // The health bar is expected to be 20 px per health point: health 9.5 allows widths
            // 188.5 to 191.5.
            Assert.InRange(int.Parse(Regex.Match(s.Last, @"texture bar (\d+)x20").Groups[1].Value), 20 * health - 1.5f, 20 * health + 1.5f);
            s.Do("frames 400");
            var run = s.End();
            Assert.True(Number(run.LastScreen, "health") < 0);
            // After the fall, durum 9 and oyunModu 8 are expected, and Kyt155 steps from the
            // seeded 2 to 3.
            Assert.Equal("9", Read(run.LastScreen, "durum"));
            Assert.Contains("oyunModu 8", Read(run.LastScreen, "mode"));
            Assert.Contains("[ff0000]Game Over", run.LastScreen);
            Assert.Equal(3, run.Kyt(155));
        }

        [Fact]
        public void G15_FallingIntoTheSeaEndsTheGameAndCountsAFailure()
        {
            using var s = Fly(1, "");
            // Heading away from the middle (3500, 3500) for 100 frames leaves the island, so the
            // landing ends in oyunModu 6.
            Face(s, 3500, 3500, away: true);
            s.Do("key up 200", "frames 100");
            Land(s);
            Assert.Contains("oyunModu 6", s.Read("mode"));
            var run = s.End();
            Assert.Contains("[ff0000]Game Over", run.LastScreen);
            Assert.Contains("button 71", run.LastScreen);
            Assert.Contains("button 72", run.LastScreen);
            // Kyt151 must end at 2, and no resume point may be left in Kyt29.
            Assert.Equal(2, run.Kyt(151));
            Assert.Equal(0, run.Kyt(29));
        }

        [Fact]
        public void G15_HardLandingSavesTheResumePointAndTheRetryStartsThere()
        {
            using var s = Fly(3, "");
            Visit(s, 2);
            Assert.Equal("4/6", s.Read("targets"));
            float[] reached = s.Position("position");
            // A long climb followed by a 600-frame descent lands hard enough to push health below
            // 0.
            s.Do("key w 300", "frames 100", "key s 600", "frames 10");
            Assert.True(s.Number("health") < 0);
            s.Do("frames 200");
            Assert.Contains("Game Over", s.Last);
            // The "prefs" command prints the saved keys, where Kyt153 must already be 2 before the
            // retry.
            Assert.Contains("Kyt153 = 2", s.Do("prefs"));
            s.Do("click 72", "frames 30");
            Assert.Equal("4/6", s.Read("targets"));
            float[] start = s.Position("position");
            // Retry 72 resumes at 4/6, 30 to 41 above where the crash landing began; finishing
            // clears Kyt29, Kyt30 and Kyt153.
            Assert.InRange(start[1] - reached[1], 30, 41);
            Visit(s, 4);
            var run = s.End();
            Assert.Contains("Level 3 Completed!", run.LastScreen);
            Assert.Equal(0, run.Kyt(29) + run.Kyt(30) + run.Kyt(153));
        }

        [Fact]
        public void G15_ARotorHittingSomethingEndsTheGameAfterTheCrash()
        {
            using var s = Fly(2, "");
            // Pushing forward until oyunModu 4 shows the rotor strike; health is still 10.0, and
            // Game Over appears only after 160 more frames.
            for (int i = 0; i < 20 && !s.Read("mode").Contains("oyunModu 4"); i++) s.Do("key up 100");
            Assert.Contains("oyunModu 4", s.Read("mode"));
            Assert.Equal("10.0", s.Read("health"));
            Assert.DoesNotContain("Game Over", s.Last);
            s.Do("frames 160");
            Assert.Contains("Game Over", s.Last);
            var run = s.End();
            Assert.Equal(2, run.Kyt(152));
            Assert.Equal(0, run.Kyt(29));
        }

        [Fact]
        public void G16_LevelCompleteScoresAndOffersTheNextLevel()
        {
            // Kyt202=700 is the only other island 1 score, so Kyt61 must end at points + 700;
            // Kyt211 and Kyt62 fill the other columns.
            using var s = Fly(1, "Kyt202=700 Kyt211=900 Kyt62=900");
            Visit(s, 1);
            Assert.Contains("[ff0000]Level 1 Completed![-]", s.Last);
            Assert.Contains("Sandy Island[-] | [007000] 01:[-] |  02:", s.Last);
            Assert.Contains("Hurricane Island", s.Last);
            Assert.Contains("Caretta Island", s.Last);
            var score = Regex.Match(s.Last, @"\[007000\]Score   : (\d+) (\d+)");
            // The score is printed with a space between thousands, so "3 520" joins to 3520; the
            // bound is 32000 × 0.11 × 1.3 = 4576.
            int points = int.Parse(score.Groups[1].Value + score.Groups[2].Value);
            Assert.InRange(points, 1, 32000 * 0.11f * 1.3f);
            Assert.Contains("|  700 | --- |", s.Last);
            foreach (string b in new[] { "button 91", "button 92", "button 93", "button 94" }) Assert.Contains(b, s.Last);
            // After 94, the run must log the score sent to the board; 93 then opens level 2 with
            // its 11 targets and sets Kyt10 and Kyt11 to 2.
            s.Do("click 94");
            s.Do("click 93", "frames 30");
            var run = s.End();
            Assert.Contains("leaderboard: level 1 sent " + points, run.Output);
            Assert.Equal(points, run.Kyt(201));
            Assert.Equal(points + 700, run.Kyt(61));
            Assert.Equal(2, run.Kyt(11));
            Assert.Equal(2, run.Kyt(10));
            Assert.Equal("11/11", Read(run.LastScreen, "targets"));
        }

        [Fact]
        public void G16_RetryShowsThePreviousScoreAndMenuReturnsToTheIslands()
        {
            using var s = Fly(1, "");
            Visit(s, 1);
            // Retry 92 restarts level 1 on the ground, so the rotor and lift-off keys from Fly are
            // typed again.
            s.Do("click 92", "frames 30", "key x 1", "frames 300", "key w 100", "frames 50");
            Visit(s, 1);
            Assert.Contains("| Previous: ", s.Last);
            s.Do("click 91");
            var run = s.End();
            Assert.Contains("button 51 ", run.LastScreen);
            Assert.Equal(0, run.Loaded());
        }

        [Fact]
        public void G16_NextAfterLevel10PlaysLevel11OnIsland2()
        {
            // Nine scores of 4000 add 36000, past the 32000 of island 1 seen in M10, so Next must
            // be enabled after level 10.
            string scores = " Kyt201=4000 Kyt202=4000 Kyt203=4000 Kyt204=4000 Kyt205=4000 Kyt206=4000 Kyt207=4000 Kyt208=4000 Kyt209=4000";
            using var s = Fly(10, "Kyt160=2" + Harmless + scores);
            Kill(s, true);
            Assert.Contains("Level 10 Completed!", s.Last);
            // Removing \r lets the newline after bRes16 confirm there is no "(disabled)" on CRLF
            // output too.
            Assert.Contains("button 93 bRes16\n", s.Last.Replace("\r", ""));
            s.Do("click 93", "frames 30");
            var run = s.End();
            Assert.Equal(2, run.Loaded());
            Assert.Equal(11, run.Kyt(10));
            Assert.Equal(11, run.Kyt(11));
            Assert.Contains("oyunNo 1", Read(run.LastScreen, "mode"));
            Assert.InRange(Position(run.LastScreen, "position")[1], 7.2f, 7.4f);
        }

        [Fact]
        public void G16_Level10BelowTheIslandPointsCannotGoOn()
        {
            // Without the seeded scores, island 1's points fall short, so 93 stays disabled and
            // Kyt11 stays 10.
            using var s = Fly(10, "Kyt160=2" + Harmless);
            Kill(s, true);
            var run = s.End();
            Assert.Contains("button 93 bRes16 (disabled)", run.LastScreen);
            Assert.Equal(10, run.Kyt(11));
        }
    }
}
