/*
 * Runs a four-digit combination lock minigame: the player steps each digit up or down by clicking
 * arrow hit boxes, then presses a slider to submit. checkMouseClick changes the digits and arms
 * the check, update tests the combination a second later and either moves on to the next scene or
 * resets the lock, and render draws each digit by sliding its sprite's window over a vertical
 * strip of numerals. loadGraphics must run before checkMouseClick, update or render, because it
 * creates the sprites, hit boxes and timer they use. Only slot is marked for serialization.
 */
using GorgonLibrary.Graphics;
using GorgonLibrary;
using System.Runtime.Serialization;

namespace HOGEngine
{
    [DataContract]
    class cChest
    {
        /// <summary>
        /// Current digit of each of the four wheels. checkMouseClick keeps it in 0..9 by wrapping,
        /// and render uses it as an index into vectorNumber, so a value outside that range would
        /// fail there.
        /// </summary>
        [DataMemberAttribute]
        public int[] slot = new int[4];

        public Image imageLock;
        public Sprite spriteLock;
        
        public Image imageSlider;
        public Sprite spriteSlider;

        public Image imageButton;
        public Sprite spriteButton;

        public Image imageFont;
        public Sprite[] spriteSlot;



        /// <summary>
        /// Offsets into the font image, one per digit: digit n starts at Y = n * 75, so digit 7 is
        /// at (0, 525).
        /// </summary>
        private Vector2D[] vectorNumber;
        private Vector2D[] rect;
        private int buttonLength;

        private PreciseTimer timerSlider;
        /// <summary>
        /// 1 after the slider was pressed and before update has judged the digits, 0 otherwise.
        /// </summary>
        private int startCheckTheSlots;

        public cChest()
        {
            for (int i = 0; i < 3; i++)
            {
                slot[i] = 0;
            }

            // The lock starts showing 2, 0, 1, 2.
            slot[0] = 2;
            slot[1] = 0;
            slot[2] = 1;
            slot[3] = 2;
        }

        public void loadGraphics()
        {
            imageLock = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\chest\\lock.png");
            imageSlider = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\chest\\butoSlider.png");
            imageButton = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\chest\\butonPress.png");
            imageFont = Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\chest\\font.png");


            spriteLock = new Sprite("minigameChestLock", imageLock);
            spriteSlider = new Sprite("minigameChestSlider", imageSlider);
            spriteButton = new Sprite("minigameChestButton", imageButton);
            

            vectorNumber = new Vector2D[10];

            for (int i = 0; i < 10; i++)
            {
                vectorNumber[i] = new Vector2D(0, i*75);
            }


            spriteSlot = new Sprite[4];

            for (int i = 0; i < 4; i++)
            {
                // Each slot sprite shows a 42 by 75 window of the font image, the size of one
                // digit cell; render moves the window to pick the digit.
                spriteSlot[i] = new Sprite("minigameChestFont"+i, imageFont, new Vector2D(0,0), new Vector2D(42,75));   
            }

            spriteLock.SetPosition(155 - cGlobals.difResX, 35);
            spriteSlider.SetPosition(906 - cGlobals.difResX, 305);
            spriteSlot[0].SetPosition(465 - cGlobals.difResX, 295);
            spriteSlot[1].SetPosition(573 - cGlobals.difResX, 295);
            spriteSlot[2].SetPosition(675 - cGlobals.difResX, 293);
            spriteSlot[3].SetPosition(781 - cGlobals.difResX, 293);

            // Top-left corners of the eight square arrow hit boxes. Entries 0 to 3 are the arrows
            // above slots 0 to 3 and entries 4 to 7 the arrows below them, so entry i steps slot i
            // - 4 when i is 4 or more.
            rect = new Vector2D[8];

            for (int i = 0; i < 8; i++)
            {
                rect[i] = new Vector2D();
            }

            //UP

            rect[0].X = 479 - cGlobals.difResX;
            rect[0].Y = 194;

            rect[1].X = 576 - cGlobals.difResX; ;
            rect[1].Y = 197;

            rect[2].X = 680 - cGlobals.difResX; ;
            rect[2].Y = 194;

            rect[3].X = 779 - cGlobals.difResX; ;
            rect[3].Y = 197;

            //DOWN

            rect[4].X = 479 - cGlobals.difResX;
            rect[4].Y = 441;

            rect[5].X = 576 - cGlobals.difResX; ;
            rect[5].Y = 441;

            rect[6].X = 680 - cGlobals.difResX; ;
            rect[6].Y = 441;

            rect[7].X = 779 - cGlobals.difResX; ;
            rect[7].Y = 441;

            // Side length in pixels of each arrow hit box.
            buttonLength = 28;

            timerSlider = new PreciseTimer();
            startCheckTheSlots = 0;
        }

