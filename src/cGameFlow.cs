/*
 * Holds the saved progress of a game (state, level and scene, objective flags, door and item
 * flags, mini-game results, inventory icons, scenes and mini-game objects) and applies the story
 * rules that move the player through it. Callers use checkLocation before entering a scene,
 * checkMinigame and checkFinishHOScene when a mini-game or hidden-object scene ends,
 * checkClickOnCharacter on clicks, nextDialog to step through dialog chains, and
 * renderAdditionalSceneGraphics to draw overlays. These methods read and write the same integer
 * flags, the myScene entries and jumpToScene. Several of them write through cGlobals.myGameFlow
 * rather than this, so they act on whichever instance that global holds. The sprites and timers
 * exist only after createGameFlow has run, either directly or through createNewGameFlow.
 */
using System;

using System.Linq;
using System.Threading;


using GorgonLibrary;
using GorgonLibrary.Graphics;
using GorgonLibrary.InputDevices;

using System.Runtime.Serialization;

namespace HOGEngine
{
    /// <summary>
    /// As a data contract, only members tagged DataMember go into a save. The dialog, objectives,
    /// menu, loading and story flags, jumpToScene, globalDialogID, the timers, the progress counter
    /// and all images and sprites are not written.
    /// </summary>
    [DataContract]
    class cGameFlow
    {
        #region PROTOTYPES
        /// <summary>
        /// Text state of the game. checkClickOnCharacter sets it to "inhoscene" when the flashlight
        /// starts the club hidden-object scene.
        /// </summary>
        [DataMember]
        public String gameState;
        /// <summary>
        /// Index of the scene shown within the current level. checkClickOnCharacter reads it to
        /// choose a hit box and changes it when the flashlight is used.
        /// </summary>
        [DataMember]
        public int gameSceneID;
        /// <summary>
        /// Every check method branches on the level first, so one scene index names different
        /// places in different levels. For example, index 5 is the alley hidden-object scene in
        /// level 2 and the guarded balcony in level 11.
        /// </summary>
        [DataMember]
        public int gameLevelID;
        [DataMember]
        public int numberOfScenes;

        /// <summary>
        /// Non-zero while a dialog sequence is open. nextDialog clears it when a chain ends, and
        /// createGameFlow clears it during setup.
        /// </summary>
        public int inDialog;
        public int inObjectives;
        public int inGameMenu;
        public int inLoading;
        /// <summary>
        /// Set to 1 only by createNewGameFlow, after the art is loaded, so a new game starts in
        /// story mode. createGameFlow does not touch it.
        /// </summary>
        public int inStory;

        /// <summary>
        /// The int flags from here on use 0 for "not yet" and 1 for "done". The objective flags are
        /// set by nextDialog, checkFinishHOScene, checkMinigame, checkLocation and
        /// checkClickOnCharacter as the player reaches each goal.
        /// </summary>
        [DataMember]
        public int hintUsedinHOScene;
        [DataMember]
        public int skipButtonUsed;
        [DataMember]
        public int objLevel1Clue1;
        [DataMember]
        public int objLevel1Clue2;
        [DataMember]
        public int objLevel1Flashlight;
        [DataMember]
        public int objLevel2TalkWithGirl1;
        [DataMember]
        public int objLevel2FindSpray;
        [DataMember]
        public int objLevel2FindBroom;
        [DataMember]
        public int objLevel3TalkWithGirl2;
        [DataMember]
        public int objLevel3GetPassTheGuard;
        [DataMember]
        public int objLevel4GainAccess;
        [DataMember]
        public int objLevel4TalkWithManager;
        [DataMember]
        public int objLevel5GainAccess;
        [DataMember]
        public int objLevel5StealAmysPhone;
        [DataMember]
        public int objLevel6TalkWithGirl2;
        [DataMember]
        public int objLevel7FindFile;
        [DataMember]
        public int objLevel8FindClueInCemetery;
        [DataMember]
        public int objLevel9FindClueInPark;
        [DataMember]
        public int objLevel10CompareClue1;
        [DataMember]
        public int objLevel10CompareClue2;
        [DataMember]
        public int objLevel11FindAmysKey;
        [DataMember]
        public int objLevel12FindAmusPhoto;

        /// <summary>
        /// Within this class, a door flag goes from 0 to 1 in checkLocation when the matching item
        /// is used on the door. The gallery flag is the exception: it is set in
        /// checkClickOnCharacter when the ID card is shown to the guard. Only createNewGameFlow
        /// sets these flags back to 0.
        /// </summary>
        [DataMember]
        public int amysHouseFrontDoorIsOpen;
        [DataMember]
        public int amysHouseBasementDoorIsOpen;
        [DataMember]
        public int amysHouseBackyardDoorIsOpen;
        [DataMember]
        public int amysHouseAtticDoorIsOpen;
        [DataMember]
        public int barDepositDoorIsOpen;
        [DataMember]
        public int barBackdoorIsOpen;
        [DataMember]
        public int museumGalleryIsOpen;
        [DataMember]
        public int morgueDepositDoorIsOpen;
        [DataMember]
        public int cemeteryGateIsOpen;

        /// <summary>
        /// Bar quest state. barQuestCleaningSpray and barQuestBroom move from 0 (not asked) to 1
        /// (asked) to 2 (handed over). The Has flags mark an item as held and are cleared again at
        /// hand-over in checkClickOnCharacter.
        /// </summary>
        [DataMember]
        public int barHasCleaningSpray;
        [DataMember]
        public int barQuestCleaningSpray;
        [DataMember]
        public int barHasBroom;
        [DataMember]
        public int barQuestBroom;
        /// <summary>
        /// Set by checkFinishHOScene after the level 3 office hidden-object scene. The guard click
        /// in checkClickOnCharacter needs it before it will take the ID card.
        /// </summary>
        [DataMember]
        public int museumHasID;
        /// <summary>
        /// Set when the flashlight is used in club scene 1. From then on checkLocation sends visits
        /// to club_entrance to scene 2 instead.
        /// </summary>
        [DataMember]
        public int clubFlashlightUsed;
        /// <summary>
        /// Set when the ticket is used at the club door. checkLocation then allows club_inside, and
        /// renderAdditionalSceneGraphics draws the open entrance.
        /// </summary>
        [DataMember]
        public int clubTicketUsed;
        /// <summary>
        /// checkLocation requires this before the level 5 move to location 4. No method in this
        /// class sets it.
        /// </summary>
        [DataMember]
        public int morgueHasCoat;

        /// <summary>
        /// Mini-game results, set to 1 by checkMinigame on a win. checkLocation reads the basement,
        /// bar, museum and police ones to redirect the player to the solved version of a scene
        /// instead of replaying it.
        /// </summary>
        [DataMember]
        public int amysHouseBasementMinigame;
        [DataMember]
        public int amysLivingRoomMinigame;
        [DataMember]
        public int amysAtticMinigame;
        [DataMember]
        public int barLockpickMinigame;
        [DataMember]
        public int museumHackMinigame;
        [DataMember]
        public int policeHackMinigame;

        /// <summary>
        /// Inventory icons, indexed by object ID. Each icon's slotNumberInInvetory is 0 when the
        /// item is not held; otherwise it is the item's slot, with slot 1 the most recently added.
        /// </summary>
        [DataMember]
        public cInventoryIcon[] myIcon;
        [DataMember]
        public cArtefact[] myArtefact;
        /// <summary>
        /// Scenes of the current level, indexed by scene ID. Their isDone and isDisabled values
        /// gate travel in checkLocation and decide some overlays in renderAdditionalSceneGraphics.
        /// </summary>
        [DataMember]
        public cScene[] myScene;

        /// <summary>
        /// Target scene for the caller whenever checkMinigame or checkLocation returns 99. It only
        /// means something right after such a return, and it is not saved.
        /// </summary>
        public int jumpToScene;
        /// <summary>
        /// Written by checkMinigame on each win and by the flashlight click in
        /// checkClickOnCharacter, next to the scene change each makes.
        /// </summary>
        [DataMember]
        public int previousSceneId;

        [DataMember]
        public int messageAboutMapShow;

        /// <summary>
        /// ID of the dialog on screen. nextDialog reads it to choose the next step, and a value of
        /// 0 just closes the dialog.
        /// </summary>
        public int globalDialogID;
        // TIMER
        public PreciseTimer timerSkip;
        
        // SKIP BUTTON
        public int progressSkip;

