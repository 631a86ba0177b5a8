/*
 * Drives the player through its menu scene with PlayerRun.Start: each test seeds saved keys as
 * "KytN=value" pairs, types clicks, key presses and frame steps, then checks the printed screens,
 * the console output and the keys saved back to the prefs file. run.Screens holds the text of each
 * "show" in order, so its indexes follow the count of shows typed. Buttons are matched as text,
 * and a space, quote or newline after an id stops the match there, so "button 5 " cannot match
 * "button 51".
 */
using Xunit;

namespace Tests
{
    /// <summary>Jobs M1-M13: the menu scene (BolumMap).</summary>
    public class MenuTests
    {
        [Fact]
        public void M1_FirstStartShowsTheEntryMenuWithBannerAndLogsANewUser()
        {
            // Empty keys give an empty prefs file, so every Kyt reads 0 going in; the test expects
            // the player to have written Kyt51 = 32000 by the end.
            var run = PlayerRun.Start("", "show");
            string s = run.LastScreen;
            foreach (string b in new[] { "button 101 ", "button 102 ", "button 104 bRes14", "button 105 " })
                Assert.Contains(b, s);
            // These three appear elsewhere only under seeded keys: 103 from Kyt11=6 (M11), 106
            // from Kyt61=32000 and 107 from Kyt41=4 Kyt42=4 (M12).
            foreach (string b in new[] { "button 103", "button 106", "button 107" })
                Assert.DoesNotContain(b, s);
            Assert.Contains("ad: load banner SmartBanner top", run.Output);
            Assert.Contains("analytics: screen Yeni kullanıcı", run.Output);
            Assert.Equal(32000, run.Kyt(51));
        }

        /// <summary>
        /// Kyt9 picks the opening screen: 1 gives the islands (51, not level 11), and 2 gives the
        /// grid holding the reached level Kyt11 (15 or 25 shown as a numbered button, not the entry
        /// menu or the islands).
        /// </summary>
        [Theory]
        [InlineData("Kyt9=1 Kyt11=15", "button 51 ", "button 11 ")]
        [InlineData("Kyt9=2 Kyt11=15", "button 15 bRes23 \"15\"", "button 101")]
        [InlineData("Kyt9=2 Kyt11=25", "button 25 bRes23 \"25\"", "button 51")]
        public void M1_TheSavedReturnScreenOpensOnceAndIsCleared(string keys, string shown, string notShown)
        {
            var run = PlayerRun.Start(keys + " Kyt29=2 Kyt30=3", "show");
            Assert.Contains(shown, run.LastScreen);
            Assert.DoesNotContain(notShown, run.LastScreen);
            Assert.Equal(0, run.Kyt(9));
            Assert.Equal(0, run.Kyt(29) + run.Kyt(30));
            Assert.DoesNotContain("ad: load banner", run.Output);
        }

        [Fact]
        public void M2_HowToPlayTurnsSevenPagesThenBackToTheMenu()
        {
            // Traces the page button 121: page 1 after 101, three clicks reach 4/7, and four more
            // pass 7/7 and wrap to 1/7; only 122 leaves, giving s[3] with the menu's 101.
            var run = PlayerRun.Start("", "click 101", "show", "click 121", "click 121", "click 121", "show",
                "click 121", "click 121", "click 121", "click 121", "show", "click 122", "show");
            var s = run.Screens;
            Assert.Contains("button 121 bRes16 \"1/7\"", s[0]);
            Assert.Contains("Introduction;", s[0]);
            Assert.Contains("\"4/7\"", s[1]);
            // Colour markup such as [ff0000]...[-] is printed as-is, so it is part of the expected
            // text.
            Assert.Contains("[ff0000]32 000[-] points from Sandy Island", s[1]);
            Assert.Contains("\"1/7\"", s[2]);
            Assert.DoesNotContain("button 121", s[3]);
            Assert.Contains("button 101", s[3]);
        }

        [Fact]
        public void M3_StartForANewUserPlaysTheIsland1IntroThenOpensTheIslands()
        {
            // 10000 frames let the intro run until the islands appear; Screens[0] is still inside
            // it, with the mode readout showing ekranNo 20.
            var run = PlayerRun.Start("", "click 102", "show", "frames 10000", "show");
            Assert.Contains("ekranNo 20", PlayerRun.Read(run.Screens[0], "mode"));
            Assert.Equal(8, run.Kyt(10));
            Assert.Equal(1, run.Kyt(41));
            Assert.Contains("button 51 bRes1", run.LastScreen);
        }

        [Fact]
        public void M3_StartAfterAnIntroOpensTheIslands()
        {
            // With Kyt41=1 the start button skips the intro, and Loaded() of 0 shows the player
            // stayed in the menu scene.
            var run = PlayerRun.Start("Kyt41=1", "click 102", "show");
            Assert.Contains("button 51 bRes1 \"32 000 Points\"", run.LastScreen);
            Assert.Equal(0, run.Loaded());
        }