        public void checkMouseClick()
        {
            for (int i = 0; i < 8; i++)
            {
                // The comparisons are strict, so a box at X 479 accepts mouse X from 480 to 506
                // before the cGlobals.difResX shift.
                if (cGlobals.mX > rect[i].X && cGlobals.mX < rect[i].X + buttonLength)
                {
                    if (cGlobals.mY > rect[i].Y && cGlobals.mY < rect[i].Y + buttonLength)
                    {
                        if (i < 4)
                        {
                            // Up arrows step the digit up and wrap 9 to 0.
                            slot[i]++;

                            if (slot[i] > 9)
                            {
                                slot[i] = 0;
                            }
                        }
                        else
                        {
                            // Down arrows step the digit down and wrap 0 to 9.
                            slot[i - 4]--;

                            if (slot[i - 4] < 0)
                            {
                                slot[i - 4] = 9;
                            }
                        }
                        // Stops at the first box hit, so one click changes at most one digit.
                        break;
                    }
                }
            }


            //SLIDER BUTTON

            if (cGlobals.mX > 906 - cGlobals.difResX && cGlobals.mX < 973 - cGlobals.difResX)
            {
                // Pressing the slider raises its sprite by 44 pixels and restarts the timer, and
                // update judges the digits once more than a second has passed. Digit clicks are
                // still accepted during that second.
                if (cGlobals.mY > 306 && cGlobals.mY < 393)
                {
                    spriteSlider.SetPosition(906 - cGlobals.difResX, 305 - 44);
                    timerSlider.Reset();
                    startCheckTheSlots = 1;
                }
            }
        }


        public void update()
        {
            // Nothing happens until a slider press has armed the check and timerSlider shows more
            // than one second.
            if (timerSlider.Seconds > 1 && startCheckTheSlots == 1)
            {
                // The opening combination is 1, 9, 8, 7.
                if (slot[0] == 1 && slot[1] == 9 && slot[2] == 8 && slot[3] == 7)
                {
                    //MINIGAME WIN!
                    if (cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
                    {
                        // Reached only when checkMinigame returns 99 for the current scene;
                        // otherwise the flag stays 1 and the test runs again on later updates.
                        // gameSceneID is set before sceneType is read, so the type tested belongs
                        // to jumpToScene: type 1 goes to "ingame", and type 2 picks hidden objects
                        // through chooseHO before going to "inhoscene".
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
                else
                {
                    // A wrong combination clears all four digits to 0, disarms the check and
                    // returns the slider to its resting Y of 305.
                    slot[0] = 0;
                    slot[1] = 0;
                    slot[2] = 0;
                    slot[3] = 0;

                    startCheckTheSlots = 0;

                    spriteSlider.SetPosition(906 - cGlobals.difResX, 305);
                }
            }
        }

        public void render()
        {
            spriteLock.Draw();
            spriteSlider.Draw();

            // Each slot's image window is moved to its digit's cell before drawing, and the digits
            // are drawn after the lock so they appear on top of it.
            spriteSlot[0].ImageOffset = vectorNumber[slot[0]];
            spriteSlot[1].ImageOffset = vectorNumber[slot[1]];
            spriteSlot[2].ImageOffset = vectorNumber[slot[2]];
            spriteSlot[3].ImageOffset = vectorNumber[slot[3]];

            spriteSlot[0].Draw();
            spriteSlot[1].Draw();
            spriteSlot[2].Draw();
            spriteSlot[3].Draw();
        }

    }
}
