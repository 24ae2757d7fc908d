/*
 * Loads and draws the game's overlay interface: five tutorial tooltips and two message boxes, each
 * with an OK button. loadGraphics must run before renderTutorial or renderMessage, because both
 * draw sprites that stay null until it creates them. Every X coordinate is a fixed pixel value
 * minus cGlobals.difResX, while Y values are used unchanged. For type 2, renderMessage draws an
 * icon from cGlobals.myGameFlow.myIcon chosen by iconID, with iconName as its caption, so callers
 * set both fields before calling it.
 */
using System;

using GorgonLibrary;
using GorgonLibrary.Graphics;
using GorgonLibrary.FileSystems;

using System.Windows.Forms;

namespace HOGEngine
{
    class cGameUI
    {
        /* Private Variables */
        
        GorgonLibrary.Vector2D vectorOKIdle = GorgonLibrary.Vector2D.Zero;
        GorgonLibrary.Vector2D vectorOKHover = GorgonLibrary.Vector2D.Zero;
        GorgonLibrary.Vector2D vectorOKClick = GorgonLibrary.Vector2D.Zero;

        /* Public Variables */

        public int isMessageShown;
        public int isTutorialShown;
        public int tutorialMessage;
        public string iconName; //Used to show message when getting an icon
        public int iconID; //Used to show message when getting an icon

        //UI Sprites
        GorgonLibrary.Graphics.TextSprite textMessage;
        
        //Tutorial Messages
        //Here be all the tutorial messages
        GorgonLibrary.Graphics.Image imageTutorial1 = null;
        GorgonLibrary.Graphics.Sprite spriteTutorial1 = null;
        GorgonLibrary.Graphics.Image imageTutorial2 = null;
        GorgonLibrary.Graphics.Sprite spriteTutorial2 = null;
        GorgonLibrary.Graphics.Image imageTutorial3 = null;
        GorgonLibrary.Graphics.Sprite spriteTutorial3 = null;
        GorgonLibrary.Graphics.Image imageTutorial4 = null;
        GorgonLibrary.Graphics.Sprite spriteTutorial4 = null;
        GorgonLibrary.Graphics.Image imageTutorial5 = null;
        GorgonLibrary.Graphics.Sprite spriteTutorial5 = null;



        //Message Box
        //Here be all the message boxes
        GorgonLibrary.Graphics.Image imageMessageBoxClear = null;
        GorgonLibrary.Graphics.Sprite spriteMessageBoxClear = null;
        GorgonLibrary.Graphics.Image imageMessageBoxFound = null;
        GorgonLibrary.Graphics.Sprite spriteMessageBoxFound = null;

        //Button OK
        GorgonLibrary.Graphics.Image imageOK = null;
        GorgonLibrary.Graphics.Sprite spriteOK = null;

        /// <summary>
        /// Top-left corners where the OK sprite is drawn and hit-tested in the Clear and Found
        /// boxes.
        /// </summary>
        public GorgonLibrary.Vector2D posOKClear;
        public GorgonLibrary.Vector2D posOKFound;
        /// <summary>
        /// Width and height of the OK hit-test rectangle, measured from posOKClear or posOKFound.
        /// </summary>
        public GorgonLibrary.Vector2D dimOK;


        /// <summary>
        /// Reads every image from the archive file system cGlobals.bzipFS and sets each sprite's
        /// fixed screen position.
        /// </summary>
        public void loadGraphics()
        {
            //Tutorial Messages
            imageTutorial1 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\tutorial\en\tooltip_menu.png");
            spriteTutorial1 = new GorgonLibrary.Graphics.Sprite("uiTutorialMenu", imageTutorial1);
            // With a difResX of 0 this tooltip sits at (149, 490); a difResX of 100 moves it to
            // (49, 490).
            spriteTutorial1.SetPosition(149 - cGlobals.difResX, 490);

            imageTutorial2 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\tutorial\en\tooltip_objectives.png");
            spriteTutorial2 = new GorgonLibrary.Graphics.Sprite("uiTutorialObjectives", imageTutorial2);
            spriteTutorial2.SetPosition(272 - cGlobals.difResX, 490);

            imageTutorial3 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\tutorial\en\tooltip_hint.png");
            spriteTutorial3 = new GorgonLibrary.Graphics.Sprite("uiTutorialHint", imageTutorial3);
            spriteTutorial3.SetPosition(719 - cGlobals.difResX, 490);

            imageTutorial4 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\tutorial\en\tooltip_mapX608Y490.png");
            spriteTutorial4 = new GorgonLibrary.Graphics.Sprite("uiTutorialMap", imageTutorial4);
            spriteTutorial4.SetPosition(608 - cGlobals.difResX, 490);

            imageTutorial5 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\tutorial\en\tooltip_spark.png");
            spriteTutorial5 = new GorgonLibrary.Graphics.Sprite("uiTutorialSpark", imageTutorial5);
            spriteTutorial5.SetPosition(540 - cGlobals.difResX, 160);

            //Message Boxes
            imageMessageBoxClear = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\msgbox\en\clear_msgBox.png");
            spriteMessageBoxClear = new GorgonLibrary.Graphics.Sprite("uiMsgBoxClear", imageMessageBoxClear);
            spriteMessageBoxClear.SetPosition(429 - cGlobals.difResX, 278);
            imageMessageBoxFound = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\msgbox\en\msgBoxHO.png");
            spriteMessageBoxFound = new GorgonLibrary.Graphics.Sprite("uiMsgBoxFound", imageMessageBoxFound);
            spriteMessageBoxFound.SetPosition(427 - cGlobals.difResX, 220);

            //OK button in the MSG Boxes
            imageOK = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\msgbox\en\buton_OK.png");
            // The sprite shows only a 95 by 38 region of the button image, starting at its
            // top-left corner.
            spriteOK = new GorgonLibrary.Graphics.Sprite("uiOK", imageOK, new GorgonLibrary.Vector2D(0, 0), new GorgonLibrary.Vector2D(95, 38));
            // These offsets step down by the 38-pixel frame height, picking the idle, hover and
            // click frames stacked vertically in the button image.
            vectorOKIdle = new GorgonLibrary.Vector2D(0, 0);
            vectorOKHover = new GorgonLibrary.Vector2D(0, 38);
            vectorOKClick = new GorgonLibrary.Vector2D(0, 76);

            // Both OK positions share one X and differ only in Y, so the button sits lower in the
            // Found box.
            posOKClear.X = 707 - cGlobals.difResX;
            posOKClear.Y = 402;
            posOKFound.X = 707 - cGlobals.difResX;
            posOKFound.Y = 424;
            dimOK.X = 98;
            dimOK.Y = 38;

            // The text sprite starts empty at the origin; renderMessage sets its text and position
            // each time it draws.
            textMessage = new GorgonLibrary.Graphics.TextSprite("uiText", String.Empty, cGlobals.fontCaviar16, GorgonLibrary.Vector2D.Zero, System.Drawing.Color.White);

            /* Defining some properties */
            textMessage.Color = System.Drawing.Color.FromArgb(0xF6, 0xE5, 0x8A);
            // FromArgb with three values gives a fully opaque colour, which replaces the white
            // passed to the constructor.
            textMessage.Shadowed = false;
        }


