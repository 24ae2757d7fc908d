/*
 * Runs a fusebox minigame in which eight on-screen buttons must be clicked in one fixed order.
 * Each accepted click lights that button and a paired bec sprite, and a wrong click clears all
 * progress. loadGraphics must run before checkMouseClick or render, because it builds the sprites,
 * hit rectangles and timer. checkMouseClick hit-tests the mouse against the rectangles and passes
 * the button index to checkMinigame, which advances or resets buttonsStatus. render draws the lit
 * buttons and, about a second after the eighth correct press, moves the shared game flow on to the
 * next scene.
 */
using System.Runtime.Serialization;

using GorgonLibrary;
using GorgonLibrary.Graphics;
using GorgonLibrary.InputDevices;

namespace HOGEngine
{
    /// <summary>
    /// Only buttonClicked and buttonsStatus are data members, so a saved game keeps puzzle
    /// progress, but images, sprites, rectangles and the timer must be rebuilt by loadGraphics.
    /// </summary>
    [DataContract]
    class cFusebox
    {
        public Image[] imageButton;
        public Sprite[] spriteButton;
        public Image[] imageBec;
        public Sprite[] spriteBec;
        /// <summary>
        /// Top-left corners of the eight button hit boxes, shifted left by cGlobals.difResX. Index
        /// i here matches spriteButton[i] and buttonClicked[i].
        /// </summary>
        Vector2D[] rectButton;
        int buttonWidth;
        int buttonHeight;
        [DataMember]
        int[] buttonClicked;
        [DataMember]
        int buttonsStatus;
        /// <summary>
        /// Reset on the eighth correct press, so render can wait more than one second before
        /// leaving the scene.
        /// </summary>
        public PreciseTimer timerFinish;

        public void createObjects()
        {
            // Allocates fresh arrays, so calling this after loading a save discards the restored
            // progress.
            buttonClicked = new int[8];
            for (int i = 0; i < 8; i++)
                buttonClicked[i] = 0;
            buttonsStatus = 0;
        }

        public void loadGraphics()
        {
            imageButton = new Image[8];
            imageButton[0] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn1-390-469.png");
            imageButton[1] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn2-455-469.png");
            imageButton[2] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn3-519.png");
            imageButton[3] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn4-585.png");
            imageButton[4] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn5-646.png");
            imageButton[5] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn6-711.png");
            imageButton[6] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn7-776.png");
            imageButton[7] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\btn8-842.png");
            spriteButton = new Sprite[8];
            for (int i = 0; i < 8; i++)
                spriteButton[i] = new Sprite("minigameFuseboxButton" + i, imageButton[i]);

            imageBec = new Image[8];
            imageBec[0] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b1-353-0.png");
            imageBec[1] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b2-419-0.png");
            imageBec[2] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b3-483-0.png");
            imageBec[3] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b4-548-0.png");
            imageBec[4] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b5-616-0.png");
            imageBec[5] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b6-680-0.png");
            imageBec[6] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b7-746-2.png");
            imageBec[7] = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\fusebox\b8-810-1.png");
            spriteBec = new Sprite[8];
            for (int i = 0; i < 8; i++)
                spriteBec[i] = new Sprite("minigameFuseboxBec" + i, imageBec[i]);

            // Each bec sprite is shifted by the same difResX as the hit boxes so the two stay
            // aligned; with difResX 0 the first one sits at (353, 0).
            spriteBec[0].SetPosition(353 - cGlobals.difResX, 0);
            spriteBec[1].SetPosition(419 - cGlobals.difResX, 0);
            spriteBec[2].SetPosition(483 - cGlobals.difResX, 0);
            spriteBec[3].SetPosition(548 - cGlobals.difResX, 0);
            spriteBec[4].SetPosition(616 - cGlobals.difResX, 0);
            spriteBec[5].SetPosition(680 - cGlobals.difResX, 0);
            spriteBec[6].SetPosition(746 - cGlobals.difResX, 2);
            spriteBec[7].SetPosition(810 - cGlobals.difResX, 1);

            rectButton = new Vector2D[8];
            for (int i = 0; i < 8; i++)
                rectButton[i] = new Vector2D();
            rectButton[0].X = 390 - cGlobals.difResX;
            rectButton[0].Y = 469;
            rectButton[1].X = 455 - cGlobals.difResX;
            rectButton[1].Y = 469;
            rectButton[2].X = 519 - cGlobals.difResX;
            rectButton[2].Y = 469;
            rectButton[3].X = 585 - cGlobals.difResX;
            rectButton[3].Y = 469;
            rectButton[4].X = 646 - cGlobals.difResX;
            rectButton[4].Y = 469;
            rectButton[5].X = 711 - cGlobals.difResX;
            rectButton[5].Y = 469;
            rectButton[6].X = 776 - cGlobals.difResX;
            rectButton[6].Y = 469;
            rectButton[7].X = 842 - cGlobals.difResX;
            rectButton[7].Y = 469;
            // With difResX 0, button 0 accepts mX strictly between 390 and 412 and mY strictly
            // between 469 and 538.
            buttonWidth = 22;
            buttonHeight = 69;

            timerFinish = new PreciseTimer();
        }

