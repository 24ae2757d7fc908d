/*
 * Builds and draws the game's on-screen interface: the bottom console and its buttons, hint meter,
 * inventory icons, hidden-object name list, skip bar, cursor, dialog balloons, story screens,
 * objectives page and in-game menu. loadGraphics must run once first, because every other method
 * reads the images, sprites, frame offsets and timers it creates. Each frame, update should run
 * before render: update advances the timers and frame offsets, lays out inventory icons, rebuilds
 * the objectives text and decides the cursor state, and render only reads those results. Both
 * methods read and write shared game state in cGlobals and cGlobals.myGameFlow, such as the scene
 * and level IDs, the dialog and story flags, and the skip progress. setDialog fills a dialog label
 * and sets inDialog, which render then uses to choose the dialog overlay.
 */
using System;
using System.Linq;
using GorgonLibrary;
using GorgonLibrary.Graphics;
using GorgonLibrary.FileSystems;
using System.Drawing;
using Image = GorgonLibrary.Graphics.Image;

namespace HOGEngine
{
    /// <summary>
    /// Each graphic is an Image plus a Sprite built on it in loadGraphics; button sprites show a
    /// fixed-size window of a larger sheet, and the frame shown is chosen by writing ImageOffset.
    /// </summary>
    class cGui
    {

        /// <summary>
        /// A single TextSprite is reused for every hidden-object name: render sets its text and
        /// position, draws it, then does the same for the next name, up to twelve times per frame.
        /// </summary>
        TextSprite objectsNameText;

        Image imageMouse;
        Sprite spriteMouse;
        /// <summary>
        /// Holds "idle", "goleft", "goright", "goup", "godown" or "grab". At its start update
        /// animates the cursor for the previous frame's value, and later in the same call it
        /// recomputes the value; render draws the matching cursor.
        /// </summary>
        public String mouseStatus;
        /// <summary>
        /// Set to 1 when update starts the matching cursor animation with start(99), so the
        /// animation is not restarted every frame while the cursor stays in that state; update
        /// clears all five together only when a call begins with mouseStatus "idle".
        /// </summary>
        public int isMouseLeft;
        public int isMouseRight;
        public int isMouseUp;
        public int isMouseDown;
        public int isMouseGrab;

        Image imageConsole;
        Sprite spriteConsole;

        Image imageSkipButton;
        public Sprite spriteSkipButton;
        /// <summary>
        /// Hit box for the skip button used by the hover test in update; unlike most other buttons
        /// it is not shifted by cGlobals.difResX, which matches the sprite's fixed position of
        /// 28,50.
        /// </summary>
        public Vector2D posButtonSkip;
        public Vector2D dimButtonSkip;

        Image imageMenuButton;
        Sprite spriteMenuButton;
        /// <summary>
        /// The pos/dim pairs are separate copies of each button sprite's position and frame size;
        /// the hover tests in update read only these, so moving a sprite in loadGraphics also
        /// requires changing its pair.
        /// </summary>
        public Vector2D posButtonMenu;
        public Vector2D dimButtonMenu;

        Image imageObjectivesButton;
        Sprite spriteObjectivesButton;
        public Vector2D posButtonObjectives;
        public Vector2D dimButtonObjectives;

        Image imageMapButton;
        Sprite spriteMapButton;
        public Vector2D posButtonMap;
        public Vector2D dimButtonMap;

        Image imageInventory;
        Sprite spriteInventory;
        /// <summary>
        /// Sits 28 px right of and 10 px below the inventory sprite's position set in loadGraphics.
        /// </summary>
        public Vector2D posInventory;

        Image imageHintButton;
        Sprite spriteHintButton;
        public Vector2D posButtonHint;
        public Vector2D dimButtonHint;

        /// <summary>
        /// The skip sprite shows a 115x38 window of its image; these offsets choose one of four
        /// frames stacked 38 px apart (0, 38, 76, 114). The disabled frame is public.
        /// </summary>
        Vector2D vectorSkipButtonIdle = Vector2D.Zero;
        Vector2D vectorSkipButtonHover = Vector2D.Zero;
        Vector2D vectorSkipButtonClick = Vector2D.Zero;
        public Vector2D vectorSkipButtonDisabled = Vector2D.Zero;

        /// <summary>
        /// The menu sprite shows a 115x43 window; the idle, hover and click frames sit 43 px apart
        /// vertically.
        /// </summary>
        Vector2D vectorMenuButtonIdle = Vector2D.Zero;
        Vector2D vectorMenuButtonHover = Vector2D.Zero;
        Vector2D vectorMenuButtonClick = Vector2D.Zero;

        /// <summary>
        /// The objectives sprite shows a 104x125 window; its frames sit side by side, 104 px apart
        /// horizontally.
        /// </summary>
        Vector2D vectorObjectivesButtonIdle = Vector2D.Zero;
        Vector2D vectorObjectivesButtonHover = Vector2D.Zero;
        Vector2D vectorObjectivesButtonClick = Vector2D.Zero;

        /// <summary>
        /// The map sprite shows a 107x117 window; the frames are chosen by the x offsets assigned
        /// in loadGraphics.
        /// </summary>
        Vector2D vectorMapButtonIdle = Vector2D.Zero;
        Vector2D vectorMapButtonHover = Vector2D.Zero;
        Vector2D vectorMapButtonClick = Vector2D.Zero;

        /// <summary>
        /// Eight 98x90 cells of the hint image in two rows of four. Entries 0 to 6 follow
        /// hintStatus as the meter fills; entry 7 is shown only by a hover when hintStatus is 6.
        /// </summary>
        Vector2D[] vectorHintButton = new Vector2D[8];

        /// <summary>
        /// Measures time since the last hint refill step; update resets it after every step.
        /// </summary>
        public PreciseTimer hintTimer;
        /// <summary>
        /// Measures time since the star effect was last started, so update can replay it every
        /// cGlobals.secStarAnimation seconds while the meter is full.
        /// </summary>
        public PreciseTimer starTimer;
        /// <summary>
        /// One timer serves every visible artefact, so a replay started for one artefact also
        /// restarts the interval for the others.
        /// </summary>
        public PreciseTimer artefactTimer;

        /// <summary>
        /// Fill level of the hint meter, from 0 to 6. update raises it by one per refill interval
        /// and clamps it at 6; this class never lowers it, and it also selects the hint frame in
        /// resetButtonState and setButtonState.
        /// </summary>
        public int hintStatus;

        /// <summary>
        /// 0 until update first sees the meter reach 6, then 1; while it is 1 the refill code does
        /// not start the star effect again, and this class never sets it back to 0.
        /// </summary>
        public int hintAnimPlayed;

        /// <summary>
        /// Every cFx below is given its animation in loadGraphics. The five cursor effects follow
        /// the pointer in update, star is fixed near the hint button, and the other effects are
        /// positioned or started elsewhere.
        /// </summary>
        public cFx mouseAnimGoLeft = new cFx();
        public cFx mouseAnimGoRight = new cFx();
        public cFx mouseAnimGoUp = new cFx();
        public cFx mouseAnimGoDown = new cFx();
        public cFx mouseAnimGrab = new cFx();
        /// <summary>
        /// Placed once in loadGraphics and only updated and rendered while hintStatus is 6.
        /// </summary>
        public cFx star = new cFx();
        /// <summary>
        /// A single effect shared by every visible artefact in the current scene; update moves it
        /// to each matching artefact in turn, so the last match decides where render draws it.
        /// </summary>
        public cFx artefact = new cFx();
        /// <summary>
        /// These two are updated every frame in update and rendered with additive blending in
        /// render; this class never starts them.
        /// </summary>
        public cFx fxClick = new cFx();
        public cFx fxShowHint = new cFx();
        /// <summary>
        /// One instance each for the hidden-object and minigame markers. update moves them onto any
        /// hotspot whose target scene qualifies, so with several qualifying hotspots the last one
        /// in the list decides the position.
        /// </summary>
        public cFx hoRegion = new cFx();
        public cFx minigameRegion = new cFx();

        /// <summary>
        /// Times the countdown of labelSeconds; update decrements labelSeconds each time at least
        /// one second has passed and then resets this timer.
        /// </summary>
        public PreciseTimer labelTimer;
        public TextSprite labelString;
        Image imageLabel;
        Sprite spriteLabel;
        /// <summary>
        /// Number of seconds the black label with labelString stays on screen; render draws the
        /// label while this is non-zero, and update counts it down to 0.
        /// </summary>
        public int labelSeconds;

        /// <summary>
        /// A full-screen backdrop drawn at its default position behind dialogs, the objectives page
        /// and the in-game menu.
        /// </summary>
        Image imageBlackScreen;
        Sprite spriteBlackScreen;

        /// <summary>
        /// The in-game menu panel; exactly one of the two highlight sprites below is drawn over it,
        /// according to inGameMenuMouseIsOver.
        /// </summary>
        Image imageInGameMenu;
        Sprite spriteInGameMenu;

        Image imageInGameMenuResume;
        Sprite spriteInGameMenuResume;

        Image imageInGameMenuBackToMain;
        Sprite spriteInGameMenuBackToMain;

        /// <summary>
        /// 0 when the cursor is over neither menu entry, 1 over the resume area and 2 over the
        /// back-to-main area; it is only recomputed while cGlobals.myGameFlow.inGameMenu is 1.
        /// </summary>
        int inGameMenuMouseIsOver;

        /// <summary>
        /// The objectives page sprite; stringObjectives is drawn over it at 550-difResX,117, which
        /// is 107 px right of the page's x position.
        /// </summary>
        Image imageObjectives;
        Sprite spriteObjectives;
        /// <summary>
        /// Rebuilt from scratch on every update by updateObjectives, so its contents always reflect
        /// the current level and objective flags.
        /// </summary>
        TextSprite stringObjectives;

