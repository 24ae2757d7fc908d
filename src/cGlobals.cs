/*
 * Acts as the game's shared static hub: one set of game-wide objects, settings, counters and
 * fonts, plus the routines that load and switch level content. Metadata flows in two passes.
 * initIcons and initArtefacts read XML files into arrays on myGameFlow, then loadGraphisForIcons
 * and loadGraphicsForArtefacts attach images to those same arrays by index, so the first pass must
 * run before the second. checkLevelObjectives tests the current level's objective flags and, when
 * they are met, starts loadNextLevel on its own thread. That method unloads the scenes, advances
 * gameLevelID, rebuilds minigames and scenes, applies level-specific setup and music, and saves.
 * loadLevelDEBUG follows the same load order but for a fixed level.
 */
namespace HOGEngine
{
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.Xml;
	using GorgonLibrary;
	using GorgonLibrary.Graphics;
	using GorgonLibrary.FileSystems;
	using System.Threading;
	#endregion


	/// <summary>
	/// All members are static and live for the whole process, so every loader below writes state
	/// that the rest of the game reads directly.
	/// </summary>
	static class cGlobals
	{
		/// <summary>
		/// Holds the level and scene ids, the gameState string, the inLoading flag, the scene, icon
		/// and artefact arrays and the objective flags that the methods here read and rewrite.
		/// </summary>
		public static cGameFlow myGameFlow = new cGameFlow();
		public static cSettings mySettings = new cSettings();
		/// <summary>
		/// Stays null until assigned; the icon and artefact graphics loaders pass it to
		/// Image.FromFileSystem as the source of every picture.
		/// </summary>
		public static FileSystem bzipFS = null;
		public static cSaveGame mySaveGame = new cSaveGame();
		public static cDialog myDialog = new cDialog();
		public static cGui myGui = new cGui();
		public static cMedia myMedia = new cMedia();

