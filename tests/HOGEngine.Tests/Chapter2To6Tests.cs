/*
 * Plays chapters two to six as scripted walkthroughs, each in its own GameDriver with a fresh
 * application-data folder, so no test depends on another. Each test starts with StartChapter,
 * which starts a new game, empties the inventory, adds the listed icon indices, sets every
 * objLevel field of the chapter before to 1 and then moves on through the map button. From there
 * the script moves with Go, which clicks the hotspot leading to a scene, and clicks at points of
 * the 1280x768 game screen. It uses Select for inventory items and FindAll with Ok for searches.
 * Assertions check dialog ids, scene ids, progress flags and which icons the inventory holds, and
 * each test ends with NextChapter, which waits until the save file records the following chapter.
 */
using Xunit;

namespace HOGEngine.Tests
{
    public class Chapter2To6Tests
    {
        [Fact]
        public void ChapterTwo()
        {
            using (GameDriver game = new GameDriver())
            {
                // The inventory holds only icons 4, 5 and 12 when chapter two begins.
                game.StartChapter(2, 4, 5, 12);
                Assert.Equal(6, game.Flow.globalDialogID);
                game.CloseDialog();
                // Scene 5 starts disabled; the first click on the spot at 455,344 in scene 1 shows
                // dialog 8 and clears the flag, as the check after that dialog shows.
                Assert.Equal(1, game.Flow.myScene[5].isDisabled);
                game.Go(1);
                game.Click(455, 344);
                Assert.Equal(8, game.Flow.globalDialogID);
                game.CloseDialog();
                Assert.Equal(0, game.Flow.myScene[5].isDisabled);
                // The same spot answers with a different dialog, 16, once dialog 8 has been seen.
                game.Click(455, 344);
                Assert.Equal(16, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Go(0);
                game.Go(5);
                game.FindAll();
                game.Ok();
                Assert.True(game.Holds(6));
                game.Go(1);
                // Without the key selected, the hotspot to scene 4 leaves the player in scene 1;
                // the same Go works after Select.
                game.Go(4);
                Assert.Equal(1, game.Flow.gameSceneID);
                game.Select("Bar Deposit Key");
                game.Go(4);
                game.FindAll();
                game.Ok();
                Assert.True(game.Holds(8));
                // With icon 8 held, the spot shows dialog 17, and closing that dialog takes icon 8
                // out of the inventory.
                game.Click(455, 344);
                Assert.Equal(17, game.Flow.globalDialogID);
                game.CloseDialog();
                Assert.False(game.Holds(8));
                game.Go(0);
                game.Go(5);
                game.FindAll();
                game.Ok();
                Assert.True(game.Holds(7));
                game.Go(2);
                game.Select("Lockpick");
                game.Go(6);
                Assert.Equal("inminigame", game.Flow.gameState);
                // Each of the six x positions is clicked twice, in this fixed order; the minigame
                // then moves to scene 3 by itself, which Wait allows up to its default 20 seconds.
                foreach (int x in new[] { 874, 874, 731, 731, 658, 658, 803, 803, 513, 513, 585, 585 }) game.Click(x, 300);
                game.Wait(() => game.Flow.gameSceneID == 3);
                game.Click(630, 310);
                Assert.True(game.Holds(9));
                // Walks back through scenes 2 and 0 to scene 1, where the spot now gives dialog 18
                // and marks the broom objective.
                game.Go(2);
                game.Go(0);
                game.Go(1);
                game.Click(455, 344);
                Assert.Equal(18, game.Flow.globalDialogID);
                Assert.Equal(1, game.Flow.objLevel2FindBroom);
                game.CloseDialog();
                // The map button at 1220,700 ends the chapter, and NextChapter waits for the save
                // file to hold gameLevelID 3.
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterThree()
        {
            using (GameDriver game = new GameDriver())
            {
                // Chapter three begins with icons 4 and 12 only.
                game.StartChapter(3, 4, 12);
                game.Go(3);
                game.FindAll();
                game.Ok();
                Assert.True(game.Holds(10));
                game.Go(1);
                // The barrier's placeholder is red and stands from x 189, over the guard's left side.
                Assert.NotEqual(System.Drawing.Color.FromArgb(192, 48, 48), game.ScreenPixel(170, 536));
                // ScreenPixel copies the pixel from the desktop after three frames, so this check
                // needs the window shown and not covered by another window.
                Assert.Equal(System.Drawing.Color.FromArgb(192, 48, 48), game.ScreenPixel(470, 536));
                game.Click(500, 600);
                Assert.Equal(22, game.Flow.globalDialogID);
                game.CloseDialog();
                // Before the ID card the way to scene 6 stays closed: the player remains in scene
                // 1 and a dialog opens, which the next step pages away.
                game.Go(6);
                Assert.Equal(1, game.Flow.gameSceneID);
                game.CloseDialog();
                game.Go(2);
                // As in scene 1, the hotspot to scene 7 does nothing until the Hacking Device is
                // selected.
                game.Go(7);
                Assert.Equal(2, game.Flow.gameSceneID);
                game.Select("Hacking Device");
                game.Go(7);
                Assert.Equal("inminigame", game.Flow.gameState);
                game.Click(991, 399);
                // SolveHack's key table puts digit 9 at 991,399 and digit 7 at 870,399, so these
                // clicks enter the code 9,7,7,7,7.
                foreach (int x in new[] { 870, 870, 870, 870 }) game.Click(x, 399);
                // A wrong code resets idSlot to 0 within 8 seconds, keeps the player in scene 7
                // and leaves the entered digits in previousCode.
                game.Wait(() => (int)GameDriver.Field(game.Flow.myHack, "idSlot") == 0, 8);
                Assert.Equal(7, game.Flow.gameSceneID);
                Assert.Equal(new[] { 9, 7, 7, 7, 7 }, (int[])GameDriver.Field(game.Flow.myHack, "previousCode"));
                // SolveHack reads the keypad's secretCode through reflection, clicks its digits
                // and waits up to 15 seconds for scene 4.
                game.SolveHack(game.Flow.myHack, 4);
                game.Go(5);
                game.FindAll();
                game.Ok();
                Assert.True(game.Holds(11));
                game.Go(2);
                game.Go(1);
                // With the ID card selected, the guard at 500,600 answers with dialog 23 instead
                // of 22.
                game.Select("ID Card");
                game.Click(500, 600);
                Assert.Equal(23, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Go(6);
                Assert.Equal(6, game.Flow.gameSceneID);
                game.Click(707, 530);
                Assert.Equal(24, game.Flow.globalDialogID);
                game.CloseDialog();
                // Icon 4 is gone once dialog 24 closes.
                Assert.False(game.Holds(4));
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterFour()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(4, 10, 11, 12);
                // Icon 11 was given to StartChapter, yet the start of chapter four has already
                // taken it.
                Assert.False(game.Holds(11));
                game.CloseDialog();
                // The hotspot to scene 3 does not leave scene 0 at this point.
                game.Go(3);
                Assert.Equal(0, game.Flow.gameSceneID);
                game.Go(1);
                // With the Flashlight selected, a click at 640,300 in scene 1 opens the search in
                // scene 2; after Ok the game returns to scene 0.
                game.Select("Flashlight");
                game.Click(640, 300);
                Assert.Equal(2, game.Flow.gameSceneID);
                game.FindAll();
                game.Ok();
                Assert.Equal(0, game.Flow.gameSceneID);
                game.Select("Ticket");
                // The Ticket used at 660,500 sets objLevel4GainAccess to 1.
                game.Click(660, 500);
                Assert.Equal(1, game.Flow.objLevel4GainAccess);
                game.Go(3);
                game.Go(4);
                game.Click(780, 350);
                Assert.Equal(36, game.Flow.globalDialogID);
                game.CloseDialog();
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterFive()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(5, 10);
                game.Go(1);
                game.FindAll();
                game.Ok();
                game.Go(2);
                // Both the hotspot to scene 4 and the one to scene 3 leave the player in scene 2
                // until the Magnetic Card is selected.
                game.Go(4);
                Assert.Equal(2, game.Flow.gameSceneID);
                game.Go(3);
                Assert.Equal(2, game.Flow.gameSceneID);
                game.Select("Magnetic Card");
                game.Go(3);
                game.Click(630, 310);
                // The click at 630,310 in scene 3 sets morgueHasCoat.
                Assert.Equal(1, game.Flow.morgueHasCoat);
                game.Go(2);
                game.Go(4);
                game.Go(5);
                game.FindAll();
                // Finding the last item of this search opens a dialog, which must be paged away
                // before the OK button can be clicked.
                game.CloseDialog();
                game.Ok();
                Assert.True(game.Holds(14));
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterSix()
        {
            using (GameDriver game = new GameDriver())
            {
                // Icon 15 is taken at the start of chapter six.
                game.StartChapter(6, 10, 14, 15);
                Assert.False(game.Holds(15));
                game.Go(1);
                game.Go(2);
                game.Go(3);
                // The click at 440,540 in scene 3 gives dialog 52, and closing it takes icon 14.
                game.Click(440, 540);
                Assert.Equal(52, game.Flow.globalDialogID);
                game.CloseDialog();
                Assert.False(game.Holds(14));
                game.NextChapter();
            }
        }
    }
}