        [Fact]
        public void M4_SoundFlipsTheKeysAndTheIconAndSilencesClicks()
        {
            // s[0] and s[1] both read "sounds heard: 1", so the click on 101 made while muted adds
            // no sound; the second 104 restores the icon bRes14 and zeroes keys 2 to 6.
            var run = PlayerRun.Start("", "click 104", "show", "click 101", "show", "click 122", "click 104", "show");
            var s = run.Screens;
            Assert.Contains("button 104 bRes15", s[0]);
            Assert.Contains("sounds heard: 1", s[0]);
            Assert.Contains("sounds heard: 1", s[1]);
            Assert.Contains("button 104 bRes14", s[2]);
            foreach (int k in new[] { 2, 3, 4, 5, 6 }) Assert.Equal(0, run.Kyt(k));
            // A single 104 click leaves all five sound keys at 1.
            var off = PlayerRun.Start("", "click 104");
            foreach (int k in new[] { 2, 3, 4, 5, 6 }) Assert.Equal(1, off.Kyt(k));
        }

        [Fact]
        public void M5_IslandsShowPointsLocksMedalsAndReset()
        {
            // At Kyt11=5 only island 1 is open: islands 2 and 3 and the reset button 57 print
            // "(disabled)", and no medal button 0 appears.
            var run = PlayerRun.Start("Kyt41=1 Kyt11=5", "click 102", "show");
            string s = run.LastScreen;
            Assert.Contains("button 51 bRes1 \"32 000 Points\"", s);
            Assert.Contains("button 52 bRes4 \"40 000 Points\" (disabled)", s);
            Assert.Contains("button 53 bRes5 \"48 000 Points\" (disabled)", s);
            Assert.Contains("button 57 bRes21 (disabled)", s);
            Assert.DoesNotContain("button 0 ", s);
        }

        [Theory]
        [InlineData(32500, "bRes29")]
        [InlineData(33300, "bRes30")]
        [InlineData(34400, "bRes31")]
        public void M5_MedalFromPointsAboveTheThreshold(int points, string medal)
        {
            // Kyt61 above 32000 picks the medal: 32500 gives bRes29, 33300 bRes30, 34400 bRes31.
            // Kyt11=11 opens island 2 (bRes2), and the newline after bRes21 proves 57 has no
            // "(disabled)".
            var run = PlayerRun.Start("Kyt41=1 Kyt11=11 Kyt201=900 Kyt61=" + points, "click 102", "show");
            string s = run.LastScreen;
            Assert.Contains("button 0 " + medal, s);
            Assert.Contains("button 52 bRes2 \"40 000 Points\"", s);
            Assert.Contains("button 53 bRes5 \"48 000 Points\" (disabled)", s);
            Assert.Contains("button 57 bRes21\n", s);
        }

        [Fact]
        public void M6_LevelGridNumbersReachedLevelsAndLoadsOnlyThose()
        {
            // With Kyt11=3, level 5 is locked: clicking it leaves the grid unchanged, and clicking
            // 3 loads scene 1 with Kyt10 = 3.
            var run = PlayerRun.Start("Kyt41=1 Kyt11=3", "click 102", "click 51", "show", "click 5", "show", "click 3", "show");
            var s = run.Screens;
            Assert.Contains("button 3 bRes23 \"3\"", s[0]);
            Assert.Contains("button 4 bRes22\n", s[0]);
            // 33 is the tutorial button that M13 clicks; it is expected on island 1's grid only.
            Assert.Contains("button 33 bRes32", s[0]);
            // Only the text before "  sounds" is compared, since the sound count may differ
            // between the two shows.
            Assert.Equal(s[0].Split("  sounds")[0], s[1].Split("  sounds")[0]);
            Assert.Equal(3, run.Kyt(10));
            Assert.Equal(1, run.Loaded());
        }

        [Fact]
        public void M6_OtherIslandsGridHasNoTutorialButton()
        {
            // Play maps level 12 to island button 52 by 50 + (12 + 9) / 10; that grid numbers 12
            // reached and 13 locked, and loading it opens scene 2.
            var run = PlayerRun.Start("Kyt41=1 Kyt11=12", "click 102", "click 52", "show", "click 12", "show");
            Assert.Contains("button 12 bRes23 \"12\"", run.Screens[0]);
            Assert.Contains("button 13 bRes22", run.Screens[0]);
            Assert.DoesNotContain("button 33", run.Screens[0]);
            Assert.Equal(12, run.Kyt(10));
            Assert.Equal(2, run.Loaded());
        }

        [Fact]
        public void M7_BestScoresShowEachIslandAndTheBoards()
        {
            // Kyt201 5000 plus Kyt202 6100 is the 11100 total in Kyt61, and 32000 - 11100 = 20900
            // is the expected gap to the next island; Kyt211=300 is the first island 2 score.
            var run = PlayerRun.Start("Kyt41=1 Kyt11=12 Kyt201=5000 Kyt202=6100 Kyt61=11100 Kyt211=300",
                "click 102", "click 56", "show", "click 202", "click 61", "show");
            string s = run.Screens[0];
            Assert.Contains("\"    | 5 000 | 6 100 | --- |", s);
            Assert.Contains("[0000ff]11 100\"", s);
            Assert.Contains("[ff0000]20900[-] Points for | the next island", s);
            Assert.Contains("|  300 | --- |", s);
            Assert.Contains("button 230 bRes33", s);
            Assert.Contains("leaderboard: level 2:", run.Output);
            Assert.Contains("button 51 ", run.LastScreen);
        }

