/*
 * Runs a six-pin lock-picking minigame: each click on a pin's column raises that pin one step,
 * some pins knock others back down when they reach the top, and the lock opens once all six are at
 * the top. createObjects must run before checkMouseClick or render to allocate the pin states, and
 * loadGraphics must run before render to create the sprites and timers. checkMouseClick changes
 * the pins and recounts how many are at the top, and render draws the scene and, a second after
 * that count reaches six, moves on to the next scene.
 */
using GorgonLibrary.Graphics;
using GorgonLibrary;
using System.Runtime.Serialization;

namespace HOGEngine
{
    [DataContract]
    class cLockpick
    {
        /// <summary>
        /// Height of each pin: 0 is down, 1 is raised and 2 is at the top. checkMouseClick keeps
        /// each value in that range.
        /// </summary>
        [DataMemberAttribute]
        public int[] bulletState;

        public Image imageBackground;
        public Sprite spriteBackground;

        public Image imageBullet;
        public Sprite spriteBullet;

        public Image imageLockPickNormal;
        public Sprite spriteLockPickNormal;

        public Image imageLockPickCLick;
        public Sprite spriteLockPickCLick;

        /// <summary>
        /// Number of pins at height 2. It is recounted after each click until it first reaches 6
        /// and then stays at 6.
        /// </summary>
        [DataMemberAttribute]
        public int allBullets;

        /// <summary>
        /// timerFinish is reset when all six pins first reach the top. timerClick is reset on every
        /// pin click and decides which pick sprite render shows.
        /// </summary>
        public PreciseTimer timerFinish;
        public PreciseTimer timerClick;

        public void createObjects()
        {
            bulletState = new int[6];
            allBullets = 0;

            for (int i = 0; i < 6; i++)
            {
                bulletState[i] = 0;
            }
        }

        public void loadGraphics()
        {
            imageBackground = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\lockpick\\lockpick_02.jpg");
            imageBullet = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\lockpick\\lockpick_b1.png");
            imageLockPickNormal = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\lockpick\\lockpick_picker.png");
            imageLockPickCLick = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\lockpick\\lockpick_clic.png");


            spriteBackground = new Sprite("minigameLockpickBk", imageBackground);
            spriteBackground.SetPosition(-cGlobals.difResX, 0);

            spriteBullet = new Sprite("minigameLockpickBullet", imageBullet);
            spriteLockPickNormal = new Sprite("minigameLockpickPickNormal", imageLockPickNormal);
            spriteLockPickCLick = new Sprite("minigameLockpickPickClick", imageLockPickCLick);

            timerFinish = new PreciseTimer();
            timerClick = new PreciseTimer();
        }

