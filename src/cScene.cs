/*
 * Holds one game scene: its layout comes from an XML file, and its pictures come from the bzip
 * file system in cGlobals. loadScene fills the data fields and ends by calling loadGraphics.
 * chooseHO then marks which hidden objects are targets and clears the completion latch. update
 * watches objectsToBeFound and, once it is zero or below, awards any icon, sets profile flags and
 * moves the game flow out of the scene. render draws the background, items, minigame overlays and
 * artefacts, and most branches read the shared level and scene IDs in cGlobals.myGameFlow.
 */
using System;
using GorgonLibrary;
using System.Xml;
using System.Runtime.Serialization;
using GorgonLibrary.Graphics;

namespace HOGEngine
{
    /// <summary>
    /// When DataContractSerializer writes this type, only the [DataMember] fields are kept, so the
    /// Image and Sprite fields are null after reading and must be rebuilt through loadGraphics.
    /// </summary>
    [DataContract]
    class cScene
    {
        /// <summary>
        /// How many items chooseHO picks at random in a scene that has no fixed item to find.
        /// </summary>
        const int numberOfHOObjectsToBeFound = 12;
        /// <summary>
        /// unloadScene disposes this image; it is loaded from the scenes or minigames folder
        /// depending on sceneType.
        /// </summary>
        Image imageBackground;
        /// <summary>
        /// Drawn first in render at x = -cGlobals.difResX, so every other layer is painted over it.
        /// </summary>
        Sprite spriteBackground;

        /// <summary>
        /// The code branches on two values: 2 enables hidden-object drawing, unloading and the
        /// completion check in update, and 3 loads the background from the minigames folder and
        /// hands update and render to minigame objects.
        /// </summary>
        [DataMember]
        public int sceneType;
        /// <summary>
        /// Set by chooseHO to the number of targets marked; update treats zero or less as the round
        /// being finished.
        /// </summary>
        [DataMember]
        public int objectsToBeFound;
        /// <summary>
        /// Latch for the completion block in update: 0 lets it run, 1 keeps it from running again
        /// until chooseHO clears it.
        /// </summary>
        [DataMember]
        int objectsFoundMessage;
        [DataMember]
        string sceneName;
        [DataMember]
        string scenePictureFileName;
        /// <summary>
        /// Set to 1 by update when the hidden-object round is finished.
        /// </summary>
        [DataMember]
        public int isDone;
        [DataMember]
        public int isDisabled;

        /// <summary>
        /// Loops use this count rather than hObject.Length; loadScene sets both from the number of
        /// HiddenObject elements.
        /// </summary>
        [DataMember]
        public int NumberOfHiddenObjects;
        [DataMember]
        public cHO[] hObject;

        /// <summary>
        /// Set together with the hotspot array from the Hotspot element count.
        /// </summary>
        [DataMember]
        public int NumberOfHotspots;
        [DataMember]
        public cHotspot[] hotspot;

        [DataMember]
        string sceneFolderItems;

        /// <summary>
        /// Set together with messageHotspot from the Message element count.
        /// </summary>
        [DataMember]
        public int numberOfMessageHotspots;
        [DataMember]
        public cMessageHotspot[] messageHotspot;

