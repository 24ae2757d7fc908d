/*
 * Runs the game window. It sets up the Gorgon display and raw-input mouse, loads the five profile
 * slots and the menu, then drives frames and clicks through string states held in
 * cGlobals.myGameFlow.gameState and myMenu.menuState. GorgonIdle clears the screen each frame,
 * runs a pending saved-game load after a one-second pause, and updates and draws the active state.
 * MouseEvent routes left clicks by gameState to four handlers that hit-test hard-coded rectangles,
 * shifted left by cGlobals.difResX in the smaller video mode. New games load on worker threads,
 * and nearly all state sits in static cGlobals members shared with the menu, GUI and scene
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using GorgonLibrary;
using GorgonLibrary.Graphics;
using GorgonLibrary.InputDevices;

namespace HOGEngine
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Becomes 1 after the first full game initialisation. While it is 0, starting or
        /// continuing takes the full path (initNewGame, or loadingAction "loadGame2"), which also
        /// loads fonts and GUI graphics. Once it is 1, the lighter ...WithGraphicsAllready variants
        /// are used instead. The click handlers set it to 1 right after starting the worker thread,
        /// before that thread has finished.
        /// </summary>
        int graphicsAlreadyLoaded = 0;

        /// <summary>
        /// Input plug-in loaded from GorgonInput.DLL and bound to this form in initGorgon; myMouse
        /// is taken from it.
        /// </summary>
        Input myInput;
        /// <summary>
        /// Non-exclusive raw-input mouse. Its MouseDown and MouseMove events feed MouseEvent and
        /// MouseEventMove, and these are the only path by which clicks reach the game logic.
        /// </summary>
        Mouse myMouse;

        /// <summary>
        /// Created along with the form, but its graphics load only in initMenu. menuState selects
        /// which menu screen the click and key handlers act on.
        /// </summary>
        cMainMenu myMenu = new cMainMenu();

        /// <summary>
        /// Reset when Continue schedules a saved-game load. GorgonIdle waits until it passes one
        /// second and only then calls the load, so the menu keeps being drawn for about a second
        /// first.
        /// </summary>
        PreciseTimer loadingPauseTimer;
        /// <summary>
        /// Pending load request read by GorgonIdle. "loadGame2" runs initLoadedGame and "loadGame1"
        /// runs initLoadedGameWithGraphicsAllready. Afterwards it is set to the string "null",
        /// which matches neither value, so each request runs once.
        /// </summary>
        string loadingAction;

        public Form1()
        {
            // Wires the Load, KeyDown and FormClosing handlers declared in the designer file.
            // Gorgon itself is not touched until Form1_Load.
            InitializeComponent();
        }


        /// <summary>
        /// Must run after mySettings.load(), because it reads isFullScreen. It picks 1280x768 when
        /// the driver lists an RGB888 mode of that size at 60 Hz or more, and 1024x768 otherwise.
        /// It then hooks up the mouse, the per-frame callback and the device-reset handler.
        /// </summary>
        private void initGorgon()
        {
            Gorgon.Initialize(false, false);

            // Only the count of matching modes is used below; the mode found is not itself passed
            // to SetMode.
            var videoModes = from m in Gorgon.CurrentDriver.VideoModes
                             where m.Width == 1280 && m.Height == 768 && m.Format == BackBufferFormats.BufferRGB888 && m.RefreshRate >= 60
                             orderby m.RefreshRate descending
                             select m;

            // Within each pair, the two branches differ only in the last SetMode argument. It is
            // false when isFullScreen is 1 and true otherwise, the same sense in which the options
            // screen sets Screen.Windowed.
            if (videoModes.Count() > 0)
            {
                if (cGlobals.mySettings.isFullScreen == 1)
                {
                    Gorgon.SetMode(this, 1280, 768, BackBufferFormats.BufferRGB888, false);
                    // difResX stays 0 at full width, because the hit-test coordinates in this
                    // class are laid out for a 1280-pixel-wide screen.
                    cGlobals.difResX = 0;
                }
                else
                {
                    Gorgon.SetMode(this, 1280, 768, BackBufferFormats.BufferRGB888, true);
                    cGlobals.difResX = 0;
                }

            }
            else
            {
                if (cGlobals.mySettings.isFullScreen == 1)
                {
                    Gorgon.SetMode(this, 1024, 768, BackBufferFormats.BufferRGB888, false);
                    // 128 is 1280 minus 1024. Handlers subtract it from x-coordinates, so in this
                    // mode the options OK box at 770..858 is tested at 642..730.
                    cGlobals.difResX = 128;
                }
                else
                {
                    Gorgon.SetMode(this, 1024, 768, BackBufferFormats.BufferRGB888, true);
                    cGlobals.difResX = 128;
                }

            }

            Gorgon.FrameStatsVisible = false;
            Gorgon.FastResize = false;

            // The plug-in path is built from the process's current directory, not from the
            // executable's location, so the DLL must sit in whatever directory the game is started
            // from.
            myInput = Input.LoadInputPlugIn(Environment.CurrentDirectory + "\\GorgonInput.DLL", "Gorgon.RawInput");
            myInput.Bind(this);

            // Load a mouse.
            myMouse = myInput.Mouse;
            myMouse.Enabled = true;
            // Non-exclusive mode leaves the system cursor in use. The game hides and shows it
            // itself with Cursor.Hide and Cursor.Show when it switches between menu and play.
            myMouse.Exclusive = false;
            // Only button-down and move are subscribed; there is no button-up handler. Dragging is
            // instead handled in MouseEventMove by checking which buttons are held.
            myMouse.MouseDown += MouseEvent;
            myMouse.MouseMove += MouseEventMove;

            // GorgonIdle becomes the per-frame update and render callback once Gorgon.Go is called
            // at the end of Form1_Load.
            Gorgon.Idle += GorgonIdle;
            Gorgon.DeviceReset += GorgonOnDeviceReset;

            // Created here, but its value only matters after a Continue click resets it.
            loadingPauseTimer = new PreciseTimer();
        }


        /// <summary>
        /// Loads menu graphics, then media. It sets menuState to "titlescreen1" after loadProfiles
        /// has run at startup, so it replaces any menuState chosen there.
        /// </summary>
        private void initMenu()
        {
            myMenu.LoadGraphics();

            cGlobals.myGameFlow.gameState = "menu";
            myMenu.menuState = "titlescreen1";


            // The media library must be initialised and every sound loaded before the saved
            // volumes are applied and the menu music starts.
            cGlobals.myMedia.initMediaLibrary();
            cGlobals.myMedia.loadAllSounds();
            cGlobals.myMedia.setVolumeSound(cGlobals.mySettings.volumeSound);
            cGlobals.myMedia.setVolumeMusic(cGlobals.mySettings.volumeMusic);
            cGlobals.myMedia.startMenuMusic();
        }


        /// <summary>
        /// Rebuilds all five profile slots from scratch and reloads them from disk. It is also
        /// called again after a profile is deleted. Profiles and saves live in the game's folder
        /// under the user's ApplicationData.
        /// </summary>
        private void loadProfiles()
        {
            //INITIALIZE PROFILES
            cGlobals.myProfile = new cProfile[5];
            // Fresh objects are made on every call, so any in-memory profile change that was not
            // saved is discarded.
            for (int i = 0; i <= 4; i++)
            {
                cGlobals.myProfile[i] = new cProfile();
                cGlobals.myProfile[i].id = i;
                cGlobals.myProfile[i].name = "";
                cGlobals.myProfile[i].saveGameFileName = "";
                cGlobals.myProfile[i].ach1 = 0;
                cGlobals.myProfile[i].ach2 = 0;
                cGlobals.myProfile[i].ach3 = 0;
                cGlobals.myProfile[i].ach4 = 0;
                cGlobals.myProfile[i].ach5 = 0;
                cGlobals.myProfile[i].ach6 = 0;
                cGlobals.myProfile[i].gameFishend = 0;
                cGlobals.myProfile[i].isUsed = 0;
            }

            cGlobals.numberOfProfiles = 0;
            // Both branches below replace this -1, so once the method finishes currentProfile is a
            // slot from 0 to 4.
            cGlobals.currentProfile = -1;

            //CHECK IF FOLDER EXISTS!
            bool saveGamesFolder = Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure");

            //IF FOLDER EXISTS, LOAD USED PROFILES, ELSE CREATE FOLDER!
            if (saveGamesFolder == true)
            {
                for (int i = 0; i <= 4; i++)
                {
                    // load() is called for every slot, and isUsed tells which slots hold a
                    // profile. Because the loop keeps overwriting currentProfile, the
                    // highest-numbered used slot ends up selected. For example, with slots 0 and 3
                    // used, currentProfile becomes 3 and numberOfProfiles becomes 2.
                    cGlobals.myProfile[i].load();
                    if (cGlobals.myProfile[i].isUsed == 1)
                    {
                        cGlobals.currentProfile = i;
                        cGlobals.numberOfProfiles++;
                    }
                }
                //IF NO PROFILES PRESENT, SELECT THE FIRST SLOT
                if (cGlobals.numberOfProfiles == 0)
                {
                    cGlobals.currentProfile = 0;
                }
            }
            else
            {
                //CREATE FOLDER
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure");
                // A freshly created folder means no profile exists yet, so slot 0 is chosen and
                // the new-profile screen is requested.
                cGlobals.currentProfile = 0;
                myMenu.menuState = "newprofile";
            }
        }





        /// <summary>
        /// Runs on a worker thread started from a menu click. It marks the current profile as
        /// started and unfinished and sets level 1, scene 0. It then builds icons, artefacts and
        /// minigames, loads fonts, GUI graphics, scenes and the game UI, and finally creates the
        /// flow and dialogs. inLoading stays 1 throughout, which makes checkMouseClickInMenu ignore
        /// clicks. gameState remains "menu" until the last steps switch it to "ingame".
        /// </summary>
        private void initNewGame()
        {
            cGlobals.myProfile[cGlobals.currentProfile].gameFishend = 0;
            cGlobals.myProfile[cGlobals.currentProfile].gameStarted = 1;
            cGlobals.myGameFlow.inLoading = 1;
            cGlobals.myGameFlow.gameLevelID = 1;
            cGlobals.myGameFlow.gameSceneID = 0;

            // The object lists are created before their graphics are loaded. Minigames are built
            // for the level ID set just above.
            cGlobals.initIcons(); 
            cGlobals.initArtefacts();
            cGlobals.initMinigames(cGlobals.myGameFlow.gameLevelID);
            cGlobals.loadFonts();
            cGlobals.myGui.loadGraphics();
            cGlobals.loadGraphisForIcons();
            cGlobals.loadGraphicsForArtefacts();
            cGlobals.loadScenes(cGlobals.myGameFlow.gameLevelID);
            
            
            cGlobals.loadGameUI(0);
            cGlobals.loadGraphicsForMinigames();

            cGlobals.myGameFlow.createNewGameFlow();
            cGlobals.myDialog.loadDialogs();
            // Clears any inventory selection left over from an earlier session before play begins.
            cGlobals.mouseSelection = null;
            cGlobals.myGameFlow.inLoading = 0;

            // gameState changes only after inLoading is back to 0 and everything above has loaded,
            // so GorgonIdle starts drawing scene gameSceneID only from this point.
            cGlobals.myGameFlow.gameState = "ingame";
            graphicsAlreadyLoaded = 1;

            cGlobals.myMedia.startLevelMusic("amy");
        }

        /// <summary>
        /// Same sequence as initNewGame, except that it skips loadFonts and myGui.loadGraphics and
        /// relies on them from an earlier full load. It is used when graphicsAlreadyLoaded is 1 and
        /// leaves that field unchanged.
        /// </summary>
        private void initNewGameWithGraphicsAllready()
        {
            cGlobals.myProfile[cGlobals.currentProfile].gameFishend = 0;
            cGlobals.myProfile[cGlobals.currentProfile].gameStarted = 1;
            cGlobals.myGameFlow.inLoading = 1;
            cGlobals.myGameFlow.gameLevelID = 1;
            cGlobals.myGameFlow.gameSceneID = 0;

            cGlobals.initIcons();
            cGlobals.initArtefacts();
            cGlobals.initMinigames(cGlobals.myGameFlow.gameLevelID);
            cGlobals.loadGraphisForIcons();
            cGlobals.loadGraphicsForArtefacts();
            cGlobals.loadScenes(cGlobals.myGameFlow.gameLevelID);
            
            
            cGlobals.loadGameUI(0);
            cGlobals.loadGraphicsForMinigames();

            cGlobals.myGameFlow.createNewGameFlow();
            cGlobals.myDialog.loadDialogs();
            cGlobals.mouseSelection = null;
            cGlobals.myGameFlow.inLoading = 0;

            cGlobals.myGameFlow.gameState = "ingame";

            cGlobals.myMedia.startLevelMusic("amy");
        }


        /// <summary>
        /// Continues a saved game. GorgonIdle calls it directly inside a frame, not on a thread, so
        /// no frame is drawn until it returns. Whatever gameState mySaveGame.load() leaves is
        /// stashed, held at "menu" while graphics load, and put back at the end. Level music is
        /// then chosen from gameLevelID.
        /// </summary>
        private void initLoadedGame()
        {
            cGlobals.myGameFlow.inLoading = 1;
            // The save must be read before any graphics load, because the scene and level data
            // below depend on the loaded flow.
            cGlobals.mySaveGame.load();

            string tempGameState = cGlobals.myGameFlow.gameState; //reset game state after preinit...
            cGlobals.myGameFlow.inLoading = 1;
            cGlobals.myGameFlow.gameState = "menu";
            cGlobals.loadFonts();
            cGlobals.myGui.loadGraphics();
            cGlobals.loadGraphisForIcons();
            cGlobals.loadGraphicsForArtefacts();
            cGlobals.loadGraphicsForScenes();
            
            
            cGlobals.loadGameUI(5);
            cGlobals.loadGraphicsForMinigames();

            cGlobals.myGameFlow.createGameFlow();     
            cGlobals.myDialog.loadDialogs();
            cGlobals.mouseSelection = null;
            cGlobals.myGameFlow.inLoading = 0;


            cGlobals.myGameFlow.gameState = tempGameState;
            graphicsAlreadyLoaded = 1;

            // Maps level IDs to music tracks. Levels 1 and 12 share a track, as do 6 and 10, and 7
            // and 11. Any other ID starts no level music.
            if (cGlobals.myGameFlow.gameLevelID == 1)
            {
                cGlobals.myMedia.startLevelMusic("amy");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 2)
            {
                cGlobals.myMedia.startLevelMusic("bar");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 3)
            {
                cGlobals.myMedia.startLevelMusic("museum");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 4)
            {
                cGlobals.myMedia.startLevelMusic("club");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 5)
            {
                cGlobals.myMedia.startLevelMusic("morgue");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 6)
            {
                cGlobals.myMedia.startLevelMusic("hs");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 7)
            {
                cGlobals.myMedia.startLevelMusic("police");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 8)
            {
                cGlobals.myMedia.startLevelMusic("cemetery");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 9)
            {
                cGlobals.myMedia.startLevelMusic("park");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 10)
            {
                cGlobals.myMedia.startLevelMusic("hs");
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 11)
            {
                cGlobals.myMedia.startLevelMusic("police");
            }
            else
                if (cGlobals.myGameFlow.gameLevelID == 12)
                {
                    cGlobals.myMedia.startLevelMusic("amy");
                }

        }

        /// <summary>
        /// Lighter variant used when graphicsAlreadyLoaded is 1. It is identical to initLoadedGame
        /// except that loadFonts is skipped; the GUI graphics are still reloaded. The
        /// level-to-music mapping below matches initLoadedGame.
        /// </summary>
        private void initLoadedGameWithGraphicsAllready()
        {
            cGlobals.myGameFlow.inLoading = 1;
            cGlobals.mySaveGame.load();

            string tempGameState = cGlobals.myGameFlow.gameState; //reset game state after preinit...
            cGlobals.myGameFlow.inLoading = 1;
            cGlobals.myGameFlow.gameState = "menu";

            cGlobals.myGui.loadGraphics();
            cGlobals.loadGraphisForIcons();
            cGlobals.loadGraphicsForArtefacts();
            cGlobals.loadGraphicsForScenes();
            
            
            cGlobals.loadGameUI(5);
            cGlobals.loadGraphicsForMinigames();

            cGlobals.myGameFlow.createGameFlow();
            cGlobals.myDialog.loadDialogs();
            cGlobals.mouseSelection = null;
            cGlobals.myGameFlow.inLoading = 0;


            cGlobals.myGameFlow.gameState = tempGameState;

            if (cGlobals.myGameFlow.gameLevelID == 1)
            {
                cGlobals.myMedia.startLevelMusic("amy");
            }
            else
                if (cGlobals.myGameFlow.gameLevelID == 2)
                {
                    cGlobals.myMedia.startLevelMusic("bar");
                }
                else
                    if (cGlobals.myGameFlow.gameLevelID == 3)
                    {
                        cGlobals.myMedia.startLevelMusic("museum");
                    }
                    else
                        if (cGlobals.myGameFlow.gameLevelID == 4)
                        {
                            cGlobals.myMedia.startLevelMusic("club");
                        }
                        else
                            if (cGlobals.myGameFlow.gameLevelID == 5)
                            {
                                cGlobals.myMedia.startLevelMusic("morgue");
                            }
                            else
                                if (cGlobals.myGameFlow.gameLevelID == 6)
                                {
                                    cGlobals.myMedia.startLevelMusic("hs");
                                }
                                else
                                    if (cGlobals.myGameFlow.gameLevelID == 7)
                                    {
                                        cGlobals.myMedia.startLevelMusic("police");
                                    }
                                    else
                                        if (cGlobals.myGameFlow.gameLevelID == 8)
                                        {
                                            cGlobals.myMedia.startLevelMusic("cemetery");
                                        }
                                        else
                                            if (cGlobals.myGameFlow.gameLevelID == 9)
                                            {
                                                cGlobals.myMedia.startLevelMusic("park");
                                            }
                                            else
                                                if (cGlobals.myGameFlow.gameLevelID == 10)
                                                {
                                                    cGlobals.myMedia.startLevelMusic("hs");
                                                }
                                                else
                                                    if (cGlobals.myGameFlow.gameLevelID == 11)
                                                    {
                                                        cGlobals.myMedia.startLevelMusic("police");
                                                    }
                                                    else
                                                        if (cGlobals.myGameFlow.gameLevelID == 12)
                                                        {
                                                            cGlobals.myMedia.startLevelMusic("amy");
                                                        }

        }


        /// <summary>
        /// Subscribed to Gorgon.DeviceReset in initGorgon. Its body is empty, so no resources are
        /// reloaded here after a device reset.
        /// </summary>
        private void GorgonOnDeviceReset(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Per-frame callback. A pending saved-game load runs first; then the screen is cleared to
        /// black, music is checked, and the current gameState is updated and drawn. While loading,
        /// the three play states skip drawing and leave only the black screen, but "menu" keeps
        /// drawing the menu.
        /// </summary>
        private void GorgonIdle(object sender, FrameEventArgs e)
        {
            if (cGlobals.myGameFlow.inLoading == 1)
            {
                // Both branches wait until loadingPauseTimer shows more than one second since
                // Continue. The load then runs inside this frame, and resetting loadingAction to
                // "null" stops it from running again on later frames.
                if (loadingAction == "loadGame1")
                {
                    if (loadingPauseTimer.Seconds > 1.0)
                    {
                        initLoadedGameWithGraphicsAllready();
                        loadingAction = "null";
                    }


                }
                if (loadingAction == "loadGame2")
                {
                    if (loadingPauseTimer.Seconds > 1.0)
                    {
                        initLoadedGame();
                        loadingAction = "null";
                    }


                }
            }



            Gorgon.Screen.Clear(System.Drawing.Color.Black);


            cGlobals.myMedia.checkMusic();


            // A gameState value not listed here draws nothing beyond the black clear.
            switch (cGlobals.myGameFlow.gameState)
            {
                case "menu":
                    myMenu.Update();
                    myMenu.Render();
                    break;

                case "ingame":
                    // In "ingame" the scene is only rendered. The hidden-object and minigame
                    // states also call the scene's update with the GUI click effect before
                    // rendering it.
                    if (cGlobals.myGameFlow.inLoading != 1)
                    {
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].render();
                        cGlobals.myGui.update();
                        cGlobals.myGui.render();
                    }
                    break;

                case "inhoscene":
                    if (cGlobals.myGameFlow.inLoading != 1)
                    {
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].update(cGlobals.myGui.fxClick);
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].render();
                        cGlobals.myGui.update();
                        cGlobals.myGui.render();
                    }
                    break;

                case "inminigame":
                    if (cGlobals.myGameFlow.inLoading != 1)
                    {
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].update(cGlobals.myGui.fxClick);
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].render();
                        cGlobals.myGui.update();
                        cGlobals.myGui.render();
                    }
                    break;
            }



        }


        /// <summary>
        /// Saves the save game and the current profile only when the window closes during one of
        /// the three play states; closing from the menu saves nothing here. forceExit is set before
        /// Gorgon is shut down.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((cGlobals.myGameFlow.gameState == "ingame") || (cGlobals.myGameFlow.gameState == "inhoscene") || (cGlobals.myGameFlow.gameState == "inminigame"))
            {
                cGlobals.mySaveGame.save();
                cGlobals.myProfile[cGlobals.currentProfile].save();
            }
            cGlobals.forceExit = true;
            Gorgon.Terminate();
        }


        /// <summary>
        /// The keyboard is used only to type a profile name while the newprofile screen is shown,
        /// whatever gameState is. Return confirms, Escape cancels when another profile exists,
        /// Space and Backspace edit, and unmodified letter keys append.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (myMenu.menuState == "newprofile")
            {
                if (e.KeyCode == Keys.Return)
                {
                    // An empty name is ignored. A name already held by a used profile (exact,
                    // case-sensitive match) is rejected by clearing the typed text, and the screen
                    // stays open.
                    if (myMenu.profileNameNow != "")
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            if ((cGlobals.myProfile[i].isUsed == 1) && (cGlobals.myProfile[i].name == myMenu.profileNameNow))
                            {
                                //already used, cannot create profile
                                myMenu.profileNameNow = "";
                                return;
                            }
                        }
                        // The name doubles as the save file name, so this profile's save becomes
                        // <name>.SAVE in the profile folder. currentProfile must already point at
                        // a free slot, chosen either by loadProfiles or by the main menu's
                        // new-profile region.
                        cGlobals.myProfile[cGlobals.currentProfile].name = myMenu.profileNameNow;
                        cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName = myMenu.profileNameNow;
                        cGlobals.myProfile[cGlobals.currentProfile].isUsed = 1;
                        cGlobals.myProfile[cGlobals.currentProfile].save();
                        // numberOfProfiles is kept in step here; the main menu's new-profile
                        // region checks it against 5.
                        cGlobals.numberOfProfiles++;
                        myMenu.profileNameNow = "";
                        myMenu.menuState = "mainmenu";
                    }
                }
                else
                {
                    // Escape works only when some profile exists to return to. The loop leaves the
                    // highest-numbered used slot selected, which is not necessarily the one that
                    // was active before this screen opened.
                    if ((e.KeyCode == Keys.Escape) && (cGlobals.numberOfProfiles > 0))
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            if (cGlobals.myProfile[i].isUsed == 1)
                            {
                                cGlobals.currentProfile = i;
                            }
                        }
                        myMenu.profileNameNow = "";
                        myMenu.menuState = "mainmenu";
                    }
                }
                // Space and Backspace are handled before the letter filter below. That filter then
                // returns for them, because their key values fall outside 65..90.
                if (e.KeyCode == Keys.Space)
                {
                    myMenu.profileNameNow = myMenu.profileNameNow + " ";
                }
                if ((e.KeyCode == Keys.Back) && (myMenu.profileNameNow.Length > 0))
                {
                    myMenu.profileNameNow = (myMenu.profileNameNow.Remove(myMenu.profileNameNow.Length - 1));
                }

                // Keys.A is 65 and Keys.Z is 90, so only letter keys pass. Digits, punctuation,
                // Return, Escape and every other key stop here.
                if ((e.KeyValue < 65) || (e.KeyValue > 90))
                {
                    return;
                }
                // Letters typed with Shift, Alt or Control are dropped, so typed names are made of
                // uppercase letter names and spaces.
                if ((e.Shift == true) || (e.Alt == true) || (e.Control == true))
                {
                    return;
                }

                // With no modifiers, KeyData is just the key, and string concatenation appends its
                // name; pressing K adds "K". The result is capped at 12 characters by trimming the
                // letter just added. A 12-character name plus K reaches 13 and is cut back to 12.
                myMenu.profileNameNow = myMenu.profileNameNow + e.KeyData;
                if (myMenu.profileNameNow.Length > 12)
                {
                    myMenu.profileNameNow = (myMenu.profileNameNow.Remove(myMenu.profileNameNow.Length - 1));
                }
                return;
            }
        }


        /// <summary>
        /// Startup order matters. Settings load before initGorgon reads isFullScreen, Gorgon and
        /// input are set up before profiles and menu graphics load, and Gorgon.Go comes last to
        /// start the frame loop that calls GorgonIdle.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Show();
            this.Activate(); //Needed to give focus to the first form. To prevent mouse input from registering outside of window,
            //since I use myMouse.Exclusive = false;


            Graphics g = this.CreateGraphics();
            // dpiRatio is 96 divided by the horizontal DPI: 1.0 at 96 DPI and 0.8 at 120 DPI. The
            // Graphics object is disposed as soon as both values are read.
            cGlobals.dpiX = g.DpiX;
            cGlobals.dpiY = g.DpiY;
            g.Dispose();
            cGlobals.dpiRatio = 96.0f / cGlobals.dpiX;

            cGlobals.mySettings.load();
            initGorgon();
            loadProfiles();
            initMenu();
            
            Gorgon.Go();
        }


        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {

        }


        /// <summary>
        /// Handles a left click on the menu and ignores clicks while anything is loading. Each
        /// screen is a separate if block rather than an else chain, so a block that changes
        /// menuState lets later blocks test the same click against the new screen's buttons. The
        /// fixed main-menu regions for profile change, new profile and achievements use raw
        /// coordinates, while the fixed rectangles of the other screens subtract difResX.
        /// </summary>
        private void checkMouseClickInMenu()
        {
            if (cGlobals.myGameFlow.inLoading == 1)
            {
                return;
            }

            if (myMenu.menuState == "mainmenu")
            {
                // Continue button. Nothing happens without a selected profile. A profile whose
                // game was never started returns before even the click sound plays.
                if ((cGlobals.mX >= myMenu.posButtonContinue.X) && (cGlobals.mX <= myMenu.posButtonContinue.X + myMenu.dimButtonContinue.X) && (cGlobals.mY >= myMenu.posButtonContinue.Y) && (cGlobals.mY <= myMenu.posButtonContinue.Y + myMenu.dimButtonContinue.Y))
                {
                    if (cGlobals.currentProfile != -1)
                    {
                        //with lots of pre-inits we created a lagging thing.. solved by threads

                        if (cGlobals.myProfile[cGlobals.currentProfile].gameStarted == 0)
                        {
                            return;
                        }

                        // A finished game is not continued. Continue starts a fresh game instead,
                        // on a worker thread, and returns without the click sound.
                        if (cGlobals.myProfile[cGlobals.currentProfile].gameFishend == 1)
                        {
                                Cursor.Hide();

                                cGlobals.myMedia.stopMenuMusic();
                                if (graphicsAlreadyLoaded == 0)
                                {
                                    Thread newGame = new Thread(() => initNewGame());
                                    newGame.Start();
                                    graphicsAlreadyLoaded = 1;
                                }
                                else
                                {
                                    Thread newGame = new Thread(() => initNewGameWithGraphicsAllready());
                                    newGame.Start();
                                }

                                return;
                        }



                        bool fileFound;
                        // The save lives in the profile folder as <saveGameFileName>.SAVE. Whether
                        // it exists decides between loading it and starting a new game.
                        fileFound = File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\" + cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName + ".SAVE");
                        if (fileFound == true)
                        {
                            Cursor.Hide();

                            cGlobals.myMedia.stopMenuMusic();
                            // The load is not started here but deferred. loadingAction and the
                            // timer are set and inLoading is raised, and GorgonIdle runs the load
                            // about a second later. Meanwhile inLoading also blocks further menu
                            // clicks.
                            if (graphicsAlreadyLoaded == 0)
                            {
                                loadingAction = "loadGame2";
                                loadingPauseTimer.Reset();
                                cGlobals.myGameFlow.inLoading = 1;
                            }
                            else
                            {
                                loadingAction = "loadGame1";
                                loadingPauseTimer.Reset();
                                cGlobals.myGameFlow.inLoading = 1;
                            }

                        }
                        else
                        {
                            // With no save file, Continue starts a new game in the same way as the
                            // New button does when no save exists.
                            Cursor.Hide();

                            cGlobals.myMedia.stopMenuMusic();
                            if (graphicsAlreadyLoaded == 0)
                            {
                                Thread newGame = new Thread(() => initNewGame());
                                newGame.Start();
                                graphicsAlreadyLoaded = 1;
                            }
                            else
                            {
                                Thread newGame = new Thread(() => initNewGameWithGraphicsAllready());
                                newGame.Start();
                            }
                        }



                    }
                    // Reached on every Continue path except the two early returns, including when
                    // no profile is selected.
                    cGlobals.myMedia.playSound("click");
                }
                // New game button. If the profile already has a save, the newgameconfirm screen
                // opens instead of starting straight away.
                if ((cGlobals.mX >= myMenu.posButtonNew.X) && (cGlobals.mX <= myMenu.posButtonNew.X + myMenu.dimButtonNew.X) && (cGlobals.mY >= myMenu.posButtonNew.Y) && (cGlobals.mY <= myMenu.posButtonNew.Y + myMenu.dimButtonNew.Y))
                {
                    if ((cGlobals.currentProfile != -1) && (cGlobals.myGameFlow.inLoading == 0))
                    {
                        bool fileFound;
                        fileFound = File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\" + cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName + ".SAVE");
                        if (fileFound == true)
                        {
                            myMenu.menuState = "newgameconfirm";
                        }
                        else
                        {
                            //go to new game
                            Cursor.Hide();

                            cGlobals.myMedia.stopMenuMusic();
                            if (graphicsAlreadyLoaded == 0)
                            {
                                Thread newGame = new Thread(() => initNewGame());
                                newGame.Start();
                                graphicsAlreadyLoaded = 1;
                            }
                            else
                            {
                                Thread newGame = new Thread(() => initNewGameWithGraphicsAllready());
                                newGame.Start();
                            }
                        }
                        
                    }
                    cGlobals.myMedia.playSound("click");
                }
                if ((cGlobals.mX >= myMenu.posButtonOptions.X) && (cGlobals.mX <= myMenu.posButtonOptions.X + myMenu.dimButtonOptions.X) && (cGlobals.mY >= myMenu.posButtonOptions.Y) && (cGlobals.mY <= myMenu.posButtonOptions.Y + myMenu.dimButtonOptions.Y))
                {
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "options";
                }
                if ((cGlobals.mX >= myMenu.posButtonCredits.X) && (cGlobals.mX <= myMenu.posButtonCredits.X + myMenu.dimButtonCredits.X) && (cGlobals.mY >= myMenu.posButtonCredits.Y) && (cGlobals.mY <= myMenu.posButtonCredits.Y + myMenu.dimButtonCredits.Y))
                {
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "credits";
                }
                if ((cGlobals.mX >= myMenu.posButtonQuit.X) && (cGlobals.mX <= myMenu.posButtonQuit.X + myMenu.dimButtonQuit.X) && (cGlobals.mY >= myMenu.posButtonQuit.Y) && (cGlobals.mY <= myMenu.posButtonQuit.Y + myMenu.dimButtonQuit.Y))
                {
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "quit";
                }
                //prof change
                if ((cGlobals.mX >= 128) && (cGlobals.mX <= 368) && (cGlobals.mY >= 630) && (cGlobals.mY <= 696))
                {
                    // This region and the two below use fixed coordinates with no difResX shift.
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "chooseprofile";
                }
                //new profile
                if ((cGlobals.mX >= 419) && (cGlobals.mX <= 544) && (cGlobals.mY >= 678) && (cGlobals.mY <= 752) && (cGlobals.numberOfProfiles < 5))
                {
                     // This region is active only with fewer than five profiles, so a free slot is
                     // expected. currentProfile points at that slot before the name is typed, and
                     // the profile is saved there on OK or Return.
                     for (int i = 0; i < 5; i++)
                    {
                        if (cGlobals.myProfile[i].isUsed == 0)
                        {
                            cGlobals.currentProfile = i;
                            break;
                        }
                    }
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "newprofile";
                }
                //ach
                if ((cGlobals.mX >= 134) && (cGlobals.mX <= 360) && (cGlobals.mY >= 711) && (cGlobals.mY <= 752))
                {
                    cGlobals.myMedia.playSound("click");
                    myMenu.menuState = "ach";
                }
            }

            // Options screen. A slider click sets the level from how far right of the slider's
            // start the cursor is, at 22 pixels per step, so 66 pixels in gives 3. The region is
            // 231 pixels wide, which would give 10 at its far right, so the value is clamped to 9.
            // MouseEventMove also calls this while the button is held, which lets the sliders
            // follow a drag.
            if (myMenu.menuState == "options")
            {
                if ((cGlobals.mX >= 534 - cGlobals.difResX) && (cGlobals.mX <= 765 - cGlobals.difResX) && (cGlobals.mY >= 383) && (cGlobals.mY <= 404))
                {
                    //volume sound
                    cGlobals.mySettings.volumeSound = (cGlobals.mX - (534 - cGlobals.difResX)) / 22;
                    if (cGlobals.mySettings.volumeSound > 9)
                    {
                        cGlobals.mySettings.volumeSound = 9;
                    }
                    cGlobals.myMedia.setVolumeSound(cGlobals.mySettings.volumeSound);
                }
                if ((cGlobals.mX >= 534 - cGlobals.difResX) && (cGlobals.mX <= 765 - cGlobals.difResX) && (cGlobals.mY >= 443) && (cGlobals.mY <= 464))
                {
                    //volume music
                    cGlobals.mySettings.volumeMusic = (cGlobals.mX - (534 - cGlobals.difResX)) / 22;
                    if (cGlobals.mySettings.volumeMusic > 9)
                    {
                        cGlobals.mySettings.volumeMusic = 9;
                    }
                    cGlobals.myMedia.setVolumeMusic(cGlobals.mySettings.volumeMusic);
                }
                // The fullscreen toggle flips isFullScreen between 0 and 1 and applies it at once
                // through Screen.Windowed. The setting is written to disk only when the OK box is
                // clicked.
                if ((cGlobals.mX >= 589 - cGlobals.difResX) && (cGlobals.mX <= 619 - cGlobals.difResX) && (cGlobals.mY >= 496) && (cGlobals.mY <= 524))
                {
                    //full screen mode
                    if (cGlobals.mySettings.isFullScreen == 0)
                        cGlobals.mySettings.isFullScreen = 1;
                    else
                        if (cGlobals.mySettings.isFullScreen == 1)
                        {
                            cGlobals.mySettings.isFullScreen = 0;
                        }
                    if (cGlobals.mySettings.isFullScreen == 1)
                    {
                        Gorgon.Screen.Windowed = false;
                    }
                    else
                    {
                        Gorgon.Screen.Windowed = true;
                    }
                }
                // The OK box saves the volume and fullscreen settings and returns to the main
                // menu.
                if ((cGlobals.mX >= 770 - cGlobals.difResX) && (cGlobals.mX <= 858 - cGlobals.difResX) && (cGlobals.mY >= 499) && (cGlobals.mY <= 562))
                {
                    //ok box
                    cGlobals.mySettings.save();
                    myMenu.menuState = "mainmenu";
                }
            }

            // Delete confirmation. profileSelectedFromTheList is 1-based, so row 3 means slot 2.
            if (myMenu.menuState == "deleteprofile")
            {
                if ((cGlobals.mX >= 446 - cGlobals.difResX) && (cGlobals.mX <= 562 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //cancel button
                    myMenu.menuState = "chooseprofile";
                    return;
                }
                if ((cGlobals.mX >= 619 - cGlobals.difResX) && (cGlobals.mX <= 735 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //ok button
                    cGlobals.myProfile[myMenu.profileSelectedFromTheList - 1].isUsed = 0;
                    // Deletes the slot's profileN.xml file, with N taken from the slot's id, and
                    // then its .SAVE file.
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\profile" + cGlobals.myProfile[myMenu.profileSelectedFromTheList - 1].id + ".xml")  ;
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\" + cGlobals.myProfile[myMenu.profileSelectedFromTheList - 1].saveGameFileName + ".SAVE");
                    myMenu.profileSelectedFromTheList = -1;
                    // loadProfiles rebuilds every slot from disk, which also recounts the profiles
                    // and reselects currentProfile. When no profile is left, the new-profile
                    // screen opens.
                    loadProfiles();
                    if (cGlobals.numberOfProfiles != 0)
                    {
                        myMenu.menuState = "chooseprofile";
                    }
                    else
                    {
                        myMenu.menuState = "newprofile";
                    }
                }
            }

            // Profile chooser. Unlike the main menu, this is an else-if chain, so one click hits
            // at most one region. OK and Delete both need a selected row whose slot is in use.
            if (myMenu.menuState == "chooseprofile")
            {
                if ((cGlobals.mX >= 770 - cGlobals.difResX) && (cGlobals.mX <= 853 - cGlobals.difResX) && (cGlobals.mY >= 526) && (cGlobals.mY <= 589))
                {
                    //ok button
                    if ((myMenu.profileSelectedFromTheList != -1) && (cGlobals.myProfile[myMenu.profileSelectedFromTheList-1].isUsed == 1))
                    {
                        // The slot's id becomes the active profile; ids equal slot indexes because
                        // loadProfiles sets id = i.
                        cGlobals.currentProfile = cGlobals.myProfile[myMenu.profileSelectedFromTheList - 1].id;
                        myMenu.menuState = "mainmenu";
                    }
                }
                else
                    if ((cGlobals.mX >= 392 - cGlobals.difResX) && (cGlobals.mX <= 509 - cGlobals.difResX) && (cGlobals.mY >= 526) && (cGlobals.mY <= 589))
                    {
                        //cancel button
                        myMenu.profileSelectedFromTheList = -1;
                        myMenu.menuState = "mainmenu";
                    }
                    else
                        if ((cGlobals.mX >= 565 - cGlobals.difResX) && (cGlobals.mX <= 681 - cGlobals.difResX) && (cGlobals.mY >= 526) && (cGlobals.mY <= 589))
                        {
                            //delete button
                            if ((myMenu.profileSelectedFromTheList != -1) && (cGlobals.myProfile[myMenu.profileSelectedFromTheList - 1].isUsed == 1))
                            {
                                myMenu.menuState = "deleteprofile";
                            }
                        }
                        else

                            if ((cGlobals.mX >= 468 - cGlobals.difResX) && (cGlobals.mX <= 715 - cGlobals.difResX) && (cGlobals.mY >= 326) && (cGlobals.mY <= 357))
                            {
                                // First of five name rows. Each row sets
                                // profileSelectedFromTheList to its 1-based row number, but only
                                // when that slot is in use, so empty rows cannot be selected.
                                if (cGlobals.myProfile[0].isUsed == 1)
                                {
                                    myMenu.profileSelectedFromTheList = 1;
                                }
                            }
                            else
                                if ((cGlobals.mX >= 468 - cGlobals.difResX) && (cGlobals.mX <= 715 - cGlobals.difResX) && (cGlobals.mY >= 365) && (cGlobals.mY <= 396))
                                {
                                    if (cGlobals.myProfile[1].isUsed == 1)
                                    {
                                        myMenu.profileSelectedFromTheList = 2;
                                    }
                                }
                                else
                                    if ((cGlobals.mX >= 468 - cGlobals.difResX) && (cGlobals.mX <= 715 - cGlobals.difResX) && (cGlobals.mY >= 405) && (cGlobals.mY <= 434))
                                    {
                                        if (cGlobals.myProfile[2].isUsed == 1)
                                        {
                                            myMenu.profileSelectedFromTheList = 3;
                                        }
                                    }
                                    else
                                        if ((cGlobals.mX >= 468 - cGlobals.difResX) && (cGlobals.mX <= 715 - cGlobals.difResX) && (cGlobals.mY >= 442) && (cGlobals.mY <= 472))
                                        {
                                            if (cGlobals.myProfile[3].isUsed == 1)
                                            {
                                                myMenu.profileSelectedFromTheList = 4;
                                            }
                                        }
                                        else
                                            if ((cGlobals.mX >= 468 - cGlobals.difResX) && (cGlobals.mX <= 715 - cGlobals.difResX) && (cGlobals.mY >= 482) && (cGlobals.mY <= 511))
                                            {
                                                if (cGlobals.myProfile[4].isUsed == 1)
                                                {
                                                    myMenu.profileSelectedFromTheList = 5;
                                                }
                                            }


            }


            //new profile
            if (myMenu.menuState == "newprofile")
            {
                // Mouse equivalent of Return and Escape in Form1_KeyDown. OK validates and saves
                // the typed name in the same way. Cancel needs an existing profile and selects the
                // highest-numbered used slot.
                if ((cGlobals.mX >= 770 - cGlobals.difResX) && (cGlobals.mX <= 858 - cGlobals.difResX) && (cGlobals.mY >= 499) && (cGlobals.mY <= 562))
                {
                    //ok box
                    if (myMenu.profileNameNow != "")
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            if ((cGlobals.myProfile[i].isUsed == 1) && (cGlobals.myProfile[i].name == myMenu.profileNameNow))
                            {
                                //already used, cannot create profile
                                myMenu.profileNameNow = "";
                                return;
                            }
                        }
                        cGlobals.myProfile[cGlobals.currentProfile].name = myMenu.profileNameNow;
                        cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName = myMenu.profileNameNow;
                        cGlobals.myProfile[cGlobals.currentProfile].isUsed = 1;
                        cGlobals.myProfile[cGlobals.currentProfile].save();
                        cGlobals.numberOfProfiles++;
                        myMenu.profileNameNow = "";
                        myMenu.menuState = "mainmenu";
                    }
                }
                else
                {
                    if ((cGlobals.mX >= 397 - cGlobals.difResX) && (cGlobals.mX <= 512 - cGlobals.difResX) && (cGlobals.mY >= 499) && (cGlobals.mY <= 562) && (cGlobals.numberOfProfiles > 0))
                    {
                        //cancel box
                        for (int i = 0; i < 5; i++)
                        {
                            if (cGlobals.myProfile[i].isUsed == 1)
                            {
                                cGlobals.currentProfile = i;
                            }
                        }
                        myMenu.profileNameNow = "";
                        myMenu.menuState = "mainmenu";
                    }
                }

            }

            if (myMenu.menuState == "credits")
            {
                if ((cGlobals.mX >= 618 - cGlobals.difResX) && (cGlobals.mX <= 735 - cGlobals.difResX) && (cGlobals.mY >= 591) && (cGlobals.mY <= 650))
                {
                    //ok button
                    myMenu.menuState = "mainmenu";
                }

            }
            if (myMenu.menuState == "quit")
            {
                if ((cGlobals.mX >= 446 - cGlobals.difResX) && (cGlobals.mX <= 562 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //cancel button
                    myMenu.menuState = "mainmenu";
                }
                else
                    if ((cGlobals.mX >= 619 - cGlobals.difResX) && (cGlobals.mX <= 735 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //ok button
                    cGlobals.myMedia.stopMenuMusic();
                    // Close raises FormClosing. gameState is "menu" here, so nothing is saved
                    // before Gorgon terminates.
                    Close();
                }
            }
            if (myMenu.menuState == "newgameconfirm")
            {
                if ((cGlobals.mX >= 446 - cGlobals.difResX) && (cGlobals.mX <= 562 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //cancel button
                    myMenu.menuState = "mainmenu";
                }
                else
                    if ((cGlobals.mX >= 619 - cGlobals.difResX) && (cGlobals.mX <= 735 - cGlobals.difResX) && (cGlobals.mY >= 489) && (cGlobals.mY <= 547))
                {
                    //ok button

                        Cursor.Hide();
                        // A confirmed new game starts the same way as New does without a save, and
                        // the menu is set back to its main screen.
                        myMenu.menuState = "mainmenu";

                         cGlobals.myMedia.stopMenuMusic();
                         if (graphicsAlreadyLoaded == 0)
                         {
                             Thread newGame = new Thread(() => initNewGame());
                             newGame.Start();
                             graphicsAlreadyLoaded = 1;
                         }
                         else
                         {
                             Thread newGame = new Thread(() => initNewGameWithGraphicsAllready());
                             newGame.Start();
                         }


                }
            }
            if (myMenu.menuState == "ach")
            {
                if ((cGlobals.mX >= 903 - cGlobals.difResX) && (cGlobals.mX <= 994 - cGlobals.difResX) && (cGlobals.mY >= 508) && (cGlobals.mY <= 568))
                {
                    //ok button
                    myMenu.menuState = "mainmenu";
                }
            }
        }

        /// <summary>
        /// Handles a left click in the "ingame" state. Checks run in priority order, and most
        /// return on their first match: loading, scripted story steps, an open dialog, the
        /// tutorial, the objectives overlay and message boxes. Then come inventory slots, the
        /// in-game menu, buttons, characters, scene hotspots, message hotspots and artefacts. A
        /// click that reaches the end clears mouseSelection.
        /// </summary>
        private void checkMouseClickInGame()
        {
            if (cGlobals.myGameFlow.inLoading == 1)
            {
                return;
            }

            // Story steps 1 to 6 show dialogs 85 to 90 in turn. With no dialog open, a click shows
            // the step's dialog. The next click, while inDialog is 1, closes it and advances, so
            // step 6 ends with inStory 0. For example, at step 2 a click shows dialog 86 and the
            // following click moves to step 3.
            if (cGlobals.myGameFlow.inStory == 1)
            {
                if(cGlobals.myGameFlow.inDialog==0)
                {
                    cGlobals.myGui.setDialog(85, 1);
                    return;
                }
                else 
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 2;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 2)
            {
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGui.setDialog(86, 1);
                    return;
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 3;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 3)
            {
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGui.setDialog(87, 1);
                    return;
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 4;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 4)
            {
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGui.setDialog(88, 1);
                    return;
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 5;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 5)
            {
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGui.setDialog(89, 1);
                    return;
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 6;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 6)
            {
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGui.setDialog(90, 1);
                    return;
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        cGlobals.myGameFlow.inDialog = 0;
                        cGlobals.myGameFlow.inStory = 0;
                        return;
                    }
            }
            else if (cGlobals.myGameFlow.inStory == 9)
            {
                // Steps 9 to 13 are entered from the Found message at level 12, scene 10. Clicks
                // advance 9 to 10 to 11. The click at 11 opens dialog 82 and moves to 12. Once
                // that dialog is closed, the next click moves to 13.
                cGlobals.myGameFlow.inStory = 10;
                return;
            }
            else if (cGlobals.myGameFlow.inStory == 10)
            {
                cGlobals.myGameFlow.inStory = 11;
                return;
            }
            else if (cGlobals.myGameFlow.inStory == 11)
            {
                cGlobals.myGameFlow.inStory = 12;
                cGlobals.myGui.setDialog(82, 1);
                return;
            }
            else if (cGlobals.myGameFlow.inStory == 12)
            {
                // While dialog 82 is still open, inDialog is not 0, so the click falls through to
                // nextDialog below.
                if (cGlobals.myGameFlow.inDialog == 0)
                {
                    cGlobals.myGameFlow.inStory = 13;
                    return;
                }
            }
            else
                if (cGlobals.myGameFlow.inStory == 13)
                {

                    // Final step. Grants achievements 4 and 5, and 6 only if the minigame skip
                    // button was never used. It marks the game finished so that Continue will
                    // start a new one, saves, returns to the menu with menu music and the cursor
                    // shown, and unloads every scene.
                    cGlobals.myProfile[cGlobals.currentProfile].ach4 = 1;
                    cGlobals.myProfile[cGlobals.currentProfile].ach5 = 1; 
                    if (cGlobals.myGameFlow.skipButtonUsed == 0)
                    {
                        cGlobals.myProfile[cGlobals.currentProfile].ach6 = 1; 
                    }
                    cGlobals.myProfile[cGlobals.currentProfile].gameFishend = 1;
                    cGlobals.mySaveGame.save();
                    cGlobals.myProfile[cGlobals.currentProfile].save();

                    cGlobals.myGameFlow.inGameMenu = 0;
                    cGlobals.myGameFlow.gameState = "menu";

                    cGlobals.myMedia.stopLevelMusic();
                    cGlobals.myMedia.startMenuMusic();

                    Cursor.Show();

                    for (int sceneIndex = 0; sceneIndex < cGlobals.myGameFlow.numberOfScenes; sceneIndex++)
                    {
                        cGlobals.myGameFlow.myScene[sceneIndex].unloadScene();
                    }

                    return;
                }

            // An open dialog takes the click to advance.
            if (cGlobals.myGameFlow.inDialog > 0)
            {
                cGlobals.myGameFlow.nextDialog();
                return;
            }

            // Tutorial pages advance one per click. The tutorial closes when the page reaches 5,
            // or on a click while page 6 is shown. For example, page 3 goes to 4 and stays open,
            // while page 4 goes to 5 and closes.
            if (cGlobals.myGameUI.isTutorialShown == 1)
            {
                if (cGlobals.myGameUI.tutorialMessage == 6)
                {
                    cGlobals.myGameUI.isTutorialShown = 0;
                }
                else
                {
                    cGlobals.myGameUI.tutorialMessage++;
                    if (cGlobals.myGameUI.tutorialMessage == 5)
                    {
                        cGlobals.myGameUI.isTutorialShown = 0;
                    }
                }
                return;
            }

            // The objectives overlay closes on any click, and that click does nothing else.
            if (cGlobals.myGameFlow.inObjectives == 1)
            {
                cGlobals.myGameFlow.inObjectives = 0;
                return;
            }
            // Message type 1 closes only on its OK button. A click elsewhere is not consumed and
            // continues to the checks below. Closing it at level 10, scene 4 jumps straight into
            // the minigame at scene 7 with the skip progress reset.
            if (cGlobals.myGameUI.isMessageShown == 1)
            {
                if ((cGlobals.mX > cGlobals.myGameUI.posOKClear.X) && (cGlobals.mX < cGlobals.myGameUI.posOKClear.X + cGlobals.myGameUI.dimOK.X) && (cGlobals.mY > cGlobals.myGameUI.posOKClear.Y) && (cGlobals.mY < cGlobals.myGameUI.posOKClear.Y + cGlobals.myGameUI.dimOK.Y))
                {
                    cGlobals.myGameUI.isMessageShown = 0;
                    if ((cGlobals.myGameFlow.gameLevelID == 10) && (cGlobals.myGameFlow.gameSceneID == 4))
                    {
                        cGlobals.myGameFlow.gameSceneID = 7;
                        cGlobals.myGameFlow.gameState = "inminigame";
                        cGlobals.myGameFlow.progressSkip = 0;
                        cGlobals.myGameFlow.timerSkip.Reset();
                        cGlobals.myGui.hoRegion.isStarted = 0;
                        cGlobals.myGui.minigameRegion.isStarted = 0;
                        cGlobals.myGui.artefact.isStarted = 0;
                    }
                    return;
                }
            }
            else
                if (cGlobals.myGameUI.isMessageShown == 2)
                {
                    // Message type 2 takes every click, but only its OK button closes it and
                    // triggers the follow-up for the level. Level 9 loads the next level on a
                    // worker thread, with gameState set to "menu" and inLoading raised meanwhile.
                    // Level 1 rechecks its objectives. Level 12, scene 10 starts story step 9.
                    if ((cGlobals.mX > cGlobals.myGameUI.posOKFound.X) && (cGlobals.mX < cGlobals.myGameUI.posOKFound.X + cGlobals.myGameUI.dimOK.X) && (cGlobals.mY > cGlobals.myGameUI.posOKFound.Y) && (cGlobals.mY < cGlobals.myGameUI.posOKFound.Y + cGlobals.myGameUI.dimOK.Y))
                    {
                        cGlobals.myGameUI.isMessageShown = 0;

                        if (cGlobals.myGameFlow.gameLevelID == 9)
                        {
                            cGlobals.myGameFlow.inLoading = 1;
                            cGlobals.myGameFlow.gameState = "menu";
                            // Setting "menu" and inLoading before the thread starts means the menu
                            // is drawn and menu clicks are ignored until the next level has
                            // loaded.
                            Thread nextLevel = new Thread(() => cGlobals.loadNextLevel());
                            nextLevel.Start();
                        }
                        else if (cGlobals.myGameFlow.gameLevelID == 1)
                        {
                            cGlobals.checkLevel1Objectives();
                        }
                        else if ((cGlobals.myGameFlow.gameLevelID == 12) && (cGlobals.myGameFlow.gameSceneID == 10))
                        {
                            cGlobals.myGameFlow.inStory = 9;
                        }
                    }
                    return;
                }


            int i;


            // Five inventory slots along the bottom, each about 82 pixels wide, map to
            // slotNumberOnScreen 1 to 5. A slot that holds an icon selects it and returns. An
            // empty slot falls through, and the selection is cleared at the end of the method.
            if ((cGlobals.mX > (407 - cGlobals.difResX)) && (cGlobals.mX < (488 - cGlobals.difResX)) && (cGlobals.mY > 675) && (cGlobals.mY < 758))
            {
                for (i = 0; i < cGlobals.numberOfIcons; i++)
                {
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen == 1)
                    {
                        cGlobals.mouseSelection = cGlobals.myGameFlow.myIcon[i].name;
                        return;
                    }
                }
            }
            else
                if ((cGlobals.mX > (514 - cGlobals.difResX)) && (cGlobals.mX < (596 - cGlobals.difResX)) && (cGlobals.mY > 675) && (cGlobals.mY < 758))
                {
                    for (i = 0; i < cGlobals.numberOfIcons; i++)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen == 2)
                        {
                            cGlobals.mouseSelection = cGlobals.myGameFlow.myIcon[i].name;
                            return;
                        }
                    }
                }
                else
                    if ((cGlobals.mX > (621 - cGlobals.difResX)) && (cGlobals.mX < (704 - cGlobals.difResX)) && (cGlobals.mY > 675) && (cGlobals.mY < 758))
                    {
                        for (i = 0; i < cGlobals.numberOfIcons; i++)
                        {
                            if (cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen == 3)
                            {
                                cGlobals.mouseSelection = cGlobals.myGameFlow.myIcon[i].name;
                                return;
                            }
                        }
                    }
                    else
                        if ((cGlobals.mX > (727 - cGlobals.difResX)) && (cGlobals.mX < (809 - cGlobals.difResX)) && (cGlobals.mY > 675) && (cGlobals.mY < 758))
                        {
                            for (i = 0; i < cGlobals.numberOfIcons; i++)
                            {
                                if (cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen == 4)
                                {
                                    cGlobals.mouseSelection = cGlobals.myGameFlow.myIcon[i].name;
                                    return;
                                }
                            }
                        }
                        else
                            if ((cGlobals.mX > (834 - cGlobals.difResX)) && (cGlobals.mX < (917 - cGlobals.difResX)) && (cGlobals.mY > 675) && (cGlobals.mY < 758))
                            {
                                for (i = 0; i < cGlobals.numberOfIcons; i++)
                                {
                                    if (cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen == 5)
                                    {
                                        cGlobals.mouseSelection = cGlobals.myGameFlow.myIcon[i].name;
                                        return;
                                    }
                                }
                            }

            // The menu button only opens the in-game menu. The same click is then tested against
            // that menu's two bands.
            if ((cGlobals.mX > cGlobals.myGui.posButtonMenu.X) && (cGlobals.mX < cGlobals.myGui.posButtonMenu.X + cGlobals.myGui.dimButtonMenu.X) && (cGlobals.mY > cGlobals.myGui.posButtonMenu.Y) && (cGlobals.mY < cGlobals.myGui.posButtonMenu.Y + cGlobals.myGui.dimButtonMenu.Y))
            {
                cGlobals.myGameFlow.inGameMenu = 1;
            }

            // The upper band closes the in-game menu. The lower band saves the game and profile,
            // returns to the main menu with its music and cursor, and unloads every scene.
            if (cGlobals.myGameFlow.inGameMenu == 1)
            {
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 221) && (cGlobals.mY <= 277))
                {
                    cGlobals.myGameFlow.inGameMenu = 0;
                    return;
                }
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 289) && (cGlobals.mY <= 345))
                {
                    cGlobals.mySaveGame.save();
                    cGlobals.myProfile[cGlobals.currentProfile].save();

                    cGlobals.myGameFlow.inGameMenu = 0;
                    cGlobals.myGameFlow.gameState = "menu";

                    cGlobals.myMedia.stopLevelMusic();
                    cGlobals.myMedia.startMenuMusic();

                    Cursor.Show();

                    for (i = 0; i < cGlobals.myGameFlow.numberOfScenes; i++)
                    {
                        cGlobals.myGameFlow.myScene[i].unloadScene();
                    }

                    return;
                }
            }


            if ((cGlobals.mX > cGlobals.myGui.posButtonObjectives.X) && (cGlobals.mX < cGlobals.myGui.posButtonObjectives.X + cGlobals.myGui.dimButtonObjectives.X) && (cGlobals.mY > cGlobals.myGui.posButtonObjectives.Y) && (cGlobals.mY < cGlobals.myGui.posButtonObjectives.Y + cGlobals.myGui.dimButtonObjectives.Y))
            {
                cGlobals.myGameFlow.inObjectives = 1;
            }

            if ((cGlobals.mX > cGlobals.myGui.posButtonMap.X) && (cGlobals.mX < cGlobals.myGui.posButtonMap.X + cGlobals.myGui.dimButtonMap.X) && (cGlobals.mY > cGlobals.myGui.posButtonMap.Y) && (cGlobals.mY < cGlobals.myGui.posButtonMap.Y + cGlobals.myGui.dimButtonMap.Y))
            {
                // The map button does not open a map here; it only calls checkLevelObjectives.
                cGlobals.checkLevelObjectives();
            }

            //check if character is clicked
            cGlobals.myGameFlow.checkClickOnCharacter(new Vector2D(cGlobals.mX, cGlobals.mY));

            // Scene hotspots move between scenes. A hotspot's rect array is read with indexes 0
            // and 2 as the left and right x, and 1 and 5 as the top and bottom y. A disabled
            // target is never entered. checkLocation decides the move: 0 enters the target, 99
            // redirects to jumpToScene when that scene itself checks 0, and any other value stays
            // put.
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots != 0)
            {
                for (i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
                {
                    //check if inside hotspot
                    if ((cGlobals.mX >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0]) && (cGlobals.mX <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[2]) && (cGlobals.mY >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1]) && (cGlobals.mY <= (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[5])))
                    {

                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                        {
                            int locationCheck = cGlobals.myGameFlow.checkLocation(cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo);

                            if (locationCheck == 99)
                            {
                                if (cGlobals.myGameFlow.checkLocation(cGlobals.myGameFlow.jumpToScene) == 0)
                                {
                                    cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;

                                    // sceneType picks the new state. Type 1 is a plain scene. Type
                                    // 2 is a hidden-object scene, with chooseHO run and the
                                    // hint-used flag cleared. Type 3 is a minigame, with skip
                                    // progress, skip timer and skip button image reset. Every move
                                    // also resets isStarted on the three GUI effects.
                                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                                    {
                                        cGlobals.myGameFlow.gameState = "ingame";
                                        cGlobals.myGui.hoRegion.isStarted = 0;
                                        cGlobals.myGui.minigameRegion.isStarted = 0;
                                        cGlobals.myGui.artefact.isStarted = 0;
                                    }
                                    else
                                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                                        {
                                            cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                                            cGlobals.myGameFlow.gameState = "inhoscene";
                                            cGlobals.myGui.hoRegion.isStarted = 0;
                                            cGlobals.myGui.minigameRegion.isStarted = 0;
                                            cGlobals.myGui.artefact.isStarted = 0;
                                            cGlobals.myGameFlow.hintUsedinHOScene = 0;
                                        }
                                        else
                                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 3)
                                            {
                                                cGlobals.myGameFlow.gameState = "inminigame";
                                                cGlobals.myGameFlow.progressSkip = 0;
                                                cGlobals.myGameFlow.timerSkip.Reset();
                                                cGlobals.myGui.hoRegion.isStarted = 0;
                                                cGlobals.myGui.minigameRegion.isStarted = 0;
                                                cGlobals.myGui.artefact.isStarted = 0;
                                                cGlobals.myGui.spriteSkipButton.ImageOffset = cGlobals.myGui.vectorSkipButtonDisabled;
                                            }
                                    break;
                                } 
                            }
                            else
                                if (locationCheck == 0)
                                {
                                    // previousSceneId is recorded only on a direct move, not when
                                    // checkLocation redirects through jumpToScene.
                                    int oldSceneId = cGlobals.myGameFlow.gameSceneID;
                                    cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo;
                                    cGlobals.myGameFlow.previousSceneId = oldSceneId;

                                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                                    {
                                        cGlobals.myGameFlow.gameState = "ingame";
                                        cGlobals.myGui.hoRegion.isStarted = 0;
                                        cGlobals.myGui.minigameRegion.isStarted = 0;
                                        cGlobals.myGui.artefact.isStarted = 0;
                                    }
                                    else
                                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                                        {
                                            cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                                            cGlobals.myGameFlow.gameState = "inhoscene";
                                            cGlobals.myGui.hoRegion.isStarted = 0;
                                            cGlobals.myGui.minigameRegion.isStarted = 0;
                                            cGlobals.myGui.artefact.isStarted = 0;
                                            cGlobals.myGameFlow.hintUsedinHOScene = 0;
                                        }
                                        else
                                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 3)
                                            {
                                                cGlobals.myGameFlow.gameState = "inminigame";
                                                cGlobals.myGameFlow.timerSkip.Reset();
                                                cGlobals.myGameFlow.progressSkip = 0;
                                                cGlobals.myGui.hoRegion.isStarted = 0;
                                                cGlobals.myGui.minigameRegion.isStarted = 0;
                                                cGlobals.myGui.artefact.isStarted = 0;
                                                cGlobals.myGui.spriteSkipButton.ImageOffset = cGlobals.myGui.vectorSkipButtonDisabled;
                                            }
                                    break;
                                }
                        }

                        // Reached only when the click did not move to another scene. If the
                        // hotspot's target scene is done, the click ends here, skipping message
                        // hotspots and artefacts.
                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 1)
                        {
                            return;
                        }

                    }
                }
            }

            // After a move, the message hotspots and artefacts tested below belong to the new
            // scene. The first message hotspot hit shows its text for its own number of seconds.
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].numberOfMessageHotspots != 0)
            {
                for (int i1 = 0; i1 < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].numberOfMessageHotspots; i1++)
                {
                    //check if inside message hotspot
                    if ((cGlobals.mX >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].rect[0]) && (cGlobals.mX <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].rect[2]) && (cGlobals.mY >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].rect[1]) && (cGlobals.mY <= (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].rect[5])))
                    {
                        cGlobals.myGui.labelString.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].message;
                        cGlobals.myGui.labelSeconds = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].messageHotspot[i1].seconds;
                        cGlobals.myGui.labelTimer.Reset();
                        break;
                    }
                }
            }


            // An artefact is picked up when it belongs to the current level and scene, is visible,
            // and the click lies inside its box, edges included. Every icon with the same name
            // goes into the inventory, a few names also set level flags, and the artefact is
            // hidden and its GUI effect reset.
            for (i = 0; i < cGlobals.numberOfArtefacts; i++)
            {

                if ((cGlobals.myGameFlow.myArtefact[i].levelID == cGlobals.myGameFlow.gameLevelID) && (cGlobals.myGameFlow.myArtefact[i].sceneID == cGlobals.myGameFlow.gameSceneID) && (cGlobals.myGameFlow.myArtefact[i].isVisible == 1) && (cGlobals.mX >= cGlobals.myGameFlow.myArtefact[i].posX) && (cGlobals.mX <= cGlobals.myGameFlow.myArtefact[i].posX + cGlobals.myGameFlow.myArtefact[i].width) && (cGlobals.mY >= cGlobals.myGameFlow.myArtefact[i].posY) && (cGlobals.mY <= cGlobals.myGameFlow.myArtefact[i].posY + cGlobals.myGameFlow.myArtefact[i].height) )
                {
                    for (int j = 0; j < cGlobals.numberOfIcons; j++)
                    {
                        if (cGlobals.myGameFlow.myIcon[j].name == cGlobals.myGameFlow.myArtefact[i].name)
                        {
                            cGlobals.myGameFlow.addObjectInInventory(j);
                        }
                        if (cGlobals.myGameFlow.myArtefact[i].name == "Flashlight")
                        {
                            cGlobals.myGameFlow.objLevel1Flashlight = 1;
                            cGlobals.checkLevel1Objectives();
                        }
                        if (cGlobals.myGameFlow.myArtefact[i].name == "Broom")
                        {
                            cGlobals.myGameFlow.barHasBroom = 1;
                        }
                        if (cGlobals.myGameFlow.myArtefact[i].name == "Lab Coat")
                        {
                            cGlobals.myGameFlow.morgueHasCoat = 1;
                        }
                    }
                    cGlobals.myGameFlow.myArtefact[i].isVisible = 0;
                    cGlobals.myGui.artefact.isStarted = 0;
                }
            }
            // Clearing the selection here means an inventory selection lasts only until the next
            // click that gets this far.
            cGlobals.mouseSelection = null;

        }


        /// <summary>
        /// Handles a left click in a hidden-object scene; MouseEvent skips it completely during a
        /// random-click penalty. The dialog, menu, objectives and hotspot checks come first. Then
        /// the hint button, and then clicks in the play area above y 671, are tested against the
        /// hidden objects.
        /// </summary>
        private void checkMouseClickInHOScene()
        {
            int i;

            if (cGlobals.myGameFlow.inDialog >= 1)
            {
                cGlobals.myGameFlow.nextDialog();
                return;
            }

            if ((cGlobals.mX > cGlobals.myGui.posButtonMenu.X) && (cGlobals.mX < cGlobals.myGui.posButtonMenu.X + cGlobals.myGui.dimButtonMenu.X) && (cGlobals.mY > cGlobals.myGui.posButtonMenu.Y) && (cGlobals.mY < cGlobals.myGui.posButtonMenu.Y + cGlobals.myGui.dimButtonMenu.Y))
            {
                cGlobals.myGameFlow.inGameMenu = 1;
            }

            if (cGlobals.myGameFlow.inGameMenu == 1)
            {
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 221) && (cGlobals.mY <= 277))
                {
                    cGlobals.myGameFlow.inGameMenu = 0;
                    return;
                }
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 289) && (cGlobals.mY <= 345))
                {
                    cGlobals.mySaveGame.save();
                    cGlobals.myProfile[cGlobals.currentProfile].save();

                    cGlobals.myGameFlow.inGameMenu = 0;
                    cGlobals.myGameFlow.gameState = "menu";

                    cGlobals.myMedia.stopLevelMusic();
                    cGlobals.myMedia.startMenuMusic();

                    Cursor.Show();

                    for (i = 0; i < cGlobals.myGameFlow.numberOfScenes; i++)
                    {
                        cGlobals.myGameFlow.myScene[i].unloadScene();
                    }

                    return;
                }
            }

            if (cGlobals.myGameFlow.inObjectives == 1)
            {
                cGlobals.myGameFlow.inObjectives = 0;
                return;
            }

            // Hotspots here move without calling checkLocation, and only scene types 1 and 2
            // change gameState. A move to any other type keeps "inhoscene".
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots != 0)
            {
                for (i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
                {
                    //check if inside hotspot
                    if ((cGlobals.mX >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0]) && (cGlobals.mX <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[2]) && (cGlobals.mY >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1]) && (cGlobals.mY <= (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[5])))
                    {
                        cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo;

                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                        {
                            cGlobals.myGameFlow.gameState = "ingame";
                        }
                        else
                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                            {
                                cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                                cGlobals.myGameFlow.gameState = "inhoscene";
                            }
                        break;
                    }
                }
            }
            // The hint needs hintStatus 6. It marks the first visible findable object in index
            // order and resets hintStatus to 0. The effect is placed 64 pixels up and left of the
            // object's centre. An object at (300, 200) sized 100x60 has its centre at (350, 230),
            // so the effect goes to (286, 166).
            if ((cGlobals.mX > cGlobals.myGui.posButtonHint.X) && (cGlobals.mX < cGlobals.myGui.posButtonHint.X + cGlobals.myGui.dimButtonHint.X) && (cGlobals.mY > cGlobals.myGui.posButtonHint.Y) && (cGlobals.mY < cGlobals.myGui.posButtonHint.Y + cGlobals.myGui.dimButtonHint.Y) && (cGlobals.myGui.hintStatus == 6))
            {
                for (i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHiddenObjects; i++)
                {
                    if ((cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isHO == 1) && (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isVisible == 1))
                    {

                        float posHintX = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosX + (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Spr.Width/2);
                        float posHintY = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosY + (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Spr.Height/2);
                        cGlobals.myGui.fxShowHint.setPosition(posHintX - (64), posHintY - (64));
                        cGlobals.myGui.fxShowHint.start(1);
                        cGlobals.myGui.hintStatus = 0;
                        cGlobals.myMedia.playSound("hint");
                        
                        cGlobals.myGameFlow.hintUsedinHOScene = 1;
                        break;

                    }
                }
            }
            if ((cGlobals.mX > cGlobals.myGui.posButtonObjectives.X) && (cGlobals.mX < cGlobals.myGui.posButtonObjectives.X + cGlobals.myGui.dimButtonObjectives.X) && (cGlobals.mY > cGlobals.myGui.posButtonObjectives.Y) && (cGlobals.mY < cGlobals.myGui.posButtonObjectives.Y + cGlobals.myGui.dimButtonObjectives.Y))
            {
                cGlobals.myGameFlow.inObjectives = 1;
            }
            // Clicks below y 671 never count as either a find or a miss.
            if (cGlobals.mY > 671)
            {
                return;
            }

            int foundSomething = 0;
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHiddenObjects != 0)
            {
                // Objects are tested from the highest index down, and the first one with an opaque
                // pixel under the cursor decides the click. A pixel that is not fully opaque lets
                // the test go on to lower-index objects. So clicking the empty corner of one
                // sprite can still find the object behind it.
                for (i = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHiddenObjects - 1; i > -1; i--)
                {
                    if ((cGlobals.mX > cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosX) && (cGlobals.mX < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosX + cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Spr.Width) && (cGlobals.mY > cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosY) && (cGlobals.mY < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosY + cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Spr.Height))
                    {
                        GorgonLibrary.Graphics.Image.ImageLockBox box = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Picture.GetImageData();
                        box.Lock(false);
                        // Pixel coordinates are local to the sprite: the cursor position minus the
                        // object's PosX and PosY.
                        System.Drawing.Color pixelColor = System.Drawing.Color.FromArgb((int)box[cGlobals.mX - cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosX, cGlobals.mY - cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].PosY]);
                        box.Dispose();
                        box.Unlock();



                        // An opaque object that is not a visible findable object still ends the
                        // search through the outer break, and the click counts as a miss.
                        if (pixelColor.A == 255)
                        {
                            if ((cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isHO == 1) && (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isVisible == 1))
                            {
                                cGlobals.myGui.fxClick.setPosition(cGlobals.mX - (64), cGlobals.mY - (64));
                                cGlobals.myGui.fxClick.start(1);
                                cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isVisible = 0;
                                // Finding an object decrements objectsToBeFound, grants
                                // achievement 1 and clears the random-click counters, so a find
                                // breaks any run of misses.
                                cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].objectsToBeFound--;

                                cGlobals.myMedia.playSound("click");
                                //*******************ACH1
                                cGlobals.myProfile[cGlobals.currentProfile].ach1 = 1;

                                foundSomething = 1;
                                cGlobals.randomClicks = 0;
                                cGlobals.randomClickTimer.Reset();
                                break;
                            }
                            break;
                        }

                    }

                }
                // The miss path sits inside the object-count check, so a scene with no hidden
                // objects never plays the miss sound or builds up a penalty.
                if (foundSomething == 0)
                {
                    cGlobals.myMedia.playSound("click_miss");
                    checkForPenalty();
                }
            }


        }

        /// <summary>
        /// Handles a left click in a minigame. It goes through the menu, objectives overlay,
        /// hotspots, and the skip and hint buttons, then passes the click to the puzzle object that
        /// belongs to the current level and scene.
        /// </summary>
        private void checkMouseClickInMinigame()
        {
            if ((cGlobals.mX > cGlobals.myGui.posButtonMenu.X) && (cGlobals.mX < cGlobals.myGui.posButtonMenu.X + cGlobals.myGui.dimButtonMenu.X) && (cGlobals.mY > cGlobals.myGui.posButtonMenu.Y) && (cGlobals.mY < cGlobals.myGui.posButtonMenu.Y + cGlobals.myGui.dimButtonMenu.Y))
            {
                cGlobals.myGameFlow.inGameMenu = 1;
            }

            if (cGlobals.myGameFlow.inGameMenu == 1)
            {
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 221) && (cGlobals.mY <= 277))
                {
                    cGlobals.myGameFlow.inGameMenu = 0;
                    return;
                }
                if ((cGlobals.mX >= 519 - cGlobals.difResX) && (cGlobals.mX <= 786 - cGlobals.difResX) && (cGlobals.mY >= 289) && (cGlobals.mY <= 345))
                {
                    cGlobals.mySaveGame.save();
                    cGlobals.myProfile[cGlobals.currentProfile].save();

                    cGlobals.myGameFlow.inGameMenu = 0;
                    cGlobals.myGameFlow.gameState = "menu";

                    cGlobals.myMedia.stopLevelMusic();
                    cGlobals.myMedia.startMenuMusic();

                    Cursor.Show();

                    for (int i = 0; i < cGlobals.myGameFlow.numberOfScenes; i++)
                    {
                        cGlobals.myGameFlow.myScene[i].unloadScene();
                    }

                    return;
                }
            }

            if (cGlobals.myGameFlow.inObjectives == 1)
            {
                cGlobals.myGameFlow.inObjectives = 0;
                return;
            }
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots != 0)
            {
                for (int i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
                {
                    //check if inside hotspot
                    if ((cGlobals.mX >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0]) && (cGlobals.mX <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[2]) && (cGlobals.mY >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1]) && (cGlobals.mY <= (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[5])))
                    {
                        // Unlike the plain-scene handler, a 99 result jumps to jumpToScene without
                        // checking that scene, and only types 1 and 2 change gameState.
                        if (cGlobals.myGameFlow.checkLocation(cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo) == 99)
                        {
                            cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                            {
                                cGlobals.myGameFlow.gameState = "ingame";
                            }
                            else
                                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                                {
                                    cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                                    cGlobals.myGameFlow.gameState = "inhoscene";
                                }
                            break;
                        }
                        else
                            if (cGlobals.myGameFlow.checkLocation(cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo) == 0)
                            {
                                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo;

                                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                                {
                                    cGlobals.myGameFlow.gameState = "ingame";
                                }
                                else
                                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                                    {
                                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                                        cGlobals.myGameFlow.gameState = "inhoscene";
                                    }
                                break;
                            }
                    }
                }
            }


            // Skip works only when progressSkip has reached 59 and checkMinigame reports 99 for
            // this scene. It jumps to jumpToScene and sets skipButtonUsed, which later withholds
            // achievement 6 at the end of the game.
            if ((cGlobals.mX > cGlobals.myGui.posButtonSkip.X) && (cGlobals.mX < cGlobals.myGui.posButtonSkip.X + cGlobals.myGui.dimButtonSkip.X) && (cGlobals.mY > cGlobals.myGui.posButtonSkip.Y) && (cGlobals.mY < cGlobals.myGui.posButtonSkip.Y + cGlobals.myGui.dimButtonSkip.Y) && (cGlobals.myGameFlow.progressSkip == 59) && (cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID)==99))
            {
                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                {
                    cGlobals.myGameFlow.gameState = "ingame";
                }
                else
                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                    {
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                        cGlobals.myGameFlow.gameState = "inhoscene";
                    }

                cGlobals.myGameFlow.skipButtonUsed = 1;
            }

            // Minigame hints are text only. The label shows for 5 seconds and hintStatus resets to
            // 0 in every case. A scene with no text here keeps whatever label text is current.
            if ((cGlobals.mX > cGlobals.myGui.posButtonHint.X) && (cGlobals.mX < cGlobals.myGui.posButtonHint.X + cGlobals.myGui.dimButtonHint.X) && (cGlobals.mY > cGlobals.myGui.posButtonHint.Y) && (cGlobals.mY < cGlobals.myGui.posButtonHint.Y + cGlobals.myGui.dimButtonHint.Y) && (cGlobals.myGui.hintStatus == 6))
            {
                if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 11))
                {
                    cGlobals.myGui.labelString.Text = "Reach the metal box situated in background.";
                }
                else
                    if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 10))
                    {
                        cGlobals.myGui.labelString.Text = "Light up all the switches in the correct order.";
                    }
                    else
                        if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 15))
                        {
                            cGlobals.myGui.labelString.Text = "Look through the house for clues.";
                        }
                        else
                            if ((cGlobals.myGameFlow.gameLevelID == 2) && (cGlobals.myGameFlow.gameSceneID == 6))
                            {
                                cGlobals.myGui.labelString.Text = "Rise all the pins in the correct order.";
                            }
                            else
                                if ((cGlobals.myGameFlow.gameLevelID == 3) && (cGlobals.myGameFlow.gameSceneID == 7))
                                {
                                    cGlobals.myGui.labelString.Text = "Find the correct code. Green light means you hit the correct number.";
                                }
                                else
                                    if ((cGlobals.myGameFlow.gameLevelID == 11) && (cGlobals.myGameFlow.gameSceneID == 5))
                                    {
                                        cGlobals.myGui.labelString.Text = "Find the correct code. Green light means you hit the correct number.";
                                    }
                cGlobals.myGui.labelSeconds = 5;
                cGlobals.myGui.labelTimer.Reset();
                cGlobals.myGui.hintStatus = 0;
            }

            if ((cGlobals.mX > cGlobals.myGui.posButtonObjectives.X) && (cGlobals.mX < cGlobals.myGui.posButtonObjectives.X + cGlobals.myGui.dimButtonObjectives.X) && (cGlobals.mY > cGlobals.myGui.posButtonObjectives.Y) && (cGlobals.mY < cGlobals.myGui.posButtonObjectives.Y + cGlobals.myGui.dimButtonObjectives.Y))
            {
                cGlobals.myGameFlow.inObjectives = 1;
            }

            //handle the container clicking
            if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 15))
            {
                // Each level-and-scene pair that hosts a puzzle receives the raw click. Scene IDs
                // repeat across levels, so both values are compared; for example, scene 7 is a
                // puzzle in level 3 and in level 10.
                cGlobals.myGameFlow.myChest.checkMouseClick();
            }
            else
                if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 11))
                {
                    cGlobals.myGameFlow.myShelf.checkMouseClick();
                }
                else
                    if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 10))
                    {
                        cGlobals.myGameFlow.myFusebox.checkMouseClick();
                    }
                    else
                        if ((cGlobals.myGameFlow.gameLevelID == 2) && (cGlobals.myGameFlow.gameSceneID == 6))
                        {
                            cGlobals.myGameFlow.myLockpick.checkMouseClick();
                        }
                        else
                            if ((cGlobals.myGameFlow.gameLevelID == 3) && (cGlobals.myGameFlow.gameSceneID == 7))
                            {
                                cGlobals.myGameFlow.myHack.checkMouseClick();
                            }
                            else
                                if ((cGlobals.myGameFlow.gameLevelID == 10) && (cGlobals.myGameFlow.gameSceneID == 7))
                                {
                                    cGlobals.myGameFlow.myTrusa.checkMouseClick();
                                }
                                else
                                    if ((cGlobals.myGameFlow.gameLevelID == 11) && (cGlobals.myGameFlow.gameSceneID == 5))
                                    {
                                        cGlobals.myGameFlow.myHackPolice.checkMouseClick();
                                    }
        }

        /// <summary>
        /// Counts misses in a hidden-object scene. A miss more than 2 seconds after the previous
        /// one restarts the count at 1; otherwise the count grows, and a third quick miss sets
        /// isRandomClick and restarts the penalty timer. Every miss resets the timer, so the window
        /// runs between consecutive misses. Starting from 0, misses at 0.0, 1.5 and 3.0 seconds
        /// trigger the penalty, while misses 2.5 seconds apart never do.
        /// </summary>
        private void checkForPenalty()
        {
            if (cGlobals.randomClickTimer.Milliseconds >= 2000)
            {
                cGlobals.randomClicks = 1;
                cGlobals.randomClickTimer.Reset();
            }
            else
            {
                cGlobals.randomClicks++;
                cGlobals.randomClickTimer.Reset();
                if (cGlobals.randomClicks >= 3)
                {
                    cGlobals.isRandomClick = 1;
                    cGlobals.randomClickPenalty.Reset();
                }
            }

        }

        /// <summary>
        /// Stores the cursor position in cGlobals.mX and mY for all the handlers. On the options
        /// screen, a held left button reruns the menu click on every move, so the volume sliders
        /// follow a drag. The y &lt; 471 limit keeps the fullscreen toggle and OK box, which start
        /// lower, from firing over and over.
        /// </summary>
        private void MouseEventMove(object sender, MouseInputEventArgs e)
        {
            
            cGlobals.mX = (int) e.Position.X;
            cGlobals.mY = (int) e.Position.Y;

            //at the moment only for slider! -- for drag support and volume slider..
            if ((e.Buttons != GorgonLibrary.InputDevices.MouseButtons.None) && (cGlobals.myGameFlow.gameState == "menu") && (myMenu.menuState == "options"))
            {
                if ((e.Buttons & GorgonLibrary.InputDevices.MouseButtons.Left) != 0)
                {
                    if (cGlobals.mY < 471) // if it is different it means that it is a normal button so leave it at that move event
                    {
                        checkMouseClickInMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Only presses of the left button are acted on, and each gameState has its own handler.
        /// Hidden-object clicks are dropped while isRandomClick is set, which is how the
        /// random-click penalty blocks play.
        /// </summary>
        private void MouseEvent(object sender, MouseInputEventArgs e)
        {
            if (e.Buttons != GorgonLibrary.InputDevices.MouseButtons.None)
            {
                if ((e.Buttons & GorgonLibrary.InputDevices.MouseButtons.Left) != 0)
                {
                    switch (cGlobals.myGameFlow.gameState)
                    {
                        case "menu":
                            checkMouseClickInMenu();
                            break;
                        case "ingame":
                            checkMouseClickInGame();
                            break;
                        case "inhoscene":
                            if (cGlobals.isRandomClick == 0)
                            {
                                checkMouseClickInHOScene();
                            }
                            break;
                        case "inminigame":
                            checkMouseClickInMinigame();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