        public void checkMouseClick()
        {
            for (int i = 0; i < 8; i++)
            {
                // Comparisons are strict, so a click exactly on an edge misses; the first matching
                // button wins and the return stops any further checks.
                if (cGlobals.mX > rectButton[i].X && cGlobals.mX < rectButton[i].X + buttonWidth && cGlobals.mY > rectButton[i].Y && cGlobals.mY < rectButton[i].Y + buttonHeight)
                {
                    // Marked before checking, so a wrong press is cleared again by resetAll within
                    // the same call and is never drawn.
                    buttonClicked[i] = 1;
                    checkMinigame(i);
                    return;
                }
            }
        }

        public void render()
        {
            // The game flow check is evaluated only after the puzzle is solved and the timer has
            // passed one second.
            if (buttonsStatus == 8 && timerFinish.Seconds > 1 && cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
            {
                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                // Scene type 1 switches to "ingame", and type 2 picks hidden objects first and
                // then switches to "inhoscene". Any other type changes the scene ID but leaves
                // gameState as it is.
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

            for (int i = 0; i < 8; i++)
            {
                if (buttonClicked[i] == 1)
                {
                    // The position is reapplied every frame from rectButton before drawing.
                    spriteButton[i].SetPosition(rectButton[i].X, rectButton[i].Y);
                    // Each pressed button lights a fixed bec sprite: 0→3, 1→7, 2→1, 3→4, 4→5, 5→2,
                    // 6→0, 7→6.
                    spriteButton[i].Draw();
                    //bec on
                    if (i == 0)
                        spriteBec[3].Draw();
                    else if (i == 1)
                        spriteBec[7].Draw();
                    else if (i == 2)
                        spriteBec[1].Draw();
                    else if (i == 3)
                        spriteBec[4].Draw();
                    else if (i == 4)
                        spriteBec[5].Draw();
                    else if (i == 5)
                        spriteBec[2].Draw();
                    else if (i == 6)
                        spriteBec[0].Draw();
                    else if (i == 7)
                        spriteBec[6].Draw();
                }
            }
        }

        /// <summary>
        /// Leaves timerFinish alone; it only matters once buttonsStatus reaches 8 again.
        /// </summary>
        private void resetAll()
        {
            for (int i = 0; i < 8; i++)
                buttonClicked[i] = 0;
            buttonsStatus = 0;
        }

        /// <summary>
        /// Each branch compares the press against the button expected at step buttonsStatus. For
        /// example, after 6 and 2 the status is 2, so a press of 0 fails the check against 5 and
        /// resets everything. A wrong press is not counted as a new first step, even when it is 6.
        /// Once the status is 8, no branch matches, so later clicks only mark buttons.
        /// </summary>
        private void checkMinigame(int buttonPressed)
        {
            //correct press order is: 6-2-5-0-3-4-7-1
            if (buttonsStatus == 0)
            {
                if (buttonPressed != 6)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 1)
            {
                if (buttonPressed != 2)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 2)
            {
                if (buttonPressed != 5)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 3)
            {
                if (buttonPressed != 0)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 4)
            {
                if (buttonPressed != 3)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 5)
            {
                if (buttonPressed != 4)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 6)
            {
                if (buttonPressed != 7)
                    resetAll();
                else
                    buttonsStatus++;
            }
            else if (buttonsStatus == 7)
            {
                if (buttonPressed != 1)
                    resetAll();
                else
                {
                    buttonsStatus++;
                    // Starts the one-second delay that render waits for before changing scene.
                    timerFinish.Reset();
                }
            }
        }
    }
}