        public void render()
        {

            // The scene change happens here in render, once more than one second has passed since
            // all six pins reached the top, and only when checkMinigame returns 99. gameSceneID is
            // set before sceneType is read, so the type tested belongs to jumpToScene.
            if (timerFinish.Seconds > 1 && allBullets == 6)
            {
                if (cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
                {
                    cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;

                    //CHECK INGAME OR HIDDEN OBJECTS
                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                    {
                        cGlobals.myGameFlow.gameState = "ingame";
                    }
                    else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                    {
                        cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();

                        cGlobals.myGameFlow.gameState = "inhoscene";
                    }
                }
            }


            spriteBackground.Draw();


            //Bullet 1-6    470 - 900
            for (int i = 0; i < 6; i++)
            {
                // One bullet sprite is moved and drawn six times. Pin i sits at X = i * 72 + 501,
                // so pin 2 is at 645, and its Y is 246 at height 0, 220 at height 1 and 170 at
                // height 2.
                if (bulletState[i] == 0)
                {
                    spriteBullet.SetPosition(i * 72 + 501 - cGlobals.difResX, 246);
                }
                else if (bulletState[i] == 1)
                {
                    spriteBullet.SetPosition(i * 72 + 501 - cGlobals.difResX, 246 - 26);
                }
                else if (bulletState[i] == 2)
                {
                    spriteBullet.SetPosition(i * 72 + 501 - cGlobals.difResX, 246 - 26 - 50);
                }

                spriteBullet.Draw();
            }


            // The pick follows the mouse only while the mouse X is inside the pin area; outside
            // it, the pick stays where it was last placed.
            if (cGlobals.mX > 470 - cGlobals.difResX && cGlobals.mX < 900 - cGlobals.difResX)
            {
                spriteLockPickNormal.SetPosition(cGlobals.mX - 570, 380);
                spriteLockPickCLick.SetPosition(cGlobals.mX - 570, 312);
            }

            // The clicking pick is shown for the first 100 milliseconds after a pin click, and the
            // normal pick after that.
            if (timerClick.Milliseconds > 100)
            {
                spriteLockPickNormal.Draw();    
            }
            else
            {
                spriteLockPickCLick.Draw();
            }
            
        }


        public void checkMouseClick()
        {

            // Only the mouse X is tested. Each pin's hit zone is 27 pixels wide, and the else-if
            // chain lets one click raise at most one pin.
            if (cGlobals.mX > 500 - cGlobals.difResX && cGlobals.mX < 500+27 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[0]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                // A click on a pin already at the top takes it to 3 for a moment; it is clamped
                // back to 2 and the top sound plays.
                if (bulletState[0] > 2)
                {
                    bulletState[0] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }
            else if (cGlobals.mX > 500 + 72 - cGlobals.difResX && cGlobals.mX < 500 + 27 + 72 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[1]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                if (bulletState[1] > 2)
                {
                    bulletState[1] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }
            else if (cGlobals.mX > 645 - cGlobals.difResX && cGlobals.mX < 672 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[2]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                // The knock-down test runs before the clamp, so only the click that lifts pin 2
                // from 1 to 2 drops pins 0 and 1. Later clicks on a topped pin 2 do not drop them.
                if (bulletState[2] == 2)
                {
                    bulletState[0] = 0;
                    bulletState[1] = 0;

                    cGlobals.myMedia.playSound("fx_lockpick_fall");
                }

                if (bulletState[2] > 2)
                {
                    bulletState[2] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }
            else if (cGlobals.mX > 718 - cGlobals.difResX && cGlobals.mX < 745 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[3]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                // Pin 3 reaching the top drops pin 2.
                if (bulletState[3] == 2)
                {
                    bulletState[2] = 0;

                    cGlobals.myMedia.playSound("fx_lockpick_fall");
                }

                if (bulletState[3] > 2)
                {
                    bulletState[3] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }
            else if (cGlobals.mX > 790 - cGlobals.difResX && cGlobals.mX < 817 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[4]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                if (bulletState[4] > 2)
                {
                    bulletState[4] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }
            else if (cGlobals.mX > 861 - cGlobals.difResX && cGlobals.mX < 888 - cGlobals.difResX)
            {
                timerClick.Reset();
                bulletState[5]++;

                cGlobals.myMedia.playSound("fx_lockpick_up");

                // Pin 5 reaching the top drops pins 0, 2 and 4. Because of these knock-downs the
                // pins must be topped in a working order, for example 5, then 3, then 2, then 0, 1
                // and 4.
                if (bulletState[5] == 2)
                {
                    bulletState[0] = 0;
                    bulletState[2] = 0;
                    bulletState[4] = 0;

                    cGlobals.myMedia.playSound("fx_lockpick_fall");
                }

                if (bulletState[5] > 2)
                {
                    bulletState[5] = 2;

                    cGlobals.myMedia.playSound("fx_lockpick_top");
                }
            }


            // Recounts the topped pins after every click, including clicks that hit no pin.
            // timerFinish is reset only at the click that first brings the count to 6, and after
            // that the recount no longer runs.
            if (allBullets != 6)
            {
                allBullets = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (bulletState[i] == 2)
                    {
                        allBullets++;
                    }

                    if (allBullets == 6)
                    {
                        timerFinish.Reset();
                    }
                }
            }
        }
    }
}