        /// <summary>
        /// The first balloon and labelDialog1 are used only for dialogs with character 1;
        /// characters 2 to 5 share the second balloon and labelDialog2.
        /// </summary>
        Image imageDialogBallon;
        Sprite spriteDialogBallon;

        Image imageDialogBallon2;
        Sprite spriteDialogBallon2;

        /// <summary>
        /// Character portraits for dialogs; render picks one through the value of
        /// cGlobals.myGameFlow.inDialog (1 to 5).
        /// </summary>
        Image imageDialogCharacter1;
        Sprite spriteDialogCharacter1;

        Image imageDialogCharacter2;
        Sprite spriteDialogCharacter2;

        Image imageDialogCharacter3;
        Sprite spriteDialogCharacter3;

        Image imageDialogCharacter4;
        Sprite spriteDialogCharacter4;

        Image imageDialogCharacter5;
        Sprite spriteDialogCharacter5;

        /// <summary>
        /// Text for the two balloons; setDialog sets their text, position, wrap bounds and word
        /// wrap each time a dialog starts.
        /// </summary>
        public TextSprite labelDialog1;
        public TextSprite labelDialog2;

        /// <summary>
        /// Backdrop drawn under every intro story picture (inStory 1 to 6) in render.
        /// </summary>
        Image imageStoryBk;
        Sprite spriteStoryBk;

        Image imageStory1;
        Sprite spriteStory1;

        Image imageStory2;
        Sprite spriteStory2;

        Image imageStory3;
        Sprite spriteStory3;

        Image imageStory4;
        Sprite spriteStory4;

        Image imageStory5;
        Sprite spriteStory5;

        Image imageStory6;
        Sprite spriteStory6;

        /// <summary>
        /// Pictures drawn for inStory values 9 to 12; the third is layered over the second in steps
        /// 11 and 12.
        /// </summary>
        Image imageStoryEnd1;
        Sprite spriteStoryEnd1;

        Image imageStoryEnd2;
        Sprite spriteStoryEnd2;

        Image imageStoryEnd3;
        Sprite spriteStoryEnd3;


        /// <summary>
        /// Drawn alone with the cursor when cGlobals.myGameFlow.inStory is 13.
        /// </summary>
        Image imageTheEnd;
        Sprite spriteTheEnd; /* Aici Finalul*/


        /// <summary>
        /// Loads every interface image from cGlobals.bzipFS, builds the sprites and frame tables,
        /// sets positions and creates the timers. It must run before update, render,
        /// resetButtonState or setDialog, since they dereference these fields and would throw
        /// NullReferenceException on fields still null. Most x positions subtract cGlobals.difResX;
        /// some, such as the skip button, the second balloon and several portraits, do not.
        /// </summary>
        public void loadGraphics()
        {
            imageMouse = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\cursor.png");
            spriteMouse = new Sprite("guiMouseIdle", imageMouse);
            // Starts the cursor at the raw mouse position; update later draws it offset by -6,-6.
            spriteMouse.SetPosition(cGlobals.mX, cGlobals.mY);
            mouseAnimGoLeft.loadAnimation("goLeft");
            mouseAnimGoRight.loadAnimation("goRight");
            mouseAnimGoUp.loadAnimation("goUp");
            mouseAnimGoDown.loadAnimation("goDown");
            mouseAnimGrab.loadAnimation("grab");
            star.loadAnimation("star");
            // Placed 2 px left of and 9 px above the hint button, which sits at
            // screenWidth-181-difResX, 677; for a screenWidth of 1024 and difResX of 0 the star is
            // at 841,668 and the button at 843,677.
            star.setPosition(cGlobals.screenWidth - 183 - cGlobals.difResX, 668);
            // The artefact sparkle reuses the "star" animation; its position is set every frame in
            // update rather than here.
            artefact.loadAnimation("star");
            hoRegion.loadAnimation("horegion");
            minigameRegion.loadAnimation("minigameregion");
            fxClick.loadAnimation("click");
            fxShowHint.loadAnimation("hint");

            imageConsole = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\consola.png");
            spriteConsole = new Sprite("guiConsole", imageConsole);
            spriteConsole.SetPosition(128-cGlobals.difResX, 650);

            imageHintButton = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\lupa.png");
            // The last two arguments give the window onto the sheet: a 98x90 cell starting at 0,0,
            // so only one meter frame is visible at a time.
            spriteHintButton = new Sprite("guiHintButton", imageHintButton, new Vector2D(0,0), new Vector2D(98, 90));
            spriteHintButton.SetPosition(cGlobals.screenWidth - 181 - cGlobals.difResX, 677);

            for (int i = 0; i < 8; i++)
            {
                vectorHintButton[i] = new Vector2D();
            }

            // Row one holds cells 0 to 3 at x = 0, 98, 196, 294; row two holds cells 4 to 7 at the
            // same x values and y = 90.
            vectorHintButton[0] = new Vector2D(0, 0);
            vectorHintButton[1] = new Vector2D(98, 0);
            vectorHintButton[2] = new Vector2D(196, 0);
            vectorHintButton[3] = new Vector2D(294, 0);
            vectorHintButton[4] = new Vector2D(0, 90);
            vectorHintButton[5] = new Vector2D(98, 90);
            vectorHintButton[6] = new Vector2D(196, 90);
            vectorHintButton[7] = new Vector2D(294, 90);

            // Must equal the sprite's SetPosition values above, because update's hover test uses
            // these numbers rather than the sprite.
            posButtonHint.X = cGlobals.screenWidth - 181 - cGlobals.difResX;
            posButtonHint.Y = 677;
            dimButtonHint.X = 98;
            dimButtonHint.Y = 90;

            // Timers start counting when created; the first refill step therefore comes
            // cGlobals.secRefillHint seconds after loading.
            hintTimer = new PreciseTimer();
            starTimer = new PreciseTimer();
            hintStatus = 0;
            // hintStatus is 0 here, so the empty first cell is shown.
            spriteHintButton.ImageOffset = vectorHintButton[hintStatus];
            artefactTimer = new PreciseTimer();

            imageSkipButton = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\buton_skip.png");
            // Shows a 115x38 window of the skip sheet; the frame offsets below are multiples of 38
            // down that sheet.
            spriteSkipButton = new Sprite("guiButtonSkip", imageSkipButton, new Vector2D(0,0), new Vector2D(115,38));
            spriteSkipButton.SetPosition(28, 50);
            vectorSkipButtonIdle = new Vector2D(0, 0);
            vectorSkipButtonHover = new Vector2D(0, 38);
            vectorSkipButtonClick = new Vector2D(0, 76);
            // Fourth frame: 3 x 38 = 114. update shows this frame while
            // cGlobals.myGameFlow.progressSkip is below 59.
            vectorSkipButtonDisabled = new Vector2D(0, 114);

            posButtonSkip.X = 28;
            posButtonSkip.Y = 50;
            dimButtonSkip.X = 115;
            dimButtonSkip.Y = 38;

            imageMenuButton = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\bunton_menu.png");
            // Shows a 115x43 window; idle, hover and click frames follow at y = 0, 43 and 86.
            spriteMenuButton = new Sprite("guiButtonMenu", imageMenuButton,new Vector2D(0,0), new Vector2D(115,43));
            spriteMenuButton.SetPosition(139-cGlobals.difResX, 701);
            vectorMenuButtonIdle = new Vector2D(0, 0);
            vectorMenuButtonHover = new Vector2D(0, 43);
            vectorMenuButtonClick = new Vector2D(0, 86);

            posButtonMenu.X = 139 - cGlobals.difResX;
            posButtonMenu.Y = 701;
            dimButtonMenu.X = 115;
            dimButtonMenu.Y = 43;

            imageObjectivesButton = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\clipboard.png");
            // Shows a 104x125 window; the frames lie horizontally at x = 0, 104 and 208.
            spriteObjectivesButton = new Sprite("guiObjectivesButton", imageObjectivesButton,new Vector2D(0,0), new Vector2D(104,125));
            spriteObjectivesButton.SetPosition(264 - cGlobals.difResX, 659);
            vectorObjectivesButtonIdle = new Vector2D(0, 0);
            vectorObjectivesButtonHover = new Vector2D(104, 0);
            vectorObjectivesButtonClick = new Vector2D(208, 0);

            posButtonObjectives.X = 264-cGlobals.difResX;
            posButtonObjectives.Y = 659;
            dimButtonObjectives.X = 104;
            dimButtonObjectives.Y = 125;

            imageMapButton = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\map.png");
            // Shows a 107x117 window; the frames are picked by the x offsets set next.
            spriteMapButton = new Sprite("guiMapButton", imageMapButton,new Vector2D(0,0), new Vector2D(107,117));
            spriteMapButton.SetPosition(cGlobals.screenWidth - 150 - cGlobals.difResX, 657);
            vectorMapButtonIdle = new Vector2D(0, 0);
            vectorMapButtonHover = new Vector2D(107, 0);
            vectorMapButtonClick = new Vector2D(314, 0);

            posButtonMap.X = cGlobals.screenWidth - 150 - cGlobals.difResX;
            posButtonMap.Y = 657;
            dimButtonMap.X = 107;
            dimButtonMap.Y = 117;

            imageInventory = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\inventory-395x659.png");
            spriteInventory = new Sprite("guiInventory", imageInventory);
            spriteInventory.SetPosition(395 - cGlobals.difResX, 665);

            // Offset 28 px right and 10 px down from the inventory sprite's own position.
            posInventory.X = 395 + 28 - cGlobals.difResX;
            posInventory.Y = 665 + 10;

            // Text and position are set in render just before each draw, so empty text and
            // Vector2D.Zero are only placeholders until then.
            objectsNameText = new TextSprite("WindowText", String.Empty, cGlobals.fontForObjectsName, Vector2D.Zero, Color.White);
            objectsNameText.Shadowed = false; //shadowed disabled

            imageLabel = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\blacklabel.png");
            spriteLabel = new Sprite("guiLabel", imageLabel);
            spriteLabel.SetPosition(140-cGlobals.difResX, 50);
            // update recenters this label horizontally on every frame while labelSeconds is
            // non-zero, using its current Width.
            labelString = new TextSprite("blackLabelText", String.Empty, cGlobals.fontCaviar16, Vector2D.Zero, Color.White);
            labelTimer = new PreciseTimer();

            imageBlackScreen = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\objectives\objectives_bg.png");
            // No SetPosition call, so it is drawn at the sprite's default position.
            spriteBlackScreen = new Sprite("guiFullScreenBlack", imageBlackScreen);

            imageInGameMenu = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\menu\ingame_menu.png");
            spriteInGameMenu = new Sprite("imageInGameMenu", imageInGameMenu);
            // The two highlight sprites below sit at 519,221 and 519,289 (minus difResX), the same
            // top edges that update uses for the resume and back-to-main hover rectangles.
            spriteInGameMenu.SetPosition(429 - cGlobals.difResX, 168);

            imageInGameMenuResume = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\menu\resume_over519x289.jpg");
            spriteInGameMenuResume = new Sprite("imageInGameMenuResume", imageInGameMenuResume);
            spriteInGameMenuResume.SetPosition(519 - cGlobals.difResX, 221);

            imageInGameMenuBackToMain = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\menu\quit_over519x221.jpg");
            spriteInGameMenuBackToMain = new Sprite("imageInGameMenuBackToMain", imageInGameMenuBackToMain);
            spriteInGameMenuBackToMain.SetPosition(519 - cGlobals.difResX, 289);

            imageObjectives = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\objectives\objectives_01_export.png");
            spriteObjectives = new Sprite("guiObjectives", imageObjectives);
            spriteObjectives.SetPosition(443 - cGlobals.difResX, 0);
            stringObjectives = new TextSprite("objectivesText", string.Empty, cGlobals.fontBgrovb14, Vector2D.Zero, Color.Black);

            // setDialog places labelDialog1 relative to this sprite's position, so moving the
            // balloon also moves its text.
            imageDialogBallon = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\balon29x22x259x99.png");
            spriteDialogBallon = new Sprite("guiBallon", imageDialogBallon);
            spriteDialogBallon.SetPosition(650-cGlobals.difResX, 300);

            imageDialogBallon2 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\balon2.png");
            spriteDialogBallon2 = new Sprite("guiBallon", imageDialogBallon2);
            // Fixed at 250,300 without subtracting difResX; labelDialog2 is placed relative to it
            // in setDialog.
            spriteDialogBallon2.SetPosition(250, 300);

            imageDialogCharacter1 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\character1.png");
            spriteDialogCharacter1 = new Sprite("guiCharacter1", imageDialogCharacter1);
            spriteDialogCharacter1.SetPosition(850-cGlobals.difResX, 400);

            imageDialogCharacter2 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\character2.png");
            spriteDialogCharacter2 = new Sprite("guiCharacter2", imageDialogCharacter2);
            spriteDialogCharacter2.SetPosition(0, 400);

            imageDialogCharacter3 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\character3.png");
            spriteDialogCharacter3 = new Sprite("guiCharacter3", imageDialogCharacter3);
            spriteDialogCharacter3.SetPosition(0, 400);

            imageDialogCharacter4 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\character4.png");
            spriteDialogCharacter4 = new Sprite("guiCharacter4", imageDialogCharacter4);
            spriteDialogCharacter4.SetPosition(0, 400);

            imageDialogCharacter5 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\character5.png");
            spriteDialogCharacter5 = new Sprite("guiCharacter5", imageDialogCharacter5);
            spriteDialogCharacter5.SetPosition(100, 400);

            imageStoryBk = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\story_bg.jpg");
            // No SetPosition, so the story backdrop is drawn at the sprite's default position; the
            // story pictures below are placed over it.
            spriteStoryBk = new Sprite("imageStoryBk", imageStoryBk);

            imageStory1 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_A_1.png");
            spriteStory1 = new Sprite("guiStory1", imageStory1);
            spriteStory1.SetPosition(50, 50);

            imageStory2 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_A_2.png");
            spriteStory2 = new Sprite("imageStory2", imageStory2);
            spriteStory2.SetPosition(350 - cGlobals.difResX, 250);

            imageStory3 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_A_3.png");
            spriteStory3 = new Sprite("imageStory3", imageStory3);
            spriteStory3.SetPosition(650 - cGlobals.difResX, 75);

            imageStory4 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_B_01.png");
            spriteStory4 = new Sprite("imageStory4", imageStory4);
            spriteStory4.SetPosition(200 - cGlobals.difResX, 100);

            imageStory5 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_B_02.png");
            spriteStory5 = new Sprite("imageStory5", imageStory5);
            spriteStory5.SetPosition(652 - cGlobals.difResX, 100);

            imageStory6 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\intro_B_07.png");
            spriteStory6 = new Sprite("imageStory6", imageStory6);
            spriteStory6.SetPosition(400 - cGlobals.difResX, 125);

            // These full-scene pictures keep the sprite's default position; only the third end
            // picture is moved.
            imageStoryEnd1 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\scenes\attic_ho_box_closed.jpg");
            spriteStoryEnd1 = new Sprite("imageStoryEnd1", imageStoryEnd1);

            imageStoryEnd2 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\scenes\attic_ho_box_open.jpg");
            spriteStoryEnd2 = new Sprite("imageStoryEnd2", imageStoryEnd2);

            imageStoryEnd3 = Image.FromFileSystem(cGlobals.bzipFS, @"\images\scenes\girl_photo-477x130.png");
            spriteStoryEnd3 = new Sprite("imageStoryEnd3", imageStoryEnd3);
            spriteStoryEnd3.SetPosition(477 - cGlobals.difResX, 130);

            imageTheEnd = Image.FromFileSystem(cGlobals.bzipFS, @"\images\gui\story\end_screen.jpg");
            spriteTheEnd = new Sprite("imageTheEnd", imageTheEnd);

            labelDialog1 = new TextSprite("dialog1", String.Empty, cGlobals.fontBgrovb14, Vector2D.Zero, Color.Black);
            labelDialog2 = new TextSprite("dialog2", String.Empty, cGlobals.fontBgrovb14, Vector2D.Zero, Color.Black);

            // Starting state: plain cursor, star effect not yet played, no menu entry highlighted,
            // and resetButtonState then shows the idle frames and the empty hint cell.
            mouseStatus = "idle";
            hintAnimPlayed = 0;
            inGameMenuMouseIsOver = 0;
            resetButtonState();
        }

