/*
 * Checks the game's chapter rules by driving its static cGlobals state directly, with no window.
 * Each test first rebuilds the shared game flow through NewFlow. It then calls inventory, door,
 * search, scene-loading or minigame code and asserts on the fields those calls change. Because
 * every test overwrites the same globals, none depends on what an earlier test left behind.
 */
using System;
using Xunit;

namespace HOGEngine.Tests
{
    /// <summary>The rules the chapters rest on, through the game's own classes without its window.</summary>
    public class RulesTests
    {
        static cGameFlow NewFlow(int chapter, int scenes)
        {
            // Set first, so any relative path opened during the setup below resolves inside the
            // run folder.
            Environment.CurrentDirectory = GameDriver.RunFolder;
            cGlobals.myGameFlow = new cGameFlow { gameLevelID = chapter, myScene = new cScene[scenes], numberOfScenes = scenes };
            for (int i = 0; i < scenes; i++)
            {
                cGlobals.myGameFlow.myScene[i] = new cScene();
            }
            cGlobals.initIcons();
            // Cleared so that a held item from an earlier test cannot reach checkLocation.
            cGlobals.mouseSelection = null;
            return cGlobals.myGameFlow;
        }

        [Fact]
        public void TheInventoryPutsTheNewestItemFirstAndClosesGaps()
        {
            cGameFlow flow = NewFlow(1, 17);
            flow.addObjectInInventory(0);
            flow.addObjectInInventory(1);
            flow.addObjectInInventory(3);
            // Each add puts the new item in slot 1 and pushes older items down. Item 0 moves from
            // slot 1 to 2 to 3 as items 1 and 3 arrive.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { flow.myIcon[0].slotNumberInInvetory, flow.myIcon[1].slotNumberInInvetory, flow.myIcon[3].slotNumberInInvetory });
            flow.removeObjectFromInventory(0);
            // Item 7 was never added, so removing it changes nothing. Removing item 0 frees slot 3
            // without moving items 1 or 3.
            flow.removeObjectFromInventory(7);
            Assert.Equal(new[] { 0, 2, 1 }, new[] { flow.myIcon[0].slotNumberInInvetory, flow.myIcon[1].slotNumberInInvetory, flow.myIcon[3].slotNumberInInvetory });
        }

        [Theory]
        [InlineData(1, 1, 0)]
        [InlineData(1, 9, 2)]
        [InlineData(1, 12, 1)]
        [InlineData(1, 13, 3)]
        [InlineData(2, 4, 6)]
        [InlineData(2, 6, 7)]
        [InlineData(5, 3, 16)]
        [InlineData(8, 3, 19)]
        public void ADoorOpensOnlyWithItsItemWhichItUsesUp(int chapter, int door, int item)
        {
            cGameFlow flow = NewFlow(chapter, 17);
            flow.addObjectInInventory(item);
            // Holding the neighbouring icon keeps the door shut with result 1. For door 9, whose
            // item is 2, that is icon 3.
            cGlobals.mouseSelection = flow.myIcon[(item + 1) % 20].name;
            Assert.Equal(1, flow.checkLocation(door));
            cGlobals.mouseSelection = flow.myIcon[item].name;
            Assert.Equal(0, flow.checkLocation(door));
            Assert.Null(cGlobals.mouseSelection);
            Assert.Equal(0, flow.myIcon[item].slotNumberInInvetory);
            // Once its item has been used up, the door keeps answering 0 even with nothing held.
            Assert.Equal(0, flow.checkLocation(door));
        }

        [Fact]
        public void ASolvedMinigameSendsItsDoorOnAndADoneSceneKeepsThePlayer()
        {
            cGameFlow flow = NewFlow(1, 17);
            flow.amysHouseBasementDoorIsOpen = 1;
            flow.amysHouseBasementMinigame = 1;
            // With the basement door open and its minigame solved, door 9 returns 99 and sets
            // scene 2 as the jump target.
            Assert.Equal(99, flow.checkLocation(9));
            Assert.Equal(2, flow.jumpToScene);
            flow.myScene[9].isDone = 1;
            Assert.Equal(1, flow.checkLocation(9));
        }

        [Fact]
        public void ASearchListsTwelveObjectsWithItsStoryObjectOrNoneWhereTheChapterHasNoList()
        {
            cGameFlow flow = NewFlow(1, 17);
            flow.gameSceneID = 2;
            cScene search = flow.myScene[2];
            search.NumberOfHiddenObjects = 34;
            search.hObject = new cHO[34];
            for (int i = 0; i < 34; i++)
            {
                search.hObject[i] = new cHO();
            }
            // Each of twenty calls must mark exactly twelve objects, and the last object, 33, must
            // always be among them.
            for (int round = 0; round < 20; round++)
            {
                search.chooseHO();
                Assert.Equal(12, search.objectsToBeFound);
                Assert.Equal(12, Array.FindAll(search.hObject, o => o.isHO == 1).Length);
                Assert.Equal(1, search.hObject[33].isHO);
            }
            flow.gameLevelID = 7;
            flow.gameSceneID = 1;
            search.chooseHO();
            // Scene 1 of chapter 7 selects nothing, so there are zero objects to find.
            Assert.Equal(0, search.objectsToBeFound);
        }
    
        [Fact]
        public void AScenesFileThatCannotBeReadStopsTheLoadAndNamesIt()
        {
            NewFlow(1, 17);
            Exception error = Assert.Throws<Exception>(() => new cScene().loadScene("scene17"));
            // The failure message must carry the scene's name.
            Assert.Contains("scene17", error.Message);
        }

        [Fact]
        public void ANewChapterStartsItsLockpickUnsolved()
        {
            cGameFlow flow = NewFlow(2, 7);
            flow.myLockpick.allBullets = 6;
            cGlobals.initMinigames(2);
            // Starting chapter 2 resets the bullet count set above back to zero.
            Assert.Equal(0, flow.myLockpick.allBullets);
        }
    }
}
