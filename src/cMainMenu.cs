/*
 * Runs the game's front-end menu: LoadGraphics pulls every menu image, button sprite sheet and the
 * profile font into sprites, and after that Update and Render are called each frame. Update reads
 * the mouse position from cGlobals.mX and cGlobals.mY. It sets each button's image frame and a set
 * of integer glow flags, and it plays a hover sound. Render reads those flags to draw glows with
 * additive blending over whichever screen menuState names. Both methods branch on the same
 * menuState string, and Render itself moves it through the two timed title screens. LoadGraphics
 * must run first, since Update and Render touch sprites that only it creates.
 */
using GorgonLibrary;
using GorgonLibrary.Graphics;
using System;

namespace HOGEngine
{
  /// <summary>
  /// All state lives in fields that LoadGraphics fills in; there is no constructor, so a new
  /// instance has null sprites until LoadGraphics has run.
  /// </summary>
  class cMainMenu
  {
    /// <summary>
    /// Render compares its Seconds against 3 to time each title screen and resets it on each title
    /// transition.
    /// </summary>
    PreciseTimer timerMenu;
    /// <summary>
    /// Screen selector for both Update and Render: titlescreen1, titlescreen2, mainmenu, options,
    /// newprofile, chooseprofile, deleteprofile, credits, quit, newgameconfirm or ach. Render draws
    /// nothing for any other value, and Update only resets the button frames.
    /// </summary>
    public string menuState;
    TextSprite debugText;

    //buttons selection
    public int soundPlayMouseOver;

    /// <summary>
    /// Each glow flag uses 1 to mean draw the glow and 0 to mean hidden; Update writes them from
    /// the mouse position and Render reads them in the matching state.
    /// </summary>
    int drawGlowForOptions;
    int drawGlowForNewProfileOK;
    int drawGlowForNewProfileCancel;
    /// <summary>
    /// drawGlowForQuitNo and drawGlowForQuitYes are shared by the quit, delete-profile and new-game
    /// confirmation dialogs, which use identical No/Yes rectangles and glow positions.
    /// </summary>
    int drawGlowForQuitNo;
    int drawGlowForQuitYes;
    int drawGlowForCredits;
    int drawGlowForChooseProfileOK;
    int drawGlowForChooseProfileCancel;
    int drawGlowForChooseProfileDelete;
    /// <summary>
    /// Slot flags 1 to 5 match the five rows of the choose-profile list, top to bottom.
    /// </summary>
    int drawGlowForChooseProfileSlot1;
    int drawGlowForChooseProfileSlot2;
    int drawGlowForChooseProfileSlot3;
    int drawGlowForChooseProfileSlot4;
    int drawGlowForChooseProfileSlot5;

    /// <summary>
    /// 1-based row of the highlighted profile in the choose-profile list. LoadGraphics sets it to
    /// -1, and Render draws a selection only for values 1 to 5.
    /// </summary>
    public int profileSelectedFromTheList;
    int drawGlowForNewProfile;
    int drawGlowForAch;
    /// <summary>
    /// Main-menu hover flags for the profile and achievement areas; unlike the dialog rectangles,
    /// their hit tests use unshifted screen coordinates.
    /// </summary>
    int drawGlowLargeForProfile;
    int drawGlowLargeForAch;


    // fonts
    Font fontProfile;    
    /// <summary>
    /// Text typed on the new-profile screen. Render shows it with a trailing "|" as a caret, and
    /// LoadGraphics starts it empty.
    /// </summary>
    public string profileNameNow;

    //screen images
    Image imageBlackScreen;
    /// <summary>
    /// Drawn over the redrawn main menu in every dialog state, before the dialog itself, so the
    /// menu sits behind the dialog.
    /// </summary>
    Sprite spriteBlackScreen;

    Image imagePublisherLogo;
    Sprite spritePublisherLogo;

    Image imagePRITALORLogo;
    Sprite spritePRITALORLogo;

    Image imageMainMenu;
    Sprite spriteMainMenu;

    /// <summary>
    /// Shows the current profile's name at a fixed unshifted position whenever at least one profile
    /// exists.
    /// </summary>
    TextSprite profileNameCurrent;

    Image imageMenuOptions; 
    Sprite spriteMenuOptions;

    Image imageMenuOptionsCheck;
    Sprite spriteMenuOptionsCheck;

    Image imageMenuOptionsSlider;
    Sprite spriteMenuOptionsSlider;   

    Image imageMenuNewProfile;
    Sprite spriteMenuNewProfile;

    TextSprite profileNameText;

    Image imageMenuChooseProfile;
    Sprite spriteMenuChooseProfile;

    TextSprite profileNameList;

    Image imageMenuChooseProfileSlotOver;
    Sprite spriteMenuChooseProfileSlotOver;

    Image imageMenuChooseProfileSlotSelected;
    Sprite spriteMenuChooseProfileSlotSelected;

    Image imageMenuDeleteProfileConfirmation;
    Sprite spriteMenuDeleteProfileConfirmation;

    Image imageMenuAchievement; 
    Sprite spriteMenuAchievement;    

    Image imageMenuAchievement1; 
    Sprite spriteMenuAchievement1;
    
    Image imageMenuAchievement2; 
    Sprite spriteMenuAchievement2;
    
    Image imageMenuAchievement3; 
    Sprite spriteMenuAchievement3;

    Image imageMenuAchievement4; 
    Sprite spriteMenuAchievement4;

    Image imageMenuAchievement5; 
    Sprite spriteMenuAchievement5;
    
    Image imageMenuAchievement6; 
    Sprite spriteMenuAchievement6;

    Image imageMenuCredits; 
    Sprite spriteMenuCredits;

    Image imageMenuQuitConfirmation; 
    Sprite spriteMenuQuitConfirmation;

    Image imageMenuNewGameConfirmation;
    Sprite spriteMenuNewGameConfirmation;