        /// <summary>
        /// Rebuilds stringObjectives for the current cGlobals.myGameFlow.gameLevelID, 1 to 12. Each
        /// branch writes a fixed story paragraph, then adds one bullet for every objective flag
        /// that is still 0, each bullet preceded by a blank line. Because update calls this every
        /// frame, setting a flag to any non-zero value removes its bullet on the next frame. For
        /// any other level ID no branch runs and the text from the last matching level stays.
        /// </summary>
        private void updateObjectives()
        {

            if (cGlobals.myGameFlow.gameLevelID == 1)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                // Plain assignment rather than appending, so the paragraph starts fresh on every
                // call; every later line is added with a leading \r\n.
                stringObjectives.Text = "Amy was killed last night. She was a";
                    stringObjectives.Text = stringObjectives.Text + "\r\npopular girl and knew a lot of";
                    stringObjectives.Text = stringObjectives.Text + "\r\nsecrets about a lot of the students";
                    stringObjectives.Text = stringObjectives.Text + "\r\nin our highschool. Whoever killed";
                    stringObjectives.Text = stringObjectives.Text + "\r\nher had a serious reason...";
                    stringObjectives.Text = stringObjectives.Text + "\r\nMaybe she was blackmailing someone.";
                    stringObjectives.Text = stringObjectives.Text + "\r\nI should search her house for clues,";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmaybe I can find something usefull";
                    stringObjectives.Text = stringObjectives.Text + "\r\nhere.";
                        // Level 1 lists up to three bullets; with only objLevel1Flashlight done,
                        // the text ends with the two clue bullets.
                        if (cGlobals.myGameFlow.objLevel1Clue1 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find some clues (part 1)";
                        }
                        if (cGlobals.myGameFlow.objLevel1Clue2 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find some clues (part 2)";
                        }
                        if (cGlobals.myGameFlow.objLevel1Flashlight == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find any usefull objects.";
                        }
                // All twelve branches use the same anchor, 107 px right of the objectives page at
                // 443-difResX.
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 2)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "George's Bar...what a nice place. We";
                    stringObjectives.Text = stringObjectives.Text + "\r\nused to come here all the time";
                    stringObjectives.Text = stringObjectives.Text + "\r\nand just hang out. And then, Kathy";
                    stringObjectives.Text = stringObjectives.Text + "\r\ngot a job here as a bartender,";
                    stringObjectives.Text = stringObjectives.Text + "\r\nI hope she still works here.";
                        // Level 2 checks three flags independently, so any subset of the three
                        // bullets can appear.
                        if (cGlobals.myGameFlow.objLevel2TalkWithGirl1 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Talk to the girl to learn some info.";
                        }
                        if (cGlobals.myGameFlow.objLevel2FindSpray == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find Cleaning Spray and give it";
                            stringObjectives.Text = stringObjectives.Text + "\r\nto Kathy.";
                        }
                        if (cGlobals.myGameFlow.objLevel2FindBroom == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find the Broom and give it to";
                            stringObjectives.Text = stringObjectives.Text + "\r\nKathy.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 3)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "I'm finally here, at The Art Museum.";
                    stringObjectives.Text = stringObjectives.Text + "\r\nThey have some nice exhibits";
                    stringObjectives.Text = stringObjectives.Text + "\r\nsometimes here. I know Vanessa";
                    stringObjectives.Text = stringObjectives.Text + "\r\nloves art, that's why she took a";
                    stringObjectives.Text = stringObjectives.Text + "\r\njob here as an exhibit caretaker.";
                    stringObjectives.Text = stringObjectives.Text + "\r\nI just hope she's in the museum";
                    stringObjectives.Text = stringObjectives.Text + "\r\nright now.";
                        // Level 3 has two independent bullets; both disappear once both flags are
                        // non-zero, leaving only the paragraph.
                        if (cGlobals.myGameFlow.objLevel3GetPassTheGuard == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find a way to get pass the guard.";
                        }
                        if (cGlobals.myGameFlow.objLevel3TalkWithGirl2 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Talk to Vanessa Adams.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 4)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "Amy was here with someone...";
                    stringObjectives.Text = stringObjectives.Text + "\r\nI'm sure that this person is";
                    stringObjectives.Text = stringObjectives.Text + "\r\nthe one that saw Amy alive for";
                    stringObjectives.Text = stringObjectives.Text + "\r\nthe last time...if I can track";
                    stringObjectives.Text = stringObjectives.Text + "\r\nthis person down, maybe I can";
                    stringObjectives.Text = stringObjectives.Text + "\r\nfind the murderer.";

                    // Level 4 bullets; the first one spans two lines.
                    if (cGlobals.myGameFlow.objLevel4GainAccess == 0)
                    {
                        stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Gain access into the manager";
                        stringObjectives.Text = stringObjectives.Text + "\r\noffice.";
                    }
                    if (cGlobals.myGameFlow.objLevel4TalkWithManager == 0)
                    {
                        stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Talk to the manager.";
                    }
                    stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 5)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "City Morgue. All the bodies are";
                    stringObjectives.Text = stringObjectives.Text + "\r\nbrought here for autopsy. If I'm";
                    stringObjectives.Text = stringObjectives.Text + "\r\nnot to late, I should be able to ";
                    stringObjectives.Text = stringObjectives.Text + "\r\nfind Amy's phone among her";
                    stringObjectives.Text = stringObjectives.Text + "\r\nbelongings. I need it so that I can";
                    stringObjectives.Text = stringObjectives.Text + "\r\nbe sure that the compromising photos";
                    stringObjectives.Text = stringObjectives.Text + "\r\nof Vannesa and the professor don't";
                    stringObjectives.Text = stringObjectives.Text + "\r\nfall in the wrong hands.";
                        // Level 5 has two two-line bullets, each removed as soon as its flag turns
                        // non-zero.
                        if (cGlobals.myGameFlow.objLevel5GainAccess == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find a way to enter in autopsy";
                            stringObjectives.Text = stringObjectives.Text + "\r\nroom anticamera.";
                        }
                        if (cGlobals.myGameFlow.objLevel5StealAmysPhone == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Steal Amy's phone from the";
                            stringObjectives.Text = stringObjectives.Text + "\r\nmorgue.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 6)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "Vanessa must be somewhere in the";
                    stringObjectives.Text = stringObjectives.Text + "\r\nhighschool, she's waiting for me";
                    stringObjectives.Text = stringObjectives.Text + "\r\nto give her the phone. I hope this";
                    stringObjectives.Text = stringObjectives.Text + "\r\nway I can find out what she knows";
                    stringObjectives.Text = stringObjectives.Text + "\r\nabout Amy.";
                        // Levels 6 to 9 each have a single bullet controlled by one flag.
                        if (cGlobals.myGameFlow.objLevel6TalkWithGirl2 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Give Amy's phone to Vanessa.";
                            stringObjectives.Text = stringObjectives.Text + "\r\nAdams.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 7)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "The detective assigned to Amy's";
                    stringObjectives.Text = stringObjectives.Text + "\r\ncase must have a report. I will";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmost likely find it in his office.";
                        if (cGlobals.myGameFlow.objLevel7FindFile == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Search for the police crime";
                            stringObjectives.Text = stringObjectives.Text + "\r\nreport.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 8)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "According to the report, the";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmurderer ran through the cemetary.";
                    stringObjectives.Text = stringObjectives.Text + "\r\nThey didn't find the murder weapon";
                    stringObjectives.Text = stringObjectives.Text + "\r\nyet...maybe I get lucky.";
                        if (cGlobals.myGameFlow.objLevel8FindClueInCemetery == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Search the cemetery to find out";
                            stringObjectives.Text = stringObjectives.Text + "\r\nany clue";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 9)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "Amy was killed in this park. The";
                    stringObjectives.Text = stringObjectives.Text + "\r\npolice allready investigated the";
                    stringObjectives.Text = stringObjectives.Text + "\r\nscene, but surely they must of ";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmissed something. Somewhere";
                    stringObjectives.Text = stringObjectives.Text + "\r\naround here there must be a clue";
                    stringObjectives.Text = stringObjectives.Text + "\r\nthat will lead me to the killer.";
                        if (cGlobals.myGameFlow.objLevel9FindClueInPark == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Search the crime scene to learn";
                            stringObjectives.Text = stringObjectives.Text + "\r\nadditional information.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else

            if (cGlobals.myGameFlow.gameLevelID == 10)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "I have the murder weapon and a";
                    stringObjectives.Text = stringObjectives.Text + "\r\npiece of the murderer's clothing.";
                    stringObjectives.Text = stringObjectives.Text + "\r\nThe scalpel looks like the ones we";
                    stringObjectives.Text = stringObjectives.Text + "\r\nuse during biology class. The club";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmanager said that that the person";
                    stringObjectives.Text = stringObjectives.Text + "\r\nAmy was with, wore a highschool";
                    stringObjectives.Text = stringObjectives.Text + "\r\nhoodie. Whoever this person is, it";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmust be the murderer. If only I";
                    stringObjectives.Text = stringObjectives.Text + "\r\ncould find that hoodie...";
                        // Level 10 has two bullets for the two comparison flags.
                        if (cGlobals.myGameFlow.objLevel10CompareClue1 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Compare the scalpel with the other";
                            stringObjectives.Text = stringObjectives.Text + "\r\nones from the biology lab.";
                        }
                        if (cGlobals.myGameFlow.objLevel10CompareClue2 == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find the torn hoodie.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 11)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "I'm beggining to remember...";
                    stringObjectives.Text = stringObjectives.Text + "\r\nAmy had a secret place, somewhere";
                    stringObjectives.Text = stringObjectives.Text + "\r\nin her house. A place where she";
                    stringObjectives.Text = stringObjectives.Text + "\r\nkept her most valuable things,";
                    stringObjectives.Text = stringObjectives.Text + "\r\na special box. She always had the";
                    stringObjectives.Text = stringObjectives.Text + "\r\nkey to that box. The detectives";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmust have found that key and";
                    stringObjectives.Text = stringObjectives.Text + "\r\nmost likely it's somewhere in";
                    stringObjectives.Text = stringObjectives.Text + "\r\nthe police station.";
                        // Levels 11 and 12 each have a single bullet controlled by one flag.
                        if (cGlobals.myGameFlow.objLevel11FindAmysKey == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Find Amy's secret key.";
                        }
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
            else
            if (cGlobals.myGameFlow.gameLevelID == 12)
            {
                stringObjectives.Text = ""; /* For some reason is must have this resfreshed alone,otherwise labels names will append and will screw up the final result */
                stringObjectives.Text = "Back to Amy's house...things start to";
                    stringObjectives.Text = stringObjectives.Text + "\r\nbecome clear. It wasn't a dream...";
                    stringObjectives.Text = stringObjectives.Text + "\r\nI was in the club with her. I tried";
                    stringObjectives.Text = stringObjectives.Text + "\r\nto get the key from her, but she";
                    stringObjectives.Text = stringObjectives.Text + "\r\nfought back. Did she really desirved";
                    stringObjectives.Text = stringObjectives.Text + "\r\nto die for this?...For a key?";
                    stringObjectives.Text = stringObjectives.Text + "\r\n Where could that box be?";
                        if (cGlobals.myGameFlow.objLevel12FindAmusPhoto == 0)
                        {
                            stringObjectives.Text = stringObjectives.Text + "\r\n\r\n* Search in Amy's house to find";
                            stringObjectives.Text = stringObjectives.Text + "\r\nout the secret.";
                        }
                // Only level IDs 1 to 12 reach an assignment; any other value leaves both the text
                // and position as they were.
                stringObjectives.Position = new Vector2D(550 - cGlobals.difResX, 117);
            }
        }

        /// <summary>
        /// Puts the menu, objectives and map buttons back on their idle frames and the hint button
        /// on the frame for its current fill level. It does not touch the skip button, whose frame
        /// is managed by update's skip timer and by setButtonState.
        /// </summary>
        public void resetButtonState()
        {
            spriteMenuButton.ImageOffset = vectorMenuButtonIdle;
            spriteObjectivesButton.ImageOffset = vectorObjectivesButtonIdle;
            spriteMapButton.ImageOffset = vectorMapButtonIdle;
            // Also clears the hover frame 7 of the hint button, since hintStatus itself never
            // exceeds 6.
            spriteHintButton.ImageOffset = vectorHintButton[hintStatus];
        }

        /// <summary>
        /// Maps a (button, state) pair to a sprite frame through a chain of string comparisons.
        /// Names are "menu", "objectives", "map", "hint" and "skip"; states are "idle", "hover" and
        /// "click". A pair with no branch, such as ("hint","click") or ("skip","idle"), changes
        /// nothing.
        /// </summary>
        public void setButtonState(String buttonName, String state)
        {
            if (buttonName == "menu" && state == "idle")
            {
                spriteMenuButton.ImageOffset = vectorMenuButtonIdle;
            }
            else
                if (buttonName == "menu" && state == "hover")
                {
                    spriteMenuButton.ImageOffset = vectorMenuButtonHover;
                }
                else
                    if (buttonName == "menu" && state == "click")
                    {
                        spriteMenuButton.ImageOffset = vectorMenuButtonClick;
                    }
                    else
                        if (buttonName == "objectives" && state == "idle")
                        {
                            spriteObjectivesButton.ImageOffset = vectorObjectivesButtonIdle;
                        }
                        else
                            if (buttonName == "objectives" && state == "hover")
                            {
                                spriteObjectivesButton.ImageOffset = vectorObjectivesButtonHover;
                            }
                            else
                                if (buttonName == "objectives" && state == "click")
                                {
                                    spriteObjectivesButton.ImageOffset = vectorObjectivesButtonClick;
                                }
                                else
                                    if (buttonName == "map" && state == "idle")
                                    {
                                        spriteMapButton.ImageOffset = vectorMapButtonIdle;
                                    }
                                    else
                                        if (buttonName == "map" && state == "hover")
                                        {
                                            spriteMapButton.ImageOffset = vectorMapButtonHover;
                                        }
                                        else
                                            if (buttonName == "map" && state == "click")
                                            {
                                                spriteMapButton.ImageOffset = vectorMapButtonClick;
                                            }
                                            else
                                                if (buttonName == "hint" && state == "idle")
                                                {
                                                 // The idle hint frame follows the fill level, from
                                                 // the empty cell 0 up to the full cell 6.
                                                 spriteHintButton.ImageOffset = vectorHintButton[hintStatus];
                                            }
                                                else
                                                    if (buttonName == "hint" && state == "hover")
                                                    {
                                                        // Hovering changes the hint button only when the
                                                        // meter is full; below 6 it keeps showing its fill
                                                        // frame.
                                                        if (hintStatus == 6)
                                                        {
                                                            // Cell 7 is the hover look of a full meter; update's
                                                            // refill step checks for this frame so it does not
                                                            // overwrite it.
                                                            spriteHintButton.ImageOffset = vectorHintButton[7];
                                                        }

                                                    }
                                                    else
                                                        if (buttonName == "skip" && state == "hover")
                                                        {

                                                            // The skip hover frame is applied only when
                                                            // progressSkip has reached its cap of 59.
                                                            if (cGlobals.myGameFlow.progressSkip == 59)
                                                            {
                                                                spriteSkipButton.ImageOffset = vectorSkipButtonHover;
                                                            }

                                                        }
        }

        /// <summary>
        /// Loads the text for dialogID from cGlobals.myDialog.showDialog and places it in a
        /// balloon. dialogCharacter 1 uses labelDialog1 and the first balloon; 2 to 5 use
        /// labelDialog2 and the second balloon. In every case it records dialogID in globalDialogID
        /// and sets inDialog to dialogCharacter, which render uses to choose the portrait. Any
        /// other value changes nothing.
        /// </summary>
        public void setDialog(int dialogID, int dialogCharacter)
        {
            if (dialogCharacter == 1)
            {
                labelDialog1.Text = cGlobals.myDialog.showDialog(dialogID);
                // The text is drawn 29 px right of and 10 px below the balloon, and it wraps
                // inside a 259x99 region whose top-left is 29 px right of and 22 px below the
                // balloon. With the balloon at 650,300 and difResX 0, the text starts at 679,310
                // and wraps inside 679,322 to 938,421.
                labelDialog1.Position = new Vector2D(spriteDialogBallon.Position.X + 29, spriteDialogBallon.Position.Y + 10);
                labelDialog1.Bounds = new Viewport((int)spriteDialogBallon.Position.X + 29, (int)spriteDialogBallon.Position.Y + 22, 259, 99);
                labelDialog1.WordWrap = true;
                // Set after the label is ready, so render finds the text in place when it sees
                // inDialog non-zero.
                cGlobals.myGameFlow.globalDialogID = dialogID;
                cGlobals.myGameFlow.inDialog = 1;
            }
            else
                if (dialogCharacter == 2)
                {
                    // The same placement as for character 1, but relative to the second balloon at
                    // 250,300, giving text at 279,310 and wrap bounds from 279,322.
                    labelDialog2.Text = cGlobals.myDialog.showDialog(dialogID);
                    labelDialog2.Position = new Vector2D(spriteDialogBallon2.Position.X + 29, spriteDialogBallon2.Position.Y + 10);
                    labelDialog2.Bounds = new Viewport((int)spriteDialogBallon2.Position.X + 29, (int)spriteDialogBallon2.Position.Y + 22, 259, 99);
                    labelDialog2.WordWrap = true;
                    cGlobals.myGameFlow.globalDialogID = dialogID;
                    cGlobals.myGameFlow.inDialog = 2;
                }
                else
                    if (dialogCharacter == 3)
                    {
                        // Characters 3 to 5 repeat the character 2 setup; only the inDialog value
                        // differs, and render uses it to choose the portrait.
                        labelDialog2.Text = cGlobals.myDialog.showDialog(dialogID);
                        labelDialog2.Position = new Vector2D(spriteDialogBallon2.Position.X + 29, spriteDialogBallon2.Position.Y + 10);
                        labelDialog2.Bounds = new Viewport((int)spriteDialogBallon2.Position.X + 29, (int)spriteDialogBallon2.Position.Y + 22, 259, 99);
                        labelDialog2.WordWrap = true;
                        cGlobals.myGameFlow.globalDialogID = dialogID;
                        cGlobals.myGameFlow.inDialog = 3;
                    }
                    else
                        if (dialogCharacter == 4)
                        {
                            labelDialog2.Text = cGlobals.myDialog.showDialog(dialogID);
                            labelDialog2.Position = new Vector2D(spriteDialogBallon2.Position.X + 29, spriteDialogBallon2.Position.Y + 10);
                            labelDialog2.Bounds = new Viewport((int)spriteDialogBallon2.Position.X + 29, (int)spriteDialogBallon2.Position.Y + 22, 259, 99);
                            labelDialog2.WordWrap = true;
                            cGlobals.myGameFlow.globalDialogID = dialogID;
                            cGlobals.myGameFlow.inDialog = 4;
                        }
                        else
                            if (dialogCharacter == 5)
                            {
                                labelDialog2.Text = cGlobals.myDialog.showDialog(dialogID);
                                labelDialog2.Position = new Vector2D(spriteDialogBallon2.Position.X + 29, spriteDialogBallon2.Position.Y + 10);
                                labelDialog2.Bounds = new Viewport((int)spriteDialogBallon2.Position.X + 29, (int)spriteDialogBallon2.Position.Y + 22, 259, 99);
                                labelDialog2.WordWrap = true;
                                cGlobals.myGameFlow.globalDialogID = dialogID;
                                cGlobals.myGameFlow.inDialog = 5;
                            }
        }

        /// <summary>
        /// Advances all per-frame interface state in a fixed order: hint refill and star,
        /// random-click penalty, artefact sparkle, region markers, inventory layout, skip progress,
        /// label countdown, objectives text, cursor animation, menu hover and button hover. It ends
        /// by scanning hotspots and artefacts to choose the cursor for the next frame. The cursor
        /// animation step near the middle still uses the status chosen on the previous call,
        /// because the new status is only worked out at the end.
        /// </summary>
        public void update()
        {

            /* Hint button */
            if (hintStatus < 7)
            {
                // Each time more than cGlobals.secRefillHint seconds have passed, the meter gains
                // one level. For example, from 0 the sixth step reaches 6, the full state.
                if (hintTimer.Seconds > cGlobals.secRefillHint)
                {
                    hintStatus++;
                    // Any value of 6 or above is clamped back to 6, so the enclosing check on
                    // values below 7 stays true and this block keeps running every interval
                    // without ever passing 6.
                    if (hintStatus >= 6)
                    {
                        hintStatus = 6;
                        // The first time the meter is full, the star is started and starTimer is
                        // reset; hintAnimPlayed keeps later refill steps from starting it again.
                        if (hintAnimPlayed == 0)
                        {
                            star.start(1);
                            hintAnimPlayed = 1;
                            starTimer.Reset();
                            
                        }
                    }
                    // While the hint button shows its hover frame 7, the refill step leaves the
                    // frame alone; the next resetButtonState in this method restores the fill
                    // frame anyway.
                    if (spriteHintButton.ImageOffset != vectorHintButton[7])
                    {
                        spriteHintButton.ImageOffset = vectorHintButton[hintStatus];
                    }
                    hintTimer.Reset();
                }
            }
            
            // While the meter is full, the star animates every frame and replays each time more
            // than cGlobals.secStarAnimation seconds have passed since its last start.
            if (hintStatus == 6)
            {
                star.update();
                if (starTimer.Seconds > cGlobals.secStarAnimation)
                {
                    star.start(1);
                    starTimer.Reset();
                }
            }

            /* stuff for penalty after too many randowm clicks */
            if (cGlobals.isRandomClick == 1)
            {
                // After more than 3 seconds on cGlobals.randomClickPenalty, the penalty ends and
                // the click counter and its timer start over. Until then, render draws no cursor
                // at all.
                if (cGlobals.randomClickPenalty.Seconds > 3)
                {
                    cGlobals.isRandomClick = 0;
                    cGlobals.randomClicks = 0;
                    cGlobals.randomClickTimer.Reset();
                }
            }
            
            /* UPDATE ARTEFACTS */
            for (int i = 0; i < cGlobals.numberOfArtefacts; i++)
            {
                // An artefact counts only when its level and scene match the current ones and
                // isVisible is 1.
                if (cGlobals.myGameFlow.myArtefact[i].levelID == cGlobals.myGameFlow.gameLevelID && cGlobals.myGameFlow.myArtefact[i].sceneID == cGlobals.myGameFlow.gameSceneID && cGlobals.myGameFlow.myArtefact[i].isVisible == 1)
                {
                    // The sparkle is drawn 5 px left of and above the artefact's top-left; the
                    // grab test at the end of this method uses the unshifted box.
                    artefact.setPosition(cGlobals.myGameFlow.myArtefact[i].posX - 5, cGlobals.myGameFlow.myArtefact[i].posY - 5);
                    artefact.update();

                    // Replays the sparkle every cGlobals.secArtefactAnimation seconds; the timer
                    // is shared, so several artefacts share one cycle.
                    if (artefactTimer.Seconds > cGlobals.secArtefactAnimation)
                    {
                        artefact.start(1);
                        artefactTimer.Reset();
                    }
                }
            }

            /* set HO region */
            for (int i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
            {
                // Each hotspot's sceneGoTo indexes myScene again to inspect the scene it leads to.
                // The marker is placed only when that target is of sceneType 2 (the type for which
                // render lists hidden-object names) and its isDone and isDisabled flags are both
                // 0.
                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].sceneType == 2 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                {
                    // rect[0] and rect[1] are the hotspot's left and top edges, the same indexes
                    // the cursor hit test reads for the minimum x and y.
                    hoRegion.setPosition(cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0], cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1]);
                    hoRegion.update();

                    // start(1) is called only while the effect is stopped, so a running marker is
                    // not restarted each frame; update() advances it every frame it qualifies.
                    if (hoRegion.isStarted == 0)
                    {
                        hoRegion.start(1);
                    }
                }
            }


            /* set minigame region */
            for (int i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
            {
                // The same scan as above for targets of sceneType 3, the type for which render
                // shows the skip bar.
                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].sceneType == 3 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                {
                    minigameRegion.setPosition(cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0], cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1]);
                    minigameRegion.update();

                    if (minigameRegion.isStarted == 0)
                    {
                        minigameRegion.start(1);
                    }
                }
            }