        /* * * * * * * * * *
         * RENDER TUTORIAL *
         * * * * * * * * * *
         * 
         * 0 - Menu
         * 1 - Objectives
         * 2 - Hints
         * 3 - Map
         * 4 - Spark
         * 5 - Holiday House Map
         * */
        public void renderTutorial(int tutorialNumber)
        {
            // Cases 0 to 4 draw tooltips one to five in order, case 5 draws nothing, and case 6
            // draws the same map tooltip as case 3; any other number draws nothing.
            switch (tutorialNumber)
            {
                case 0:
                    spriteTutorial1.Draw();
                    break;

                case 1:
                    spriteTutorial2.Draw();
                    break;

                case 2:
                    spriteTutorial3.Draw();
                    break;

                case 3:
                    spriteTutorial4.Draw();
                    break;

                case 4:
                    spriteTutorial5.Draw();
                    break;

                case 5:
                    break;

                case 6:
                    spriteTutorial4.Draw();
                    break;
            }
        }

        /* * * * * * * *
         * RENDER UI   *
         * * * * * * * *
         * 
         * 1 - Render Clear Msg Box
         * 2 - Render Found Msg Box (With item - show item properties)
         * 
         * */
        public void renderMessage(int messageType)
        {
            // Only types 1 and 2 draw anything; any other value leaves the screen unchanged.
            switch (messageType)
            {
                case 1:  //Clear Msg Box
                    spriteMessageBoxClear.Draw(); 

                    spriteOK.SetPosition(posOKClear.X, posOKClear.Y);
                    // The offset is reset to idle on every call, so the hover frame clears once
                    // the mouse leaves the button.
                    spriteOK.ImageOffset = vectorOKIdle;

                    // The bounds checks are strict, so the edges are excluded: with posOKClear.X
                    // at 707 and dimOK.X at 98, mX must be above 707 and below 805.
                    if (cGlobals.mX > posOKClear.X && cGlobals.mX < posOKClear.X + dimOK.X &&
                        cGlobals.mY > posOKClear.Y && cGlobals.mY < posOKClear.Y + dimOK.Y)
                    {
                        spriteOK.ImageOffset = vectorOKHover;
                    }

                    // The button is drawn after the box so that it appears on top of it.
                    spriteOK.Draw();
                    break;

                case 2: // Icon Msg Box (Icon is in the array so have to call it and draw
                    spriteMessageBoxFound.Draw();

                    spriteOK.SetPosition(posOKFound.X, posOKFound.Y);
                    spriteOK.ImageOffset = vectorOKIdle;

                    // Same strict hit test as the Clear box, but using the Found box's button
                    // position.
                    if (cGlobals.mX > posOKFound.X && cGlobals.mX < posOKFound.X + dimOK.X &&
                        cGlobals.mY > posOKFound.Y && cGlobals.mY < posOKFound.Y + dimOK.Y)
                    {
                        spriteOK.ImageOffset = vectorOKHover;
                    }

                    //Render the icon

                    cGlobals.myGameFlow.myIcon[iconID].isVisible = 1;
                    cGlobals.myGameFlow.myIcon[iconID].Spr.SetPosition(603 - cGlobals.difResX, 300);
                    cGlobals.myGameFlow.myIcon[iconID].Spr.Draw();
                    textMessage.Text = iconName;
                    // Centres the caption on x = 640 - difResX: a text 120 pixels wide with
                    // difResX at 0 starts at 580, and the int cast drops any fraction.
                    textMessage.SetPosition((int)(640 - cGlobals.difResX - textMessage.Width / 2), 387);
                    textMessage.Draw();

                    // The button is drawn last, so it covers the box and the icon where they
                    // overlap.
                    spriteOK.Draw(); 
                    break;
            
            }
        }
    }
}