        //the ladder.
        private Image imageLadder;
        /// <summary>
        /// Each overlay pairs an image with a sprite that createGameFlow builds from it, and both
        /// stay null until then. The ladder sprite is drawn twice from one position: in level 1
        /// once the attic door is open, and in level 12 scene 6.
        /// </summary>
        private Sprite spriteLadder;

        //the kite.
        private Image imageKite;
        /// <summary>
        /// Drawn in level 1 scene 13 only while scene 14 is not done.
        /// </summary>
        private Sprite spriteKite;

        //the web made by a big spider.
        private Image imageAtticSpiderWeb;
        private Sprite spriteAtticSpiderWeb;

        //the bartender.
        private Image imageBartender;
        private Sprite spriteBartender;

        //the museum's guard.
        private Image imageGuard;
        private Sprite spriteGuard;

        //the girl in the museum.
        private Image imageMuseumGirl;
        private Sprite spriteMuseumGirl;

        //Museum's ribbons.
        private Image imageMuseumRibbons;
        private Sprite spriteMuseumRibbons;

        //the barrier made by ribbons in front of museum's guard.
        private Image imageSecurityBarrier;
        private Sprite spriteSecurityBarrier;

        //the image showed when flashlight in inventory is used.
        private Image imageFlashlight;
        private Sprite spriteFlashlight;

        //the image showed when the ticket in inventory is used in club.
        private Image imageClubEntrance;
        private Sprite spriteClubEntrance;

        //the image with the patron in the club.
        private Image imagePatron;
        private Sprite spritePatron;

        //the image showed when the kite is clicked in attic, if the secret chamber is found in the previous scene.
        private Image imageAtticChest;
        /// <summary>
        /// Drawn in level 1 scene 13 only when scene 14 is done and scene 15 is done.
        /// </summary>
        private Sprite spriteAtticChest;

        //the image blush on school girl's face.
        private Image imageSchoolGirl;
        private Sprite spriteSchoolGirl;

        //the image showed when the locker is used in mini-game.
        private Image imageSchoolSteam;
        private Sprite spriteSchoolSteam;

        //the image showed with the opened gate.
        private Image imageCemeteryNoLock;
        private Sprite spriteCemeteryNoLock;


        /// <summary>
        /// Mini-game state objects, created by their field initializers and saved with the flow.
        /// myHack and myHackPolice are two separate cHack instances, so each keeps its own state.
        /// </summary>
        [DataMember]
        public cChest myChest = new cChest();
        [DataMember]
        public cShelfs myShelf = new cShelfs();
        [DataMember]
        public cFusebox myFusebox = new cFusebox();
        [DataMember]
        public cLockpick myLockpick = new cLockpick();
        [DataMember]
        public cHack myHack = new cHack();
        [DataMember]
        public cTrusa myTrusa = new cTrusa();
        [DataMember]
        public cHack myHackPolice = new cHack();
        #endregion

        #region SUBROUTINES
        /// <summary>
        /// Starts a fresh game. It zeroes every objective, door, item, quest and mini-game flag,
        /// then disables scene 15 until checkFinishHOScene sees level 1 scene 14 finished, builds
        /// the art and runtime flags, and enters story mode. It leaves gameState, gameLevelID,
        /// gameSceneID, the inventory slots and the other scene entries as they are. myScene must
        /// already hold at least 16 entries.
        /// </summary>
        public void createNewGameFlow()
        {
            hintUsedinHOScene = 0;
            skipButtonUsed = 0;
            objLevel1Clue1 = 0;
            objLevel1Clue2 = 0;
            objLevel1Flashlight = 0;
            objLevel2TalkWithGirl1 = 0;
            objLevel2FindSpray = 0;
            objLevel2FindBroom = 0;
            objLevel3GetPassTheGuard = 0;
            objLevel3TalkWithGirl2 = 0;
            objLevel4GainAccess = 0;
            objLevel4TalkWithManager = 0;
            objLevel5GainAccess = 0;
            objLevel5StealAmysPhone = 0;
            objLevel6TalkWithGirl2 = 0;
            objLevel7FindFile = 0;
            objLevel8FindClueInCemetery = 0;
            objLevel9FindClueInPark = 0;
            objLevel10CompareClue1 = 0;
            objLevel10CompareClue2 = 0;
            objLevel11FindAmysKey = 0;
            objLevel12FindAmusPhoto = 0;
            amysHouseFrontDoorIsOpen = 0;
            amysHouseBasementDoorIsOpen = 0;
            amysHouseBackyardDoorIsOpen = 0;
            amysHouseAtticDoorIsOpen = 0;
            barDepositDoorIsOpen = 0;
            barBackdoorIsOpen = 0;
            museumGalleryIsOpen = 0;
            morgueDepositDoorIsOpen = 0;
            cemeteryGateIsOpen = 0;
            barQuestCleaningSpray = 0;
            barHasCleaningSpray = 0;
            barQuestBroom = 0;
            barHasBroom = 0;
            museumHasID = 0;
            clubFlashlightUsed = 0;
            clubTicketUsed = 0;
            morgueHasCoat = 0;
            amysHouseBasementMinigame = 0;
            amysLivingRoomMinigame = 0;
            amysAtticMinigame = 0;
            barLockpickMinigame = 0;
            museumHackMinigame = 0;
            policeHackMinigame = 0;
            messageAboutMapShow = 0;

            // Opening Scene
            myScene[15].isDisabled = 1;

            // Loads the art after the flags are cleared, so inStory is only set once the sprites
            // exist.
            createGameFlow();

            inStory = 1;
        }

        /// <summary>
        /// Loads every overlay image from cGlobals.bzipFS and places its sprite, then clears the
        /// dialog, objectives and menu flags and replaces the skip timer. It also resets the
        /// random-click counters and timers held in cGlobals. It writes no data member, so saved
        /// progress is untouched. The sprites built here are the ones renderAdditionalSceneGraphics
        /// draws.
        /// </summary>
        public void createGameFlow()
        {
            // ART INIT

            imageLadder = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\Hallway_03_Ladder_X493_Y38.png");
            spriteLadder = new Sprite("spriteLadder", imageLadder);
            // X positions subtract cGlobals.difResX while Y positions are used as given, so every
            // positioned overlay moves left by the same amount. The numbers match the coordinates
            // in the file name: Hallway_03_Ladder_X493_Y38 lands at (493 - difResX, 38).
            spriteLadder.SetPosition(493 - cGlobals.difResX, 38);

            imageKite = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\items\\kite_X623_Y304.png");
            spriteKite = new Sprite("spriteKite", imageKite);
            spriteKite.SetPosition(623 - cGlobals.difResX, 304);

            imageAtticSpiderWeb = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\attic_HO_spiderWebs.png");
            spriteAtticSpiderWeb = new Sprite("spriteSpideWeb", imageAtticSpiderWeb);
            // Full-scene overlays start at x = -difResX, so they move by the same amount as the
            // positioned ones.
            spriteAtticSpiderWeb.SetPosition(-cGlobals.difResX, 0);

            // the bartender
            imageBartender = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\bartender_413x306.png");
            spriteBartender = new Sprite("spriteBartender", imageBartender);
            // The bartender's corner (413 - difResX, 306) is also the corner of the bartender hit
            // box in checkClickOnCharacter, so the drawn figure and the clickable area line up.
            spriteBartender.SetPosition(413 - cGlobals.difResX, 306);

            // the guard
            imageGuard = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\museum_guardian429x449.png");
            spriteGuard = new Sprite("spriteGuard", imageGuard);
            // The guard's corner (429 - difResX, 449) is also the corner of the guard hit box in
            // checkClickOnCharacter.
            spriteGuard.SetPosition(429 - cGlobals.difResX, 449);

            // the girl in the museum
            imageMuseumGirl = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\museum_character_674x458.png");
            spriteMuseumGirl = new Sprite("spriteMuseumGirl", imageMuseumGirl);
            spriteMuseumGirl.SetPosition(674 - cGlobals.difResX, 458);

            // the museum's ribbons
            imageMuseumRibbons = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\ribbonsOverX409Y0.png");
            spriteMuseumRibbons = new Sprite("spriteRibbons", imageMuseumRibbons);
            spriteMuseumRibbons.SetPosition(409 - cGlobals.difResX, 0);
            
            // the barrier made by ribbons
            imageSecurityBarrier = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\security_barrier_189x506.png");
            spriteSecurityBarrier = new Sprite("spriteSecurityBarrier", imageSecurityBarrier);
            spriteSecurityBarrier.SetPosition(189 - cGlobals.difResX, 506);

            // flashlight image
            imageFlashlight = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\light_over.png");
            spriteFlashlight = new Sprite("spriteFlashlight", imageFlashlight);
            // Placed at (0, 0) with no difResX shift, as the school steam overlay is below, unlike
            // the other full-scene overlays.
            spriteFlashlight.SetPosition(0,0);

            // club door has been opened
            imageClubEntrance = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\CLUB_ENTRANCE_openRing.jpg");
            spriteClubEntrance = new Sprite("spriteClubEntrance", imageClubEntrance);
            spriteClubEntrance.SetPosition(-cGlobals.difResX, 0);
            
            // patron in club
            imagePatron = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\club_patron_desk_export_717x329.png");
            spritePatron = new Sprite("spriteClubPatron", imagePatron);
            spritePatron.SetPosition(717 - cGlobals.difResX, 329);

            // opened chest in attic
            imageAtticChest = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\attic_01_1280_openChest_X595_Y282.png");
            spriteAtticChest = new Sprite("spriteAtticChest", imageAtticChest);
            spriteAtticChest.SetPosition(595 - cGlobals.difResX, 282);

            // the image with the blush girl
            imageSchoolGirl = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\girl_lab-427x380.png");
            spriteSchoolGirl = new Sprite("spriteSchoolGirl", imageSchoolGirl);
            spriteSchoolGirl.SetPosition(427 - cGlobals.difResX, 380);

            // the image displayed on open locker mini game
            imageSchoolSteam = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\school_locker_closeUP_steam.png");
            spriteSchoolSteam = new Sprite("spriteSchoolSteam", imageSchoolSteam);
            spriteSchoolSteam.SetPosition(0, 0);

            // the image with gate after mini-games
            imageCemeteryNoLock = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\scenes\\cemetery_alley1_noLock-447x471.jpg");
            spriteCemeteryNoLock = new Sprite("imageCemeteryNoLock", imageCemeteryNoLock);
            spriteCemeteryNoLock.SetPosition(447 - cGlobals.difResX, 471);

            // init flags for dialog and gui
            inDialog = 0;
            // Only the dialog, objectives and menu flags are cleared here; inLoading and inStory
            // keep their values.
            inObjectives = 0;
            inGameMenu = 0;

            // random click system
            timerSkip = new PreciseTimer();

            // The random-click counters and both timers live in cGlobals, not on this object, so
            // each call replaces them for the whole game.
            cGlobals.isRandomClick = 0;
            cGlobals.randomClicks = 0;
            cGlobals.randomClickTimer = new PreciseTimer();
            cGlobals.randomClickPenalty = new PreciseTimer();
        }