    //button glow
    Image imageMenuGlowSmall;
    /// <summary>
    /// One small glow sprite serves every button glow; each use moves it with SetPosition right
    /// before drawing, so its last position carries no meaning.
    /// </summary>
    Sprite spriteMenuGlowSmall;
    Image imageMenuGlowLarge;
    Sprite spriteMenuGlowLarge;

    //button classes / selection
    Image imageContinueButton;
    Sprite spriteContinueButton;
    /// <summary>
    /// Offsets into the vertical strip of 316x89 frames in the Continue image; assigning one to
    /// ImageOffset chooses which frame the sprite shows.
    /// </summary>
    Vector2D vectorContinueButtonIdle = Vector2D.Zero;
    Vector2D vectorContinueButtonHover = Vector2D.Zero;
    Vector2D vectorContinueButtonClick = Vector2D.Zero;
    Vector2D vectorContinueButtonDisabled = Vector2D.Zero;
    /// <summary>
    /// Public hit rectangle for Continue: top-left corner plus width and height. It is set to match
    /// the sprite's position and frame size, and Update tests the mouse against it.
    /// </summary>
    public Vector2D posButtonContinue;
    public Vector2D dimButtonContinue;    

    Image imageNewButton;
    Sprite spriteNewButton;
    Vector2D vectorNewButtonIdle = Vector2D.Zero;
    Vector2D vectorNewButtonHover = Vector2D.Zero;
    Vector2D vectorNewButtonClick = Vector2D.Zero;
    public Vector2D posButtonNew;
    public Vector2D dimButtonNew;  

    Image imageOptionsButton;
    Sprite spriteOptionsButton;
    Vector2D vectorOptionsButtonIdle = Vector2D.Zero;
    Vector2D vectorOptionsButtonHover = Vector2D.Zero;
    Vector2D vectorOptionsButtonClick = Vector2D.Zero;
    public Vector2D posButtonOptions;
    public Vector2D dimButtonOptions;

    Image imageCreditsButton;
    Sprite spriteCreditsButton;
    Vector2D vectorCreditsButtonIdle = Vector2D.Zero;
    Vector2D vectorCreditsButtonHover = Vector2D.Zero;
    Vector2D vectorCreditsButtonClick = Vector2D.Zero;
    public Vector2D posButtonCredits;
    public Vector2D dimButtonCredits;

    Image imageQuitButton;
    Sprite spriteQuitButton;
    Vector2D vectorQuitButtonIdle = Vector2D.Zero;
    Vector2D vectorQuitButtonHover = Vector2D.Zero;
    Vector2D vectorQuitButtonClick = Vector2D.Zero;
    public Vector2D posButtonQuit;
    public Vector2D dimButtonQuit;

