/*
 * Tests the main menu through GameDriver: the start logos, typing a profile name, refusing empty
 * and repeated names, choosing and deleting profiles, the five-profile limit, options kept across
 * starts, credits, achievements and quitting. Each test gets its own application-data folder, so
 * profiles made in one test never show up in another. Screens are told apart by Menu.menuState,
 * read from the form's myMenu field through reflection. The options test also writes settings.xml
 * in the run folder, which every start of the game reads, and restores its earlier text
 * afterwards.
 */
using System.IO;
using System.Windows.Forms;
using GorgonLibrary;
using Xunit;

namespace HOGEngine.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsTwoLogosThenTheNewProfileScreenWithMenuMusic()
        {
            using (GameDriver game = new GameDriver())
            {
                // Straight after the constructor's two frames, the first logo is showing and menu
                // music is already playing.
                Assert.Equal("titlescreen1", game.Menu.menuState);
                Assert.Equal(1, cGlobals.isMusicPlayng);
                // Each logo must give way within 5 seconds; the second leads to the new-profile
                // screen, as no profile exists yet.
                game.Wait(() => game.Menu.menuState != "titlescreen1", 5);
                Assert.Equal("titlescreen2", game.Menu.menuState);
                game.Wait(() => game.Menu.menuState != "titlescreen2", 5);
                Assert.Equal("newprofile", game.Menu.menuState);
            }
        }

        [Fact]
        public void TypedNameBecomesAProfileFileAndTheMainMenuShowsIt()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                game.Type("ab cd");
                // Type upper-cases each letter, so "ab cd" gives "AB CD" and Back removes the D.
                // Neither the digit 1 nor Shift+E adds anything, or the name would hold two E's.
                // Only EFGHIJKL of the last letters fit, so the name is capped at 12 characters (4
                // + 8) and MNOP are dropped.
                game.Key(Keys.Back);
                game.Key(Keys.D1);
                game.Key(Keys.E | Keys.Shift);
                game.Type("efghijklmnop");
                Assert.Equal("AB CEFGHIJKL", game.Menu.profileNameNow);
                // The button at 800,530 confirms the name, as Return does.
                game.Click(800, 530);

                Assert.Equal("mainmenu", game.Menu.menuState);
                Assert.Equal("AB CEFGHIJKL", cGlobals.myProfile[cGlobals.currentProfile].name);
                // SaveFolder is the single folder the game creates under AppData; the first
                // profile is stored there as profile0.xml.
                Assert.True(File.Exists(Path.Combine(game.SaveFolder, "profile0.xml")));
            }
        }

        [Fact]
        public void EmptyAndUsedNamesAreRefusedAndLeavingNeedsAProfile()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                // Return on an empty name, Escape and the button at 450,530 all keep the
                // new-profile screen while no profile exists.
                game.Key(Keys.Return);
                game.Key(Keys.Escape);
                game.Click(450, 530);
                Assert.Equal("newprofile", game.Menu.menuState);

                game.CreateProfile("ANN");
                // The button at 480,700 reopens the new-profile screen; a second "ANN" is refused,
                // its text is cleared and the count stays at 1.
                game.Click(480, 700);
                Assert.Equal("newprofile", game.Menu.menuState);
                game.Type("ANN");
                game.Key(Keys.Return);
                Assert.Equal("newprofile", game.Menu.menuState);
                Assert.Equal("", game.Menu.profileNameNow);
                Assert.Equal(1, cGlobals.numberOfProfiles);

                // Once a profile exists, 450,530 leaves to the main menu with that profile
                // current.
                game.Click(450, 530);
                Assert.Equal("mainmenu", game.Menu.menuState);
                Assert.Equal(0, cGlobals.currentProfile);
            }
        }

        [Fact]
        public void ChooseProfileSelectsAnotherSlotAndDeleteRemovesItsFiles()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                game.CreateProfile("ANN");
                game.Click(480, 700);
                game.CreateProfile("BOB");
                Assert.Equal(1, cGlobals.currentProfile);
                // An empty save file named after ANN lets the test check later that deleting the
                // profile removes its save too.
                File.WriteAllText(Path.Combine(game.SaveFolder, "ANN.SAVE"), "");

                // 200,660 opens the profile chooser, 600,340 picks the first slot and 800,550
                // confirms the choice.
                game.Click(200, 660);
                Assert.Equal("chooseprofile", game.Menu.menuState);
                game.Click(600, 340);
                game.Click(800, 550);
                Assert.Equal("mainmenu", game.Menu.menuState);
                Assert.Equal("ANN", cGlobals.myProfile[cGlobals.currentProfile].name);

                game.Click(200, 660);
                game.Click(600, 340);
                // 600,550 asks to delete the chosen profile, and 500,520 answers no, leaving its
                // files in place.
                game.Click(600, 550);
                Assert.Equal("deleteprofile", game.Menu.menuState);
                game.Click(500, 520);
                Assert.Equal("chooseprofile", game.Menu.menuState);
                Assert.True(File.Exists(Path.Combine(game.SaveFolder, "profile0.xml")));

                game.Click(600, 340);
                game.Click(600, 550);
                // 650,520 answers yes: ANN's profile file and save file are removed and BOB
                // becomes the current profile.
                game.Click(650, 520);
                Assert.Equal("chooseprofile", game.Menu.menuState);
                Assert.False(File.Exists(Path.Combine(game.SaveFolder, "profile0.xml")));
                Assert.False(File.Exists(Path.Combine(game.SaveFolder, "ANN.SAVE")));
                Assert.Equal(1, cGlobals.numberOfProfiles);
                Assert.Equal("BOB", cGlobals.myProfile[cGlobals.currentProfile].name);
            }
        }

        [Fact]
        public void TheNewProfileButtonAddsUpToFiveProfiles()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                foreach (string name in new[] { "A", "B", "C", "D", "E" })
                {
                    if (name != "A")
                    {
                        game.Click(480, 700);
                    }
                    game.CreateProfile(name);
                }
                // A sixth press of the new-profile button stays on the main menu, so no more than
                // five profile files are written.
                game.Click(480, 700);
                Assert.Equal("mainmenu", game.Menu.menuState);
                Assert.Equal(5, Directory.GetFiles(game.SaveFolder, "profile*.xml").Length);
            }
        }

        [Fact]
        public void OptionsSetVolumesAndFullScreenAndOkKeepsThemForTheNextStart()
        {
            string settings = Path.Combine(GameDriver.RunFolder, "settings.xml");
            // settings.xml is shared by every start from the run folder, so its text is kept and
            // written back in the finally block.
            string original = File.ReadAllText(settings);
            try
            {
                using (GameDriver game = new GameDriver())
                {
                    game.SkipLogos();
                    game.CreateProfile("ANN");
                    game.Click(1000, 430);
                    Assert.Equal("options", game.Menu.menuState);

                    // The volume bars start at x 534 and move 22 pixels per step, so 534 + 44 + 5
                    // = 583 sets step 2 in both the settings and the media object.
                    game.Click(534 + 22 * 2 + 5, 390);
                    Assert.Equal(2, cGlobals.mySettings.volumeSound);
                    Assert.Equal(2, GameDriver.Field(cGlobals.myMedia, "volumeSound"));
                    // Moving with the left button held drags the bar: 534 + 176 + 5 = 715 sets
                    // music to 8.
                    game.Move(534 + 22 * 8 + 5, 450, MouseButtons.Left);
                    Assert.Equal(8, cGlobals.mySettings.volumeMusic);
                    Assert.Equal(8, GameDriver.Field(cGlobals.myMedia, "volumeMusic"));
                    // x 765 lies past the spot for 9, yet music volume stays at 9.
                    game.Move(765, 450, MouseButtons.Left);
                    Assert.Equal(9, cGlobals.mySettings.volumeMusic);

                    // Three presses of the full-screen switch leave full screen on, and OK at
                    // 800,530 writes the settings.
                    game.Click(600, 510);
                    Assert.False(Gorgon.Screen.Windowed);
                    game.Click(600, 510);
                    Assert.True(Gorgon.Screen.Windowed);
                    game.Click(600, 510);
                    game.Click(800, 530);
                    Assert.Equal("mainmenu", game.Menu.menuState);
                }
                // The second game uses a new application-data folder, so these values can only
                // come from settings.xml in the run folder.
                using (GameDriver game = new GameDriver())
                {
                    Assert.Equal(2, cGlobals.mySettings.volumeSound);
                    Assert.Equal(9, cGlobals.mySettings.volumeMusic);
                    Assert.Equal(1, cGlobals.mySettings.isFullScreen);
                    Assert.False(Gorgon.Screen.Windowed);
                }
            }
            finally
            {
                File.WriteAllText(settings, original);
            }
        }

        [Fact]
        public void CreditsAndAchievementsOpenAndCloseAndShowTheProfilesAchievements()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                game.CreateProfile("ANN");
                game.Click(1000, 510);
                Assert.Equal("credits", game.Menu.menuState);
                game.Click(650, 620);
                Assert.Equal("mainmenu", game.Menu.menuState);

                // ach2 is set straight on the profile, so the achievements screen has one earned
                // achievement to show; the pixel comparison needs the window visible.
                cGlobals.myProfile[cGlobals.currentProfile].ach2 = 1;
                game.Click(200, 730);
                Assert.Equal("ach", game.Menu.menuState);
                Assert.NotEqual(game.ScreenPixel(360, 204), game.ScreenPixel(360, 298));
                game.Click(950, 540);
                Assert.Equal("mainmenu", game.Menu.menuState);
            }
        }

        [Fact]
        public void QuitAsksFirstThenClosesTheWindow()
        {
            using (GameDriver game = new GameDriver())
            {
                game.SkipLogos();
                game.CreateProfile("ANN");
                // The quit button asks first: 500,520 answers no, 650,520 answers yes, which
                // disposes the form and stops the music, so Dispose then skips closing it.
                game.Click(1000, 600);
                Assert.Equal("quit", game.Menu.menuState);
                game.Click(500, 520);
                Assert.Equal("mainmenu", game.Menu.menuState);
                game.Click(1000, 600);
                game.Click(650, 520);
                Assert.True(game.Form.IsDisposed);
                Assert.Equal(0, cGlobals.isMusicPlayng);
            }
        }
    }
}