        [Fact]
        public void M8_ResetWarnsThenClearsProgressButKeepsSettings()
        {
            // The keys mix progress (11, 201, 61, 101, 151, 25) with Kyt3 and Kyt1, which the
            // confirmed reset is expected to keep.
            string keys = "Kyt41=1 Kyt11=12 Kyt201=5000 Kyt61=5000 Kyt101=1 Kyt151=2 Kyt3=1 Kyt1=13 Kyt25=700";
            var back = PlayerRun.Start(keys, "click 102", "click 57", "show", "click 112", "show");
            Assert.Contains("All data will be lost. | Are you sure?", back.Screens[0]);
            Assert.Contains("button 51 ", back.Screens[1]);
            Assert.Equal(12, back.Kyt(11));

            var run = PlayerRun.Start(keys, "click 102", "click 57", "click 111", "frames 20", "show");
            foreach (int k in new[] { 11, 201, 61, 101, 151, 25 }) Assert.Equal(0, run.Kyt(k));
            Assert.Equal(1, run.Kyt(3));
            Assert.Equal(13, run.Kyt(1));
            Assert.Equal(1, run.Kyt(41));
            Assert.Equal(32000, run.Kyt(51));
            Assert.Contains("button 101", run.LastScreen);
        }

        [Fact]
        public void M9_BackKeyStepsBackThenEndsTheGame()
        {
            // Escape traces back one screen at a time: scores to islands, grid to islands, islands
            // to the entry menu, the how-to pages to the menu, and once more quits, so the fifth
            // show prints nothing and only 4 screens exist.
            var run = PlayerRun.Start("Kyt41=1 Kyt11=3", "click 102", "click 56", "key escape 1", "show",
                "click 51", "key escape 1", "show", "key escape 1", "show", "click 101", "key escape 1", "show",
                "key escape 1", "show");
            var s = run.Screens;
            Assert.Contains("button 51 ", s[0]);
            Assert.Contains("button 51 ", s[1]);
            Assert.Contains("button 101", s[2]);
            Assert.DoesNotContain("button 121", s[3]);
            Assert.Equal(4, s.Count);
            Assert.Contains("the game has quit", run.Output);
        }

        [Theory]
        [InlineData("Kyt210=800 Kyt61=32000 Kyt11=10", 11)]
        [InlineData("Kyt210=800 Kyt61=31999 Kyt11=10", 10)]
        [InlineData("Kyt220=800 Kyt62=40000 Kyt11=20", 21)]
        [InlineData("Kyt210=800 Kyt61=32000 Kyt11=14", 14)]
        public void M10_IslandUnlocksOnStart(string keys, int reached)
        {
            // No commands are typed: Kyt11 steps from 10 to 11 only when Kyt61 reaches 32000
            // (31999 stays), from 20 to 21 at Kyt62 40000, and 14 is left as is.
            Assert.Equal(reached, PlayerRun.Start(keys).Kyt(11));
        }

        [Fact]
        public void M11_RateOpensTheStorePageFromLevel6()
        {
            var run = PlayerRun.Start("Kyt11=6", "click 103");
            Assert.Contains("open url: https://play.google.com/store/apps/details?id=", run.Output);
            // "no button 103" is the player's reply to a click on a button that is not on screen,
            // here below level 6.
            Assert.Contains("no button 103", PlayerRun.Start("Kyt11=5", "click 103").Output);
        }

        [Theory]
        [InlineData("", 105, 8, 1)]
        [InlineData("Kyt61=32000", 106, 16, 2)]
        [InlineData("Kyt41=4 Kyt42=4", 107, 26, 3)]
        public void M12_IntrosLoadTheirIslandInIntroMode(string keys, int button, int level, int scene)
        {
            // Each intro button loads its island's scene at a level inside it: 105 gives level 8
            // in scene 1, 106 level 16 in scene 2, 107 level 26 in scene 3.
            var run = PlayerRun.Start(keys, "click " + button, "show");
            Assert.Equal(level, run.Kyt(10));
            Assert.Equal(scene, run.Loaded());
            Assert.Contains("ekranNo 20, otoMod ", PlayerRun.Read(run.LastScreen, "mode"));
        }

        [Fact]
        public void M13_TutorialLoadsIsland1Level5()
        {
            // Button 33 on island 1's grid loads level 5 of scene 1 with the controls text on
            // screen.
            var run = PlayerRun.Start("Kyt41=1", "click 102", "click 51", "click 33", "show");
            Assert.Equal(5, run.Kyt(10));
            Assert.Equal(1, run.Loaded());
            Assert.Contains("Let's learn about the controls", run.LastScreen);
        }
    }
}