    //load screen image
    Image imageLoadingScreen;
    /// <summary>
    /// Public so that loading code elsewhere can draw the same loading image that Render shows
    /// while cGlobals.myGameFlow.inLoading is 1.
    /// </summary>
    public Sprite spriteLoadingScreen;
    
    
    /// <summary>
    /// Builds every menu resource in order: the BZip2 file-system provider, then the archive,
    /// images and sprites, then the font and text sprites, then the button sheets and the timer,
    /// and finally the flag defaults. Every Image.FromFileSystem call depends on cGlobals.bzipFS
    /// being rooted at the archive first.
    /// </summary>
    public void LoadGraphics()
    {
      //load the packed file from bzip2fs
      GorgonLibrary.FileSystems.FileSystemProvider.Load(Environment.CurrentDirectory + "\\GorgonBZip2FileSystem.dll");
      // The provider key is looked up only after the DLL load above, which is the call that makes
      // the provider available in FileSystemProviderCache.
      cGlobals.bzipFS = GorgonLibrary.FileSystems.FileSystem.Create("SomeBZipFileSystem", GorgonLibrary.FileSystems.FileSystemProviderCache.Providers["Gorgon.BZip2FileSystem"]);

      // The root is the packed graphics archive, so every \menu\ path below resolves inside it
      // rather than on disk.
      cGlobals.bzipFS.AssignRoot(Environment.CurrentDirectory + "\\graphics.Gorpack");

      //create images
      imageBlackScreen = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\menu_blackscreen.png");
      spriteBlackScreen = new Sprite("imageBlackScreen", imageBlackScreen);
      // The black screen stays at the origin without the cGlobals.difResX shift, unlike the
      // full-screen logos below.
      spriteBlackScreen.SetPosition(0, 0);
      
      imagePublisherLogo = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\publisherlogo.jpg");
      spritePublisherLogo = new Sprite("imagePublisherLogo", imagePublisherLogo);
      // Full-screen images are placed at -difResX. Like nearly every dialog position in this
      // class, the X coordinate has cGlobals.difResX subtracted so the whole layout moves left by
      // that amount.
      spritePublisherLogo.SetPosition(-cGlobals.difResX, 0);

      imagePRITALORLogo = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\rvllogo.png");
      spritePRITALORLogo = new Sprite("imagePRITALORLogo", imagePRITALORLogo);
      spritePRITALORLogo.SetPosition(-cGlobals.difResX, 0);
      
      imageMainMenu = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\mainmenu.jpg");
      // No SetPosition call, so the main-menu background keeps the sprite's default position.
      spriteMainMenu = new Sprite("imageMainMenu", imageMainMenu);
      
      imageMenuOptions = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\options.png");
      spriteMenuOptions = new Sprite("imageMenuOptions", imageMenuOptions);
      spriteMenuOptions.SetPosition(310 - cGlobals.difResX, 302);

      imageMenuOptionsCheck = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\optionscheck.png");
      spriteMenuOptionsCheck = new Sprite("imageMenuOptionsCheck", imageMenuOptionsCheck);

      imageMenuOptionsSlider = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\optionsslider.png");
      // The slider gets no fixed position here because Render moves it to the current volume level
      // before each of its two draws.
      spriteMenuOptionsSlider = new Sprite("imageMenuOptionslider", imageMenuOptionsSlider);
      
      // The full-screen check mark has one fixed spot and is drawn only when the setting is on.
      spriteMenuOptionsCheck.SetPosition(592 - cGlobals.difResX, 488);

      imageMenuNewProfile = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\newProfile.png");
      spriteMenuNewProfile = new Sprite("imageMenuNewProfile", imageMenuNewProfile);
      spriteMenuNewProfile.SetPosition(305 - cGlobals.difResX, 302);      
      
      imageMenuChooseProfile = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\selectProfile.png");
      spriteMenuChooseProfile = new Sprite("imageMenuChooseProfile", imageMenuChooseProfile);
      spriteMenuChooseProfile.SetPosition(310 - cGlobals.difResX, 250);
      
      imageMenuChooseProfileSlotOver = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\profile_over.png");
      spriteMenuChooseProfileSlotOver = new Sprite("imageMenuChooseProfileSlotOver", imageMenuChooseProfileSlotOver);
      
      imageMenuChooseProfileSlotSelected = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\profile_sel.png");
      spriteMenuChooseProfileSlotSelected = new Sprite("imageMenuChooseProfileSlotSelected", imageMenuChooseProfileSlotSelected);

      imageMenuDeleteProfileConfirmation = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\deleteProfileConfirm-340x312.png");
      spriteMenuDeleteProfileConfirmation = new Sprite("imageMenuDeleteProfileConfirmation", imageMenuDeleteProfileConfirmation);
      spriteMenuDeleteProfileConfirmation.SetPosition(340 - cGlobals.difResX, 312);

      //----
      imageMenuNewGameConfirmation = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\newGameConfirm-340x312.png");
      spriteMenuNewGameConfirmation = new Sprite("imageMenuNewGameConfirmation", imageMenuNewGameConfirmation);
      spriteMenuNewGameConfirmation.SetPosition(340 - cGlobals.difResX, 312);

      imageMenuAchievement = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\achievementsScreen-272x96.png");
      spriteMenuAchievement = new Sprite("imageMenuAchievement", imageMenuAchievement);
      spriteMenuAchievement.SetPosition(272 - cGlobals.difResX, 96);

      imageMenuAchievement1 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\a-350x194.png");
      spriteMenuAchievement1 = new Sprite("imageMenuAchievement1", imageMenuAchievement1);
      spriteMenuAchievement1.SetPosition(350 - cGlobals.difResX, 194);

      imageMenuAchievement2 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\b-350x288.png");
      spriteMenuAchievement2 = new Sprite("imageMenuAchievement2", imageMenuAchievement2);
      spriteMenuAchievement2.SetPosition(350 - cGlobals.difResX, 288);

      imageMenuAchievement3 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\d-666x194.png");
      spriteMenuAchievement3 = new Sprite("imageMenuAchievement3", imageMenuAchievement3);
      spriteMenuAchievement3.SetPosition(666 - cGlobals.difResX, 194);

      imageMenuAchievement4 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\c-350x387.png");
      spriteMenuAchievement4 = new Sprite("imageMenuAchievement4", imageMenuAchievement4);
      spriteMenuAchievement4.SetPosition(350 - cGlobals.difResX, 387);

      imageMenuAchievement5 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\f-666x278.png");
      spriteMenuAchievement5 = new Sprite("imageMenuAchievement5", imageMenuAchievement5);
      spriteMenuAchievement5.SetPosition(666 - cGlobals.difResX, 278);

      imageMenuAchievement6 = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\g-685x389.png");
      spriteMenuAchievement6 = new Sprite("imageMenuAchievement6", imageMenuAchievement6);
      spriteMenuAchievement6.SetPosition(685 - cGlobals.difResX, 389);
      
      imageMenuCredits = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\credits-340x225.png");
      spriteMenuCredits = new Sprite("imageMenuCredits", imageMenuCredits);
      spriteMenuCredits.SetPosition(340 - cGlobals.difResX, 225);

      imageMenuQuitConfirmation = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\QuitConfirm-340x312.png");
      spriteMenuQuitConfirmation = new Sprite("imageMenuQuitConfirmation", imageMenuQuitConfirmation);
      spriteMenuQuitConfirmation.SetPosition(340 - cGlobals.difResX, 312);
      
      //glow
      imageMenuGlowSmall = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\glowSmall.png");
      spriteMenuGlowSmall = new Sprite("imageMenuGlowSmall", imageMenuGlowSmall);

      imageMenuGlowLarge = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\glowBig.png");
      spriteMenuGlowLarge = new Sprite("imageMenuGlowLarge", imageMenuGlowLarge);

      //create fonts
      fontProfile = Font.FromFile(Environment.CurrentDirectory + @"\CaviarDreams.ttf", 16 * cGlobals.dpiRatio, true, true);
      
      // The three text sprites share the font. profileNameText shows the name being typed,
      // profileNameCurrent the active profile, and profileNameList is moved to each list row in
      // turn.
      profileNameText = new TextSprite("MainMenuProfileText", "", fontProfile, Vector2D.Zero, System.Drawing.Color.Black);
      profileNameText.Shadowed = false;
      profileNameText.SetPosition(470 - cGlobals.difResX, 428);

      profileNameCurrent = new TextSprite("MainMenuProfileText", "", fontProfile, Vector2D.Zero, System.Drawing.Color.Black);
      profileNameCurrent.Shadowed = false;
      // Not shifted by difResX, matching the unshifted main-menu profile hit areas in Update.
      profileNameCurrent.SetPosition(134, 670);

      profileNameList = new TextSprite("MainMenuProfileText", "", fontProfile, Vector2D.Zero, System.Drawing.Color.Black);
      // No position here because Render sets one for every list row it draws.
      profileNameList.Shadowed = false;

      //button classes
      //-------
      imageContinueButton = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\btncontinue.png");
      // The sprite is built over a 316x89 region starting at 0,0, so it shows a single frame of
      // the strip; moving ImageOffset later selects other frames.
      spriteContinueButton = new Sprite("mainmenuButtonContinue", imageContinueButton, new Vector2D(0, 0), new Vector2D(316, 89));
      spriteContinueButton.SetPosition(852 - cGlobals.difResX, 224);

      // Continue has four frames stacked 89 pixels apart: disabled at y 0, idle at 89, hover at
      // 178 and click at 267.
      vectorContinueButtonDisabled = new Vector2D(0, 0 + (89 * 0));
      vectorContinueButtonIdle = new Vector2D(0, 0 + (89 * 1));
      vectorContinueButtonHover = new Vector2D(0, 0 + (89 * 2));
      vectorContinueButtonClick = new Vector2D(0, 0 + (89 * 3));


      // With difResX at 0 the Continue hit area spans x 852 to 1168 and y 224 to 313, inclusive.
      posButtonContinue.X = 852 - cGlobals.difResX;
      posButtonContinue.Y = 224;
      dimButtonContinue.X = 316;
      dimButtonContinue.Y = 89;

      //-------
      imageNewButton = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\btnnewgame.png");
      spriteNewButton = new Sprite("mainmenuButtonNewGame", imageNewButton, new Vector2D(0, 0), new Vector2D(316, 89));
      // The buttons sit at y 224, 305, 387, 467 and 548 but are 89 tall, so neighbouring hit
      // rectangles overlap by a few pixels. Update tests them top to bottom, so the upper button
      // wins in the overlap.
      spriteNewButton.SetPosition(852 - cGlobals.difResX, 305);

      // New, Options, Credits and Quit have three frames with no disabled frame: idle at 0, hover
      // at 89 and click at 178.
      vectorNewButtonIdle = new Vector2D(0, 0 + (89 * 0));
      vectorNewButtonHover = new Vector2D(0, 0 + (89 * 1));
      vectorNewButtonClick = new Vector2D(0, 0 + (89 * 2));


      posButtonNew.X = 852 - cGlobals.difResX;
      posButtonNew.Y = 305;
      dimButtonNew.X = 316;
      dimButtonNew.Y = 89;
      //-------
      imageOptionsButton = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\btnoptions.png");
      spriteOptionsButton = new Sprite("mainmenuButtonOptions", imageOptionsButton, new Vector2D(0, 0), new Vector2D(316, 89));
      spriteOptionsButton.SetPosition(852 - cGlobals.difResX, 387);

      vectorOptionsButtonIdle = new Vector2D(0, 0 + (89 * 0));
      vectorOptionsButtonHover = new Vector2D(0, 0 + (89 * 1));
      vectorOptionsButtonClick = new Vector2D(0, 0 + (89 * 2));

      posButtonOptions.X = 852 - cGlobals.difResX;
      posButtonOptions.Y = 387;
      dimButtonOptions.X = 316;
      dimButtonOptions.Y = 89;

      //-------
      dimButtonNew.Y = 89;
      //-------
      imageCreditsButton = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\btncredits.png");
      spriteCreditsButton = new Sprite("mainmenuButtonCredits", imageCreditsButton, new Vector2D(0, 0), new Vector2D(316, 89));
      spriteCreditsButton.SetPosition(852 - cGlobals.difResX, 467);

      vectorCreditsButtonIdle = new Vector2D(0, 0 + (89 * 0));
      vectorCreditsButtonHover = new Vector2D(0, 0 + (89 * 1));
      vectorCreditsButtonClick = new Vector2D(0, 0 + (89 * 2));

      posButtonCredits.X = 852 - cGlobals.difResX;
      posButtonCredits.Y = 467;
      dimButtonCredits.X = 316;
      dimButtonCredits.Y = 89;

      //-------
      imageQuitButton = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\btnquit.png");
      spriteQuitButton = new Sprite("mainmenuButtonQuit", imageQuitButton, new Vector2D(0, 0), new Vector2D(316, 89));
      spriteQuitButton.SetPosition(852 - cGlobals.difResX, 548);

      vectorQuitButtonIdle = new Vector2D(0, 0 + (89 * 0));
      vectorQuitButtonHover = new Vector2D(0, 0 + (89 * 1));
      vectorQuitButtonClick = new Vector2D(0, 0 + (89 * 2));



      posButtonQuit.X = 852 - cGlobals.difResX;
      posButtonQuit.Y = 548;
      dimButtonQuit.X = 316;
      dimButtonQuit.Y = 89;

      imageLoadingScreen = Image.FromFileSystem(cGlobals.bzipFS, @"\menu\loading.jpg");
      spriteLoadingScreen = new Sprite("guiLoadingScreen", imageLoadingScreen);
      // Placed at -difResX like the logos, so it covers the same area they do.
      spriteLoadingScreen.SetPosition(-cGlobals.difResX, 0);

      //other
      timerMenu = new PreciseTimer();

      // Hover-sound latch: 0 lets the next button hover play the sound, and 1 blocks it until the
      // mouse leaves all five buttons.
      soundPlayMouseOver = 0;

      profileNameNow = "";

      drawGlowForOptions = 0;
      drawGlowForNewProfileOK = 0;
      drawGlowForNewProfileCancel = 0;
      drawGlowForQuitNo = 0;
      drawGlowForQuitYes = 0;
      drawGlowForCredits = 0;
      drawGlowForChooseProfileOK = 0;
      drawGlowForChooseProfileCancel = 0;
      drawGlowForChooseProfileDelete = 0;
      drawGlowForChooseProfileSlot1 = 0;
      drawGlowForChooseProfileSlot2 = 0;
      drawGlowForChooseProfileSlot3 = 0;
      drawGlowForChooseProfileSlot4 = 0;
      drawGlowForChooseProfileSlot5 = 0;
      // -1 means no profile row is selected, so Render draws no selection frame.
      profileSelectedFromTheList = -1;
      drawGlowForNewProfile = 0;
      drawGlowForAch = 0;
      drawGlowLargeForProfile = 0;
      drawGlowLargeForAch = 0;
    }