        /// <summary>
        /// Puts an object in slot 1 and moves every held item up one slot, so slots run newest
        /// first. Example: keys in slot 1 and crowbar in slot 2; adding the ladder gives keys 2,
        /// crowbar 3, ladder 1. If the object is already held, it is moved up with the others and
        /// then set to 1: with A in 1 and B in 2, adding A gives A 1 and B 3.
        /// </summary>
        public void addObjectInInventory(int objectID) {
            // Scans cGlobals.numberOfIcons entries, which must not exceed the length of myIcon.
            // objectID indexes the same array directly.
            for (int itr = 0; itr < cGlobals.numberOfIcons; itr++){
                // Slot 0 means not held, so only held items move.
                if (cGlobals.myGameFlow.myIcon[itr].slotNumberInInvetory != 0)
                    cGlobals.myGameFlow.myIcon[itr].slotNumberInInvetory += 1;
            }
            cGlobals.myGameFlow.myIcon[objectID].slotNumberInInvetory = 1;
        }

        /// <summary>
        /// Takes an object out of the inventory and closes the gap by moving every item in a higher
        /// slot down one. Example: ladder 1, keys 2, crowbar 3; removing keys moves crowbar to 2
        /// and sets keys to 0.
        /// </summary>
        public void removeObjectFromInventory(int objectID) {
            for (int itr = 0; itr < cGlobals.numberOfIcons; itr++){
                // Returns with nothing changed when the object is not held (slot 0). Each pass
                // tests objectID, so the loop comes down to this one check.
                if (cGlobals.myGameFlow.myIcon[objectID].slotNumberInInvetory == 0) return;
            }
            for (int itr = 0; itr < cGlobals.numberOfIcons; itr++) {
                // Compares against the removed item's own slot, which keeps its value until the
                // final assignment, so the threshold stays the same for the whole loop.
                if (cGlobals.myGameFlow.myIcon[itr].slotNumberInInvetory > cGlobals.myGameFlow.myIcon[objectID].slotNumberInInvetory)
                    cGlobals.myGameFlow.myIcon[itr].slotNumberInInvetory -= 1;
            }
            // Cleared last. Clearing it before the loop would make every held item compare greater
            // than 0, and all of them would move down.
            cGlobals.myGameFlow.myIcon[objectID].slotNumberInInvetory = 0;
        }
        
        //fct for all Dialogs that display MessageBoxes sequences
        public void nextDialog()
        {
            // Advances the dialog chain from globalDialogID. Most branches pass the next ID and a
            // second argument to cGlobals.myGui.setDialog. The last branch of a chain clears
            // inDialog, and some branches also set an objective, unlock a scene or take an item.
            // Chains are grouped by level; for example, 8 leads through 9 to 15 and ends at 16. An
            // ID with no branch here, such as one above 84, changes nothing.
            if (globalDialogID == 0)
            {
               // Zero is tested in its own if, ahead of the else-if chain, and only closes the
               // dialog.
               cGlobals.myGameFlow.inDialog = 0;
            }

            //first dialog in game!WIN!
            if (globalDialogID == 1)
            {
                // Dialog 1 is opened by checkFinishHOScene when the first level 1 clue is found,
                // and its chain ends at 2.
                cGlobals.myGui.setDialog(2, 1);
            }
            else if (globalDialogID == 2)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            //second dialog in game!WIN!
            else if (globalDialogID == 3)
            {
                // Dialog 3 is opened by checkMinigame after the level 1 attic win, and its chain
                // runs 3, 4, 5.
                cGlobals.myGui.setDialog(4, 1);
            }
            
            else if (globalDialogID == 4)
            {
                cGlobals.myGui.setDialog(5, 1);

            }
            else if (globalDialogID == 5)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            //the Dialog about the crowbar. #WIN!
            else if (globalDialogID == 6)
            {
                // The chain that starts at 6 ends at 7.
                cGlobals.myGui.setDialog(7, 1);
            }
            else if (globalDialogID == 7)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            // ----------------------------------------------------- LEVEL 2 ---------------------------------------------
            //the first dialog with the girl from the bar. WIN!
            else if (globalDialogID == 8)
            {
                cGlobals.myGui.setDialog(9, 1);
                // The talk objective is marked on the first step, before the rest of the chain up
                // to 16 plays.
                objLevel2TalkWithGirl1 = 1;

            }
            else if (globalDialogID == 9)
            {
                cGlobals.myGui.setDialog(10, 1);
            }
            else if (globalDialogID == 10)
            {
                cGlobals.myGui.setDialog(11, 4);
            }
            else if (globalDialogID == 11)
            {
                cGlobals.myGui.setDialog(12, 1);
            }
            else if (globalDialogID == 12)
            {
                cGlobals.myGui.setDialog(13, 4);
            }
            else if (globalDialogID == 13)
            {
                cGlobals.myGui.setDialog(14, 1);
            }
            else if (globalDialogID == 14)
            {
                cGlobals.myGui.setDialog(15, 4);
            }
            else if (globalDialogID == 15)
            {
                cGlobals.myGui.setDialog(16, 4);
            }
            else if (globalDialogID == 16)
            {
                cGlobals.myGameFlow.inDialog = 0;
                // checkClickOnCharacter also shows 16 on its own while the spray is asked for but
                // not held. Ending it clears isDisabled on scene 5.
                myScene[5].isDisabled = 0;
            }
            else if (globalDialogID == 17)
            {
                cGlobals.myGameFlow.inDialog = 0;
                // checkClickOnCharacter opens 17 at the spray hand-over and while the broom is
                // still missing. Closing it marks the spray objective and clears isDisabled on
                // scene 5.
                objLevel2FindSpray = 1;
                myScene[5].isDisabled = 0;
            }
            else if (globalDialogID == 18)
            {
                cGlobals.myGui.setDialog(19, 1);
            }
            else if (globalDialogID == 19)
            {
                cGlobals.myGui.setDialog(20, 4);
            }
            else if (globalDialogID == 20)
            {
                // Dialog 20, reached from 18 through 19, completes the broom objective and takes
                // object 5 from the inventory before the closing dialog 21.
                objLevel2FindBroom = 1;
                cGlobals.myGameFlow.removeObjectFromInventory(5);
                cGlobals.myGui.setDialog(21, 1);
            }
            else if (globalDialogID == 21)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 22)
            {
                // Dialog 22 is opened by the museum guard and by the closed-gallery check in
                // checkLocation, and it closes in one step.
                cGlobals.myGameFlow.inDialog = 0; 
            }
            else if (globalDialogID == 23)
            {
                cGlobals.myGameFlow.inDialog = 0;
                // Dialog 23 is opened when the guard sees the ID or the gallery is open. Closing
                // it marks getting past the guard.
                cGlobals.myGameFlow.objLevel3GetPassTheGuard = 1;
            }
            else if (globalDialogID == 24)
            {
                cGlobals.myGui.setDialog(25, 1);
                // Dialog 24 is opened by clicking the museum girl. Leaving it takes object 4,
                // marks the talk, and then dialogs 25 to 33 follow.
                cGlobals.myGameFlow.removeObjectFromInventory(4);
                cGlobals.myGameFlow.objLevel3TalkWithGirl2 = 1;
            }
            else if (globalDialogID == 25)
            {
                cGlobals.myGui.setDialog(26, 2);
            }
            else if (globalDialogID == 26)
            {
                cGlobals.myGui.setDialog(27, 1);
            }
            else if (globalDialogID == 27)
            {
                cGlobals.myGui.setDialog(28, 2);
            }
            else if (globalDialogID == 28)
            {
                cGlobals.myGui.setDialog(29, 2);
            }
            else if (globalDialogID == 29)
            {
                cGlobals.myGui.setDialog(30, 1);
            }
            else if (globalDialogID == 30)
            {
                cGlobals.myGui.setDialog(31, 2);
            }
            else if (globalDialogID == 31)
            {
                cGlobals.myGui.setDialog(32, 2);
            }
            else if (globalDialogID == 32)
            {
                cGlobals.myGui.setDialog(33, 1);
            }
            else if (globalDialogID == 33)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            //-------------------------------------------- LEVEL 4 ---------------------------------------
            else if (globalDialogID == 34)
            {
                // The chain from 34 ends at 35.
                cGlobals.myGui.setDialog(35, 1);
            }
            else if (globalDialogID == 35)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }


            else if (globalDialogID == 36)
            {
                // Dialog 36 is opened by clicking in club scene 4, and its chain runs on to 50.
                cGlobals.myGui.setDialog(37, 5);
            }
            else if (globalDialogID == 37)
            {
                cGlobals.myGui.setDialog(38, 1);
            }
            else if (globalDialogID == 38)
            {
                cGlobals.myGui.setDialog(39, 1);
            }
            else if (globalDialogID == 39)
            {
                cGlobals.myGui.setDialog(40, 5);
            }
            else if (globalDialogID == 40)
            {
                cGlobals.myGui.setDialog(41, 5);
            }
            else if (globalDialogID == 41)
            {
                cGlobals.myGui.setDialog(42, 1);
            }
            else if (globalDialogID == 42)
            {
                cGlobals.myGui.setDialog(43, 5);
            }
            else if (globalDialogID == 43)
            {
                cGlobals.myGui.setDialog(44, 5);
            }
            else if (globalDialogID == 44)
            {
                cGlobals.myGui.setDialog(45, 1);
            }
            else if (globalDialogID == 45)
            {
                cGlobals.myGui.setDialog(46, 5);
            }
            else if (globalDialogID == 46)
            {
                cGlobals.myGui.setDialog(47, 5);
            }
            else if (globalDialogID == 47)
            {
                cGlobals.myGui.setDialog(48, 1);
            }
            else if (globalDialogID == 48)
            {
                cGlobals.myGui.setDialog(49, 1);
            }
            else if (globalDialogID == 49)
            {
                cGlobals.myGui.setDialog(50, 1);
            }
            else if (globalDialogID == 50)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 5 ---------------------------------
            else if (globalDialogID == 51)
            {
                // Dialog 51 is opened by checkFinishHOScene after the morgue box scene, and it
                // closes in one step.
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 6 ---------------------------------
            else if (globalDialogID == 52)
            {
                // Dialog 52 is opened by clicking in level 6 scene 3, and its chain runs to 62.
                cGlobals.myGui.setDialog(53, 2);
            }
            else if (globalDialogID == 53)
            {
                cGlobals.myGui.setDialog(54, 2);
            }
            else if (globalDialogID == 54)
            {
                cGlobals.myGui.setDialog(55, 2);
            }
            else if (globalDialogID == 55)
            {
                cGlobals.myGui.setDialog(56, 2);
            }
            else if (globalDialogID == 56)
            {
                cGlobals.myGui.setDialog(57, 2);
            }
            else if (globalDialogID == 57)
            {
                cGlobals.myGui.setDialog(58, 2);
            }
            else if (globalDialogID == 58)
            {
                cGlobals.myGui.setDialog(59, 1);
            }
            else if (globalDialogID == 59)
            {
                cGlobals.myGui.setDialog(60, 2);
            }
            else if (globalDialogID == 60)
            {
                cGlobals.myGui.setDialog(61, 1);
            }
            else if (globalDialogID == 61)
            {
                cGlobals.myGui.setDialog(62, 1);
            }
            else if (globalDialogID == 62)
            {
                cGlobals.myGameFlow.inDialog = 0;
                // Object 14 leaves the inventory when the level 6 conversation closes.
                removeObjectFromInventory(14);
            }

            // -------------------------------------- LEVEL 7 ---------------------------------
            else if (globalDialogID == 63)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 64)
            {
                cGlobals.myGui.setDialog(65, 1);
                // Dialog 64 is opened when the level 7 file is found. Each step from 64 to 66,
                // including the closing one, plays the page-turn sound.
                cGlobals.myMedia.playSound("fx_turnpage");
            }
            else if (globalDialogID == 65)
            {
                cGlobals.myGui.setDialog(66, 1);
                cGlobals.myMedia.playSound("fx_turnpage");
            }
            else if (globalDialogID == 66)
            {
                cGlobals.myGameFlow.inDialog = 0;
                cGlobals.myMedia.playSound("fx_turnpage");
            }

