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
                game.Click(640, 300);
                Assert.Equal(85, game.Flow.globalDialogID);
                game.SkipStory();
                Assert.Equal(5, cGlobals.myGameUI.tutorialMessage);
                Assert.Equal("ingame", game.Flow.gameState);
            }
        }

        [Fact]
        public void ExploreChapterOne()
        {
            using (GameDriver game = new GameDriver())
            {
                game.NewGame();
                game.SkipStory();
                game.Go(1);
                Assert.Equal(0, game.Flow.gameSceneID);
                game.Click(630, 310);
                Assert.True(game.Holds(0));
                game.Select("Keys");
                game.Go(1);
                Assert.Equal(1, game.Flow.gameSceneID);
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
                int[] shelf = { 544,208, 704,176, 448,560, 768,176, 640,528, 544,176, 416,496, 640,496, 800,336, 576,176, 768,368, 736,496, 832,368, 608,336, 800,432, 768,368, 608,336, 800,400, 864,368, 832,400, 736,336, 864,336, 448,496, 672,400, 448,528, 672,336, 480,560, 768,336, 480,592, 672,368, 576,496, 608,336, 608,496, 640,336, 512,528, 512,528 };
                for (int i = 0; i < shelf.Length; i += 2) game.Click(shelf[i], shelf[i + 1]);
                game.Wait(() => game.Flow.gameSceneID == 4);
                game.Ok();
                Assert.True(game.Holds(2));
                game.Go(1);
                game.Select("Basement Key");
                game.Go(9);
                Assert.Equal(9, game.Flow.gameSceneID);
                game.Go(10);
                foreach (int x in new[] { 787, 530, 722, 401, 596, 657, 853, 466 }) game.Click(x, 503);
                game.Wait(() => game.Flow.gameSceneID == 2);
                game.FindAll();
                game.Ok();
                Assert.Equal(1, game.Flow.gameSceneID);
                game.Go(6);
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
                foreach (int[] c in new[] { new[] { 493, 455 }, new[] { 590, 455 }, new[] { 694, 455 }, new[] { 694, 455 }, new[] { 694, 455 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 793, 211 }, new[] { 940, 350 } }) game.Click(c[0], c[1]);
                game.Wait(() => game.Flow.gameSceneID == 13);
                game.CloseDialog();
                game.Ok();
                Assert.Equal(1, game.Flow.objLevel1Clue2);
                game.Click(640, 300);
                game.NextChapter();
            }
        }
    }
}