		/// <summary>
		/// Periods in seconds: one step of the hint button's charge, and the repeat of the star
		/// burst on the charged hint button and on artefacts.
		/// </summary>
		public const int secRefillHint = 10;
		public const int secStarAnimation = 10;
		public const int secArtefactAnimation = 5;
		/// <summary>
		/// Milliseconds per step of a minigame's skip progress.
		/// </summary>
		public const int secSkip = 1000;
		public static bool forceExit;
		/// <summary>
		/// The three fonts stay null until loadFonts fills them.
		/// </summary>
		public static Font fontCaviar16 = null;
		public static Font fontBgrovb14 = null;
		public static Font fontForObjectsName = null;
		/// <summary>
		/// Read by initArtefacts at load time and subtracted from each artefact's posX, so it must
		/// hold its final value before initArtefacts runs.
		/// </summary>
		public static int difResX;
		/// <summary>
		/// Width of the 1280-wide layout that every screen coordinate is written for; difResX shifts
		/// it onto a 1024-wide screen.
		/// </summary>
		public const int screenWidth = 1280;
		/// <summary>
		/// Random.Next treats min as inclusive and max as exclusive, so randomNumber(0, 3) yields
		/// 0, 1 or 2 and never 3; all calls share the single Random instance.
		/// </summary>
		public static int randomNumber(int min, int max)
		{
			return random.Next(min, max);
		}
		/// <summary>
		/// Hands shutdown to Gorgon.Terminate.
		/// </summary>
		public static void exitTheGame()
		{
			Gorgon.Terminate();
		}
		#region Load Files
		/// <summary>
		/// Jumps straight to a fixed level (8 as written) without unloading scenes, starting music
		/// or saving. It loads minigames, scenes and minigame graphics, then runs only the setup
		/// branch that matches that level, which for 8 opens dialog 67.
		/// </summary>
		public static void loadLevelDEBUG()
		{

            // The menu state is paired with inLoading = 1 for the whole load, the same pair
            // checkLevelObjectives sets before loadNextLevel starts.
            myGameFlow.gameState = "menu";
			myGameFlow.inLoading = 1;
			myGameFlow.gameLevelID = 8;
			myGameFlow.gameSceneID = 0;
			// Same order as loadNextLevel: minigames are created before scenes, and their graphics
			// load last.
			initMinigames(myGameFlow.gameLevelID);
			loadScenes(myGameFlow.gameLevelID);
			loadGraphicsForMinigames();

			myGameFlow.gameState = "ingame";
			myGameFlow.inLoading = 0;
            // These branches repeat loadNextLevel's per-level setup without music. Changing
            // gameLevelID above selects which one runs; the level-4 branch here also adds
            // inventory object 12.
            if (myGameFlow.gameLevelID == 2)
            {
                myGui.setDialog(6, 1);
                myGameFlow.myScene[5].isDisabled = 1;
            }

            if (myGameFlow.gameLevelID == 4)
            {
                myGameFlow.removeObjectFromInventory(11);
                myGameFlow.addObjectInInventory(12);
                myGui.setDialog(34, 1);
            }
            
            if (myGameFlow.gameLevelID == 6)
            {
                myGameFlow.removeObjectFromInventory(15);
            }

            if (myGameFlow.gameLevelID == 7)
            {
                myGui.setDialog(63, 1);
            }
            if (myGameFlow.gameLevelID == 8)
            {
                myGui.setDialog(67, 1);
            }

            if (myGameFlow.gameLevelID == 9)
            {
                myGameFlow.myScene[0].chooseHO();
                myGameFlow.gameState = "inhoscene";
                myGui.hoRegion.isStarted = 0;
                myGui.minigameRegion.isStarted = 0;
                myGui.artefact.isStarted = 0;
            }

            if (myGameFlow.gameLevelID == 10)
            {
                myGui.setDialog(73, 1);
            }

            if (myGameFlow.gameLevelID == 11)
            {
                myGameFlow.addObjectInInventory(10);
                myGameFlow.myScene[5].isDisabled = 1;
                myGui.setDialog(79, 1);
            }
		}
		
		/// <summary>
		/// Reads icons.xml from the working directory, sizes myGameFlow.myIcon to the number of
		/// inventoryObject elements and copies each element's name and fileName into the icon at
		/// the same position. A node missing either child makes the indexer return null, and
		/// reading InnerText on it throws NullReferenceException.
		/// </summary>
		public static void initIcons()
		{
			int i = 0;
			XmlDocument loadXmlDocument = new XmlDocument();
			loadXmlDocument.Load(System.Environment.CurrentDirectory + "\\icons.xml");
			XmlElement root = loadXmlDocument.DocumentElement;
			// The "//" path matches inventoryObject elements at any depth, and their document
			// order fixes each icon's index, which loadGraphisForIcons later reuses.
			XmlNodeList nodes = root.SelectNodes("//inventoryObject");
			numberOfIcons = nodes.Count;
			i = 0;
			// Replaces any earlier icon array, so icons loaded before this call are dropped.
			myGameFlow.myIcon = new cInventoryIcon[numberOfIcons];
			int nn;
			for (nn = 0; nn < numberOfIcons; nn++)
			{
				myGameFlow.myIcon[nn] = new cInventoryIcon();
			}
			/////////////////////
			String name, fileName;
			foreach(XmlNode node in nodes)
			{
				name = node["name"].InnerText;
				fileName = node["fileName"].InnerText;
				
				myGameFlow.myIcon[i].name = name;
				myGameFlow.myIcon[i].fileName = fileName;
				myGameFlow.myIcon[i].slotNumberInInvetory = 0;

				i++;
			}
		}