        /// <summary>
        /// Releases the background image and, only in sceneType 2 scenes, each item's picture;
        /// sprites are not disposed here.
        /// </summary>
        public void unloadScene()
        {
            imageBackground.Dispose();

            if (sceneType == 2)
            {
                for (int i = 0; i < NumberOfHiddenObjects; i++)
                {
                    hObject[i].Picture.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads scenes\&lt;levelID&gt;\&lt;tmpSceneName&gt;.xml under the current directory, then
        /// loads graphics. Any exception, including a missing file, a missing element or a number
        /// that does not fit, is thrown on, wrapped in one that names the scene and chapter.
        /// </summary>
        public void loadScene(string tmpSceneName)
        {
            // Keeping every parse and load step inside one try lets the catch add the scene and
            // chapter to any failure.
            try
            {
                string sceneNameTemp;
                string scenePictureFileNameTemp;

                string hoNameTemp;
                string hoFileNameTemp;

                string hotspotGotoTemp;
                string hotspotDirectionTemp;
                string hotspotX1Temp;
                string hotspotY1Temp;
                string hotspotX2Temp;
                string hotspotY2Temp;
                string hotspotX3Temp;
                string hotspotY3Temp;
                string hotspotX4Temp;
                string hotspotY4Temp;

                string messageTemp;
                string messageSecondsTemp;
                string messageX1Temp;
                string messageY1Temp;
                string messageX2Temp;
                string messageY2Temp;
                string messageX3Temp;
                string messageY3Temp;
                string messageX4Temp;
                string messageY4Temp;

                string fileSceneData = System.Environment.CurrentDirectory + "\\scenes\\" + cGlobals.myGameFlow.gameLevelID + "\\" + tmpSceneName + ".xml";
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(fileSceneData);
                XmlElement rootElem = XmlDoc.DocumentElement;

                // The //SceneInfo XPath matches at any depth; if several match, each overwrites
                // the fields and the last wins, and if none match the fields keep their earlier
                // values.
                XmlNodeList nodeSceneInfo = rootElem.SelectNodes("//SceneInfo");
                foreach (XmlNode nodeScene in nodeSceneInfo)
                {
                    sceneNameTemp = nodeScene["Name"].InnerText;
                    string sceneTypeTemp = nodeScene["Type"].InnerText;
                    scenePictureFileNameTemp = nodeScene["FileName"].InnerText;
                    string sceneFolderItemsTemp = nodeScene["FolderItems"].InnerText;

                    sceneName = sceneNameTemp;
                    // Convert.ToInt16 throws on values outside -32768..32767 or on non-numeric
                    // text. That throw lands in the catch below.
                    sceneType = Convert.ToInt16(sceneTypeTemp);
                    scenePictureFileName = scenePictureFileNameTemp;
                    sceneFolderItems = sceneFolderItemsTemp;
                }

                // The array is rebuilt only when at least one HiddenObject exists; with none,
                // hObject and NumberOfHiddenObjects keep what they held before. Entries are filled
                // in document order, so index i is the i-th HiddenObject, which the fixed indices
                // in chooseHO depend on.
                nodeSceneInfo = rootElem.SelectNodes("//HiddenObject");
                if (nodeSceneInfo.Count > 0)
                {

                    NumberOfHiddenObjects = nodeSceneInfo.Count;
                    int counter = 0;
                    // Every slot is created before the fill loop, because that loop writes fields
                    // through hObject[counter].
                    hObject = new cHO[NumberOfHiddenObjects];
                    for (int i = 0; i < NumberOfHiddenObjects; i++)
                    {
                        hObject[i] = new cHO();
                    }

                    foreach (XmlNode nodeScene in nodeSceneInfo)
                    {
                        hoNameTemp = nodeScene["Name"].InnerText;
                        string hoPosXTemp1 = nodeScene["PosX"].InnerText;
                        string hoPosYTemp1 = nodeScene["PosY"].InnerText;
                        hoFileNameTemp = nodeScene["FileName"].InnerText;

                        hObject[counter].Name = hoNameTemp;
                        hObject[counter].FileName = hoFileNameTemp;
                        // X is reduced by difResX here, matching the background sprite's offset;
                        // e.g. with difResX 80, a PosX of 500 in the file becomes 420. Y is kept
                        // as written.
                        hObject[counter].PosX = Convert.ToInt16(hoPosXTemp1) - cGlobals.difResX;
                        hObject[counter].PosY = Convert.ToInt16(hoPosYTemp1);
                        // Every item starts visible and not a target; chooseHO later picks which
                        // ones become targets.
                        hObject[counter].isHO = 0;
                        hObject[counter].isVisible = 1;

                        counter++;
                    }
                }

                // Each hotspot needs goto, direction and four x/y corner pairs, all parsed as
                // 16-bit integers before createHotspot receives them.
                nodeSceneInfo = rootElem.SelectNodes("//Hotspot");
                if (nodeSceneInfo.Count > 0)
                {
                    NumberOfHotspots = nodeSceneInfo.Count;
                    int counter = 0;
                    hotspot = new cHotspot[NumberOfHotspots];
                    for (int i = 0; i < NumberOfHotspots; i++)
                    {
                        hotspot[i] = new cHotspot();
                    }

                    foreach (XmlNode nodeScene in nodeSceneInfo)
                    {
                        hotspotGotoTemp = nodeScene["goto"].InnerText;
                        hotspotDirectionTemp = nodeScene["direction"].InnerText;
                        hotspotX1Temp = nodeScene["x1"].InnerText;
                        hotspotY1Temp = nodeScene["y1"].InnerText;
                        hotspotX2Temp = nodeScene["x2"].InnerText;
                        hotspotY2Temp = nodeScene["y2"].InnerText;
                        hotspotX3Temp = nodeScene["x3"].InnerText;
                        hotspotY3Temp = nodeScene["y3"].InnerText;
                        hotspotX4Temp = nodeScene["x4"].InnerText;
                        hotspotY4Temp = nodeScene["y4"].InnerText;

                        hotspot[counter].createHotspot(Convert.ToInt16(hotspotGotoTemp), Convert.ToInt16(hotspotDirectionTemp), Convert.ToInt16(hotspotX1Temp), Convert.ToInt16(hotspotY1Temp), Convert.ToInt16(hotspotX2Temp), Convert.ToInt16(hotspotY2Temp), Convert.ToInt16(hotspotX3Temp), Convert.ToInt16(hotspotY3Temp), Convert.ToInt16(hotspotX4Temp), Convert.ToInt16(hotspotY4Temp));

                        counter++;
                    }
                }

                // The string element is passed through as text, while seconds and the four corner
                // pairs are parsed as 16-bit integers.
                nodeSceneInfo = rootElem.SelectNodes("//Message");
                if (nodeSceneInfo.Count > 0)
                {
                    numberOfMessageHotspots = nodeSceneInfo.Count;
                    int counter = 0;
                    messageHotspot = new cMessageHotspot[numberOfMessageHotspots];
                    for (int i = 0; i < numberOfMessageHotspots; i++)
                    {
                        messageHotspot[i] = new cMessageHotspot();
                    }

                    foreach (XmlNode nodeScene in nodeSceneInfo)
                    {
                        messageTemp = nodeScene["string"].InnerText;
                        messageSecondsTemp = nodeScene["seconds"].InnerText;
                        messageX1Temp = nodeScene["x1"].InnerText;
                        messageY1Temp = nodeScene["y1"].InnerText;
                        messageX2Temp = nodeScene["x2"].InnerText;
                        messageY2Temp = nodeScene["y2"].InnerText;
                        messageX3Temp = nodeScene["x3"].InnerText;
                        messageY3Temp = nodeScene["y3"].InnerText;
                        messageX4Temp = nodeScene["x4"].InnerText;
                        messageY4Temp = nodeScene["y4"].InnerText;

                        messageHotspot[counter].createHotspot(messageTemp, Convert.ToInt16(messageSecondsTemp), Convert.ToInt16(messageX1Temp), Convert.ToInt16(messageY1Temp), Convert.ToInt16(messageX2Temp), Convert.ToInt16(messageY2Temp), Convert.ToInt16(messageX3Temp), Convert.ToInt16(messageY3Temp), Convert.ToInt16(messageX4Temp), Convert.ToInt16(messageY4Temp));

                        counter++;
                    }
                }

                // Runs only if every element above parsed.
                loadGraphics();
            }
            catch (System.Exception e)
            {
                // The original exception becomes InnerException, so the cause stays available to
                // whoever catches this.
                throw new System.Exception("Scene " + tmpSceneName + " of chapter " + cGlobals.myGameFlow.gameLevelID + " could not be loaded", e);
            }
        }

        /// <summary>
        /// Builds only the non-serialized state: images and sprites from cGlobals.bzipFS. It reads
        /// just scenePictureFileName, sceneFolderItems and the hidden-object fields, so it can run
        /// after the data members have been filled, whether by loadScene or by deserialization.
        /// </summary>
        public void loadGraphics()
        {
            // sceneType 3 reads the background from the minigames folder; every other value uses
            // the scenes folder.
            if (sceneType != 3)
            {
                imageBackground = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\scenes\" + scenePictureFileName);
            }
            else if (sceneType == 3)
            {
                imageBackground = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\" + scenePictureFileName);
            }
            spriteBackground = new Sprite("sceneBackground", imageBackground);
            // Shifting left by difResX moves the picture by the same amount that loadScene took
            // off each item's PosX, so items stay lined up with the background.
            spriteBackground.SetPosition(-cGlobals.difResX, 0);

            // Item pictures are loaded for every scene type, from a subfolder named by
            // sceneFolderItems; the index in each sprite name keeps names distinct, e.g. HO0, HO1.
            for (int i = 0; i < NumberOfHiddenObjects; i++)
            {
                hObject[i].Picture = GorgonLibrary.Graphics.Image.FromFileSystem(cGlobals.bzipFS, @"\images\items\" + sceneFolderItems + @"\" + hObject[i].FileName);

                hObject[i].Spr = new Sprite("HO" + i, hObject[i].Picture);
                hObject[i].Spr.SetPosition(hObject[i].PosX, hObject[i].PosY);
            }
        }

        /// <summary>
        /// Relies on chooseHO having set objectsToBeFound and cleared objectsFoundMessage for the
        /// current round.
        /// </summary>
        public void update(cFx tmpFX)
        {
            if (sceneType == 2)
            {
                // Three conditions: nothing left to find, completion not yet handled, and the
                // effect passed in not running. Setting objectsFoundMessage to 1 below keeps this
                // block to one run per round.
                if ((objectsToBeFound <= 0) && (objectsFoundMessage == 0) && (tmpFX.isStarted == 0))
                {
                    // Any id other than 99 selects an icon from myIcon, shows message state 2 with
                    // its name and is added to the inventory below; 99 shows message state 1
                    // without a reward. Both play the win sound.
                    int iconId = cGlobals.myGameFlow.checkFinishHOScene(cGlobals.myGameFlow.gameSceneID);
                    if (iconId != 99)
                    {
                        cGlobals.myGameUI.isMessageShown = 2;

                        cGlobals.myGameUI.iconName = cGlobals.myGameFlow.myIcon[iconId].name;
                        cGlobals.myGameUI.iconID = iconId;

                        cGlobals.myMedia.playSound("win");
                    }
                    else
                    {
                        cGlobals.myGameUI.isMessageShown = 1;
                        cGlobals.myMedia.playSound("win");
                    }
                    objectsFoundMessage = 1;

                    if (iconId != 99)
                    {
                        cGlobals.myGameFlow.addObjectInInventory(iconId);
                    }

                    // Marks the scene done and sets profile flag ach2; ach3 is also set when
                    // hintUsedinHOScene is still 0.
                    isDone = 1;

                    cGlobals.myProfile[cGlobals.currentProfile].ach2 = 1;
                    if (cGlobals.myGameFlow.hintUsedinHOScene == 0)
                    {
                        cGlobals.myProfile[cGlobals.currentProfile].ach3 = 1;
                    }

                    // Leaving the scene: two level/scene pairs have their own target, and every
                    // other scene returns to previousSceneId. The first pair also clears isStarted
                    // on three GUI regions, and the second keeps gameSceneID unchanged while
                    // switching the state.
                    if ((cGlobals.myGameFlow.gameLevelID == 7) && (cGlobals.myGameFlow.gameSceneID == 2)) //bar (cabinet) -> crossword
                    {
                        cGlobals.myGameFlow.gameSceneID = 4;
                        cGlobals.myGameFlow.gameState = "ingame";
                        cGlobals.myGui.hoRegion.isStarted = 0;
                        cGlobals.myGui.minigameRegion.isStarted = 0;
                        cGlobals.myGui.artefact.isStarted = 0;
                    }
                    else if ((cGlobals.myGameFlow.gameLevelID == 10) && (cGlobals.myGameFlow.gameSceneID == 4)) //labs (safe cabinet) ->  puzzle game
                    {
                        cGlobals.myGameFlow.gameState = "ingame";
                    }
                    else
                    {
                        cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.previousSceneId;
                        cGlobals.myGameFlow.gameState = "ingame";
                    }
                }
            }
            else if (sceneType == 3)
            {
                // Minigame updates are chosen by scene id alone, while render also checks the
                // level id.
                if (cGlobals.myGameFlow.gameSceneID == 15)
                {
                    cGlobals.myGameFlow.myChest.update();
                }
                else if (cGlobals.myGameFlow.gameSceneID == 11)
                {
                    cGlobals.myGameFlow.myShelf.update();
                }
            }
        }

        /// <summary>
        /// Draw order sets layering: background, then scene-type content, then matching artefacts,
        /// then renderAdditionalSceneGraphics on top.
        /// </summary>
        public void render()
        {
            spriteBackground.Draw();

            if (sceneType == 2)
            {
                // Only items with isVisible 1 are drawn; chooseHO resets every item to visible.
                for (int i = 0; i < NumberOfHiddenObjects; i++)
                {
                    if (hObject[i].isVisible == 1)
                        hObject[i].Spr.Draw();
                }
            }
            else if (sceneType == 3)
            {
                // Each minigame is drawn only for its own level and scene pair; any other pair in
                // a sceneType 3 scene shows only the background here.
                if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 15))
                {
                    cGlobals.myGameFlow.myChest.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 11))
                {
                    cGlobals.myGameFlow.myShelf.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 1) && (cGlobals.myGameFlow.gameSceneID == 10))
                {
                    cGlobals.myGameFlow.myFusebox.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 2) && (cGlobals.myGameFlow.gameSceneID == 6))
                {
                    cGlobals.myGameFlow.myLockpick.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 3) && (cGlobals.myGameFlow.gameSceneID == 7))
                {
                    cGlobals.myGameFlow.myHack.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 10) && (cGlobals.myGameFlow.gameSceneID == 7))
                {
                    cGlobals.myGameFlow.myTrusa.render();
                }
                else if ((cGlobals.myGameFlow.gameLevelID == 11) && (cGlobals.myGameFlow.gameSceneID == 5))
                {
                    cGlobals.myGameFlow.myHackPolice.render();
                }
            }

            // An artefact is drawn when its levelID and sceneID match the current ones, isVisible
            // is 1 and fileName is not the literal text "null". Its position is copied from posX
            // and posY on each draw, so changes to them appear on the next render call.
            for (int i = 0; i < cGlobals.numberOfArtefacts; i++)
            {
                if ((cGlobals.myGameFlow.myArtefact[i].levelID == cGlobals.myGameFlow.gameLevelID) && (cGlobals.myGameFlow.myArtefact[i].sceneID == cGlobals.myGameFlow.gameSceneID)
                    && (cGlobals.myGameFlow.myArtefact[i].isVisible == 1) && (cGlobals.myGameFlow.myArtefact[i].fileName != "null"))
                {
                    cGlobals.myGameFlow.myArtefact[i].Spr.SetPosition(cGlobals.myGameFlow.myArtefact[i].posX, cGlobals.myGameFlow.myArtefact[i].posY);
                    cGlobals.myGameFlow.myArtefact[i].Spr.Draw();
                }
            }

            cGlobals.myGameFlow.renderAdditionalSceneGraphics(cGlobals.myGameFlow.gameSceneID);
        }

        /// <summary>
        /// Each call starts a new round: every item is reset to visible and not a target, and the
        /// count is set to zero. Most branches mark one fixed index and then 11 distinct random
        /// items, giving 12, the same as numberOfHOObjectsToBeFound.
        /// </summary>
        public void chooseHO()
        {
            objectsToBeFound = 0;
            for (int i = 0; i < NumberOfHiddenObjects; i++)
            {
                hObject[i].isHO = 0;
                hObject[i].isVisible = 1;
            }

            int found = 0;

            // Only levels 1 to 5 and 7 to 12 have branches; any other level marks nothing and
            // leaves objectsToBeFound at 0.
            if (cGlobals.myGameFlow.gameLevelID == 1) //cafeteria
            {
                if (cGlobals.myGameFlow.gameSceneID == 2) //inside
                {
                    // Index 33 is marked first (count 1). Random picks that land on an item
                    // already marked, including 33, are retried, so the loop ends with 11 new
                    // items and objectsToBeFound at 12. The scene file must hold at least 34 items
                    // for this index, and at least 12 for the loop to finish.
                    hObject[33].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                    objectsFoundMessage = 0;
                }
                else if (cGlobals.myGameFlow.gameSceneID == 8) //bar cabinet
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else if (cGlobals.myGameFlow.gameSceneID == 12) //dressing room closet
                {
                    hObject[45].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else if (cGlobals.myGameFlow.gameSceneID == 14) //deposit
                {
                    hObject[38].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else
                {
                    // Scenes in this level without a fixed item take numberOfHOObjectsToBeFound
                    // distinct random items, also 12; the loop finishes only if the scene holds at
                    // least that many.
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 2) //bank
            {
                if (cGlobals.myGameFlow.gameSceneID == 5) //bar deposit
                {
                    // The fixed item depends on barDepositDoorIsOpen: 0 marks index 0, 1 marks
                    // index 1, and any other value marks none, which leaves the count at 11 after
                    // the loop.
                    if (cGlobals.myGameFlow.barDepositDoorIsOpen == 0)
                    {
                        hObject[0].isHO = 1;
                        objectsToBeFound++;
                    }
                    else if (cGlobals.myGameFlow.barDepositDoorIsOpen == 1)
                    {
                        hObject[1].isHO = 1;
                        objectsToBeFound++;
                    }

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                    objectsFoundMessage = 0;
                }
                else if (cGlobals.myGameFlow.gameSceneID == 4) //vault
                {
                    // The vault uses index 18 as its fixed item, so its scene file needs at least
                    // 19 hidden objects.
                    hObject[18].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else
                {
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 3) //school
            {
                if (cGlobals.myGameFlow.gameSceneID == 3) //xrays cabinet
                {
                    // Index 36 is the fixed item here, so this scene file needs at least 37 hidden
                    // objects.
                    hObject[36].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }

                    objectsFoundMessage = 0;
                }
                else if (cGlobals.myGameFlow.gameSceneID == 5) //sports cabinet
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else
                {
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 4) //house
            {
                if (cGlobals.myGameFlow.gameSceneID == 2) //inside
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                    objectsFoundMessage = 0;
                }
                else
                {
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 5) //shelter
            {
                if (cGlobals.myGameFlow.gameSceneID == 1) //storage
                {
                    // Index 14 is the fixed item in the storage scene.
                    hObject[14].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                    objectsFoundMessage = 0;
                }
                else if (cGlobals.myGameFlow.gameSceneID == 5) //store
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                    objectsFoundMessage = 0;
                }
                else
                {
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 7) //bar
            {
                // Levels 7 to 10 have no fallback branch: any other scene in these levels marks
                // nothing and leaves objectsToBeFound at 0.
                if (cGlobals.myGameFlow.gameSceneID == 2) //cabinet
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 8) //library
            {
                if (cGlobals.myGameFlow.gameSceneID == 3) //archive
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 9) //apartments
            {
                if (cGlobals.myGameFlow.gameSceneID == 0) //inside
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 10) //labs
            {
                if (cGlobals.myGameFlow.gameSceneID == 4) //cabinet
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else if (cGlobals.myGameFlow.gameSceneID == 6) //surveillance
                {
                    // The surveillance scene uses index 11 as its fixed item instead of index 0.
                    hObject[11].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 11) //street
            {
                if (cGlobals.myGameFlow.gameSceneID == 4) //inside
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else
                {
                    // Other scenes in this level take 12 random items with no fixed one.
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }
            else if (cGlobals.myGameFlow.gameLevelID == 12) //stronghold
            {
                if (cGlobals.myGameFlow.gameSceneID == 11) //stage
                {
                    hObject[0].isHO = 1;
                    objectsToBeFound++;

                    while (found < 11)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
                else
                {
                    // Other scenes in this level take 12 random items with no fixed one.
                    while (found < numberOfHOObjectsToBeFound)
                    {
                        int itemSelected = cGlobals.randomNumber(0, NumberOfHiddenObjects - 1);

                        if (hObject[itemSelected].isHO == 0)
                        {
                            hObject[itemSelected].isHO = 1;
                            found++;
                            objectsToBeFound++;
                        }
                    }
                }
            }

            // Cleared on every path, including levels and scenes with no branch, so update can run
            // its completion block again; branches that also cleared it earlier get the same
            // result.
            objectsFoundMessage = 0;
        }
    }
}
