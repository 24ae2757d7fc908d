using System.IO;
using Xunit;

namespace HOGEngine.Tests
{
    public class Chapter1Tests
    {
        [Fact]
        public void NewGameOpensChapterOneWithItsStoryAndTutorial()
        {
            using (GameDriver game = new GameDriver())
            {
                game.NewGame();
                Assert.Equal(1, game.Flow.gameLevelID);
                Assert.Equal(0, game.Flow.gameSceneID);
                Assert.Equal(1, game.Flow.inStory);
                // The first click after a new game moves the story on to dialog 85.
                game.Click(640, 300);
                Assert.Equal(85, game.Flow.globalDialogID);
                game.SkipStory();
                Assert.Equal(5, cGlobals.myGameUI.tutorialMessage);
                Assert.Equal("ingame", game.Flow.gameState);
            }
        }

        [Fact]
        public void ChapterOnePlaysThroughItsDoorsSearchesAndMinigamesToChapterTwo()
        {
            using (GameDriver game = new GameDriver())
            {
                game.NewGame();
                game.SkipStory();
                // A click here must not leave chapter one yet; the only effect is the refusal in
                // the label.
                game.Click(1220, 700);
                Assert.Equal(1, game.Flow.gameLevelID);
                Assert.Equal("I cannot leave this location yet.", cGlobals.myGui.labelString.Text);
                // Without the keys this door keeps the player in scene 0.
                game.Go(1);
                Assert.Equal(0, game.Flow.gameSceneID);
                game.Click(630, 310);
                Assert.True(game.Holds(0));
                game.Select("Keys");
                game.Go(1);
                Assert.Equal(1, game.Flow.gameSceneID);
                // Using the keys on the door takes item 0 out of the inventory.
                Assert.False(game.Holds(0));
                game.Go(3);
                game.Click(630, 310);
                Assert.True(game.Holds(12));
                game.Go(1);
                game.Go(4);
                game.Go(8);
                Assert.Equal("inhoscene", game.Flow.gameState);
                game.FindAll();
                Assert.Equal(2, cGlobals.myGameUI.isMessageShown);
                game.CloseDialog();
                game.Ok();
                Assert.Equal(4, game.Flow.gameSceneID);
                Assert.True(game.Holds(5));
                Assert.Equal(1, game.Flow.objLevel1Clue1);

                game.Go(11);
                Assert.Equal("inminigame", game.Flow.gameState);
                // These are x, y pairs clicked in this order, so the loop steps by two. The last
                // pair appears twice.
                int[] shelf = { 544,208, 704,176, 448,560, 768,176, 640,528, 544,176, 416,496, 640,496, 800,336, 576,176, 768,368, 736,496, 832,368, 608,336, 800,432, 768,368, 608,336, 800,400, 864,368, 832,400, 736,336, 864,336, 448,496, 672,400, 448,528, 672,336, 480,560, 768,336, 480,592, 672,368, 576,496, 608,336, 608,496, 640,336, 512,528, 512,528 };
                for (int i = 0; i < shelf.Length; i += 2) game.Click(shelf[i], shelf[i + 1]);
                // A solved minigame returns to scene 4 by itself after a while, so the test waits
                // rather than asserting at once.
                game.Wait(() => game.Flow.gameSceneID == 4);
                game.Ok();
                Assert.True(game.Holds(2));
                game.Go(1);
                game.Select("Basement Key");
                game.Go(9);
                Assert.Equal(9, game.Flow.gameSceneID);
                game.Go(10);
                // The fusebox buttons sit on one row at y 503 and are pressed in this order. A
                // press out of order clears the count, as WrongMovesResetTheFuseboxAndTheChest
                // shows.
                foreach (int x in new[] { 787, 530, 722, 401, 596, 657, 853, 466 }) game.Click(x, 503);
                game.Wait(() => game.Flow.gameSceneID == 2);
                game.FindAll();
                game.Ok();
                Assert.Equal(1, game.Flow.gameSceneID);
                game.Go(6);
                game.Go(12);
                // Without the ladder this door keeps the player in scene 6. The assert below
                // checks this.
                game.Go(13);
                Assert.Equal(6, game.Flow.gameSceneID);
                game.Select("Crowbar");
                game.Go(12);
                game.FindAll();
                game.Ok();
                Assert.Equal(6, game.Flow.gameSceneID);
                game.Select("Ladder");
                game.Go(13);
                game.Go(14);
                game.FindAll();
                game.Ok();
                Assert.Equal(13, game.Flow.gameSceneID);
                game.Go(15);
                Assert.Equal("inminigame", game.Flow.gameState);
                // Repeated points are clicked several times on purpose. The last click, at (940,
                // 350), checks the combination; a wrong one clears every slot after a delay.
                foreach (int[] c in new[] { new[] { 493, 455 }, new[] { 590, 455 }, new[] { 694, 455 }, new[] { 694, 455 }, new[] { 694, 455 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 940, 350 } }) game.Click(c[0], c[1]);
                game.Wait(() => game.Flow.gameSceneID == 13);
                game.CloseDialog();
                game.Ok();
                Assert.Equal(1, game.Flow.objLevel1Clue2);
                game.Click(640, 300);
                game.NextChapter();
                Assert.Equal(1, cGlobals.isMusicPlayng);
                Assert.Equal("bar", GameDriver.Field(cGlobals.myMedia, "musicTrack"));

                game.CloseDialog();
                // Open the in-game menu, go back to the main menu, choose a new game, then confirm
                // it at (650, 520).
                game.Click(190, 720);
                game.Click(650, 320);
                game.Click(1000, 350);
                Assert.Equal("newgameconfirm", game.Menu.menuState);
                game.Click(650, 520);
                game.Wait(() => game.Flow.gameState == "ingame" && game.Flow.inLoading == 0);
                Assert.Equal(1, game.Flow.gameLevelID);
                // A new game started from a later chapter puts the chest back to these starting
                // slots and the level back to 1.
                Assert.Equal(new[] { 2, 0, 1, 2 }, game.Flow.myChest.slot);
                Assert.Equal(0, game.Flow.messageAboutMapShow);
            }
        }