    /// <summary>
    /// Returns every button to its resting frame so that Update only needs to set the one hovered
    /// button. Continue rests on its disabled frame unless the current profile's gameStarted is 1.
    /// This reads cGlobals.myProfile[cGlobals.currentProfile] every frame, so currentProfile must
    /// index a valid profile whenever Update runs.
    /// </summary>
    void resetButtonsState()
    {
      if (cGlobals.myProfile[cGlobals.currentProfile].gameStarted == 1)
      {
        spriteContinueButton.ImageOffset = vectorContinueButtonIdle;
      }
      else
      {
        spriteContinueButton.ImageOffset = vectorContinueButtonDisabled;
      }
      spriteNewButton.ImageOffset = vectorNewButtonIdle;
      spriteOptionsButton.ImageOffset = vectorOptionsButtonIdle;
      spriteCreditsButton.ImageOffset = vectorCreditsButtonIdle;
      spriteQuitButton.ImageOffset = vectorQuitButtonIdle;      
    }

    /// <summary>
    /// Per-frame hover logic. It resets the button frames, then in the main menu finds at most one
    /// hovered button, switches it to its hover frame and returns. Otherwise it updates the profile
    /// glows or the current dialog's glow flags. Click frames are not set here, and no state
    /// changes happen here.
    /// </summary>
    public void Update()
    {            
      // Runs before the loading check, so the buttons are back at rest even on frames that return
      // early while loading.
      resetButtonsState();

      //if in loading, do nothing
      if (cGlobals.myGameFlow.inLoading == 1)
        return;

      //handle selection
      if (menuState == "mainmenu")
      {
        //check for continue
        if (cGlobals.mX >= posButtonContinue.X && cGlobals.mX <= posButtonContinue.X + dimButtonContinue.X &&
            cGlobals.mY >= posButtonContinue.Y && cGlobals.mY <= posButtonContinue.Y + dimButtonContinue.Y)
        {
          // With no game started, hovering the Continue area returns at once: the button keeps its
          // disabled frame, no sound plays, and the later checks are skipped. In the y 305 to 313
          // overlap, even New is not highlighted.
          if (cGlobals.myProfile[cGlobals.currentProfile].gameStarted == 0)
            return;

          spriteContinueButton.ImageOffset = vectorContinueButtonHover;
          // The sound plays only on the first hovered frame. The latch stays 1 while the mouse
          // moves straight between overlapping buttons, so moving down the column plays the sound
          // once.
          if (soundPlayMouseOver == 0)
          {
            cGlobals.myMedia.playSound("mouse_over");
            soundPlayMouseOver = 1;
          }          
          
          // Returning here skips the profile-glow tests below, so the hovered button is the only
          // change made this frame.
          return;
        }
        //check for new game
        else if (cGlobals.mX >= posButtonNew.X && cGlobals.mX <= posButtonNew.X + dimButtonNew.X &&
            cGlobals.mY >= posButtonNew.Y && cGlobals.mY <= posButtonNew.Y + dimButtonNew.Y)
        {
          spriteNewButton.ImageOffset = vectorNewButtonHover;
          if (soundPlayMouseOver == 0)
          {
            cGlobals.myMedia.playSound("mouse_over");
            soundPlayMouseOver = 1;
          }
          return;
        }
        //check for options
        else if (cGlobals.mX >= posButtonOptions.X && cGlobals.mX <= posButtonOptions.X + dimButtonOptions.X &&
            cGlobals.mY >= posButtonOptions.Y && cGlobals.mY <= posButtonOptions.Y + dimButtonOptions.Y)
        {
          spriteOptionsButton.ImageOffset = vectorOptionsButtonHover;
          if (soundPlayMouseOver == 0)
          {
            cGlobals.myMedia.playSound("mouse_over");
            soundPlayMouseOver = 1;
          }
          return;
        }
        //check for credits
        else if (cGlobals.mX >= posButtonCredits.X && cGlobals.mX <= posButtonCredits.X + dimButtonCredits.X &&
            cGlobals.mY >= posButtonCredits.Y && cGlobals.mY <= posButtonCredits.Y + dimButtonCredits.Y)
        {
          spriteCreditsButton.ImageOffset = vectorCreditsButtonHover;
          if (soundPlayMouseOver == 0)
          {
            cGlobals.myMedia.playSound("mouse_over");
            soundPlayMouseOver = 1;
          }
          return;
        }
        //check for quit
        else if (cGlobals.mX >= posButtonQuit.X && cGlobals.mX <= posButtonQuit.X + dimButtonQuit.X &&
            cGlobals.mY >= posButtonQuit.Y && cGlobals.mY <= posButtonQuit.Y + dimButtonQuit.Y)
        {
          spriteQuitButton.ImageOffset = vectorQuitButtonHover;
          if (soundPlayMouseOver == 0)
          {
            cGlobals.myMedia.playSound("mouse_over");
            soundPlayMouseOver = 1;
          }
          return;
        }
        else soundPlayMouseOver = 0;


        //profiles glow
        drawGlowForNewProfile = 0;
        // Each main-menu glow flag is cleared and then set again if the pointer is inside its
        // fixed, unshifted rectangle, so it turns off as soon as the pointer leaves.
        if (cGlobals.mX >= 419 && cGlobals.mX <= 544 && cGlobals.mY >= 678 && cGlobals.mY <= 752)
          drawGlowForNewProfile = 1;

        drawGlowLargeForProfile = 0;
        if (cGlobals.mX >= 128 && cGlobals.mX <= 368 && cGlobals.mY >= 630 && cGlobals.mY <= 696)
          drawGlowLargeForProfile = 1;

        drawGlowLargeForAch = 0;
        if (cGlobals.mX >= 134 && cGlobals.mX <= 360 && cGlobals.mY >= 711 && cGlobals.mY <= 752)
          drawGlowLargeForAch = 1;
      }


      if (menuState == "options")
      {
        // The single Options button spans x 770 to 858 minus difResX and y 499 to 562. For
        // example, with difResX at 100 the hit area is x 670 to 758.
        if (cGlobals.mX >= 770 - cGlobals.difResX && cGlobals.mX <= 858 - cGlobals.difResX && cGlobals.mY >= 499 && cGlobals.mY <= 562)
          drawGlowForOptions = 1;
        else
          drawGlowForOptions = 0;
      }

      // No is the left rectangle (446 to 562) and Yes is the right one (619 to 735), both at y 489
      // to 547. Only one flag is set per frame, and both are cleared when the pointer is outside
      // both.
      if (menuState == "deleteprofile")
      {
        //check for no/yes
        if (cGlobals.mX >= 446 - cGlobals.difResX && cGlobals.mX <= 562 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitNo = 1;
        else if (cGlobals.mX >= 619 - cGlobals.difResX && cGlobals.mX <= 735 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitYes = 1;
        else
        {
          drawGlowForQuitNo = 0;
          drawGlowForQuitYes = 0;
        }
      }

      // Uses an else-if chain: the first matching rectangle sets only its own flag. All eight
      // flags are cleared together only when the pointer is outside every rectangle. The slot rows
      // are about 30 pixels tall, starting at y 326, 365, 405, 442 and 482.
      if (menuState == "chooseprofile")
      {
        // check ok/cancel
        if (cGlobals.mX >= 770 - cGlobals.difResX && cGlobals.mX <= 853 - cGlobals.difResX && cGlobals.mY >= 526 && cGlobals.mY <= 589)
          drawGlowForChooseProfileOK = 1;
        else if (cGlobals.mX >= 392 - cGlobals.difResX && cGlobals.mX <= 509 - cGlobals.difResX && cGlobals.mY >= 526 && cGlobals.mY <= 589)
          drawGlowForChooseProfileCancel = 1;
        else if (cGlobals.mX >= 565 - cGlobals.difResX && cGlobals.mX <= 681 - cGlobals.difResX && cGlobals.mY >= 526 && cGlobals.mY <= 589)
          drawGlowForChooseProfileDelete = 1;
        else if (cGlobals.mX >= 468 - cGlobals.difResX && cGlobals.mX <= 715 - cGlobals.difResX && cGlobals.mY >= 326 && cGlobals.mY <= 357)
          drawGlowForChooseProfileSlot1 = 1;
        else if (cGlobals.mX >= 468 - cGlobals.difResX && cGlobals.mX <= 715 - cGlobals.difResX && cGlobals.mY >= 365 && cGlobals.mY <= 396)
          drawGlowForChooseProfileSlot2 = 1;
        else if (cGlobals.mX >= 468 - cGlobals.difResX && cGlobals.mX <= 715 - cGlobals.difResX && cGlobals.mY >= 405 && cGlobals.mY <= 434)
          drawGlowForChooseProfileSlot3 = 1;
        else if (cGlobals.mX >= 468 - cGlobals.difResX && cGlobals.mX <= 715 - cGlobals.difResX && cGlobals.mY >= 442 && cGlobals.mY <= 472)
          drawGlowForChooseProfileSlot4 = 1;
        else if (cGlobals.mX >= 468 - cGlobals.difResX && cGlobals.mX <= 715 - cGlobals.difResX && cGlobals.mY >= 482 && cGlobals.mY <= 511)
          drawGlowForChooseProfileSlot5 = 1;
        else
        {
          drawGlowForChooseProfileOK = 0;
          drawGlowForChooseProfileCancel = 0;
          drawGlowForChooseProfileDelete = 0;
          drawGlowForChooseProfileSlot1 = 0;
          drawGlowForChooseProfileSlot2 = 0;
          drawGlowForChooseProfileSlot3 = 0;
          drawGlowForChooseProfileSlot4 = 0;
          drawGlowForChooseProfileSlot5 = 0;
        }
      }

      // OK is on the right (772 to 858) and Cancel on the left (397 to 512), both at y 499 to 562,
      // shifted by difResX.
      if (menuState == "newprofile")
      {
        // check ok/cancel
        if (cGlobals.mX >= 772 - cGlobals.difResX && cGlobals.mX <= 858 - cGlobals.difResX && cGlobals.mY >= 499 && cGlobals.mY <= 562)
          drawGlowForNewProfileOK = 1;
        else if (cGlobals.mX >= 397 - cGlobals.difResX && cGlobals.mX <= 512 - cGlobals.difResX && cGlobals.mY >= 499 && cGlobals.mY <= 562)
          drawGlowForNewProfileCancel = 1;
        else
        {
          drawGlowForNewProfileOK = 0;
          drawGlowForNewProfileCancel = 0;
        }
      }

      if (menuState == "credits")
      {
        // The Credits screen has one close button, at x 618 to 735 minus difResX and y 591 to 650.
        if (cGlobals.mX >= 618 - cGlobals.difResX && cGlobals.mX <= 735 - cGlobals.difResX && cGlobals.mY >= 591 && cGlobals.mY <= 650)
          drawGlowForCredits = 1;
        else
          drawGlowForCredits = 0;
      }

      // Uses the same No/Yes rectangles and shared flags as the delete-profile and new-game
      // dialogs.
      if (menuState == "quit")
      {
        //check for no/yes
        if (cGlobals.mX >= 446 - cGlobals.difResX && cGlobals.mX <= 562 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitNo = 1;
        else if (cGlobals.mX >= 619 - cGlobals.difResX && cGlobals.mX <= 735 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitYes = 1;
        else
        {
          drawGlowForQuitNo = 0;
          drawGlowForQuitYes = 0;
        }
      }

      // Same No/Yes rectangles and shared flags as the quit dialog.
      if (menuState == "newgameconfirm")
      {
        //check for no/yes
        if (cGlobals.mX >= 446 - cGlobals.difResX && cGlobals.mX <= 562 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitNo = 1;
        else if (cGlobals.mX >= 619 - cGlobals.difResX && cGlobals.mX <= 735 - cGlobals.difResX && cGlobals.mY >= 489 && cGlobals.mY <= 547)
          drawGlowForQuitYes = 1;
        else
        {
          drawGlowForQuitNo = 0;
          drawGlowForQuitYes = 0;
        }
      }

      if (menuState == "ach")
      {
        // The achievements screen has one button, at x 903 to 994 minus difResX and y 508 to 568.
        if (cGlobals.mX >= 903 - cGlobals.difResX && cGlobals.mX <= 994 - cGlobals.difResX && cGlobals.mY >= 508 && cGlobals.mY <= 568)
          drawGlowForAch = 1;
        else
          drawGlowForAch = 0;
      }
    }

    /// <summary>
    /// Draws the screen named by menuState. The title states also advance menuState on their timer.
    /// Every dialog state first redraws the main-menu body and profile name, covers them with the
    /// black screen, then draws its dialog and any glows that Update flagged.
    /// </summary>
    public void Render()
    {
      switch (menuState)
      {
        //show publisher logo
        case "titlescreen1":
          spritePublisherLogo.Draw();
          // The strict > 3 check keeps each logo up for just over three seconds. Resetting the
          // timer gives the next title screen its own full count.
          if(timerMenu.Seconds > 3)
          {
            menuState = "titlescreen2";            
            timerMenu.Reset();
          }
        break;

        //show pritalor logo
        case "titlescreen2":
          spritePRITALORLogo.Draw();
          if(timerMenu.Seconds > 3)
          {
            menuState = "mainmenu";            
            timerMenu.Reset();

            // With no profiles, the flow skips the main menu and opens the new-profile screen. The
            // return ends the frame the same way the break would.
            if (cGlobals.numberOfProfiles == 0)
            {
              //show "choose your player" after a few seconds
              menuState = "newprofile";
              return;
            }

          }
        break;

        //show title screen
        case "mainmenu":
          //if loading, show loading screen
          if (cGlobals.myGameFlow.inLoading == 1)
          {
            // While loading, the loading image replaces the whole menu, and the break skips the
            // buttons and glows.
            spriteLoadingScreen.Draw();
            break;
          }

          // The background is drawn first so that the five buttons, whose frames Update chose,
          // appear on top of it.
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            // Guarded by numberOfProfiles so the profile array is only indexed when a profile
            // exists; a null name is shown as empty text.
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();            
          
          }

          // glow effect for new profile
          if (drawGlowForNewProfile == 1)
          {
            spriteMenuGlowSmall.SetPosition(395, 650);
            // Additive blending is a global setting, so it is switched on only for the glow and
            // set back to Normal at once; otherwise every later draw would be blended additively.
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          // glow effect for large profile line
          if (drawGlowLargeForProfile == 1)
          {
            // The same small glow sprite is reused for the profile line, just at another unshifted
            // position.
            spriteMenuGlowSmall.SetPosition(165, 593);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          // glow effect for large achievement line
          if (drawGlowLargeForAch == 1)
          {
            // The achievement line uses the large glow image, which is the only use of that
            // sprite.
            spriteMenuGlowLarge.SetPosition(55, 680);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowLarge.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }


          break;

        
        case "newgameconfirm":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for new game confirmation
          spriteBlackScreen.Draw();

          spriteMenuNewGameConfirmation.Draw();

          //glow
          if (drawGlowForQuitYes == 1)
          {
            // Yes glow at 586 and No glow at 417, both at y 465, shifted by difResX; the quit and
            // delete-profile dialogs use the same spots.
            spriteMenuGlowSmall.SetPosition(586 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          if (drawGlowForQuitNo == 1)
          {
            spriteMenuGlowSmall.SetPosition(417 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          break;
        //-----

        case "options":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for options
          spriteBlackScreen.Draw();

          //options
          spriteMenuOptions.Draw();

          //slider FX
          spriteMenuOptionsSlider.SetPosition(534 + (cGlobals.mySettings.volumeSound * 22) - cGlobals.difResX, 380);
          spriteMenuOptionsSlider.Draw();

          spriteMenuOptionsSlider.SetPosition(534 + (cGlobals.mySettings.volumeMusic * 22) - cGlobals.difResX, 440);
          spriteMenuOptionsSlider.Draw();

          // draw X/blank
          if (cGlobals.mySettings.isFullScreen == 1)
            spriteMenuOptionsCheck.Draw();

          //glow
          if (drawGlowForOptions == 1)
          {
            // Uses the same glow spot as the new-profile OK button.
            spriteMenuGlowSmall.SetPosition(727 - cGlobals.difResX, 480);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          break;
        //----

        case "newprofile":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for new profile
          spriteBlackScreen.Draw();

          //screen
          spriteMenuNewProfile.Draw();

          //profile name
          profileNameText.Text = profileNameNow + "|";
          profileNameText.Draw();

          //glow
          if (drawGlowForNewProfileOK == 1)
          {
            spriteMenuGlowSmall.SetPosition(727 - cGlobals.difResX, 480);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          if (drawGlowForNewProfileCancel == 1)
          {
            // The Cancel glow sits on the left at 370, mirroring OK at 727.
            spriteMenuGlowSmall.SetPosition(370 - cGlobals.difResX, 480);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          break;
        //-----

        case "chooseprofile":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for profile selection
          spriteBlackScreen.Draw();

          //screen
          spriteMenuChooseProfile.Draw();

          // glow for ok/cancel/delete buttons
          if (drawGlowForChooseProfileOK == 1)
          {
            spriteMenuGlowSmall.SetPosition(725 - cGlobals.difResX, 508);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileCancel == 1)
          {
            spriteMenuGlowSmall.SetPosition(365 - cGlobals.difResX, 508);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileDelete == 1)
          {
            spriteMenuGlowSmall.SetPosition(540 - cGlobals.difResX, 508);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          //highlights
          if (drawGlowForChooseProfileSlot1 == 1)
          {
            spriteMenuChooseProfileSlotOver.SetPosition(463 - cGlobals.difResX, 321);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotOver.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileSlot2 == 1)
          {
            spriteMenuChooseProfileSlotOver.SetPosition(463 - cGlobals.difResX, 360);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotOver.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileSlot3 == 1)
          {
            spriteMenuChooseProfileSlotOver.SetPosition(463 - cGlobals.difResX, 399);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotOver.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileSlot4 == 1)
          {
            spriteMenuChooseProfileSlotOver.SetPosition(463 - cGlobals.difResX, 437);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotOver.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (drawGlowForChooseProfileSlot5 == 1)
          {
            spriteMenuChooseProfileSlotOver.SetPosition(463 - cGlobals.difResX, 476);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotOver.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          // The selection frame is drawn after the hover highlight so it sits on top. Rows 1 to 5
          // map to y 321, 360, 399, 437 and 476, shifted by difResX.
          if (profileSelectedFromTheList == 1)
          {
            spriteMenuChooseProfileSlotSelected.SetPosition(463 - cGlobals.difResX, 321);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotSelected.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (profileSelectedFromTheList == 2)
          {
            spriteMenuChooseProfileSlotSelected.SetPosition(463 - cGlobals.difResX, 360);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotSelected.Draw();            
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (profileSelectedFromTheList == 3)
          {
            spriteMenuChooseProfileSlotSelected.SetPosition(463 - cGlobals.difResX, 399);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotSelected.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (profileSelectedFromTheList == 4)
          {
            spriteMenuChooseProfileSlotSelected.SetPosition(463 - cGlobals.difResX, 437);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotSelected.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          else if (profileSelectedFromTheList == 5)
          {
            spriteMenuChooseProfileSlotSelected.SetPosition(463 - cGlobals.difResX, 476);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuChooseProfileSlotSelected.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          // draw profile names
          for (int loop = 0; loop < 5; loop++)
          {
            if (cGlobals.myProfile[loop].isUsed == 1)
            {
              // The one list text sprite has its text and position replaced before each draw, so
              // each used slot prints its own name on its own row.
              profileNameList.Text = cGlobals.myProfile[loop].name;
              profileNameList.SetPosition(477 - cGlobals.difResX, 330 + (loop * 39));
              profileNameList.Draw();
            }
          }

          break;
        //--

        case "deleteprofile":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          //dialog in back
          spriteMenuChooseProfile.Draw();

          // black out background for delete confirmation
          spriteBlackScreen.Draw();

          // confirmation
          spriteMenuDeleteProfileConfirmation.Draw();


          //glow
          if (drawGlowForQuitYes == 1)
          {
            spriteMenuGlowSmall.SetPosition(586 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          if (drawGlowForQuitNo == 1)
          {
            spriteMenuGlowSmall.SetPosition(417 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          break;
        //---

        case "credits":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for credits
          spriteBlackScreen.Draw();

          // credits
          spriteMenuCredits.Draw();

          //glow
          if (drawGlowForCredits == 1)
          {
            // The glow for the credits close button, placed over the rectangle that Update tests.
            spriteMenuGlowSmall.SetPosition(594 - cGlobals.difResX, 569);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          break;

        // The quit dialog follows the same layering as the other dialogs: menu, black screen,
        // confirmation, then the shared No/Yes glows.
        case "quit":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for quit confirmation
          spriteBlackScreen.Draw();

          // confirmation
          spriteMenuQuitConfirmation.Draw();

          //glow
          if (drawGlowForQuitYes == 1)
          {
            spriteMenuGlowSmall.SetPosition(586 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }
          if (drawGlowForQuitNo == 1)
          {
            spriteMenuGlowSmall.SetPosition(417 - cGlobals.difResX, 465);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }


          break;

        case "ach":
          // main menu main body
          spriteMainMenu.Draw();
          spriteContinueButton.Draw();
          spriteNewButton.Draw();
          spriteOptionsButton.Draw();
          spriteCreditsButton.Draw();
          spriteQuitButton.Draw();

          // show the profile name
          if (cGlobals.numberOfProfiles > 0)
          {
            profileNameCurrent.Text = cGlobals.myProfile[cGlobals.currentProfile].name ?? "";
            profileNameCurrent.Draw();

          }

          // black out background for achievements screen
          spriteBlackScreen.Draw();
          // The base achievements screen is drawn first; the per-achievement sprites below are
          // layered over it.
          spriteMenuAchievement.Draw();

          // Each of the six sprites is drawn only when the current profile's matching achN flag is
          // 0, at the position fixed for it in LoadGraphics.
          if (cGlobals.myProfile[cGlobals.currentProfile].ach1 == 0)
          {
            spriteMenuAchievement1.Draw();
          }
          if (cGlobals.myProfile[cGlobals.currentProfile].ach2 == 0)
          {
            spriteMenuAchievement2.Draw();
          }
          if (cGlobals.myProfile[cGlobals.currentProfile].ach3 == 0)
          {
            spriteMenuAchievement3.Draw();
          }
          if (cGlobals.myProfile[cGlobals.currentProfile].ach4 == 0)
          {
            spriteMenuAchievement4.Draw();
          }
          if (cGlobals.myProfile[cGlobals.currentProfile].ach5 == 0)
          {
            spriteMenuAchievement5.Draw();
          }
          if (cGlobals.myProfile[cGlobals.currentProfile].ach6 == 0)
          {
            spriteMenuAchievement6.Draw();
          }

          //glow
          if (drawGlowForAch == 1)
          {
            // The glow for the achievements screen's button, placed over the rectangle that Update
            // tests.
            spriteMenuGlowSmall.SetPosition(865 - cGlobals.difResX, 494);
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Additive;
            spriteMenuGlowSmall.Draw();
            Gorgon.GlobalStateSettings.GlobalBlending = BlendingModes.Normal;
          }

          break;

        //-----
      }
    }
  }
}
