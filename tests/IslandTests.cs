/*
 * Plays the game through the PlayerRun helpers: each test starts a run from a string of Kyt
 * settings and a Play script of key, click, touch and frame steps, then checks the screen texts it
 * captured. run.Screens holds one text per "show" step, in script order, and Read, Number and
 * Position each take such a text and a name. A few tests start a second run seeded with a value
 * that the first run saved, read back through run.Kyt, to check that the value carries over into a
 * new run.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.PlayerRun;

namespace Tests
{
    /// <summary>Jobs G1-G6 and G19: an island scene, its flight, views, gauges, pause, map and briefing.</summary>
    public class IslandTests
    {
        /// <summary>
        /// Base settings for most runs; tests append further Kyt entries after it, separated by
        /// spaces.
        /// </summary>
        const string Keys = "Kyt41=1 Kyt11=3";

        [Fact]
        public void G1_LevelStartsByTheRunwayWithHudBriefingAndTargets()
        {
            var run = Start(Keys, Play(2, "frames 20", "show"));
            string s = run.LastScreen;
            Assert.Equal(1, run.Loaded());
            // The runway start is compared exactly; G5 expects the same coordinates after a retry,
            // and the theory below lists them for levels 4 and 7.
            Assert.Equal(new[] { 1288.2f, 29f, 4301.5f }, Position(s, "position"));
            foreach (string b in new[] { "button 2 bRes1", "button 3 bRes2", "button 4 bRes3", "button 5 bRes4", "button 6 bRes5", "button 7 bRes6" })
                Assert.Contains(b, s);
            // The first screen has no button 1; G3 expects one (bRes0) only after its first click
            // 1.
            Assert.DoesNotContain("button 1 ", s);
            Assert.Contains("texture bar 200x20", s);
            Assert.Contains("label \"11/11\"", s);
            Assert.Contains("texture hRes10 33x33 at (0, 290)", s);
            Assert.Contains("label \"Elevation(m)\"", s);
            Assert.Contains(": Border Surveillance", s);
            Assert.Equal("11/11", run.Read("targets"));
            // Showing the briefing saves Kyt102 as 1; the run below, seeded with that value, no
            // longer shows the briefing, and most other tests seed it the same way.
            Assert.Equal(1, run.Kyt(102));

            var again = Start(Keys + " Kyt102=1", Play(2, "show"));
            Assert.DoesNotContain("Border Surveillance", again.LastScreen);
        }

        [Fact]
        public void G1_FirstLevelOfAnIslandStartsOnTheShip()
        {
            // Kyt11 and Play both give level 1 here, and Kyt101=1 pairs with it as Kyt102=1 does
            // with level 2; the theory below builds the same pair as Kyt(100+level).
            var run = Start("Kyt41=1 Kyt11=1 Kyt101=1", Play(1, "show"));
            float[] p = Position(run.LastScreen, "position");
            Assert.InRange(p[1], 7.2f, 7.4f);
            Assert.True(Math.Sqrt((p[0] - 3500) * (p[0] - 3500) + (p[2] - 3500) * (p[2] - 3500)) > 3000);
            Assert.Equal(0, run.Number("ghd"));
        }

        [Theory]
        [InlineData(4, 11, 1288.2f, 29f, 4301.5f)]
        [InlineData(7, 5, 1288.2f, 29f, 4301.5f)]
        [InlineData(12, 2, 3679.2f, 567.6f, 1617.5f)]
        [InlineData(18, 5, 3679.2f, 567.6f, 1617.5f)]
        [InlineData(19, 12, 3679.2f, 567.6f, 1617.5f)]
        [InlineData(23, 3, 1592.2f, 32.5f, 5479.5f)]
        [InlineData(29, 5, 1592.2f, 32.5f, 5479.5f)]
        [InlineData(30, 12, 1592.2f, 32.5f, 5479.5f)]
        public void G1_EachLevelHasItsMissionAndItsIslandsRunway(int level, int mission, float x, float y, float z)
        {
            var run = Start("Kyt41=1 Kyt11=" + level + " Kyt" + (100 + level) + "=1", Play(level, "frames 20", "show"));
            // Integer division groups ten levels to an island: level 4 gives 13/10 = 1, level 12
            // gives 21/10 = 2 and level 30 gives 39/10 = 3, matching the three runway positions in
            // the data.
            Assert.Equal((level + 9) / 10, run.Loaded());
            Assert.EndsWith("oyunNo " + mission, run.Read("mode"));
            Assert.Equal(new[] { x, y, z }, Position(run.LastScreen, "position"));
        }

        [Fact]
        public void G2_EngineClimbTurnPitchAndLanding()
        {
            var run = Start(Keys + " Kyt102=1", Play(2, "key x 1", "frames 100", "show", "frames 200", "show",
                "key w 120", "frames 200", "show", "key left 60", "key up 150", "show",
                "key s 60", "frames 200", "key s 60", "frames 200", "key s 60", "frames 200", "key s 60", "frames 400", "show",
                "key s 100", "key x 1", "frames 200", "show"));
            // One screen per show: s[0] after x and 100 frames, s[1] 200 frames later, s[2] after
            // w, s[3] after left and up, s[4] after four rounds of s with waits, s[5] after a last
            // s and x.
            var s = run.Screens;
            Assert.Equal("1", Read(s[0], "durum"));
            Assert.Equal("3", Read(s[1], "durum"));
            Assert.InRange(Number(s[1], "rotor"), 0.15f, 0.16f);
            // After climbing with w, ghd must lie between 8 and 40; by s[4] it has to be back near
            // 0 with health still at 10.0.
            Assert.InRange(Number(s[2], "ghd"), 8, 40);
            Assert.Contains("label \"- | - 30 | ", s[1]);
            Assert.DoesNotContain("label \"- | - 30 | ", s[2]);
            Assert.True(Math.Abs(Number(s[3], "heading") - Number(s[2], "heading")) > 10);
            Assert.True(Number(s[3], "speed") > 3);
            Assert.Equal(0, Number(s[4], "ghd"), 0.1);
            Assert.Equal("10.0", Read(s[4], "health"));
            Assert.Equal("0", Read(s[5], "durum"));
            Assert.True(Number(s[5], "rotor") < 0.15f);
        }

        [Fact]
        public void G2_TouchJoysticksThrottleAndTurn()
        {
            // The touch at (128, 236) has to raise ghd above 3 as the w key does, and the one at
            // (1052, 136) has to turn the heading by more than 10, as the left key does.
            var run = Start(Keys + " Kyt102=1", Play(2, "key x 1", "frames 300", "touch 128 236 120", "frames 100", "show", "touch 1052 136 60", "show"));
            var s = run.Screens;
            Assert.True(Number(s[0], "ghd") > 3);
            Assert.True(Math.Abs(Number(s[1], "heading") - Number(s[0], "heading")) > 10);
            Assert.Contains("gui texture at (8, 544): joy0", s[1]);
        }

        [Fact]
        public void G3_ChaseTopCockpitAndScopeViews()
        {
            var run = Start(Keys + " Kyt102=1", Play(2, "key b 1", "show", "key b 1", "show", "click 7", "show",
                "key g 1", "show", "click 6", "show", "click 5", "show", "click 1", "show", "click 1", "click 1", "show", "click 1", "show",
                "key v 1", "key tab 1", "key h 1", "show"));
            // Expected camera per show: two b presses give distance 27 then 48, click 7 gives 15,
            // g gives height 20, click 6 height 2, click 5 the cockpit; the first click 1 adds the
            // scope at field of view 15, two more give 2, and one more drops it.
            string[] want =
            {
                "CamDis (distance 27.0, height 8.0)", "CamDis (distance 48.0, height 8.0)", "CamDis (distance 15.0, height 8.0)",
                "CamDis (distance 0.2, height 20.0)", "CamDis (distance 0.2, height 2.0)", "CamCpt",
                "CamCpt, CamDurbun (field of view 15.0)", "CamCpt, CamDurbun (field of view 2.0)", "CamCpt",
            };
            for (int i = 0; i < want.Length; i++) Assert.Equal(want[i], Read(run.Screens[i], "camera"));
            Assert.Contains("button 1 bRes0", run.Screens[6]);
        }

        [Fact]
        public void G4_GaugeModesAreSwitchedAndSaved()
        {
            // Click 11 brings AnalogGos and drops Elevation(m), click 13 brings Altitude(m), and
            // click 14 drops it; the last gauge button clicked, 13, is the value Kyt(1) holds.
            var run = Start(Keys + " Kyt102=1", Play(2, "click 2", "click 11", "show", "click 13", "show", "click 14", "show", "click 12", "click 13"));
            var s = run.Screens;
            Assert.Contains("texture AnalogGos", s[0]);
            Assert.DoesNotContain("Elevation(m)", s[0]);
            Assert.Contains("label \"Altitude(m)\"", s[1]);
            Assert.DoesNotContain("AnalogGos", s[1]);
            Assert.DoesNotContain("Altitude(m)", s[2]);
            Assert.Equal(13, run.Kyt(1));

            // Seeding Kyt1=11 gives the same AnalogGos layout that click 11 gave, so the saved
            // choice is read back at start.
            var next = Start(Keys + " Kyt102=1 Kyt1=11", Play(2, "show"));
            Assert.Contains("texture AnalogGos", next.LastScreen);
        }

        [Fact]
        public void G5_PauseResumesTogglesSoundsRetriesAndLeaves()
        {
            // Click 2 opens the pause screen (oyunModu 2, ekranNo 12); clicks 21 and 24 switch
            // those buttons from bRes24 to bRes25 and save Kyt3 and Kyt6 as 1; click 73 returns to
            // oyunModu 1, ekranNo 11.
            var run = Start(Keys + " Kyt102=1", Play(2, "click 2", "show", "click 21", "click 24", "show", "click 73", "show"));
            var s = run.Screens;
            foreach (string b in new[] { "button 71", "button 72", "button 73", "button 11", "button 21 bRes24 \"Helicopter\"" })
                Assert.Contains(b, s[0]);
            Assert.Contains("oyunModu 2, ekranNo 12", s[0]);
            Assert.Contains("button 21 bRes25 \"Helicopter\"", s[1]);
            Assert.Contains("button 24 bRes25 \"Win/Lose\"", s[1]);
            Assert.Equal(1, run.Kyt(3));
            Assert.Equal(1, run.Kyt(6));
            Assert.DoesNotContain("button 71", s[2]);
            Assert.Contains("oyunModu 1, ekranNo 11", s[2]);

            // Click 72 after a climb puts the helicopter back at the runway start with durum 0.
            var retry = Start(Keys + " Kyt102=1", Play(2, "key x 1", "frames 300", "key w 100", "click 2", "click 72", "frames 30", "show"));
            Assert.Equal("0", retry.Read("durum"));
            Assert.Equal(new[] { 1288.2f, 29f, 4301.5f }, Position(retry.LastScreen, "position"));

            // Click 71 leaves the level: button 51 appears and Loaded() gives 0.
            var leave = Start(Keys + " Kyt102=1", Play(2, "click 2", "click 71", "show"));
            Assert.Contains("button 51 ", leave.LastScreen);
            Assert.Equal(0, leave.Loaded());

            // Escape opens the same pause screen, and w pressed while paused leaves ghd at 0; a
            // second escape resumes, and escape after click 2 resumes as well, since the touch
            // throttle then raises ghd.
            var back = Start(Keys + " Kyt102=1", Play(2, "key x 1", "frames 300", "key escape 1", "key w 100", "show",
                "key escape 1", "show", "click 2", "key escape 1", "touch 128 236 120", "frames 100", "show"));
            Assert.Contains("oyunModu 2, ekranNo 12", back.Screens[0]);
            Assert.Equal(0, Number(back.Screens[0], "ghd"));
            Assert.Contains("oyunModu 1, ekranNo 11", back.Screens[1]);
            Assert.True(Number(back.Screens[2], "ghd") > 3);
        }

        [Fact]
        public void G6_MapMarksTheHelicopterAndTargetAndBriefingDescribesTheMission()
        {
            var run = Start(Keys + " Kyt102=1 Kyt152=3 Kyt20=6", Play(2, "frames 20", "click 3", "show", "click 61", "show", "click 63", "click 62", "show"));
            var s = run.Screens;
            float[] t = Position(s[0], "target"), h = Position(s[0], "position");
            Assert.Contains("texture hRes1 556x556", s[0]);
            // Map markers scale x and z by 0.0794 and shift them: at the runway start (1288.2,
            // 4301.5) the helicopter marker would sit at (-220, 64), from 102.28 - 322 and 341.54
            // - 278 rounded.
            Assert.Contains(FormattableString.Invariant($"texture hRes4 33x33 at ({h[0] * 0.0794f - 322:F0}, {h[2] * 0.0794f - 278:F0})"), s[0]);
            Assert.Contains(FormattableString.Invariant($"texture hRes5 33x33 at ({t[0] * 0.0794f - 322:F0}, {t[2] * 0.0794f - 278:F0})"), s[0]);
            // These briefing texts are checked with Kyt152=3 and Kyt20=6 seeded at start.
            Assert.Contains("label \": 7 | : ", s[1]);
            Assert.Contains(": Border Surveillance | : E: 41 ", s[1]);
            Assert.Contains("check [ff0000]10[-] points", s[1]);
            Assert.Contains("| : None\"", s[1]);
            Assert.Contains("You failed the mission [ff0000]2[-] times before", s[1]);
            // Clicks 63 and 62 close the map and the briefing again.
            Assert.DoesNotContain("hRes4", s[2]);
            Assert.DoesNotContain("Border Surveillance", s[2]);
        }

        [Fact]
        public void G19_TailLightRadarSeaFpsAndDistanceLabel()
        {
            // Screens: s[0] before the engine starts, s[1] after x and 250 frames, s[2] 7 frames
            // later, s[3] after q, s[4] after up held for 150.
            var run = Start(Keys + " Kyt102=1", Play(2, "show", "key x 1", "frames 250", "show", "frames 7", "show", "key q 1", "show",
                "key up 150", "show"));
            var s = run.Screens;
            Assert.Contains("tail light 0.0,", Read(s[0], "effects"));
            Assert.Contains("fps 50.00", Read(s[0], "effects"));
            // The first two comma-separated parts of the effects text must both change within
            // those 7 frames.
            Assert.NotEqual(Read(s[1], "effects").Split(", ")[0], Read(s[2], "effects").Split(", ")[0]);
            Assert.NotEqual(Read(s[1], "effects").Split(", ")[1], Read(s[2], "effects").Split(", ")[1]);
            Assert.Contains("sea at 1288.2 4301.5", Read(s[2], "effects"));
            float[] p = Position(s[3], "position");
            // After q the sea is reported at the helicopter's own x and z, to one decimal.
            Assert.Contains(FormattableString.Invariant($"sea at {p[0]:F1} {p[2]:F1}"), Read(s[3], "effects"));
            Assert.Contains("label \"0\"", s[0]);
            float speed = Number(s[4], "speed");
            // Takes the number after "- " in the first gui label that matches; it must lie 20 to
            // 30 above the speed, with 0.1 of slack on either side.
            int top = int.Parse(Regex.Match(s[4], @"gui label at \(\d+, \d+\): - (\d+)").Groups[1].Value);
            Assert.InRange(top, speed + 19.9f, speed + 30.1f);
        }
    
        [Fact]
        public void G19_ExplosionsRemoveThemselves()
        {
            // Level 5 with Kyt25 to Kyt28 preset; click 81 and then holding 82 for 20 must leave
            // two explosions, and 200 frames later there must be none.
            var run = Start("Kyt41=1 Kyt11=5 Kyt105=1 Kyt155=2 Kyt25=3453 Kyt26=3728 Kyt27=8 Kyt28=300",
                Play(5, "click 81", "hold 82 20", "show", "frames 200", "show"));
            Assert.Contains("explosions 2,", Read(run.Screens[0], "effects"));
            Assert.Contains("explosions 0,", Read(run.Screens[1], "effects"));
        }
    }
}
