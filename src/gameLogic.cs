/*
 * Holds the serializable records for scene hotspots, artefacts, hidden objects and shelf items, a
 * phrase table read from XML, and two minigames. The minigame classes are driven from outside. For
 * the shelf, createObjects runs first, then loadGraphics, then update and render each frame, with
 * checkMouseClick on clicks. The scalpel game has no update and does its exit check inside render.
 * Both minigames read the mouse position and the x offset cGlobals.difResX from cGlobals. When
 * finished, and when checkMinigame for the current scene returns 99, each moves
 * cGlobals.myGameFlow to jumpToScene and sets the game state that matches that scene's type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using GorgonLibrary;
using GorgonLibrary.Graphics;


namespace HOGEngine
{
    #region classes

    /// <summary>
    /// One item of the shelf puzzle, measured in grid cells: posX and posY are its top-left cell,
    /// width and height its size in cells. Only type, position and size are data members. selected,
    /// oldX and oldY are runtime state for the item in hand and stay outside the data contract.
    /// </summary>
    [DataContract]
    class cShelfObject
    {
        /// <summary>
        /// Picks the item's image in cShelfs.loadGraphics; the layout uses values 0 to 6.
        /// </summary>
        [DataMember]
        public int type;
        [DataMember]
        public int posX;
        [DataMember]
        public int posY;
        [DataMember]
        public int width;
        [DataMember]
        public int height;
        /// <summary>
        /// 1 while the item is held by the cursor, 0 while it rests on a shelf.
        /// </summary>
        public int selected;
        /// <summary>
        /// oldX and oldY keep the cell the item was lifted from, so a cancelled or swapped move can
        /// put it back.
        /// </summary>
        public int oldX;
        public int oldY;
    }

    /// <summary>
    /// A four-corner clickable area that leads to another scene, identified by sceneGoTo and
    /// sceneDir.
    /// </summary>
    [DataContract]
    class cHotspot
    {
        /// <summary>
        /// Four corners stored as x,y pairs in the order x1,y1,x2,y2,x3,y3,x4,y4.
        /// </summary>
        [DataMember]
        public int[] rect = new int[8];
        [DataMember]
        public int sceneGoTo;
        [DataMember]
        public int sceneDir;

        /// <summary>
        /// Every x coordinate has cGlobals.difResX subtracted and every y is stored unchanged. For
        /// example, with difResX 100 an x1 of 500 is stored as 400. The shift is applied once at
        /// creation, so a later change of difResX does not move hotspots already created.
        /// </summary>
        public void createHotspot(int idSceneOut, int direction, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
        {
            for (int i = 0; i < 8; i++)
            {
                rect[i] = 0;
            }

            rect[0] = x1 - cGlobals.difResX;
            rect[1] = y1;
            rect[2] = x2 - cGlobals.difResX;
            rect[3] = y2;
            rect[4] = x3 - cGlobals.difResX;
            rect[5] = y3;
            rect[6] = x4 - cGlobals.difResX;
            rect[7] = y4;
            sceneGoTo = idSceneOut;
            sceneDir = direction;
        }
    }

    /// <summary>
    /// Scalpel minigame. The scalpel sprite follows the mouse inside a region until a click near
    /// its target snaps it into place, and three seconds after that click the scene is left.
    /// </summary>
    [DataContract]
    class cTrusa
    {
        public GorgonLibrary.Graphics.Image imageBackground;
        public GorgonLibrary.Graphics.Sprite spriteBackground;

        public GorgonLibrary.Graphics.Image imageScalpel;
        public GorgonLibrary.Graphics.Sprite spriteScalpel;

        /// <summary>
        /// 0 until a click snaps the scalpel, 1 after. It stops the sprite following the mouse and
        /// arms the exit check in render.
        /// </summary>
        private int scalpesWasSet;
        public PreciseTimer timerFinish;

        /// <summary>
        /// Must run before render or checkMouseClick, since it creates both sprites and the timer.
        /// It also clears scalpesWasSet, so calling it again restarts the game.
        /// </summary>
        public void loadGraphics()
        {
            
            imageBackground = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\trusa\\school_lab_scalpelSet.jpg");
            spriteBackground = new GorgonLibrary.Graphics.Sprite("minigameTrusa", imageBackground);
            spriteBackground.SetPosition(0 - cGlobals.difResX, 0);

            imageScalpel = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\trusa\\scalpel_minigame736x376.png");
            spriteScalpel = new GorgonLibrary.Graphics.Sprite("imageScalpel", imageScalpel);
            scalpesWasSet = 0;

            timerFinish = new PreciseTimer();
        }

        public void render()
        {
            // The timer is reset by the snapping click, so the three seconds count from that
            // click. gameSceneID is changed before the sceneType lookup, so the lookup reads the
            // new scene. A sceneType other than 1 or 2 changes the scene id but leaves gameState
            // as it was.
            if (timerFinish.Seconds >= 3 && scalpesWasSet == 1 && cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
            {
                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                { cGlobals.myGameFlow.gameState = "ingame"; }
                else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                {
                    cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                    cGlobals.myGameFlow.gameState = "inhoscene";
                }
            }
            // The background is drawn first, so the scalpel appears on top of it.
            spriteBackground.Draw();
            // The bounds are exclusive: x from 264 to 1030 (shifted by difResX) and y from 335 to
            // 588. Outside that box, or once set, the scalpel keeps its last position.
            if (cGlobals.mX > 264 - cGlobals.difResX && cGlobals.mX < 1030 - cGlobals.difResX && cGlobals.mY > 335 && cGlobals.mY < 588 && scalpesWasSet == 0)
            { spriteScalpel.SetPosition(cGlobals.mX, cGlobals.mY); }
            spriteScalpel.Draw();
        }

        /// <summary>
        /// The target box is x 732 to 741 (shifted by difResX) and y 373 to 383, around the point
        /// 736,376 where the sprite is snapped. The test is not guarded by scalpesWasSet, so each
        /// further click there resets the timer and restarts the three-second wait.
        /// </summary>
        public void checkMouseClick()
        {
            if (cGlobals.mX > 731 - cGlobals.difResX && cGlobals.mX < 742 - cGlobals.difResX && cGlobals.mY > 372 && cGlobals.mY < 384)
            {
                spriteScalpel.SetPosition(736 - cGlobals.difResX, 376);
                scalpesWasSet = 1;
                timerFinish.Reset();
            }
        }
    }

    /// <summary>
    /// Record of an artefact with its name, image file name, position, size, scene and level ids
    /// and a visibility flag. Picture and Spr hold loaded graphics and are not data members.
    /// </summary>
    [DataContract]
    class cArtefact
    {
        public GorgonLibrary.Graphics.Image Picture;
        public GorgonLibrary.Graphics.Sprite Spr;
        [DataMember]
        public string name;
        [DataMember]
        public string fileName;
        [DataMember]
        public int posX;
        [DataMember]
        public int posY;
        [DataMember]
        public int width;
        [DataMember]
        public int height;
        [DataMember]
        public int sceneID;
        [DataMember]
        public int levelID;
        [DataMember]
        public int isVisible;
    }

    /// <summary>
    /// Phrase table where a phrase's id is its position in the file.
    /// </summary>
    class cDialog
    {
        public int numberOfPhrases;
        public string[] phrase;

        /// <summary>
        /// Reads dialogs.xml from the current working directory. The XPath "//dialog" selects every
        /// dialog element at any depth, in document order, so phrase i comes from the i-th dialog
        /// element. Each dialog needs a phrase child element, because n["phrase"] returns null when
        /// it is missing and reading InnerText then throws. Calling this again replaces the whole
        /// array.
        /// </summary>
        public void loadDialogs()
        {
            XmlDocument myXMLdoc = new XmlDocument();
            myXMLdoc.Load(Environment.CurrentDirectory + "\\dialogs.xml");

            XmlElement root = myXMLdoc.DocumentElement;

            XmlNodeList nl = root.SelectNodes("//dialog");

            numberOfPhrases = nl.Count;

            int i = 0;
            
            phrase = new string[numberOfPhrases];

            foreach (XmlNode n in nl)
            {
                phrase[i] = n["phrase"].InnerText;
                i++;
            }
        }

        /// <summary>
        /// Needs loadDialogs first. phraseID must be from 0 to numberOfPhrases - 1, or the array
        /// access throws IndexOutOfRangeException.
        /// </summary>
        public string showDialog(int phraseID)
        {
            return (phrase[phraseID]);
        }
    }

    /// <summary>
    /// Uses the same corner layout and difResX shift as cHotspot, but carries a message text and a
    /// seconds value instead of a scene target.
    /// </summary>
    [DataContract]
    class cMessageHotspot
    {
        [DataMember]
        public int[] rect = new int[8];
        [DataMember]
        public string message;
        [DataMember]
        public int seconds;

        public void createHotspot(string message, int seconds, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
        {
            for (int i = 0; i < 8; i++)
            {
                rect[i] = 0;
            }
            this.message = message;
            this.seconds = seconds;
            rect[0] = x1 - cGlobals.difResX;
            rect[1] = y1;
            rect[2] = x2 - cGlobals.difResX;
            rect[3] = y2;
            rect[4] = x3 - cGlobals.difResX;
            rect[5] = y3;
            rect[6] = x4 - cGlobals.difResX;
            rect[7] = y4;
        }
    }

    /// <summary>
    /// Record of a hidden object, with isHO and isVisible as int flags. Picture and Spr hold loaded
    /// graphics and are not data members.
    /// </summary>
    [DataContract]
    class cHO
    {
        public GorgonLibrary.Graphics.Image Picture;
        public GorgonLibrary.Graphics.Sprite Spr;
        [DataMember]
        public string Name;
        [DataMember]
        public string FileName;
        [DataMember]
        public int PosX;
        [DataMember]
        public int PosY;
        [DataMember]
        public int isHO;
        [DataMember]
        public int isVisible;
    }

    /// <summary>
    /// Shelf puzzle on a grid of 15 columns by 14 rows of 32-pixel cells, with its origin at 400 -
    /// difResX, 160. The shelves are rows 0-3, 5-8 and 10-13, and rows 4 and 9 never hold an item.
    /// A click lifts an item and a later click drops it. The goal is to empty columns 0-6 of the
    /// bottom shelf, where the chest is drawn, and then click there.
    /// </summary>
    [DataContract]
    class cShelfs
    {
        /// <summary>
        /// 0 while the puzzle is played, 1 while the chest is shown with the key, 2 while the empty
        /// chest waits for the exit.
        /// </summary>
        public int minigameStatus;
        public PreciseTimer timerFinish;
        /// <summary>
        /// Index of the item last lifted, 0 at start. It is only meaningful while that item's
        /// selected is 1.
        /// </summary>
        private int idSelectedObject;
        /// <summary>
        /// matrix1, matrix2 and matrix3 are occupancy grids for the three shelves, indexed [column,
        /// row within shelf] and rebuilt by update. Row r of matrix2 is grid row r+5, and row r of
        /// matrix3 is grid row r+10.
        /// </summary>
        private int[,] matrix1;
        private int[,] matrix2;
        private int[,] matrix3;

        public GorgonLibrary.Graphics.Image imageChestFullKey;
        public GorgonLibrary.Graphics.Sprite spriteChestFullKey;
        public GorgonLibrary.Graphics.Image imageChestFullNoKey;
        public GorgonLibrary.Graphics.Sprite spriteChestFullNoKey;

        [DataMember]
        public cShelfObject[] myShelfObject;
        [DataMember]
        public int numberOfShelfObjects;

        public GorgonLibrary.Graphics.Image imageChest;
        public GorgonLibrary.Graphics.Image imageWiskeyBottle;
        public GorgonLibrary.Graphics.Image imageWiskeyGlass;
        public GorgonLibrary.Graphics.Image imageBarGlass;
        public GorgonLibrary.Graphics.Image imageBook1;
        public GorgonLibrary.Graphics.Image imageBook2;
        public GorgonLibrary.Graphics.Image imageBook3;
        public GorgonLibrary.Graphics.Image imageBook4;
        public GorgonLibrary.Graphics.Sprite spriteChest;
        public GorgonLibrary.Graphics.Sprite[] spriteShelfObject;

        /// <summary>
        /// Builds the starting layout of 41 items and must run before loadGraphics. Each type
        /// always has the same size here: 0 is 2x4, 1 is 1x2, 2 and 3 are 1x4, 4 is 1x3, 5 is 4x1
        /// and 6 is 3x1. Keep those sizes when editing, because the sprite depends only on type
        /// while occupancy depends only on width and height. Items 25 to 32 start out filling
        /// columns 0-6 of the bottom shelf.
        /// </summary>
        public void createObjects()
        {
            numberOfShelfObjects = 41;
            myShelfObject = new cShelfObject[numberOfShelfObjects];

            for (int i = 0; i < numberOfShelfObjects; i++)
            { myShelfObject[i] = new cShelfObject(); }

            myShelfObject[0].type = 3;
            myShelfObject[0].posX = 0;
            myShelfObject[0].posY = 0;
            myShelfObject[0].width = 1;
            myShelfObject[0].height = 4;

            myShelfObject[1].type = 3;
            myShelfObject[1].posX = 1;
            myShelfObject[1].posY = 0;
            myShelfObject[1].width = 1;
            myShelfObject[1].height = 4;

            myShelfObject[2].type = 3;
            myShelfObject[2].posX = 2;
            myShelfObject[2].posY = 0;
            myShelfObject[2].width = 1;
            myShelfObject[2].height = 4;

            myShelfObject[3].type = 4;
            myShelfObject[3].posX = 3;
            myShelfObject[3].posY = 0;
            myShelfObject[3].width = 1;
            myShelfObject[3].height = 3;

            myShelfObject[4].type = 1;
            myShelfObject[4].posX = 4;
            myShelfObject[4].posY = 1;
            myShelfObject[4].width = 1;
            myShelfObject[4].height = 2;

            myShelfObject[5].type = 5;
            myShelfObject[5].posX = 3;
            myShelfObject[5].posY = 3;
            myShelfObject[5].width = 4;
            myShelfObject[5].height = 1;

            myShelfObject[6].type = 4;
            myShelfObject[6].posX = 6;
            myShelfObject[6].posY = 0;
            myShelfObject[6].width = 1;
            myShelfObject[6].height = 3;

            myShelfObject[7].type = 2;
            myShelfObject[7].posX = 7;
            myShelfObject[7].posY = 0;
            myShelfObject[7].width = 1;
            myShelfObject[7].height = 4;

            myShelfObject[8].type = 1;
            myShelfObject[8].posX = 8;
            myShelfObject[8].posY = 0;
            myShelfObject[8].width = 1;
            myShelfObject[8].height = 2;

            myShelfObject[9].type = 1;
            myShelfObject[9].posX = 10;
            myShelfObject[9].posY = 0;
            myShelfObject[9].width = 1;
            myShelfObject[9].height = 2;

            myShelfObject[10].type = 5;
            myShelfObject[10].posX = 8;
            myShelfObject[10].posY = 2;
            myShelfObject[10].width = 4;
            myShelfObject[10].height = 1;

            myShelfObject[11].type = 5;
            myShelfObject[11].posX = 9;
            myShelfObject[11].posY = 3;
            myShelfObject[11].width = 4;
            myShelfObject[11].height = 1;

            myShelfObject[12].type = 4;
            myShelfObject[12].posX = 12;
            myShelfObject[12].posY = 0;
            myShelfObject[12].width = 1;
            myShelfObject[12].height = 3;

            myShelfObject[13].type = 0;
            myShelfObject[13].posX = 13;
            myShelfObject[13].posY = 0;
            myShelfObject[13].width = 2;
            myShelfObject[13].height = 4;

            myShelfObject[14].type = 0;
            myShelfObject[14].posX = 0;
            myShelfObject[14].posY = 5;
            myShelfObject[14].width = 2;
            myShelfObject[14].height = 4;

            myShelfObject[15].type = 2;
            myShelfObject[15].posX = 2;
            myShelfObject[15].posY = 5;
            myShelfObject[15].width = 1;
            myShelfObject[15].height = 4;

            myShelfObject[16].type = 2;
            myShelfObject[16].posX = 3;
            myShelfObject[16].posY = 5;
            myShelfObject[16].width = 1;
            myShelfObject[16].height = 4;

            myShelfObject[17].type = 0;
            myShelfObject[17].posX = 4;
            myShelfObject[17].posY = 5;
            myShelfObject[17].width = 2;
            myShelfObject[17].height = 4;

            myShelfObject[18].type = 4;
            myShelfObject[18].posX = 10;
            myShelfObject[18].posY = 5;
            myShelfObject[18].width = 1;
            myShelfObject[18].height = 3;

            myShelfObject[19].type = 1;
            myShelfObject[19].posX = 11;
            myShelfObject[19].posY = 6;
            myShelfObject[19].width = 1;
            myShelfObject[19].height = 2;

            myShelfObject[20].type = 5;
            myShelfObject[20].posX = 8;
            myShelfObject[20].posY = 8;
            myShelfObject[20].width = 4;
            myShelfObject[20].height = 1;

            myShelfObject[21].type = 4;
            myShelfObject[21].posX = 12;
            myShelfObject[21].posY = 5;
            myShelfObject[21].width = 1;
            myShelfObject[21].height = 3;

            myShelfObject[22].type = 1;
            myShelfObject[22].posX = 13;
            myShelfObject[22].posY = 6;
            myShelfObject[22].width = 1;
            myShelfObject[22].height = 2;

            myShelfObject[23].type = 1;
            myShelfObject[23].posX = 14;
            myShelfObject[23].posY = 6;
            myShelfObject[23].width = 1;
            myShelfObject[23].height = 2;

            myShelfObject[24].type = 6;
            myShelfObject[24].posX = 12;
            myShelfObject[24].posY = 8;
            myShelfObject[24].width = 3;
            myShelfObject[24].height = 1;

            myShelfObject[25].type = 3;
            myShelfObject[25].posX = 0;
            myShelfObject[25].posY = 10;
            myShelfObject[25].width = 1;
            myShelfObject[25].height = 4;

            myShelfObject[26].type = 5;
            myShelfObject[26].posX = 1;
            myShelfObject[26].posY = 10;
            myShelfObject[26].width = 4;
            myShelfObject[26].height = 1;

            myShelfObject[27].type = 6;
            myShelfObject[27].posX = 1;
            myShelfObject[27].posY = 11;
            myShelfObject[27].width = 3;
            myShelfObject[27].height = 1;

            myShelfObject[28].type = 1;
            myShelfObject[28].posX = 1;
            myShelfObject[28].posY = 12;
            myShelfObject[28].width = 1;
            myShelfObject[28].height = 2;

            myShelfObject[29].type = 6;
            myShelfObject[29].posX = 2;
            myShelfObject[29].posY = 12;
            myShelfObject[29].width = 3;
            myShelfObject[29].height = 1;

            myShelfObject[30].type = 6;
            myShelfObject[30].posX = 2;
            myShelfObject[30].posY = 13;
            myShelfObject[30].width = 3;
            myShelfObject[30].height = 1;

            myShelfObject[31].type = 2;
            myShelfObject[31].posX = 5;
            myShelfObject[31].posY = 10;
            myShelfObject[31].width = 1;
            myShelfObject[31].height = 4;

            myShelfObject[32].type = 2;
            myShelfObject[32].posX = 6;
            myShelfObject[32].posY = 10;
            myShelfObject[32].width = 1;
            myShelfObject[32].height = 4;

            myShelfObject[33].type = 4;
            myShelfObject[33].posX = 7;
            myShelfObject[33].posY = 11;
            myShelfObject[33].width = 1;
            myShelfObject[33].height = 3;

            myShelfObject[34].type = 2;
            myShelfObject[34].posX = 8;
            myShelfObject[34].posY = 10;
            myShelfObject[34].width = 1;
            myShelfObject[34].height = 4;

            myShelfObject[35].type = 1;
            myShelfObject[35].posX = 9;
            myShelfObject[35].posY = 10;
            myShelfObject[35].width = 1;
            myShelfObject[35].height = 2;

            myShelfObject[36].type = 1;
            myShelfObject[36].posX = 11;
            myShelfObject[36].posY = 10;
            myShelfObject[36].width = 1;
            myShelfObject[36].height = 2;

            myShelfObject[37].type = 1;
            myShelfObject[37].posX = 12;
            myShelfObject[37].posY = 10;
            myShelfObject[37].width = 1;
            myShelfObject[37].height = 2;

            myShelfObject[38].type = 5;
            myShelfObject[38].posX = 9;
            myShelfObject[38].posY = 12;
            myShelfObject[38].width = 4;
            myShelfObject[38].height = 1;

            myShelfObject[39].type = 5;
            myShelfObject[39].posX = 9;
            myShelfObject[39].posY = 13;
            myShelfObject[39].width = 4;
            myShelfObject[39].height = 1;

            myShelfObject[40].type = 0;
            myShelfObject[40].posX = 13;
            myShelfObject[40].posY = 10;
            myShelfObject[40].width = 2;
            myShelfObject[40].height = 4;

            // Resets the status so that rebuilding the layout restarts the puzzle.
            minigameStatus = 0;
        }

        /// <summary>
        /// Reads numberOfShelfObjects and each item's type, so createObjects must have run. An item
        /// whose type is outside 0-6 keeps a null sprite, and render would then fail on it.
        /// </summary>
        public void loadGraphics()
        {
            imageChestFullKey = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\chest_key.jpg");
            spriteChestFullKey = new GorgonLibrary.Graphics.Sprite("minigameShelfChestFull1", imageChestFullKey);
            imageChestFullNoKey = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\chest_empty.jpg");
            spriteChestFullNoKey = new GorgonLibrary.Graphics.Sprite("minigameShelfChestFull2", imageChestFullNoKey);

            imageChest = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\chest_living.png");
            spriteChest = new GorgonLibrary.Graphics.Sprite("minigameShelfChest", imageChest);
            // This is the top-left corner of grid cell column 0, row 10: (480 - 160) / 32 = 10.
            spriteChest.SetPosition(400 - cGlobals.difResX, 480);

            imageWiskeyBottle = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\whisky_bottle.png");
            imageWiskeyGlass = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\whisky_glass.png");
            imageBarGlass = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\bar_glass.png");
            imageBook1 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\book_01.png");
            imageBook2 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\book_02.png");
            imageBook3 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\book_03.png");
            imageBook4 = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, "\\images\\minigames\\shelf\\book_04.png");

            spriteShelfObject = new GorgonLibrary.Graphics.Sprite[numberOfShelfObjects];

            for (int i = 0; i < numberOfShelfObjects; i++)
            {
                if (myShelfObject[i].type == 0)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageWiskeyBottle); }
                else if (myShelfObject[i].type == 1)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageWiskeyGlass); }
                else if (myShelfObject[i].type == 2)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageBarGlass); }
                else if (myShelfObject[i].type == 3)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageBook1); }
                else if (myShelfObject[i].type == 4)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageBook2); }
                else if (myShelfObject[i].type == 5)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageBook3); }
                else if (myShelfObject[i].type == 6)
                { spriteShelfObject[i] = new GorgonLibrary.Graphics.Sprite("minigameShelfChestObject" + i, imageBook4); }
            }
            // Sized 15 by 4 to hold columns 0-14 and the four rows of one shelf.
            matrix1 = new int[15, 4];
            matrix2 = new int[15, 4];
            matrix3 = new int[15, 4];

            timerFinish = new PreciseTimer();
        }

        public void checkMouseClick()
        {
            
            if (minigameStatus == 0)
            {
                int mapPosX, mapPosY;
                // Pixel to grid cell. For example, with difResX 0, mX 500 and mY 500 give column
                // (500-400)/32 = 3 and row (500-160)/32 = 10. Rounding down puts a click left of or
                // above the grid in column or row -1, outside it.
                mapPosX = (int)Math.Floor((cGlobals.mX - 400 + cGlobals.difResX) / 32.0);
                mapPosY = (int)Math.Floor((cGlobals.mY - 160) / 32.0);

                int isCellTaken;

                // Win test. The click must land in columns 0-6 of the bottom shelf, those matrix3
                // cells must all be free (as rebuilt by the last update), and no item may be held.
                // The rest of the click still runs, but with those cells empty no item matches,
                // and with nothing held no drop follows.
                if (mapPosX >= 0 && mapPosX <= 6 && mapPosY >= 10 && mapPosY <= 13)
                {
                    isCellTaken = 0;
                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            if (matrix3[i, j] == 1)
                            { isCellTaken = 1; }
                        }
                    }

                    if (isCellTaken == 0 && myShelfObject[idSelectedObject].selected == 0)
                    { minigameStatus = 1; }
                }
                
                // Pick-up pass: looks for the item whose rectangle covers the clicked cell. If
                // another item is held, it first goes back to oldX, oldY, and then the clicked
                // item is lifted in its place. The return ends the click, so a lift never drops an
                // item in the same click.
                for (int i = 0; i < numberOfShelfObjects; i++)
                {
                    if (mapPosX >= myShelfObject[i].posX && mapPosX < myShelfObject[i].posX + myShelfObject[i].width && mapPosY >= myShelfObject[i].posY && mapPosY < myShelfObject[i].posY + myShelfObject[i].height)
                    {
                        if (myShelfObject[idSelectedObject].selected == 1)
                        {
                            myShelfObject[idSelectedObject].posX = myShelfObject[idSelectedObject].oldX;
                            myShelfObject[idSelectedObject].posY = myShelfObject[idSelectedObject].oldY;
                        }

                        if (i != idSelectedObject || myShelfObject[idSelectedObject].selected == 0)
                        {
                            myShelfObject[idSelectedObject].selected = 0;
                            myShelfObject[i].selected = 1;

                            myShelfObject[i].oldX = myShelfObject[i].posX;
                            myShelfObject[i].oldY = myShelfObject[i].posY;
                            // Parking the item at cell 1000,1000 takes it off the grid. update
                            // marks nothing for that row, so its former cells read as free, and no
                            // click cell can match it.
                            myShelfObject[i].posX = 1000;
                            myShelfObject[i].posY = 1000;

                            idSelectedObject = i;

                            return;
                        }
                    }
                }

                // A click outside the 15 by 14 grid puts the held item back and releases it. This
                // runs before the drop blocks, so negative cells never reach their matrix
                // indexing.
                if (mapPosX < 0 || mapPosX > 14 || mapPosY < 0 || mapPosY > 13)
                {
                    for (int i = 0; i < numberOfShelfObjects; i++)
                    {
                        if (i == idSelectedObject && myShelfObject[idSelectedObject].selected == 1)
                        {
                            myShelfObject[i].selected = 0;
                            myShelfObject[i].posX = myShelfObject[i].oldX;
                            myShelfObject[i].posY = myShelfObject[i].oldY;
                        }
                    }
                }

                // Drop on the top shelf. It is allowed only when the whole item fits inside rows
                // 0-3 and columns 0-14 and every cell it would cover is free. The break leaves
                // only the inner loop, but isCellTaken stays 1, so the drop is still refused.
                if (myShelfObject[idSelectedObject].selected == 1 && mapPosX + myShelfObject[idSelectedObject].width <= 15 && mapPosY + myShelfObject[idSelectedObject].height <= 4)
                {
                    isCellTaken = 0;
                    for (int i = mapPosX; i < mapPosX + myShelfObject[idSelectedObject].width; i++)
                    {
                        for (int j = mapPosY; j < mapPosY + myShelfObject[idSelectedObject].height; j++)
                        {
                            if (matrix1[i, j] == 1)
                            {
                                isCellTaken = 1;
                                break;
                            }
                        }
                    }

                    if (isCellTaken == 0)
                    {
                        myShelfObject[idSelectedObject].posX = mapPosX;
                        myShelfObject[idSelectedObject].posY = mapPosY;
                        myShelfObject[idSelectedObject].selected = 0;
                    }
                }

                // Middle shelf. mapPosY > 4 excludes the gap row, and mapPosY + height <= 9 keeps
                // the item within rows 5-8. For example, a 1x3 item dropped at row 6 covers rows
                // 6-8, which are matrix2 rows 1-3. Each block also tests selected, so at most one
                // drop happens per click. A click on a gap row or one that would overhang leaves
                // the item held.
                if (myShelfObject[idSelectedObject].selected == 1 && mapPosX + myShelfObject[idSelectedObject].width <= 15 && mapPosY > 4 && mapPosY + myShelfObject[idSelectedObject].height <= 9)
                {
                    isCellTaken = 0;
                    for (int i = mapPosX; i < mapPosX + myShelfObject[idSelectedObject].width; i++)
                    {
                        for (int j = mapPosY - 5; j < (mapPosY - 5) + myShelfObject[idSelectedObject].height; j++)
                        {
                            if (matrix2[i, j] == 1)
                            {
                                isCellTaken = 1;
                                break;
                            }
                        }
                    }

                    if (isCellTaken == 0)
                    {
                        myShelfObject[idSelectedObject].posX = mapPosX;
                        myShelfObject[idSelectedObject].posY = mapPosY;
                        myShelfObject[idSelectedObject].selected = 0;
                    }
                }

                // Bottom shelf, the same as the middle one with an offset of 10, so the item must
                // fit inside rows 10-13.
                if (myShelfObject[idSelectedObject].selected == 1 && mapPosX + myShelfObject[idSelectedObject].width <= 15 && mapPosY > 9 && mapPosY + myShelfObject[idSelectedObject].height <= 14)
                {
                    isCellTaken = 0;
                    for (int i = mapPosX; i < mapPosX + myShelfObject[idSelectedObject].width; i++)
                    {
                        for (int j = mapPosY - 10; j < (mapPosY - 10) + myShelfObject[idSelectedObject].height; j++)
                        {
                            if (matrix3[i, j] == 1)
                            {
                                isCellTaken = 1;
                                break;
                            }
                        }
                    }

                    if (isCellTaken == 0)
                    {
                        myShelfObject[idSelectedObject].posX = mapPosX;
                        myShelfObject[idSelectedObject].posY = mapPosY;
                        myShelfObject[idSelectedObject].selected = 0;
                    }
                }
            }
            else if (minigameStatus == 1)
            {
                // Any click while the chest with the key is shown starts the exit. The timer
                // restarts and the empty chest is shown.
                timerFinish.Reset();
                minigameStatus = 2;
            }
        }

        /// <summary>
        /// Runs each frame. It first checks the exit, which needs status 2 and more than one second
        /// since the click that set it, and then rebuilds the occupancy grids from item positions.
        /// </summary>
        public void update()
        {
            if (minigameStatus == 2 && timerFinish.Seconds > 1 && cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
            {
                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 1)
                { cGlobals.myGameFlow.gameState = "ingame"; }
                else if (cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].sceneType == 2)
                {
                    cGlobals.myGameFlow.myScene[cGlobals.myGameFlow.gameSceneID].chooseHO();
                    cGlobals.myGameFlow.gameState = "inhoscene";
                }
            }

            // All three grids are cleared so that cells left by moved items read as free.
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    matrix1[i, j] = 0;
                    matrix2[i, j] = 0;
                    matrix3[i, j] = 0;
                }
            }

            // The shelf is chosen from the item's top row posY alone, so each item has to sit
            // entirely within one shelf. A posY of 4, 9 or 1000, such as a held item, marks
            // nothing.
            for (int i = 0; i < numberOfShelfObjects; i++)
            {
                for (int j = myShelfObject[i].posX; j < myShelfObject[i].posX + myShelfObject[i].width; j++)
                {
                    for (int k = myShelfObject[i].posY; k < myShelfObject[i].posY + myShelfObject[i].height; k++)
                    {
                        if (myShelfObject[i].posY < 4)
                        { matrix1[j, k] = 1; }
                        else if (myShelfObject[i].posY > 4 && myShelfObject[i].posY < 9)
                        { matrix2[j, k - 5] = 1; }
                        else if (myShelfObject[i].posY > 9 && myShelfObject[i].posY < 14)
                        { matrix3[j, k - 10] = 1; }
                    }
                }
            }
        }

        /// <summary>
        /// In status 0, the chest is drawn first, so items cover it. Resting items are placed at
        /// cell * 32 from the grid origin; for example, item 14 at column 0, row 5 goes to 400 -
        /// difResX, 320. The held item is drawn last, at the cursor offset by -16 and -10, so it
        /// stays on top, and the break stops after the first held item found.
        /// </summary>
        public void render()
        {
            if (minigameStatus == 0)
            {
                spriteChest.Draw();

                for (int i = 0; i < numberOfShelfObjects; i++)
                {
                    if (myShelfObject[i].selected == 0)
                    {
                        spriteShelfObject[i].SetPosition(myShelfObject[i].posX * 32 + 400 - cGlobals.difResX, myShelfObject[i].posY * 32 + 160);
                        spriteShelfObject[i].Draw();
                    }
                }

                for (int i = 0; i < numberOfShelfObjects; i++)
                {
                    if (myShelfObject[i].selected == 1)
                    {
                        spriteShelfObject[i].SetPosition(cGlobals.mX - 16, cGlobals.mY - 10);
                        spriteShelfObject[i].Draw();
                        break;
                    }
                }
            }
            else if (minigameStatus == 1)
            {
                // Statuses 1 and 2 draw only the chest image with or without the key, with no
                // shelf items.
                spriteChestFullKey.Draw();
            }
            else if (minigameStatus == 2)
            {
                spriteChestFullNoKey.Draw();
            }
        }
    }
    #endregion
}