		/// <summary>
		/// Created once when the class initialises and shared by every randomNumber call.
		/// </summary>
		static Random random = new Random();

		
		/// <summary>
		/// Same two-step pattern as initIcons, applied to artefacts.xml: allocate one cArtefact per
		/// artefact element, then fill it. Every artefact starts visible.
		/// </summary>
		public static void initArtefacts(){
			int i = 0;
			XmlDocument loadXmlDocument = new XmlDocument();
			loadXmlDocument.Load(System.Environment.CurrentDirectory + "\\artefacts.xml");
			XmlElement root = loadXmlDocument.DocumentElement;
			XmlNodeList nodes = root.SelectNodes("//artefact");
			numberOfArtefacts = nodes.Count;
			i = 0;
			myGameFlow.myArtefact = new cArtefact[numberOfArtefacts];
			int nn;
			for (nn = 0; nn < numberOfArtefacts; nn++)
			{
				myGameFlow.myArtefact[nn] = new cArtefact();
			}

			String name, levelid, sceneid, posX, posY, fileName, width, height;
			foreach(XmlNode node in nodes)
			{
				name = node["name"].InnerText;
				levelid = node["levelid"].InnerText;
				sceneid = node["sceneid"].InnerText;
				width = node["width"].InnerText;
				height = node["height"].InnerText;
				posX = node["posX"].InnerText;
				posY = node["posY"].InnerText;
				fileName = node["fileName"].InnerText;
				
				myGameFlow.myArtefact[i].name = name;
				// Convert.ToInt16 throws FormatException for non-numeric text and
				// OverflowException outside -32768..32767; either aborts the loop and leaves the
				// remaining artefacts with default fields.
				myGameFlow.myArtefact[i].sceneID = Convert.ToInt16(sceneid);
				myGameFlow.myArtefact[i].levelID = Convert.ToInt16(levelid);
                // Moves the 1280-wide layout coordinate onto the current screen; for example, with
                // difResX of 128 an artefact written at posX 600 is placed at 472.
                myGameFlow.myArtefact[i].posX = Convert.ToInt16(posX) - difResX;
				myGameFlow.myArtefact[i].posY = Convert.ToInt16(posY);
				myGameFlow.myArtefact[i].width = Convert.ToInt16(width);
				myGameFlow.myArtefact[i].height = Convert.ToInt16(height);
				myGameFlow.myArtefact[i].fileName = fileName;
				
				myGameFlow.myArtefact[i].isVisible = 1;

				i++;
			}
		}
		
		
		/// <summary>
		/// Only levels 1 and 2 prepare anything here. Level 1 replaces myChest with a new cChest
		/// and creates the shelf and fusebox objects; level 2 creates the lockpick objects. Every
		/// other level falls through with no change, yet loadGraphicsForMinigames still loads
		/// graphics for all seven minigames.
		/// </summary>
		public static void initMinigames(int level)
		{
			switch(level)
			{
				case 1:
					myGameFlow.myChest = new cChest();
					myGameFlow.myShelf.createObjects();
					myGameFlow.myFusebox.createObjects();
					break;
				case 2:
					myGameFlow.myLockpick.createObjects();
					break;
				default:
					break;
			}
					
		}
		
		/// <summary>
		/// Each point size is multiplied by dpiRatio, so dpiRatio must be set first; at a ratio of
		/// 1.25 the 16-point Caviar font becomes 20 and the two bgroveb fonts become 16.25 and 15.
		/// </summary>
		public static void loadFonts()
		{
			fontCaviar16 = Font.FromFile(System.Environment.CurrentDirectory + "\\CaviarDreams.ttf", 16f * dpiRatio, true, true);
			fontBgrovb14 = Font.FromFile(System.Environment.CurrentDirectory + "\\bgroveb.ttf", 13f * dpiRatio, true, true);
            fontForObjectsName = Font.FromFile(System.Environment.CurrentDirectory + "\\bgroveb.ttf", 12f * dpiRatio, true, true);
			return;
		}
		