        [Fact]
        public void SearchesFindListedObjectsBlockQuickMissesAndGiveHints()
        {
            using (GameDriver game = new GameDriver())
            {
                game.EnterTheHouse();
                game.Go(4);
                game.Go(8);
                cScene search = game.Scene;
                Assert.Equal(12, search.objectsToBeFound);
                cHO first = System.Array.Find(search.hObject, o => o.isHO == 1);
                game.ClickObject(first);
                Assert.Equal(0, first.isVisible);
                Assert.Equal(11, search.objectsToBeFound);

                cHO decoy = System.Array.Find(search.hObject, o => o.isHO == 0);
                game.ClickObject(decoy);
                // Clicking the decoy and two empty spots in quick succession sets isRandomClick.
                // While it is set, a click on a listed object leaves it visible.
                game.Click(1000, 620);
                game.Click(1050, 620);
                Assert.Equal(1, cGlobals.isRandomClick);
                cHO next = System.Array.Find(search.hObject, o => o.isHO == 1 && o.isVisible == 1);
                game.ClickObject(next);
                Assert.Equal(1, next.isVisible);
                // Wait until the block lifts; only after that does the same click find the object.
                game.Wait(() => cGlobals.isRandomClick == 0, 5);
                game.ClickObject(next);
                Assert.Equal(0, next.isVisible);

                // Setting the hint status to 6 lets the hint button at (1150, 720) fire at once.
                // Using the hint puts the status back to 0.
                cGlobals.myGui.hintStatus = 6;
                game.Click(1150, 720);
                Assert.Equal(0, cGlobals.myGui.hintStatus);
                Assert.Equal(1, cGlobals.myGui.fxShowHint.isStarted);
                Assert.Equal(1, game.Flow.hintUsedinHOScene);

                game.FindAll();
                Assert.Equal(4, game.Flow.gameSceneID);
                Assert.Equal(2, cGlobals.myGameUI.isMessageShown);
                Assert.True(game.Holds(5));
                Assert.Equal(1, cGlobals.myProfile[cGlobals.currentProfile].ach2);
                // The search was finished with a hint, so ach2 is set and ach3 is not.
                Assert.Equal(0, cGlobals.myProfile[cGlobals.currentProfile].ach3);
            }
        }

        [Fact]
        public void FlashlightClipboardInGameMenuAndNewGameOverASave()
        {
            using (GameDriver game = new GameDriver())
            {
                game.EnterTheHouse();
                game.Go(3);
                game.Click(630, 310);
                Assert.True(game.Holds(12));
                Assert.Equal(1, game.Flow.objLevel1Flashlight);

                game.Click(300, 700);
                Assert.Equal(1, game.Flow.inObjectives);
                game.Click(640, 300);
                Assert.Equal(0, game.Flow.inObjectives);

                game.Click(190, 720);
                Assert.Equal(1, game.Flow.inGameMenu);
                game.Click(650, 250);
                Assert.Equal(0, game.Flow.inGameMenu);
                Assert.Equal("ingame", game.Flow.gameState);
                game.Click(190, 720);
                game.Click(650, 320);
                Assert.Equal("menu", game.Flow.gameState);
                Assert.Equal("menu", GameDriver.Field(cGlobals.myMedia, "musicTrack"));
                // Leaving to the main menu writes the profile's save into the save folder.
                Assert.True(File.Exists(Path.Combine(game.SaveFolder, "TESTER.SAVE")));

                game.Click(1000, 350);
                Assert.Equal("newgameconfirm", game.Menu.menuState);
                // (500, 520) cancels the confirmation, and (650, 520) accepts it.
                game.Click(500, 520);
                Assert.Equal("mainmenu", game.Menu.menuState);
                game.Click(1000, 350);
                game.Click(650, 520);
                game.Wait(() => game.Flow.gameState == "ingame" && game.Flow.inLoading == 0);
                Assert.Equal(0, game.Flow.gameSceneID);
                Assert.False(game.Holds(12));
                // A new game over a save makes artefact 1 visible again and empties the inventory.
                Assert.Equal(1, game.Flow.myArtefact[1].isVisible);
            }
        }