            /* HO, Minigame, Transition and GUI fx's */
            fxClick.update();
            // Both effects advance every frame whether or not they are running; render then draws
            // them with additive blending.
            fxShowHint.update();

            // Lays out the five on-screen inventory slots. Each icon is first hidden and given
            // screen slot 0; an icon with inventory slot 1 to 5 is then placed in that slot and
            // shown, unless its name equals cGlobals.mouseSelection, because render draws that one
            // under the cursor instead.
            for (int i = 0; i < cGlobals.numberOfIcons; i++)
            {
                cGlobals.myGameFlow.myIcon[i].isVisible = 0;
                cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 0;
                // Slot 0 means the icon is not in the inventory, so its sprite position is left
                // untouched.
                if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory != 0)
                {
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory == 1)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].name != cGlobals.mouseSelection)
                        {
                            // The slot x positions are 408, 517, 623, 730 and 838, minus difResX,
                            // all at y 680. For example, slot 3 with difResX 0 is placed at
                            // 623,680.
                            cGlobals.myGameFlow.myIcon[i].PosX = 408 - cGlobals.difResX;
                            cGlobals.myGameFlow.myIcon[i].PosY = 665 + 15;
                            cGlobals.myGameFlow.myIcon[i].isVisible = 1;
                            cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 1;
                        }
                    }
                    else
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory == 2)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].name != cGlobals.mouseSelection)
                        {
                            cGlobals.myGameFlow.myIcon[i].PosX = 517 - cGlobals.difResX;
                            cGlobals.myGameFlow.myIcon[i].PosY = 665 + 15;
                            cGlobals.myGameFlow.myIcon[i].isVisible = 1;
                            cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 2;
                        }
                    }
                    else
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory == 3)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].name != cGlobals.mouseSelection)
                        {
                            cGlobals.myGameFlow.myIcon[i].PosX = 623 - cGlobals.difResX;
                            cGlobals.myGameFlow.myIcon[i].PosY = 665 + 15;
                            cGlobals.myGameFlow.myIcon[i].isVisible = 1;
                            cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 3;
                        }
                    }
                    else
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory == 4)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].name != cGlobals.mouseSelection)
                        {
                            cGlobals.myGameFlow.myIcon[i].PosX = 730 - cGlobals.difResX;
                            cGlobals.myGameFlow.myIcon[i].PosY = 665 + 15;
                            cGlobals.myGameFlow.myIcon[i].isVisible = 1;
                            cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 4;
                        }
                    }
                    else
                    if (cGlobals.myGameFlow.myIcon[i].slotNumberInInvetory == 5)
                    {
                        if (cGlobals.myGameFlow.myIcon[i].name != cGlobals.mouseSelection)
                        {
                            cGlobals.myGameFlow.myIcon[i].PosX = 838 - cGlobals.difResX;
                            cGlobals.myGameFlow.myIcon[i].PosY = 665 + 15;
                            cGlobals.myGameFlow.myIcon[i].isVisible = 1;
                            cGlobals.myGameFlow.myIcon[i].slotNumberOnScreen = 5;
                        }
                    }
                    // Runs for every non-zero slot, including the dragged icon and any slot above
                    // 5. For the dragged icon this applies the PosX/PosY written by the previous
                    // render, so its sprite follows the cursor one frame behind.
                    cGlobals.myGameFlow.myIcon[i].Spr.SetPosition(cGlobals.myGameFlow.myIcon[i].PosX, cGlobals.myGameFlow.myIcon[i].PosY);
                }
            }

            /* manage skip button */
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 3)
            {
                // In scenes of sceneType 3, progressSkip gains 1 each time timerSkip has run for
                // at least cGlobals.secSkip milliseconds, and it stops at 59.
                if (cGlobals.myGameFlow.timerSkip.Milliseconds >= cGlobals.secSkip)
                {
                    cGlobals.myGameFlow.progressSkip += 1;
                    cGlobals.myGameFlow.timerSkip.Reset();

                    // At 59 the skip button switches to its usable idle frame; below 59 it shows
                    // the disabled frame. Either way, any hover frame set earlier is replaced at
                    // the next tick.
                    if (cGlobals.myGameFlow.progressSkip >= 59)
                    {
                        cGlobals.myGameFlow.progressSkip = 59;
                        
                        /* Siwtch skip button becasue we activated skip*/
                        spriteSkipButton.ImageOffset = vectorSkipButtonIdle;

                    }
                    else if (cGlobals.myGameFlow.progressSkip < 59)
                    {
                        // Because this frame is only written on a timer tick, the skip button
                        // keeps its previous frame between ticks.
                        spriteSkipButton.ImageOffset = vectorSkipButtonDisabled;
                    }
                }
            }

            // Counts down once per elapsed second; starting from 2, the label shows for about two
            // timer periods and then render stops drawing it.
            if (labelSeconds != 0)
            {
                if (labelTimer.Seconds >= 1)
                {
                    labelSeconds--;
                    labelTimer.Reset();
                    if (labelSeconds <= 0)
                    {
                        labelSeconds = 0;
                    }
                }
                // Centers the label on x = 640 - difResX at y 50; a label 200 px wide with difResX
                // 0 starts at x 540.
                labelString.Position = new Vector2D(640 - labelString.Width/2 -cGlobals.difResX,50);
            }

            /* Update objectives text */
            updateObjectives();

            
            /*ALL Y STUFF ON MOUSE STARTS HERE */
            if (mouseStatus == "idle")
            {
                // The plain cursor is drawn 6 px up and left of the pointer. Clearing the five
                // flags here is what lets the next hover over a hotspot or artefact restart its
                // animation.
                spriteMouse.SetPosition(cGlobals.mX - 6, cGlobals.mY - 6);
                isMouseDown = 0;
                isMouseUp = 0;
                isMouseLeft = 0;
                isMouseRight = 0;
                isMouseGrab = 0;
            }

            else if (mouseStatus == "goleft")
            {
                // Only the animation for the previous frame's status advances; the others stay
                // frozen where they were.
                mouseAnimGoLeft.update();
                mouseAnimGoLeft.setPosition(cGlobals.mX - 6, cGlobals.mY - 6);
            }

            else if (mouseStatus == "goright")
            {
                mouseAnimGoRight.update();
                // The right-pointing animation is offset 54 px left instead of 6.
                mouseAnimGoRight.setPosition(cGlobals.mX - 54, cGlobals.mY - 6);
            }

            else if (mouseStatus == "goup")
            {
                mouseAnimGoUp.update();
                mouseAnimGoUp.setPosition(cGlobals.mX - 6, cGlobals.mY - 6);
            }

            else if (mouseStatus == "godown")
            {
                mouseAnimGoDown.update();
                mouseAnimGoDown.setPosition(cGlobals.mX - 6, cGlobals.mY - 6);
            }

            else if (mouseStatus == "grab")
            {
                mouseAnimGrab.update();
                mouseAnimGrab.setPosition(cGlobals.mX - 6, cGlobals.mY - 6);
            }

            /* Check for in game menu mouse over stuff */

            if (cGlobals.myGameFlow.inGameMenu == 1)
            {
                // Cleared first, so with the pointer outside both entries no highlight is drawn.
                inGameMenuMouseIsOver = 0;
                // Resume area: x from 519 to 786 (minus difResX), y from 221 to 277 inclusive; the
                // back-to-main area below uses the same x range with y from 289 to 345.
                if ( cGlobals.mX >=519 - cGlobals.difResX && cGlobals.mX <=786 - cGlobals.difResX && cGlobals.mY >= 221 
                    && cGlobals.mY <= 277 )
                    {
                        inGameMenuMouseIsOver = 1;
                    }
                    else
                        if (cGlobals.mX >= 519 - cGlobals.difResX && cGlobals.mX <= 786 - cGlobals.difResX && cGlobals.mY >= 289
                            && cGlobals.mY <= 345)
                        {
                            inGameMenuMouseIsOver = 2;
                        }
            }

            //Let's see which buttons are high-lighted
            mouseStatus = "idle";
            // All buttons go back to their idle frames before the hover test, so at most one of
            // them shows a hover frame after this.
            resetButtonState();


            // The bounds are strict, so the edge pixels do not count, and the first button that
            // matches wins in the order menu, objectives, map, hint, skip. For the menu at 139,701
            // sized 115x43 with difResX 0, x must be over 139 and under 254.
            if (cGlobals.mX > posButtonMenu.X
               && cGlobals.mX < posButtonMenu.X + dimButtonMenu.X
               && cGlobals.mY > posButtonMenu.Y
               && cGlobals.mY < posButtonMenu.Y + dimButtonMenu.Y)
            {
                setButtonState("menu", "hover");
            }
            else if (cGlobals.mX > posButtonObjectives.X
               && cGlobals.mX < posButtonObjectives.X + dimButtonObjectives.X
               && cGlobals.mY > posButtonObjectives.Y
               && cGlobals.mY < posButtonObjectives.Y + dimButtonObjectives.Y)
            {
                setButtonState("objectives", "hover");
            }
            else if (cGlobals.mX > posButtonMap.X
               && cGlobals.mX < posButtonMap.X + dimButtonMap.X
               && cGlobals.mY > posButtonMap.Y
               && cGlobals.mY < posButtonMap.Y + dimButtonMap.Y)
            {
                setButtonState("map", "hover");
            }
            else if (cGlobals.mX > posButtonHint.X
               && cGlobals.mX < posButtonHint.X + dimButtonHint.X
               && cGlobals.mY > posButtonHint.Y
               && cGlobals.mY < posButtonHint.Y + dimButtonHint.Y)
            {
                setButtonState("hint", "hover");
            }
            else if (cGlobals.mX > posButtonSkip.X
               && cGlobals.mX < posButtonSkip.X + dimButtonSkip.X
               && cGlobals.mY > posButtonSkip.Y
               && cGlobals.mY < posButtonSkip.Y + dimButtonSkip.Y)
            {
                setButtonState("skip", "hover");
            }
            //Now let's get the item the mouse is hovering over

            //Sprite mouse is showing by default
            mouseStatus = "idle";

            //If we got no hotspots on current scene -> no need to change the cursor
            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots != 0)
                for (int i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHotspots; i++)
                {
                    // Hotspot boxes are inclusive: x between rect[0] and rect[2], y between
                    // rect[1] and rect[5]. The loop does not stop at a match, so when boxes
                    // overlap the last matching hotspot sets the cursor.
                    if ((cGlobals.mX >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[0])
                        && (cGlobals.mX <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[2])
                        && (cGlobals.mY >= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[1])
                        && (cGlobals.mY <= cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].rect[5])
                       )
                    {

                        // sceneDir 0, 1, 2 and 3 give the up, right, down and left cursors. The
                        // target scene must be neither done nor disabled; otherwise the cursor
                        // stays idle over that hotspot.
                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneDir == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                        {
                            mouseStatus = "goup";
                            // Starts the 99-play animation only when entering this state. If the
                            // pointer moves from one direction straight to another without an idle
                            // frame in between, the first direction's flag stays 1.
                            if (isMouseUp == 0)
                            {
                                mouseAnimGoUp.start(99);
                                isMouseUp = 1;
                            }

                        }
                        else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneDir == 1 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                        {
                            mouseStatus = "goright";
                            if (isMouseRight == 0)
                            {
                                mouseAnimGoRight.start(99);
                                isMouseRight = 1;
                            }
                        }
                        else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneDir == 2 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                        {
                            mouseStatus = "godown";
                            if (isMouseDown == 0)
                            {
                                mouseAnimGoDown.start(99);
                                isMouseDown = 1;
                            }
                        }
                        else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneDir == 3 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDone == 0 && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hotspot[i].sceneGoTo].isDisabled == 0)
                        {
                            mouseStatus = "goleft";
                            if (isMouseLeft == 0)
                            {
                                mouseAnimGoLeft.start(99);
                                isMouseLeft = 1;
                            }
                        }
                    }
                }

            //Or if it's over an artefact
            for (int i = 0; i < cGlobals.numberOfArtefacts; i++)
            {

                // Artefacts are checked after hotspots, so pointing at a visible artefact shows
                // the grab cursor even inside a hotspot box.
                if (cGlobals.myGameFlow.myArtefact[i].levelID == cGlobals.myGameFlow.gameLevelID && cGlobals.myGameFlow.myArtefact[i].sceneID == cGlobals.myGameFlow.gameSceneID && cGlobals.myGameFlow.myArtefact[i].isVisible == 1)
                {
                    // Inclusive box from posX,posY to posX+width,posY+height; for an artefact at
                    // 100,200 sized 40x30, the grab cursor appears for x 100 to 140 and y 200 to
                    // 230.
                    if (cGlobals.mX >= cGlobals.myGameFlow.myArtefact[i].posX && cGlobals.mX <= cGlobals.myGameFlow.myArtefact[i].posX + cGlobals.myGameFlow.myArtefact[i].width && cGlobals.mY >= cGlobals.myGameFlow.myArtefact[i].posY && cGlobals.mY <= cGlobals.myGameFlow.myArtefact[i].posY + cGlobals.myGameFlow.myArtefact[i].height)
                    {
                        mouseStatus = "grab";
                        if (isMouseGrab == 0)
                        {
                            mouseAnimGrab.start(99);
                            isMouseGrab = 1;
                        }
                    }
                }
            }

            }

    /// <summary>
    /// Draws one screen per frame through a priority chain. Story steps (inStory 1 to 6 and 9 to
    /// 13) come first, then dialogs by inDialog 1 to 5, and only if none applies the tutorial with
    /// the in-game menu, objectives page or normal interface. Within each branch later draws cover
    /// earlier ones, so the cursor or dragged icon is drawn last.
    /// </summary>
    public void render()
        {
                // Each intro step draws the story backdrop, its picture and, if a dialog with
                // character 1 is active, the dialog overlay on top; other inDialog values draw no
                // dialog during a story step.
                if (cGlobals.myGameFlow.inStory == 1)
                {
                    spriteStoryBk.Draw();
                    spriteStory1.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 2)
                {
                    spriteStoryBk.Draw();
                    spriteStory2.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 3)
                {
                    spriteStoryBk.Draw();
                    spriteStory3.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 4)
                {
                    spriteStoryBk.Draw();
                    spriteStory4.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 5)
                {
                    // Step 5 keeps picture 4 under picture 5, so the two are shown together.
                    spriteStoryBk.Draw();
                    spriteStory4.Draw();
                    spriteStory5.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 6)
                {
                    spriteStoryBk.Draw();
                    spriteStory6.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 9)
                {
                    // Steps 9 to 13 draw full-scene pictures without the story backdrop; only step
                    // 12 can show a dialog overlay. inStory values of 7, 8 or above 13 fall
                    // through to the dialog and interface branches.
                    spriteStoryEnd1.Draw();
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 10)
                {
                    spriteStoryEnd2.Draw();
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 11)
                {
                    spriteStoryEnd2.Draw();
                    spriteStoryEnd3.Draw();
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 12)
                {
                    spriteStoryEnd2.Draw();
                    spriteStoryEnd3.Draw();
                    if (cGlobals.myGameFlow.inDialog == 1)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon.Draw();
                        spriteDialogCharacter1.Draw();
                        labelDialog1.Draw();
                    }
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inStory == 13)
                {
                    spriteTheEnd.Draw();
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inDialog == 1)
                {
                    // Outside story steps a dialog replaces the whole interface: backdrop,
                    // balloon, portrait, text and cursor. Character 1 uses the first balloon;
                    // characters 2 to 5 use the second balloon with their own portraits.
                    spriteBlackScreen.Draw();
                    spriteDialogBallon.Draw();
                    spriteDialogCharacter1.Draw();
                    labelDialog1.Draw();
                    spriteMouse.Draw();
                }
                else if (cGlobals.myGameFlow.inDialog == 2)
                {
                    spriteBlackScreen.Draw();
                    spriteDialogBallon2.Draw();
                    spriteDialogCharacter2.Draw();
                    labelDialog2.Draw();
                    spriteMouse.Draw();
                }
                else
                if (cGlobals.myGameFlow.inDialog == 3)
                {
                    spriteBlackScreen.Draw();
                    spriteDialogBallon2.Draw();
                    spriteDialogCharacter3.Draw();
                    labelDialog2.Draw();
                    spriteMouse.Draw();
                }
                else
                    if (cGlobals.myGameFlow.inDialog == 4)
                    {
                        spriteBlackScreen.Draw();
                        spriteDialogBallon2.Draw();
                        spriteDialogCharacter4.Draw();
                        labelDialog2.Draw();
                        spriteMouse.Draw();
                    }
                    else
                        if (cGlobals.myGameFlow.inDialog == 5)
                        {
                            spriteBlackScreen.Draw();
                            spriteDialogBallon2.Draw();
                            spriteDialogCharacter5.Draw();
                            labelDialog2.Draw();
                            spriteMouse.Draw();
                        }

                        
                else
                {
                    // Tutorial messages below 5 are drawn and mark the tutorial as shown; message
                    // 6 is drawn only after an earlier one was shown; message 5 draws nothing. The
                    // menu, objectives or interface are then drawn after it, on top.
                    if (cGlobals.myGameUI.tutorialMessage < 5)
                
                {
                    cGlobals.myGameUI.renderTutorial(cGlobals.myGameUI.tutorialMessage);
                    cGlobals.myGameUI.isTutorialShown = 1;
                } if (cGlobals.myGameUI.tutorialMessage == 6 && cGlobals.myGameUI.isTutorialShown == 1)
                { cGlobals.myGameUI.renderTutorial(cGlobals.myGameUI.tutorialMessage); }
                    // The in-game menu takes priority over the objectives page and the normal
                    // interface; at most one highlight, chosen in update, is drawn over the panel.
                    if (cGlobals.myGameFlow.inGameMenu == 1)
                    {

                        spriteBlackScreen.Draw();
                        spriteInGameMenu.Draw();

                        if (inGameMenuMouseIsOver == 1)
                        {
                            spriteInGameMenuResume.Draw();
                        }
                        else if (inGameMenuMouseIsOver == 2)
                        {
                            spriteInGameMenuBackToMain.Draw();
                        }
                        spriteMouse.Draw();
                    }
                    else
                    {
                        // The objectives page replaces the console and buttons while it is open;
                        // its text was rebuilt during this frame's update.
                        if (cGlobals.myGameFlow.inObjectives == 1)
                        {
                            spriteBlackScreen.Draw();
                            spriteObjectives.Draw();
                            stringObjectives.Draw();
                            spriteMouse.Draw();
                        }
                        else
                        {
                            
                            // The normal interface is drawn in layers: console, inventory strip,
                            // the four buttons, effects, messages, label, icons, hidden-object
                            // names, skip bar and finally the cursor.
                            spriteConsole.Draw();
                            
                            // Scenes of sceneType 2 show the hidden-object name list in the same
                            // area instead of the inventory strip.
                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType != 2)
                            {
                                spriteInventory.Draw();
                            }

                            spriteMenuButton.Draw();
                            spriteObjectivesButton.Draw();
                            spriteMapButton.Draw();
                            spriteHintButton.Draw();

                            // The star is drawn only while the meter is full, the same condition
                            // under which update advances it.
                            if (hintStatus == 6)
                            {
                                star.render();
                            }

                            // The shared artefact effect is drawn once, at the last position
                            // update gave it.
                            if (artefact.isStarted == 1)
                            {
                                artefact.render();
                            }

                            // The region markers are drawn with additive blending, and blending
                            // returns to Modulated right after, so the sprites drawn later are
                            // blended normally.
                            if (hoRegion.isStarted == 1)
                            {
                                Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
                                hoRegion.render();
                                Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Modulated;
                            }
                            if (minigameRegion.isStarted == 1)
                            {
                                Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
                                minigameRegion.render();
                                Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Modulated;
                            }
                            if (cGlobals.myGameUI.isMessageShown != 0)
                            {
                                cGlobals.myGameUI.renderMessage(cGlobals.myGameUI.isMessageShown);
                            }

                            /* Quick note here - disable alpha on image and enable global Blending , otherwise the transition effect won't come out correct, since the
                             * target is usually a black texture and will just blend it to black and not fade in nor out*/
                            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
                            // The click and hint effects are drawn after the buttons and markers,
                            // so they appear over them.
                            fxClick.render();
                            fxShowHint.render();
                            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Modulated; /* Be sure to renable it, otherwise it might screw up the scene's backgrounds */

                            if (labelSeconds != 0)
                            {
                                // The label backdrop sits at 140-difResX,50, while its text was
                                // centered on x 640-difResX by update.
                                spriteLabel.Draw();
                                labelString.Draw();
                            }


                            // Inventory icons are drawn only in sceneType 1 while gameState is
                            // "ingame", or in sceneType 3 while it is "inminigame"; which icons
                            // are visible and where was decided in update.
                            if ((cGlobals.myGameFlow.gameState == "ingame" && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1) || (cGlobals.myGameFlow.gameState == "inminigame" && cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 3))
                            {
                                for (int i = 0; i < cGlobals.numberOfIcons; i++)
                                {
                                    if (cGlobals.myGameFlow.myIcon[i].isVisible == 1)
                                    {
                                        cGlobals.myGameFlow.myIcon[i].Spr.Draw();

                                    }
                                }
                            }
                            
                            // k counts the visible hidden objects drawn so far and picks each
                            // name's cell in the list.
                            int k=0;

                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                            {
                                for (int i = 0; i < cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].NumberOfHiddenObjects; i++)
                                {
                                    if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isVisible == 1)
                                    {
                                        if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].isHO == 1)
                                        {
                                            
                                        // Names fill a grid of four columns centered on x 454,
                                        // 590, 736 and 872 (minus difResX) and three rows at y
                                        // 670, 700 and 730. For example the third visible name (k
                                        // = 2) is centered on 736 in the first row. Only the first
                                        // twelve names are drawn, as no case exists for k of 12 or
                                        // more.
                                        switch (k)
                                        {
                                            case 0: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(454 - objectsNameText.Width / 2 - cGlobals.difResX), 670); objectsNameText.Draw(); break;
                                            case 1: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(590 - objectsNameText.Width / 2 - cGlobals.difResX), 670); objectsNameText.Draw(); break;
                                            case 2: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(736 - objectsNameText.Width / 2 - cGlobals.difResX), 670); objectsNameText.Draw(); break;
                                            case 3: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(872 - objectsNameText.Width / 2 - cGlobals.difResX), 670); objectsNameText.Draw(); break;
                                            case 4: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(454 - objectsNameText.Width / 2 - cGlobals.difResX), 700); objectsNameText.Draw(); break;
                                            case 5: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(590 - objectsNameText.Width / 2 - cGlobals.difResX), 700); objectsNameText.Draw(); break;
                                            case 6: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(736 - objectsNameText.Width / 2 - cGlobals.difResX), 700); objectsNameText.Draw(); break;
                                            case 7: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(872 - objectsNameText.Width / 2 - cGlobals.difResX), 700); objectsNameText.Draw(); break;
                                            case 8: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(454 - objectsNameText.Width / 2 - cGlobals.difResX), 730); objectsNameText.Draw(); break;
                                            case 9: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(590 - objectsNameText.Width / 2 - cGlobals.difResX), 730); objectsNameText.Draw(); break;
                                            case 10: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(736 - objectsNameText.Width / 2 - cGlobals.difResX), 730); objectsNameText.Draw(); break;
                                            case 11: objectsNameText.Text = cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].hObject[i].Name; objectsNameText.SetPosition((int)(872 - objectsNameText.Width / 2 - cGlobals.difResX), 730); objectsNameText.Draw(); break;
                                        }
                                        k++;
                                    
                                    }
                                }

                            }
                            }

                            // The bar is a 118 px dark gray track with an orange fill of
                            // progressSkip x 2 px, so it is full when progressSkip reaches its
                            // cap: 59 x 2 = 118.
                            if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 3)
                            {
                                spriteSkipButton.Draw();
                                Gorgon.Screen.FilledRectangle(25, 100, 118, 5, Color.DarkGray);
                                Gorgon.Screen.FilledRectangle(25, 100, cGlobals.myGameFlow.progressSkip*2, 5, Color.Orange);
                            }

                            // No cursor or dragged icon is drawn while the random-click penalty is
                            // active.
                            if (cGlobals.isRandomClick == 0)
                            {
                                // With nothing dragged, the cursor matches the mouseStatus that
                                // update chose at the end of its last call.
                                if (cGlobals.mouseSelection == null)
                                {
                                    if (mouseStatus == "idle")
                                    {
                                        spriteMouse.Draw();
                                    }
                                    else if (mouseStatus == "goleft")
                                    {
                                        mouseAnimGoLeft.render();
                                    }
                                    else if (mouseStatus == "goright")
                                    {
                                        mouseAnimGoRight.render();
                                    }
                                    else if (mouseStatus == "goup")
                                    {
                                        mouseAnimGoUp.render();
                                    }
                                    else if (mouseStatus == "godown")
                                    {
                                        mouseAnimGoDown.render();
                                    }
                                    else if (mouseStatus == "grab")
                                    {
                                        mouseAnimGrab.render();
                                    }
                    
                
                }
                                else
                                {
                                    // An icon being dragged is drawn instead of the cursor. update
                                    // hid it from the inventory slots, so it is drawn only here.
                                    for (int i = 0; i < cGlobals.numberOfIcons; i++)
                    {
                                        if (cGlobals.mouseSelection == cGlobals.myGameFlow.myIcon[i].name)
                        {
                                            // Stores the pointer position minus 35 px; the sprite
                                            // itself is moved to this position by the next
                                            // update's SetPosition call, not by this draw.
                                            cGlobals.myGameFlow.myIcon[i].PosX = cGlobals.mX - 35;
                                            cGlobals.myGameFlow.myIcon[i].PosY = cGlobals.mY - 35;
                                            cGlobals.myGameFlow.myIcon[i].Spr.Draw();   
                    }
                        }
                    }
                            }

                        }
                    }
                }
            }
        }
}