		/// <summary>
		/// Builds a fresh cGameUI on every call and loads its graphics before storing the tutorial
		/// message number. checkLevel1Objectives writes to this object, so this must have run
		/// before it.
		/// </summary>
		public static void loadGameUI(int tutorial)
		{
			myGameUI = new cGameUI();
			myGameUI.loadGraphics();
			myGameUI.tutorialMessage = tutorial;
		}
		
		/// <summary>
		/// Re-reads icons.xml only to recount the nodes, then loads each icon's picture from bzipFS
		/// under \images\items\ and wraps it in a sprite named "inventoryObject" plus its index.
		/// The count must not exceed the array initIcons built, or indexing myIcon throws.
		/// </summary>
		public static void loadGraphisForIcons()
		{
			int i = 0;
			XmlDocument loadXmlDocument = new XmlDocument();
			loadXmlDocument.Load(System.Environment.CurrentDirectory + "\\icons.xml");
			XmlElement root = loadXmlDocument.DocumentElement;
			XmlNodeList nodes = root.SelectNodes("//inventoryObject");
			numberOfIcons = nodes.Count;
			
			
			
			for (i = 0; i < numberOfIcons; i++)
			{
				myGameFlow.myIcon[i].Picture = Image.FromFileSystem(bzipFS,"\\images\\items\\" + myGameFlow.myIcon[i].fileName);
				myGameFlow.myIcon[i].Spr = new Sprite("inventoryObject" + i, myGameFlow.myIcon[i].Picture);
			}
		}
		
		/// <summary>
		/// Mirrors loadGraphisForIcons for artefacts, recounting artefacts.xml and indexing the
		/// array initArtefacts built.
		/// </summary>
		public static void loadGraphicsForArtefacts()
		{
			int i = 0;
			XmlDocument loadXmlDocument = new XmlDocument();
			loadXmlDocument.Load(System.Environment.CurrentDirectory + "\\artefacts.xml");
			XmlElement root = loadXmlDocument.DocumentElement;
			XmlNodeList nodes = root.SelectNodes("//artefact");
			numberOfArtefacts = nodes.Count;

			for (i = 0; i < numberOfArtefacts; i++)
			{
				// Compares against the literal text "null" from the XML, not a null reference;
				// artefacts with that file name keep no Picture or Spr.
				if (myGameFlow.myArtefact[i].fileName != "null")
				{
					
					myGameFlow.myArtefact[i].Picture = Image.FromFileSystem(bzipFS, "\\images\\items\\" + myGameFlow.myArtefact[i].fileName);
					myGameFlow.myArtefact[i].Spr = new Sprite("artefact" + i, myGameFlow.myArtefact[i].Picture);
				}
			}
		}
		
		
		/// <summary>
		/// Each level has a fixed scene count (17, 7, 8, 5, 6, 4, 5, 4, 1, 8, 6 and 12 for levels 1
		/// to 12). Each case allocates a new cScene per slot and calls loadScene("sceneN") for
		/// index N. Any other level leaves numberOfScenes and myScene untouched.
		/// </summary>
		public static void loadScenes(int level)
		{
			int i;
			switch(level)
			{
				case 1:
					myGameFlow.numberOfScenes = 17;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					myGameFlow.myScene[6].loadScene("scene6");
					myGameFlow.myScene[7].loadScene("scene7");
					myGameFlow.myScene[8].loadScene("scene8");
					myGameFlow.myScene[9].loadScene("scene9");
					myGameFlow.myScene[10].loadScene("scene10");
					myGameFlow.myScene[11].loadScene("scene11");
					myGameFlow.myScene[12].loadScene("scene12");
					myGameFlow.myScene[13].loadScene("scene13");
					myGameFlow.myScene[14].loadScene("scene14");
					myGameFlow.myScene[15].loadScene("scene15");
					myGameFlow.myScene[16].loadScene("scene16");
					break;
				case 2:
					// This clearing loop must run before numberOfScenes is overwritten, because it
					// walks the previous level's array with the previous count; the level-1 case
					// has no such loop.
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
	
					myGameFlow.numberOfScenes = 7;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					myGameFlow.myScene[6].loadScene("scene6");
					
						break;
				case 3:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 8;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}

					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					myGameFlow.myScene[6].loadScene("scene6");
					myGameFlow.myScene[7].loadScene("scene7");
					
					break;
				case 4:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 5;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					break;
				case 5:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 6;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					break;
				case 6:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 4;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					break;
				case 7:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 5;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					break;
				case 8:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 4;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					break;
				case 9:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 1;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					break;
				case 10:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 8;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					myGameFlow.myScene[6].loadScene("scene6");
					myGameFlow.myScene[7].loadScene("scene7");
					break;
				case 11:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 6;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					break;
				case 12:
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = null;
					}
					myGameFlow.numberOfScenes = 12;
					myGameFlow.myScene = new cScene[myGameFlow.numberOfScenes];
					for (i = 0; i < myGameFlow.numberOfScenes; i++)
					{
						myGameFlow.myScene[i] = new cScene();
					}
					myGameFlow.myScene[0].loadScene("scene0");
					myGameFlow.myScene[1].loadScene("scene1");
					myGameFlow.myScene[2].loadScene("scene2");
					myGameFlow.myScene[3].loadScene("scene3");
					myGameFlow.myScene[4].loadScene("scene4");
					myGameFlow.myScene[5].loadScene("scene5");
					myGameFlow.myScene[6].loadScene("scene6");
					myGameFlow.myScene[7].loadScene("scene7");
					myGameFlow.myScene[8].loadScene("scene8");
					myGameFlow.myScene[9].loadScene("scene9");
					myGameFlow.myScene[10].loadScene("scene10");
					myGameFlow.myScene[11].loadScene("scene11");