        [Fact]
        public void TheSkipButtonLeavesAMinigameAfter59Seconds()
        {
            using (GameDriver game = new GameDriver())
            {
                game.EnterTheHouse();
                game.Go(4);
                game.Go(11);
                // Below 59 the skip button does nothing. The test sets progressSkip directly
                // instead of waiting for it.
                game.Click(80, 70);
                Assert.Equal(11, game.Flow.gameSceneID);
                game.Flow.progressSkip = 59;
                game.Click(80, 70);
                Assert.Equal(4, game.Flow.gameSceneID);
                Assert.Equal("ingame", game.Flow.gameState);
                Assert.True(game.Holds(2));
                Assert.Equal(1, game.Flow.skipButtonUsed);
            }
        }

        [Fact]
        public void WrongMovesResetTheFuseboxAndTheChest()
        {
            using (GameDriver game = new GameDriver())
            {
                game.EnterTheHouse();
                game.Flow.amysHouseBasementDoorIsOpen = 1;
                game.Go(9);
                game.Go(10);
                game.Click(787, 503);
                game.Click(530, 503);
                // Two presses in the right order give a count of 2. Button 466 belongs later in
                // the order, so pressing it now sets the count back to 0.
                Assert.Equal(2, GameDriver.Field(game.Flow.myFusebox, "buttonsStatus"));
                game.Click(466, 503);
                Assert.Equal(0, GameDriver.Field(game.Flow.myFusebox, "buttonsStatus"));

                // Jump straight into the chest scene instead of walking there.
                game.Flow.gameSceneID = 15;
                game.Click(493, 455);
                Assert.Equal(new[] { 1, 0, 1, 2 }, game.Flow.myChest.slot);
                game.Click(940, 350);
                game.Wait(() => game.Flow.myChest.slot[3] == 0, 5);
                Assert.Equal(new[] { 0, 0, 0, 0 }, game.Flow.myChest.slot);
                Assert.Equal(15, game.Flow.gameSceneID);
            }
        }

        [Fact]
        public void ContinueRestoresTheSaveAfterAStartAndInTheSameRunAndClosingSaves()
        {
            string appData;
            using (GameDriver game = new GameDriver())
            {
                appData = game.AppData;
                // Keep the data folder so the second driver below can start from the same save.
                game.KeepAppData = true;
                game.NewGame();
                game.SkipStory();
                game.Click(630, 310);
                game.Select("Keys");
                game.Go(1);
                game.Go(3);
                game.Click(630, 310);
                game.Click(190, 720);
                game.Click(650, 320);
                // Continue at (1000, 260) in the same run restores scene 3 and the items held when
                // the save was written.
                game.Click(1000, 260);
                game.Wait(() => game.Flow.gameState == "ingame" && game.Flow.inLoading == 0);
                Assert.Equal(3, game.Flow.gameSceneID);
                Assert.True(game.Holds(12));
                Assert.Equal(1, game.Flow.amysHouseFrontDoorIsOpen);
                game.Go(1);
                // The player is in scene 1 when the form closes. The second run resumes there, not
                // in scene 3, which shows that closing writes a new save.
                game.Form.Close();
            }
            using (GameDriver game = new GameDriver(appData))
            {
                game.SkipLogos();
                Assert.Equal("mainmenu", game.Menu.menuState);
                game.Click(1000, 260);
                game.Wait(() => game.Flow.gameState == "ingame" && game.Flow.inLoading == 0);
                Assert.Equal(1, game.Flow.gameLevelID);
                Assert.Equal(1, game.Flow.gameSceneID);
                Assert.True(game.Holds(12));
                Assert.False(game.Holds(0));
                // Artefact 1 was picked up before the save, so it stays hidden after loading.
                Assert.Equal(0, game.Flow.myArtefact[1].isVisible);
                Assert.Equal(1, game.Flow.objLevel1Flashlight);
                Assert.Equal("amy", GameDriver.Field(cGlobals.myMedia, "musicTrack"));
                game.Go(4);
                Assert.Equal(4, game.Flow.gameSceneID);
            }
        }
    }
}