            // -------------------------------------- LEVEL 8,9 ---------------------------------
            else if (globalDialogID == 67)
            {
                // Dialog 68 is opened by checkFinishHOScene after the cemetery bush scene and ends
                // at 69; 67 and 70 close in one step.
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 68)
            {
                cGlobals.myGui.setDialog(69, 1);
            }
            else if (globalDialogID == 69)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 70)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 10 ---------------------------------
            else if (globalDialogID == 71)
            {
                // Dialog 71 follows the park scene and ends at 72. The chain 73 to 75 runs
                // separately, and 76, opened after the music store mini-game, closes in one step.
                cGlobals.myGui.setDialog(72, 1);
            }
            else if (globalDialogID == 72)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 73)
            {
                cGlobals.myGui.setDialog(74, 1);
            }
            else if (globalDialogID == 74)
            {
                cGlobals.myGui.setDialog(75, 1);
            }
            else if (globalDialogID == 75)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 76)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 11 ---------------------------------
            else if (globalDialogID == 77)
            {
                // Dialog 77 follows the level 10 drawer scene and ends at 78.
                cGlobals.myGui.setDialog(78, 1);
            }
            else if (globalDialogID == 78)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 12 ---------------------------------
            else if (globalDialogID == 79)
            {
                // The chain from 79 ends at 80. Dialog 81 is opened after the level 11 key scene
                // and closes in one step.
                cGlobals.myGui.setDialog(80, 1);
            }
            else if (globalDialogID == 80)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }
            else if (globalDialogID == 81)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

            // -------------------------------------- LEVEL 13 ---------------------------------
            else if (globalDialogID == 82)
            {
                // The chain from 82 runs through 83 and ends at 84, the highest ID handled.
                cGlobals.myGui.setDialog(83, 1);
            }
            else if (globalDialogID == 83)
            {
                cGlobals.myGui.setDialog(84, 1);
            }
            else if (globalDialogID == 84)
            {
                cGlobals.myGameFlow.inDialog = 0;
            }

        }

        /// <summary>
        /// Receives the index of a finished hidden-object scene, updates progress for the current
        /// level, and returns a code telling the caller where to go next. Example: in level 2,
        /// finishing scene 5 returns 6 while barDepositDoorIsOpen is 0 and 7 once it is 1. Some
        /// branches only unlock a scene or open a dialog and still return the default.
        /// </summary>
        public int checkFinishHOScene(int sceneFishied){
            // 99 stays the result for any level or scene without a branch, meaning no jump is
            // chosen.
            int msgFinishScene = 99;
            if (gameLevelID == 1){
                if(sceneFishied == 2){ // first scene HO amy's house
                    msgFinishScene = 1; // jump to amysHouseLivingRoom
                    myScene[9].isDone = 1; // finished amysHouseLivingRoom - > amysHouseLivingRoomScene10
                }else if(sceneFishied == 8){ // amysHouseLivingRoom
                    msgFinishScene = 5; // jump to alley1
                    myScene[8].isDone = 1; // finish alley1
                    objLevel1Clue1 = 1; // greeen Clue for Level 1
                    cGlobals.myGui.setDialog(1, 1); // Dialog after Found Clue
                }else if(sceneFishied == 12){ // amysHouseAtticDoorLocked
                    msgFinishScene = 3; // jump to amysHouseAtticDoorMask
                } else if (sceneFishied == 14) //Open Scene
                {
                    // Clears isDisabled on scene 15, which createNewGameFlow set, and returns 99.
                    myScene[15].isDisabled = 0; // enable amys phone --> amys Living Room minigame starts
                }
            }else if(gameLevelID == 2){
                if(sceneFishied == 5){ // HO Game in alley1
                    // The code depends on the deposit door flag, which checkLocation sets when the
                    // deposit key is used.
                    if(barDepositDoorIsOpen == 0){ // door closed
                        msgFinishScene = 6; // jump to minigame door open using lockpick
                    }else{ // door open
                        msgFinishScene = 7; // jump to alley2
                    }
                }else if(sceneFishied == 4){ // HO Game in barCabinet
                    msgFinishScene = 8; // jump barCabinetMask
                    // The bartender hand-over in checkClickOnCharacter looks for this flag.
                    barHasCleaningSpray = 1; //  player takes cleaning spray in inventory
                    myScene[4].isDone = 1; // isDone barCabinet
                }
            }else if(gameLevelID == 3){
                if(sceneFishied == 3){ // HO Game in museumGallery -> first scene
                    msgFinishScene = 10; // jump to museumGalleryMask
                } else if(sceneFishied == 5){ // HO Game in museumOfficeDocument 
                    msgFinishScene = 11; // jump to museumOffice
                    // Lets the guard click in checkClickOnCharacter accept the ID card.
                    museumHasID = 1; // player takes museum id  in inventory
                }
            }else if(gameLevelID == 4){
                if(sceneFishied == 2){ // HO Game in club_entrance
                    msgFinishScene = 13; // jump to club inside
                    myScene[1].isDone = 1; // enable club inside
                }
            }else if(gameLevelID == 5){
                if(sceneFishied == 5){ // HO Game in morgue_03_X878_openBox
                    msgFinishScene = 14; // jump to morgue
                    // Marks the phone objective and opens dialog 51, as well as returning code 14.
                    objLevel5StealAmysPhone = 1; // play get to Level 6                                       
                    cGlobals.myGui.setDialog(51, 1);  //Dialog after achieve
                }else if(sceneFishied == 1){ // HO Game in morgue closet
                    msgFinishScene = 16; // jump to LabHallway
                }
            }else if (gameLevelID == 7)
            {
                if (sceneFishied == 2) // HO Game in bedroom
                {
                    // This branch sets no code, so 99 is returned.
                    cGlobals.myGui.setDialog(64, 1); //Dialog after Found File
                    objLevel7FindFile = 1; //Accomplish Level 7 Objective
                }
            }else if (gameLevelID == 8)
            {
                if (sceneFishied == 3) {//HO Game in bushFullScreenMask
                    msgFinishScene = 17; // jump to cemeteryAlley1Mask
                    objLevel8FindClueInCemetery = 1; // play achieve Level 8 Objective
                    cGlobals.myGui.setDialog(68, 1); // Dialog after achieve Level 8 Objective 
                }
            }else if (gameLevelID == 9)
            {
                if (sceneFishied == 0) //HO Game in ParkCombine
                {
                    cGlobals.myGui.setDialog(71, 1); //Dialog after Found File
                    objLevel9FindClueInPark = 1; //Accomplish Level 9 Objective
                    // The park scene sets its code after the dialog and objective.
                    msgFinishScene = 18;
                    
                }
            }else if (gameLevelID == 10)
            {
                if (sceneFishied == 6) //HO Game in dr_Office_DrawerAboveRibbons
                {
                    // Takes object 18 and marks the second comparison; the code stays 99.
                    cGlobals.myGameFlow.removeObjectFromInventory(18); // remove elevator button from inventory
                    cGlobals.myGui.setDialog(77, 1); //Dialog after Found Card
                    objLevel10CompareClue2 = 1; //Accomplish Level 10 Objective
      
                }
                
            }else if (gameLevelID == 11) {
                if (sceneFishied == 2)
                {
                    // Clears isDisabled on scene 5, the location checkLocation guards with the
                    // police hacking mini-game.
                    myScene[5].isDisabled = 0; // enable balconySleepingGuard
                }
                else if(sceneFishied == 4){ // finish HOgame in balconyDoorBehaindCagePiano
                    msgFinishScene = 20; // jump balconyDoorGateOpen
                    objLevel11FindAmysKey = 1; // play achieve level 11 objective
                    cGlobals.myGui.setDialog(81, 1); // open gate on steet game

                }
            }else if (gameLevelID == 12)
            {
                // These four ifs form a chain across calls: finishing 2 enables 9, finishing 9
                // enables 8, finishing 8 enables 11, and finishing 11 returns 21. They are
                // separate ifs, but sceneFishied matches at most one of them per call.
                if (sceneFishied == 2) {//HO Game in streetGate
                    myScene[9].isDisabled = 0;
                }

                if (sceneFishied == 9) {//HO Game in danceBackstage093_Aces_X296Y379
                    myScene[8].isDisabled = 0;
                }

                if (sceneFishied == 8) {//HO Game in danceBackstage093_Aces_X296Y379
                    myScene[11].isDisabled = 0; 
                }

                if (sceneFishied == 11) {//HO Game in danceBackstage093_Aces_X296Y379
                    msgFinishScene = 21; // jump to the final scene
                    objLevel12FindAmusPhoto = 1; // play achieve level 12 objective

                }
            }
            return msgFinishScene;
        }
        /// <summary>
        /// Receives the scene in which a mini-game was won. It records the win and returns 99 with
        /// previousSceneId and jumpToScene set for the caller, or -1 when the level and scene have
        /// no mini-game. Every win marks its mini-game scene done and plays the "win" sound.
        /// </summary>
        public int checkMinigame(int currentScene){
            int msgMinigame = -1;
            // lev1.amys basement mini-game
            if (gameLevelID == 1){
                if(currentScene == 10){ // amysHouseBasement003
                    amysHouseBasementMinigame = 1; // play enable amys house basement with crowbar mini-game
                    // Marking the scene done makes checkLocation return 1 on a later visit. Levels
                    // 2, 3 and 11 are the exceptions; there it redirects instead.
                    msgMinigame = 99; // switch to alternative scene for current scene
                    previousSceneId = 1;
                    jumpToScene = 2;
                    myScene[10].isDone = 1; // played  amysHouseBasementFalseBottom003 mask
                    myScene[10].isDisabled = 0;
                    cGlobals.myMedia.playSound("win");
                }else if(currentScene == 11){ // amysHouseLivingRoomDeskActive001
                    amysLivingRoomMinigame = 1; // play amys living room active phone game
                    msgMinigame = 99; // switch to amysHouseLivingRoomDeskEmpty001
                    previousSceneId = 4;
                    jumpToScene = 4;
                    myScene[11].isDone = 1; // played amysHouseLivingRoomDeskActive001 mask
                    myScene[11].isDisabled = 0;
                    // myGameUI is given icon 2's name and ID before the same icon is added to
                    // inventory slot 1.
                    cGlobals.myGameUI.isMessageShown = 2;
                    cGlobals.myGameUI.iconName = cGlobals.myGameFlow.myIcon[2].name;
                    cGlobals.myGameUI.iconID = 2;
                    addObjectInInventory(2);
                    cGlobals.myMedia.playSound("win");

               
                }else if(currentScene == 15){ // amysHouseAtticDoorLocked
                    amysAtticMinigame = 1; // play amys attic with cleaning spray mini-game
                    msgMinigame = 99; // switch to amysHouseAttic
                    previousSceneId = 13;
                    jumpToScene = 13;
                    myScene[15].isDone = 1; // played amysHouseAtticDoorLocked mask
                    myScene[15].isDisabled = 0;
                    cGlobals.myGameUI.isMessageShown = 2;
                    cGlobals.myGameUI.iconName = cGlobals.myGameFlow.myIcon[4].name;
                    cGlobals.myGameUI.iconID = 4;
                    addObjectInInventory(4);
                    // Besides giving object 4, the attic win marks the second clue and opens
                    // dialog 3.
                    objLevel1Clue2 = 1;
                    cGlobals.myGui.setDialog(3, 1);
                    cGlobals.myMedia.playSound("win");
                }
            // lev2.bar backdoor mini-game
            }else if(gameLevelID == 2){
                // previousSceneId 2 and jumpToScene 3 send the player past the unlocked backdoor.
                if(currentScene == 6){ // barBackdoorLocked
                    barLockpickMinigame = 1; // play open backdoor with lockpick mini-game
                    msgMinigame = 99; // switch to barBackdoorOpen
                    previousSceneId = 2;
                    jumpToScene = 3;
                    myScene[6].isDone = 1; // played barBackdoorLocked mask
                    cGlobals.myMedia.playSound("win");
                }
            // lev3.museum galery mini-game
            }else if(gameLevelID == 3){
                if(currentScene == 7){ // museumOfficeComputerLocked
                    museumHackMinigame = 1; // play open museum galery door with hacking device mini-game
                    msgMinigame = 99; // switch to museumOfficeComputerUnlocked
                    previousSceneId = 1;
                    jumpToScene = 4;
                    myScene[7].isDone = 1; // played museOfficeComputerLocked mask
                    cGlobals.myMedia.playSound("win");
                }
            // lev10.music store mini-game
            }else if(gameLevelID == 10){
                if(currentScene == 7){ // musicStore_01_X542_Y188_Lock04_80x25
                    // Level 10 has no mini-game flag, so the win is recorded only in the scene's
                    // isDone and objLevel10CompareClue1. Object 17 is also taken and dialog 76
                    // opened.
                    msgMinigame = 99; // switch to musicStore_02_X542_Y188_Lock04_90x25
                    previousSceneId = 3;
                    jumpToScene = 3;
                    myScene[7].isDone = 1; // played Lock04_80x25 mask
                    objLevel10CompareClue1 = 1; //level complete
                    cGlobals.myGameFlow.removeObjectFromInventory(17); // remove music store clue
                    cGlobals.myGui.setDialog(76, 1);
                    cGlobals.myMedia.playSound("win");
                }
                // lev11. police station mini-game
            }else if(gameLevelID == 11){
                // Sets policeHackMinigame, which checkLocation reads when the player returns to
                // location 5.
                if(currentScene == 5){ // balconySleepingGuard
                    policeHackMinigame = 1; // play open balcony door with hacking device mini-game
                    msgMinigame = 99; // switch to alternative scene for current scene
                    previousSceneId = 3;
                    jumpToScene = 4;
                    myScene[5].isDone = 1; // played balconySleepingGuard mask
                    cGlobals.myMedia.playSound("win");
                }
            }

            return msgMinigame;
        }
        /// <summary>
        /// Decides whether the player may move to newLocation in the current level. It returns 0 to
        /// go there, 1 to stay, or 99 to go to jumpToScene instead. Locked places share one
        /// pattern: while closed, a click without the right item selected returns 1; with it
        /// selected, the method clears the selection, removes the item, opens the place and returns
        /// 0; once open, no branch matches and 0 is returned. Example: level 1, location 1, door
        /// shut, "Keys" selected returns 0 and removes object 0.
        /// </summary>
        public int checkLocation(int newLocation){
            int isAddScene = 0;
            // A location already marked done returns 1 at once. The exceptions are level 2 scene
            // 6, level 3 scene 7 and level 11 scene 5: for these the code falls through to checks
            // that redirect to the solved scene.
            if(myScene[newLocation].isDone == 1){
                if(gameLevelID == 2 && newLocation == 6){
                }else if(gameLevelID == 3 && newLocation == 7){
                }else if(gameLevelID == 11 && newLocation == 5){
                }else{
                    isAddScene = 1;
                    return isAddScene;
                }
            }
            // lev1.front door 
            if(gameLevelID == 1){
                if(newLocation == 1){ // amysHouseLivingRoom -> check front door open
                    // mouseSelection is compared by value with the item name shown in each branch,
                    // so a null selection counts as "not the item".
                    if(amysHouseFrontDoorIsOpen == 0 && cGlobals.mouseSelection != "Keys"){  // => means that front door is closed
                        isAddScene = 1; // goto same location
                    }else if(amysHouseFrontDoorIsOpen == 0 && cGlobals.mouseSelection == "Keys"){ // opning door
                        cGlobals.mouseSelection = null; // deselect keys
                        removeObjectFromInventory(0); // remove keys from inventory
                        amysHouseFrontDoorIsOpen = 1; // front door is open now
                        isAddScene = 0; // goto new location
                    }
                }else if(newLocation == 9){ // amysHouseBasementStairs -> check bassement door open
                    if(amysHouseBasementDoorIsOpen == 0 && cGlobals.mouseSelection != "Basement Key"){ // => means that  basement door is closed
                        isAddScene = 1; // goto same location
                    }else if(amysHouseBasementDoorIsOpen == 0 && cGlobals.mouseSelection == "Basement Key"){ // opning door
                        cGlobals.mouseSelection = null; // deselect basement key
                        removeObjectFromInventory(2); // remove basement key from inventory
                        amysHouseBasementDoorIsOpen = 1; // basement door is open now
                        isAddScene = 0; // goto new location
                    }

                    // Tested after the door so that, once the basement mini-game is won, a jump to
                    // scene 2 replaces whatever the door check decided.
                    if(amysHouseBasementMinigame == 1){
                        isAddScene = 99;
                        jumpToScene = 2;
                    }
                }else if(newLocation == 12){ // amysHouse-Outside -> check backyard door open
                    if(amysHouseBackyardDoorIsOpen == 0 && cGlobals.mouseSelection != "Crowbar"){ // => means that backyard door is closed
                        isAddScene = 1; // goto same location
                    }else if(amysHouseBackyardDoorIsOpen == 0 && cGlobals.mouseSelection == "Crowbar"){ // opning door
                        cGlobals.mouseSelection = null; // deselect crowbar
                        removeObjectFromInventory(1); // remove crowbar from inventory
                        amysHouseBackyardDoorIsOpen = 1; // backyard door is open now
                        isAddScene = 0; // goto new location
                    }
                }else if(newLocation == 13){ // amysHouseOutside_001 -> check attic door ladder
                    if(amysHouseAtticDoorIsOpen == 0 && cGlobals.mouseSelection != "Ladder"){ // => means that attic door is closed
                        isAddScene = 1; // goto same location
                    }else if(amysHouseAtticDoorIsOpen == 0 && cGlobals.mouseSelection == "Ladder"){ // opening door
                        cGlobals.mouseSelection = null; // deselect attic ladder
                        removeObjectFromInventory(3); // remove ladder from inventory
                        amysHouseAtticDoorIsOpen = 1; // attic door  is open now
                        isAddScene = 0; // goto new location
                    }
                }
            // lev2.bar
            }else if(gameLevelID == 2){
                if(newLocation == 4){ // barCabinet -> check desposit door open
                    if(barDepositDoorIsOpen == 0 && cGlobals.mouseSelection != "Bar Deposit Key"){ // => means that deposit door is closed
                        isAddScene = 1; // goto same location
                    }else if(barDepositDoorIsOpen == 0 && cGlobals.mouseSelection == "Bar Deposit Key"){
                        cGlobals.mouseSelection = null; // deselect "Bar Deposit Key"
                        removeObjectFromInventory(6); // remove "Bar Deposit Key" from inventory
                        barDepositDoorIsOpen = 1; // desposit door  is open now
                        isAddScene = 0; // goto new location
                    }
                }else if(newLocation == 6){ // alley2 -> check backdoor open
                    if(barBackdoorIsOpen == 0 && cGlobals.mouseSelection != "Lockpick"){
                        isAddScene = 1; // goto same location
                    }else if(barBackdoorIsOpen == 0 && cGlobals.mouseSelection == "Lockpick"){ 
                        cGlobals.mouseSelection = null; // deselect lockpick tool
                        removeObjectFromInventory(7); // remove "Lockpick" from inventory
                        barBackdoorIsOpen = 1; // backdoor open now.
                        isAddScene = 0; // goto new location
                    }
                    // Redirects only when the door is open and the lockpick mini-game has been
                    // won. Before the win, the 0 returned after opening the door lets the player
                    // into the locked-door scene.
                    if(barBackdoorIsOpen == 1 && barLockpickMinigame == 1){
                        isAddScene = 99;
                        jumpToScene = 3;
                    }
                }
            // lev3.museum
            }else if(gameLevelID == 3){
                if(newLocation == 6){ // museumHall02 -> check museumGallery is open
                    if(museumGalleryIsOpen == 0){
                        isAddScene = 1; // goto same location
                        // The closed gallery shows the same dialog the guard gives without the ID
                        // card.
                        cGlobals.myGui.setDialog(22, 3);
                    }else if(museumGalleryIsOpen == 1){
                        isAddScene = 0; // goto new galery location
                    }

                }else if(newLocation == 7){ // museumOfficeComputerLocked
                    // The hacking device is only deselected here, not removed. museumHackMinigame
                    // changes only in checkMinigame.
                    if(museumHackMinigame == 0 && cGlobals.mouseSelection != "Hacking Device"){ // => means that mini game is not played
                        isAddScene = 1; // goto same location
                    }else if(museumHackMinigame == 0 && cGlobals.mouseSelection == "Hacking Device"){
                        cGlobals.mouseSelection = null; 
                        isAddScene = 0; 
                    }
                    if(museumHackMinigame == 1){
                        isAddScene = 99;
                        jumpToScene = 4;
                    }
                }
            // lev4.club
            }else if(gameLevelID == 4){
                if(newLocation == 1){ // club_entrance
                    // Without the flashlight flag, no branch runs and 0 is returned.
                    if(clubFlashlightUsed == 1){
                        isAddScene = 99;
                        jumpToScene = 2;
                    }else if(clubFlashlightUsed != 1){
                        // do nothing. now search performed in HO Regions Thread
                    }

                } else if (newLocation == 3)
                { // club_inside
                    // club_inside opens only after the ticket click in checkClickOnCharacter.
                    if (clubTicketUsed == 1)
                    {
                        isAddScene = 0; //Go to clicked location
                    }
                    else if (clubTicketUsed == 0)
                    {
                        isAddScene = 1; //Go to same location
                    }
                }
            // lev5.Morgue
            }else if(gameLevelID == 5){
                if(newLocation == 3){
                    if(morgueDepositDoorIsOpen == 0 && cGlobals.mouseSelection != "Magnetic Card"){ // => means that door is closed
                        isAddScene = 1; // goto same location
                    }else if(morgueDepositDoorIsOpen == 0 && cGlobals.mouseSelection == "Magnetic Card"){
                        cGlobals.mouseSelection = null; // deselect item
                        removeObjectFromInventory(16); // remove item from inventory
                        morgueDepositDoorIsOpen = 1; // door  is open now
                        isAddScene = 0; // goto new location
                    }
                }else if(newLocation == 4){ // From close from
                    // Nothing in this class sets morgueHasCoat, so this move depends on code
                    // elsewhere.
                    if(morgueHasCoat == 0){
                        isAddScene = 1; // goto same location
                    }else if(morgueHasCoat == 1){
                        isAddScene = 0;
                        // Reaching location 4 with the coat also marks the access objective.
                        cGlobals.myGameFlow.objLevel5GainAccess = 1;
                    }
                }
            } else if (gameLevelID == 8)
            {
                if (newLocation == 3)
                { // CemeteryGate
                    // Same lock pattern as the level 1 doors, with object 19.
                    if (cemeteryGateIsOpen == 0 && cGlobals.mouseSelection != "Old Gate Key")
                    { // => means that cemetery gate is closed
                        isAddScene = 1; // goto same location
                    }
                    else if (cemeteryGateIsOpen == 0 && cGlobals.mouseSelection == "Old Gate Key")
                    {
                        cGlobals.mouseSelection = null; // deselect "Old Gate Key"
                        removeObjectFromInventory(19); // remove "Old Gate Key" from inventory
                        cemeteryGateIsOpen = 1; // cemetery gate is open now
                        isAddScene = 0; // goto new location
                    }
                }
            } else if (gameLevelID == 11 && newLocation == 5)
            {
                // Same hacking device handling as the museum: the selection is cleared and nothing
                // leaves the inventory.
                if (policeHackMinigame == 0 && cGlobals.mouseSelection != "Hacking Device")
                { // => means that mini game is not played
                    isAddScene = 1; // goto same location
                }
                else if (policeHackMinigame == 0 && cGlobals.mouseSelection == "Hacking Device")
                {
                    cGlobals.mouseSelection = null;
                    isAddScene = 0;
                }
                if (policeHackMinigame == 1)
                {
                    // After the win, the jump to scene 4 happens only while scene 4 is not done;
                    // once it is done, the player stays.
                    if (myScene[4].isDone == 0)
                    {
                        isAddScene = 99;
                        jumpToScene = 4;
                    }else if(myScene[4].isDone == 1){
                        isAddScene = 1;
                    }
                }
            }

            return isAddScene;
        }

        /// <summary>
        /// Draws extra sprites over a scene's background for the current level and sceneID. Some
        /// appear only when a flag shows a change has happened, such as the open club entrance
        /// after the ticket or the open cemetery gate. It does no hit testing and changes no state.
        /// The sprites must exist, so createGameFlow has to run first.
        /// </summary>
        public void renderAdditionalSceneGraphics(int sceneID)
        {
            if (gameLevelID == 1)
            {
                // In level 1 the ladder appears in scene 6 once the attic door flag is set.
                if (sceneID == 6 && amysHouseAtticDoorIsOpen == 1)
                {
                    spriteLadder.Draw();
                }
                else if (sceneID == 13 && myScene[14].isDone == 0)
                {
                    // In scene 13 the branch order decides what shows. The kite appears while
                    // scene 14 is not done, and only after that does a done scene 15 bring up the
                    // open chest. If scene 14 is done and scene 15 is not, neither is drawn.
                    spriteKite.Draw();
                }
                else if (sceneID == 13 && myScene[15].isDone == 1)
                {
                    spriteAtticChest.Draw();
                }
                else if (sceneID == 14)
                {
                    spriteAtticSpiderWeb.Draw();
                }
            }
            else if (gameLevelID == 2)
            {
                if (sceneID == 1)
                {
                    spriteBartender.Draw();
                }
            }
            else if (gameLevelID == 3)
            {
                if (sceneID == 1)
                {
                    // The guard and the ribbon barrier are always drawn together in museum scene
                    // 1, whatever the gallery flag says.
                    spriteGuard.Draw();
                    spriteSecurityBarrier.Draw();
                }
                else if (sceneID == 3)
                {
                    spriteMuseumRibbons.Draw();
                }
                else if (sceneID == 6)
                {
                    spriteMuseumGirl.Draw();
                }
            }
            else if (gameLevelID == 4)
            {
                //flashlight
                if (sceneID == 2 )
                {
                    // The flashlight overlay is drawn in every frame of club scene 2, the
                    // hidden-object scene the flashlight click switches to.
                    spriteFlashlight.Draw();
                }
                else if (sceneID == 0)
                {
                    if (clubTicketUsed == 1)
                    {
                        // The open entrance replaces nothing; it is drawn over scene 0 once
                        // clubTicketUsed is set.
                        spriteClubEntrance.Draw();
                    }
                }
                else if (sceneID == 4)
                {
                    spritePatron.Draw();
                }
            }
            else if (gameLevelID == 6)
            {
                if(sceneID == 3)
                {
                    spriteSchoolGirl.Draw();
                }
                else if (sceneID == 6)
                {
                    spriteSchoolSteam.Draw();
                }
            }else if (gameLevelID == 8)
            {
                if (sceneID == 1 && cemeteryGateIsOpen == 1)
                {
                    // The gate without its lock shows only after the gate key has been used in
                    // checkLocation.
                    spriteCemeteryNoLock.Draw();
                }
            }else if (gameLevelID == 12)
            {
                if (sceneID == 6)
                {
                    // Reuses the level 1 ladder sprite at the same position.
                    spriteLadder.Draw();
                }
            }
        }

        //fct for checking to see if an object is clicked
        public void checkClickOnCharacter(Vector2D mouseCoord)
        {
            //scene with girl and bartender -> level 2
            if (gameLevelID == 2)
            {
                //click on the right character from bar

                if (gameSceneID == 1 && mouseCoord.X >= 413 - cGlobals.difResX && mouseCoord.X <= 413 + 85 - cGlobals.difResX
                    && mouseCoord.Y >= 306 && mouseCoord.Y <= 306 + 76)
                {
                    // Clicks are tested against fixed rectangles whose X edges are shifted by
                    // cGlobals.difResX and whose Y edges are not. This one is the bartender, 85
                    // wide and 76 high, from (413 - difResX, 306) to (498 - difResX, 382). The
                    // first click asks for the spray with dialog 8 and moves the quest to 1.
                    if (barQuestCleaningSpray == 0)
                    {
                        cGlobals.myGui.setDialog(8, 4);
                        barQuestCleaningSpray = 1;
                    }
                    else if (barQuestCleaningSpray == 1 && barHasCleaningSpray == 1)
                    {
                        // Handing over the spray takes object 8, clears the held flag, re-enables
                        // and un-finishes scene 5 so it can be played again, and starts the broom
                        // quest at 1.
                        cGlobals.myGui.setDialog(17, 4);
                        removeObjectFromInventory(8);
                        barQuestCleaningSpray = 2;
                        barHasCleaningSpray = 0;
                        myScene[5].isDisabled = 0;
                        myScene[5].isDone = 0;
                        barQuestBroom = 1;
                    }
                    else if (barQuestCleaningSpray == 1 && barHasCleaningSpray == 0)
                    {
                        // The spray is asked for but not held yet, so the request is repeated.
                        cGlobals.myGui.setDialog(16, 4);
                    }
                    else if (barQuestCleaningSpray == 2)
                    {
                        // Reached only after the spray is handed over. The broom state decides
                        // between repeating the request and taking the broom.
                        if (barQuestBroom == 0)
                        {
                            cGlobals.myGui.setDialog(17, 4);
                            barQuestBroom = 1;
                        }
                        else if (barQuestBroom == 1 && barHasBroom == 0)
                        {
                            // The broom is asked for but not held, so dialog 17 is shown again.
                            cGlobals.myGui.setDialog(17, 4);
                        }
                        else if (barHasBroom == 1 && barHasBroom == 1)
                        {
                            barQuestBroom = 2;
                            // Set with the hand-over, so a save made while dialogs 18-20 are up
                            // keeps the chapter's exit open.
                            objLevel2FindBroom = 1;
                            // Clears the held flag and takes object 9 before dialog 18 starts the
                            // chain that ends in dialogs 20 and 21.
                            barHasBroom = 0;
                            removeObjectFromInventory(9);
                            cGlobals.myGui.setDialog(18, 4);
                        }
                    }
                }
            }
            else if (gameLevelID == 3)
            {
                if (gameSceneID == 1)
                {
                    // Guard hit box: 139 wide and 253 high from (429 - difResX, 449), the same
                    // corner as spriteGuard.
                    if (mouseCoord.X >= 429 - cGlobals.difResX && mouseCoord.X <= 429 + 139 - cGlobals.difResX && mouseCoord.Y >= 449 && mouseCoord.Y <= 449 + 253)
                    {
                        // Order matters here. Without the ID, the guard refuses. With the ID held
                        // but not selected, he refuses while the gallery is shut and gives dialog
                        // 23 once it is open. Only selecting "ID Card" opens the gallery.
                        if (museumHasID == 0)
                        {
                            cGlobals.myGui.setDialog(22, 3);
                        }
                        else if (museumHasID == 1 && cGlobals.mouseSelection != "ID Card" && museumGalleryIsOpen == 0)
                        {
                            cGlobals.myGui.setDialog(22, 3);
                        }
                        else if (museumHasID == 1 && museumGalleryIsOpen == 1)
                        {
                            cGlobals.myGui.setDialog(23, 3);
                        }
                        else if (museumHasID == 1 && cGlobals.mouseSelection == "ID Card")
                        {
                             cGlobals.myGui.setDialog(23, 3);
                             // Opening the gallery here is what makes checkLocation allow level 3
                             // location 6.
                             museumGalleryIsOpen = 1;
                        }
                          
                    }
                    //scene in museum with the girl
                } else if (gameSceneID == 6)
                {
                    // Museum girl hit box: 67 wide and 152 high from (674 - difResX, 458), the
                    // same corner as spriteMuseumGirl.
                    if (mouseCoord.X >= 674 - cGlobals.difResX && mouseCoord.X <= 674 + 67 - cGlobals.difResX && mouseCoord.Y >= 458 && mouseCoord.Y <= 458 + 152)
                    {
                        cGlobals.myGui.setDialog(24, 1);
                    }
                }
            }
            else if (gameLevelID == 4)
            {
                if (gameSceneID == 1)
                {
                    //clicking on the flashlight if in the inventory!
                    if (mouseCoord.X >= 0 - cGlobals.difResX && mouseCoord.X <= 0 + 1280 - cGlobals.difResX && mouseCoord.Y >= 0 && mouseCoord.Y <= 0 + 576)
                    {
                        // Any click in the 1280 by 576 area of club scene 1 counts. Without the
                        // flashlight selected, the method returns at once.
                        if (cGlobals.mouseSelection != "Flashlight")
                        {
                            return;
                        }
                        else if (cGlobals.mouseSelection == "Flashlight")
                        {
                            // Using the flashlight takes object 12 and switches straight into
                            // hidden-object scene 2. It sets previousSceneId to 0 and gameSceneID
                            // to 2, calls chooseHO on that scene, sets gameState, and marks the
                            // three GUI regions as not started. clubFlashlightUsed then makes
                            // checkLocation send later visits here to scene 2.
                            cGlobals.myGameFlow.removeObjectFromInventory(12);
                            cGlobals.myGameFlow.previousSceneId = 0;
                            cGlobals.myGameFlow.gameSceneID = 2;
                            cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                            cGlobals.myGameFlow.gameState = "inhoscene";
                            cGlobals.myGui.hoRegion.isStarted = 0;
                            cGlobals.myGui.minigameRegion.isStarted = 0;
                            cGlobals.myGui.artefact.isStarted = 0;
                            clubFlashlightUsed = 1;
                        }
                    }
                }
                //clicking with the ticket in club_entrance
                else if (gameSceneID == 0)
                {
                    // Ticket hit box: 83 wide and 41 high from (623 - difResX, 478) in
                    // club_entrance. Clicking it without the ticket selected does nothing.
                    if (mouseCoord.X >= 623 - cGlobals.difResX && mouseCoord.X <= 623 + 83 - cGlobals.difResX && mouseCoord.Y >= 478 && mouseCoord.Y <= 478 + 41)
                    {
                        if (cGlobals.mouseSelection != "Ticket")
                        {
                            return;
                        }
                        else if (cGlobals.mouseSelection == "Ticket")
                        {
                            // Sets the flag that checkLocation and the entrance overlay read,
                            // takes object 13 and marks the access objective. No dialog opens.
                            clubTicketUsed = 1;
                            cGlobals.myGameFlow.removeObjectFromInventory(13);
                            cGlobals.myGameFlow.objLevel4GainAccess = 1;
                           
                        }

                    }
                }//clicking on the girl in the club_fullscreen_bg
                else if (gameSceneID == 4)
                {
                    // Hit box 125 wide and 142 high from (720 - difResX, 284) in club scene 4.
                    // Each click reopens dialog 36 and marks the manager talk.
                    if (mouseCoord.X >= 720 - cGlobals.difResX && mouseCoord.X <= 720 + 125 - cGlobals.difResX && mouseCoord.Y >= 284 && mouseCoord.Y <= 284 + 142)
                    {

                        cGlobals.myGui.setDialog(36, 1);
                        cGlobals.myGameFlow.objLevel4TalkWithManager = 1;
                    }
                }
            }
            else if (gameLevelID == 6){
                if (gameSceneID == 3)
                {
                    // Hit box 124 wide and 260 high from (378 - difResX, 410) in level 6 scene 3.
                    // Each click reopens dialog 52 and marks the second talk.
                    if (mouseCoord.X >= 378 - cGlobals.difResX && mouseCoord.X <= 378 + 124 - cGlobals.difResX && mouseCoord.Y >= 410 && mouseCoord.Y <= 410 + 260)
                    {

                        cGlobals.myGui.setDialog(52, 1);
                        cGlobals.myGameFlow.objLevel6TalkWithGirl2 = 1;
                    }
                }

            }
        }
        #endregion
    }
}