				break;
				default:
					break;
			}
		}
		
		
		/// <summary>
		/// Loads graphics for every scene up to numberOfScenes, so it belongs after loadScenes has
		/// built the array for the current level.
		/// </summary>
		public static void loadGraphicsForScenes()
		{
			int i;
			
			for (i = 0; i < myGameFlow.numberOfScenes; i++)
			{
				myGameFlow.myScene[i].loadGraphics();
			}
		}
		
		/// <summary>
		/// Calls loadGraphics on all seven minigames regardless of level; on level 1 the chest
		/// graphics go to the new cChest that initMinigames just created.
		/// </summary>
		public static void loadGraphicsForMinigames()
		{
			myGameFlow.myChest.loadGraphics();
			myGameFlow.myShelf.loadGraphics();
			myGameFlow.myFusebox.loadGraphics();
			myGameFlow.myLockpick.loadGraphics();
			myGameFlow.myHack.loadGraphics();
			myGameFlow.myTrusa.loadGraphics();
			myGameFlow.myHackPolice.loadGraphics();
		}

        /// <summary>
        /// Shows tutorial message 6 the first time all three level-1 flags are 1; setting
        /// messageAboutMapShow to 1 stops later calls from showing it again.
        /// </summary>
        public static void checkLevel1Objectives()
        {
            if (myGameFlow.objLevel1Clue1 == 1 && myGameFlow.objLevel1Clue2 == 1 && myGameFlow.objLevel1Flashlight == 1 && myGameFlow.messageAboutMapShow == 0)
            {
                myGameFlow.messageAboutMapShow = 1;
                myGameUI.tutorialMessage = 6;
				myGameUI.isTutorialShown = 1;
            }
        }
		/// <summary>
		/// Checks only the current level's objective flags. When they are met, it marks loading,
		/// switches to the menu state and starts loadNextLevel on a new thread, returning without
		/// waiting. Otherwise it shows a refusal text in the GUI label. For level 12 only the unmet
		/// case acts, with its own text.
		/// </summary>
		public static void checkLevelObjectives()
		{
			if (myGameFlow.gameLevelID == 1)
			{
				
				if (myGameFlow.objLevel1Clue1 == 1 && myGameFlow.objLevel1Clue2 == 1 && myGameFlow.objLevel1Flashlight == 1)
                {
					// Setting inLoading and the menu state before Start makes both visible before
					// the loader thread begins its work.
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
                else
                {
					// Setting labelSeconds to 5 and resetting labelTimer restarts the countdown,
					// so a repeated attempt shows the text for a full five seconds again.
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
				
			
			if (myGameFlow.gameLevelID == 2)
			{
				if (myGameFlow.objLevel2FindBroom == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			
			if (myGameFlow.gameLevelID == 3)
			{
				if (myGameFlow.objLevel3TalkWithGirl2 == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			
			if (myGameFlow.gameLevelID == 4)
			{
				if (myGameFlow.objLevel4TalkWithManager == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			
			if (myGameFlow.gameLevelID == 5)
			{
				if (myGameFlow.objLevel5StealAmysPhone == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			
			if (myGameFlow.gameLevelID == 6)
			{
				if (myGameFlow.objLevel6TalkWithGirl2 == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			
			if (myGameFlow.gameLevelID == 7)
			{
				if (myGameFlow.objLevel7FindFile == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			if (myGameFlow.gameLevelID == 8)
			{
				if (myGameFlow.objLevel8FindClueInCemetery == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			if (myGameFlow.gameLevelID == 9)
			{
				if (myGameFlow.objLevel9FindClueInPark == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			if (myGameFlow.gameLevelID == 10)
			{
				// Level 10 is one of the two levels needing two flags, the other being level 1's
				// three.
				if (myGameFlow.objLevel10CompareClue1 == 1 && myGameFlow.objLevel10CompareClue2 == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			if (myGameFlow.gameLevelID == 11)
			{
				if (myGameFlow.objLevel11FindAmysKey == 1)
				{
					myGameFlow.inLoading = 1;
					myGameFlow.gameState = "menu";
					Thread loadNextLevelThread = new Thread(loadNextLevel);
					loadNextLevelThread.Start();
				}
				else
				{
					myGui.labelString.Text = "I cannot leave this location yet.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
			if (myGameFlow.gameLevelID == 12)
			{
				if (myGameFlow.objLevel12FindAmusPhoto == 1)
				{
				}
				else
				{
					myGui.labelString.Text = "I cannot leave right now.";
					myGui.labelSeconds = 5;
					myGui.labelTimer.Reset();
				}
			}
		}
		
		
	

		/// <summary>
		/// Runs on the thread that checkLevelObjectives starts. It unloads the current scenes,
		/// advances gameLevelID by one and rebuilds minigames and scenes for the new level. It then
		/// switches to ingame, clears inLoading, starts the level's music and setup, and finally
		/// saves both the game and the current profile.
		/// </summary>
		public static void loadNextLevel()
		{
			
			int i;
			
			// Uses the old numberOfScenes and myScene before loadScenes replaces them for the new
			// level.
			for (i = 0; i < myGameFlow.numberOfScenes; i++)
			{
				myGameFlow.myScene[i].unloadScene();
			}
            
			myGameFlow.inLoading = 1;
			
			// For example, finishing level 3 makes this 4: loadScenes(4) builds five scenes, then
			// the level-4 branch below starts "club" music, removes inventory object 11 and opens
			// dialog 34.
			myGameFlow.gameLevelID++;
			myGameFlow.gameSceneID = 0;
			
			initMinigames(myGameFlow.gameLevelID);
			loadScenes(myGameFlow.gameLevelID);
			loadGraphicsForMinigames();
			
			
			// Set before the per-level branches so that level 9 can override it with "inhoscene".
			myGameFlow.gameState = "ingame";
			
			myGameFlow.inLoading = 0;
			
			
			if (myGameFlow.gameLevelID == 1)
			{
				myMedia.startLevelMusic("amy");
			}
			if (myGameFlow.gameLevelID == 2)
			{
				myMedia.startLevelMusic("bar");
                myGui.setDialog(6, 1);
                myGameFlow.myScene[5].isDisabled = 1;
			}
			
			if (myGameFlow.gameLevelID == 3)
			{
				myMedia.startLevelMusic("museum");
			}
			
			if (myGameFlow.gameLevelID == 4)
			{
				myMedia.startLevelMusic("club");
				myGameFlow.removeObjectFromInventory(11);
				myGui.setDialog(34, 1);
			}
			
			if (myGameFlow.gameLevelID == 5)
			{
				myMedia.startLevelMusic("morgue");
			}
			
			if (myGameFlow.gameLevelID == 6)
			{
				myMedia.startLevelMusic("hs");   
				myGameFlow.removeObjectFromInventory(15);
			}
			if (myGameFlow.gameLevelID == 7)
			{
				myMedia.startLevelMusic("police");
				myGui.setDialog(63, 1);
			}
			if (myGameFlow.gameLevelID == 8)
			{
				myMedia.startLevelMusic("cemetery");
				myGui.setDialog(67, 1);
			}
			// Level 9 has a single scene. It enters that scene's hidden-object mode straight away,
			// clears the isStarted flags of three GUI regions and resets previousSceneId to 0
			// before opening dialog 70.
			if (myGameFlow.gameLevelID == 9)
			{
				myGameFlow.myScene[0].chooseHO();
				myGameFlow.gameState = "inhoscene";
                myGui.hoRegion.isStarted = 0;
                myGui.minigameRegion.isStarted = 0;
                myGui.artefact.isStarted = 0;
				myGameFlow.previousSceneId = 0;
                myGui.setDialog(70, 1);
				myMedia.startLevelMusic("park");
			}

			if (myGameFlow.gameLevelID == 10)
			{
				myGui.setDialog(73, 1);
				myMedia.startLevelMusic("hs");
			}

			if (myGameFlow.gameLevelID == 11)
			{
				myMedia.startLevelMusic("police");   
				myGameFlow.myScene[5].isDisabled = 1;
                myGui.setDialog(79, 1);
			}
			if (myGameFlow.gameLevelID == 12)
			{
				myMedia.startLevelMusic("amy");
				// Three of level 12's twelve scenes start disabled.
				myGameFlow.myScene[8].isDisabled = 1;
				myGameFlow.myScene[9].isDisabled = 1;
				myGameFlow.myScene[11].isDisabled = 1;
			}

			// Saving comes after all setup, so the saved state already holds the new level ID and
			// inventory changes; myProfile must contain an entry at currentProfile.
			mySaveGame.save();
			myProfile[currentProfile].save();
		}
		#endregion

		public static int isMusicPlayng;

		/// <summary>
		/// numberOfProfiles and currentProfile describe myProfile, and loadNextLevel saves the
		/// entry at currentProfile.
		/// </summary>
		public static int numberOfProfiles;
		public static int currentProfile;
		public static cProfile[] myProfile;

		/// <summary>
		/// Null until loadGameUI runs.
		/// </summary>
		public static cGameUI myGameUI;

		public static string mouseSelection;
		/// <summary>
		/// Both counts are overwritten from the XML node counts by the init and graphics loaders
		/// for icons and artefacts.
		/// </summary>
		public static int numberOfIcons;
		public static int numberOfArtefacts;
		
		public static PreciseTimer randomClickTimer = null;
		public static PreciseTimer randomClickPenalty = null;

		public static int mX;
		public static int mY;

		public static int randomClicks;

		public static int isRandomClick;

		

		public static float dpiX;
		public static float dpiY;
		/// <summary>
		/// Multiplies every font size in loadFonts.
		/// </summary>
		public static float dpiRatio;
	}
}
