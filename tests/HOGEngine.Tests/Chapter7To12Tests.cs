/*
 * Plays chapters seven to twelve and the ending in the same way as the earlier chapter tests, each
 * from a fresh game built by StartChapter. Several searches raise a dialog or move to another
 * scene when they end, so the scripts page dialogs before Ok and check the scene afterwards.
 * Chapter nine starts inside a search and moves on to chapter ten by itself, without the map
 * button. The last test follows the ending's story screens back to the menu, checks the
 * achievements written to the profile and that the menu then starts chapter one again.
 */
using Xunit;

namespace HOGEngine.Tests
{
    public class Chapter7To12Tests
    {
        [Fact]
        public void ChapterSeven()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(7, 10);
                // Chapter seven opens with dialog 63 already up.
                Assert.Equal(63, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Go(1);
                game.Go(2);
                game.FindAll();
                // When this search ends, the game has moved to scene 4 and opened dialog 64, both
                // before the OK button is clicked.
                Assert.Equal(4, game.Flow.gameSceneID);
                Assert.Equal(64, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Ok();
                // The search sets objLevel7FindFile to 1.
                Assert.Equal(1, game.Flow.objLevel7FindFile);
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterEight()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(8, 10);
                game.CloseDialog();
                game.Go(1);
                // The hotspot to scene 3 leaves the player in scene 1; the Old Gate Key picked up
                // at 630,310 in scene 2 is needed first.
                game.Go(3);
                Assert.Equal(1, game.Flow.gameSceneID);
                game.Go(0);
                game.Go(2);
                game.Click(630, 310);
                game.Go(0);
                game.Go(1);
                game.Select("Old Gate Key");
                game.Go(3);
                game.FindAll();
                // Dialog 68 opens as the search ends; after Ok the inventory holds icon 17.
                Assert.Equal(68, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Ok();
                Assert.True(game.Holds(17));
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterNine()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(9, 10, 17);
                // Chapter nine starts straight in a search with dialog 70 up, so FindAll runs
                // without any Go.
                Assert.Equal("inhoscene", game.Flow.gameState);
                Assert.Equal(70, game.Flow.globalDialogID);
                game.CloseDialog();
                game.FindAll();
                Assert.Equal(71, game.Flow.globalDialogID);
                game.CloseDialog();
                // Dialog 71, icon 18 and the park objective all come from finding every item.
                Assert.True(game.Holds(18));
                Assert.Equal(1, game.Flow.objLevel9FindClueInPark);
                game.Ok();
                // The Ok after this search moves the game to chapter ten by itself, so only the
                // wait for the save file and for gameLevelID 10 follows.
                game.WaitForChapter(10);
            }
        }

        [Fact]
        public void ChapterTen()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(10, 10, 17, 18);
                Assert.Equal(73, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Go(1);
                game.Go(5);
                game.Go(6);
                game.FindAll();
                // This search ends with dialog 77 and takes icon 18 from the inventory.
                Assert.Equal(77, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Ok();
                Assert.False(game.Holds(18));
                game.Go(1);
                game.Go(3);
                game.Go(4);
                game.FindAll();
                // The player is still in search scene 4 until Ok, which leads to scene 7.
                Assert.Equal(4, game.Flow.gameSceneID);
                game.Ok();
                Assert.Equal(7, game.Flow.gameSceneID);
                // The click at 736,378 moves the game to scene 3 on its own, then dialog 76 opens
                // and icon 17 is taken when it closes.
                game.Click(736, 378);
                game.Wait(() => game.Flow.gameSceneID == 3);
                Assert.Equal(76, game.Flow.globalDialogID);
                game.CloseDialog();
                Assert.False(game.Holds(17));
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterEleven()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(11, 10);
                Assert.Equal(79, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Go(1);
                game.Go(3);
                game.Go(5);
                // The hotspot to scene 5 leaves the player in scene 3 until the Hacking Device is
                // selected.
                Assert.Equal(3, game.Flow.gameSceneID);
                game.Go(1);
                game.Go(2);
                game.FindAll();
                game.Ok();
                game.Go(3);
                game.Select("Hacking Device");
                game.Go(5);
                Assert.Equal("inminigame", game.Flow.gameState);
                // This keypad is myHackPolice rather than myHack; solving it leads to scene 4,
                // which is a search.
                game.SolveHack(game.Flow.myHackPolice, 4);
                game.FindAll();
                // Dialog 81 opens when the search ends, and icon 20 is added.
                Assert.Equal(81, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Ok();
                Assert.True(game.Holds(20));
                game.NextChapter();
            }
        }

        [Fact]
        public void ChapterTwelveAndTheEnding()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartChapter(12, 10, 20);
                // Four searches follow in turn, in scenes 2, 9, 8 and 11, each ended with Ok.
                game.Go(1);
                game.Go(2);
                game.FindAll();
                game.Ok();
                game.Go(6);
                game.Go(9);
                game.FindAll();
                game.Ok();
                game.Go(10);
                game.Go(8);
                game.FindAll();
                game.Ok();
                game.Go(11);
                game.FindAll();
                game.Ok();
                // After the last search the ending story runs at step 9.
                Assert.Equal(9, game.Flow.inStory);
                // Three clicks page the story up to dialog 82; one more click after the dialog
                // brings the story to step 13.
                game.Click(640, 300);
                game.Click(640, 300);
                game.Click(640, 300);
                Assert.Equal(82, game.Flow.globalDialogID);
                game.CloseDialog();
                game.Click(640, 300);
                Assert.Equal(13, game.Flow.inStory);
                game.Click(640, 300);
                // The last story click returns the game to the menu.
                Assert.Equal("menu", game.Flow.gameState);
                // The ending writes achievements 4 to 6 and gameFishend to the current profile.
                cProfile profile = cGlobals.myProfile[cGlobals.currentProfile];
                Assert.Equal(1, profile.ach4);
                Assert.Equal(1, profile.ach5);
                Assert.Equal(1, profile.ach6);
                Assert.Equal(1, profile.gameFishend);
                // Clicking 1000,260 on the main menu loads a game that is at chapter one with its
                // story running.
                game.Click(1000, 260);
                game.Wait(() => game.Flow.gameState == "ingame" && game.Flow.inLoading == 0);
                Assert.Equal(1, game.Flow.gameLevelID);
                Assert.Equal(1, game.Flow.inStory);
            }
        }
    }
}
