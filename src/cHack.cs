/*
 * Runs a five-digit code-guessing minigame on a keypad lock. loadGraphics loads the sprites, fills
 * the entered and previous codes with 10, which stands for an empty slot, and rolls a new secret
 * code. checkMouseClick writes the digit under the cursor into the next slot. After the fifth
 * digit, a five-second check phase starts, driven by update from render. It animates a blue
 * marker, then compares the entry with the secret, stores it as the previous attempt and clears
 * the slots. A correct code moves the shared game flow to another scene, while green markers show
 * which digits of the last attempt matched.
 */
using System.Runtime.Serialization;
using GorgonLibrary;
using GorgonLibrary.Graphics;

namespace HOGEngine
{
    [DataContract]
    class cHack
    {
        public Image imageInsertCode;
        public Sprite spriteInsertCode;
        public Image imageBlue;
        public Sprite spriteBlue;
        public Image imageGreen;
        public Sprite spriteGreen;
        public Image imageRed;
        public Sprite spriteRed;
        public Image imageFontHack;
        public Sprite[] spriteFontHack;
        public Image imageFontLock;
        public Sprite[] spriteFontLock;
        /// <summary>
        /// Offsets into the 28-pixel-tall digit strips: entry i starts at y = i * 28, so digits 0
        /// to 9 use rows 0 to 9 and the empty value 10 uses row 10 at y = 280.
        /// </summary>
        Vector2D[] vectorNumber;
        /// <summary>
        /// Digits of the current attempt, with 10 meaning not yet entered. This field, secretCode
        /// and previousCode are the only data members; sprites, timers and idSlot are not.
        /// </summary>
        [DataMember]
        public int[] slot = new int[5];
        [DataMember]
        int[] secretCode;
        [DataMember]
        int[] previousCode = new int[5];
        /// <summary>
        /// Index of the next slot to fill, from 0 to 5. At 5, clicks are ignored until update sets
        /// it back to 0.
        /// </summary>
        public int idSlot;
        /// <summary>
        /// When 1, render shows the insert-code prompt instead of the slot digits; the first key
        /// press sets it to 0.
        /// </summary>
        public int drawReset;
        PreciseTimer codeInserted;
        PreciseTimer anim1;
        /// <summary>
        /// 1 during the check phase after the fifth digit. codeInserted times the whole phase, and
        /// anim1 times the steps of the blue marker.
        /// </summary>
        int startCodeCheck;
        int anim1Value;

        public void loadGraphics()
        {
            imageInsertCode = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\insert.png");
            imageBlue = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\1.png");
            imageGreen = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\2.png");
            imageRed = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\3.png");
            imageFontHack = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\fontHack.png");
            imageFontLock = Image.FromFileSystem(cGlobals.bzipFS, @"\images\minigames\hack\fontLock.png");

            spriteInsertCode = new Sprite("minigameHackInsert", imageInsertCode);
            // Only horizontal positions are shifted by difResX; vertical positions are fixed.
            spriteInsertCode.SetPosition(835 - cGlobals.difResX, 320);

            spriteBlue = new Sprite("minigameHackBlue", imageBlue);
            spriteBlue.SetPosition(900 - cGlobals.difResX, 294);
            
            // The green and red sprites get no position here; render places the green one above
            // each matching digit.
            spriteGreen = new Sprite("minigameHackGreen", imageGreen);
           
            spriteRed = new Sprite("minigameHackRed", imageRed);

            spriteFontHack = new Sprite[5];
            for (int i = 0; i < 5; i++)
            {
                // Each font sprite shows a single 24 by 28 cell, and render picks the digit by
                // changing its ImageOffset.
                spriteFontHack[i] = new Sprite("minigameHackFont1" + i, imageFontHack, new Vector2D(0, 0), new Vector2D(24,28));
            }
            spriteFontHack[0].SetPosition(851 - cGlobals.difResX, 320);
            spriteFontHack[1].SetPosition(885 - cGlobals.difResX, 320);
            spriteFontHack[2].SetPosition(919 - cGlobals.difResX, 320);
            spriteFontHack[3].SetPosition(953 - cGlobals.difResX, 320);
            spriteFontHack[4].SetPosition(987 - cGlobals.difResX, 320);

            spriteFontLock = new Sprite[5];
            for (int i = 0; i < 5; i++)
            {
                spriteFontLock[i] = new Sprite("minigameHackFont2" + i, imageFontLock, new Vector2D(0, 0), new Vector2D(24, 28));
            }
            spriteFontLock[0].SetPosition(600 - cGlobals.difResX, 129);
            spriteFontLock[1].SetPosition(630 - cGlobals.difResX, 129);
            spriteFontLock[2].SetPosition(660 - cGlobals.difResX, 129);
            spriteFontLock[3].SetPosition(690 - cGlobals.difResX, 129);
            spriteFontLock[4].SetPosition(720 - cGlobals.difResX, 129);

            vectorNumber = new Vector2D[11];
            for (int i = 0; i < 11; i++)
            {
                vectorNumber[i] = new Vector2D(0, i * 28);
            }

            // Both the slots and the previous code start at 10, so the slot and lock displays show
            // the empty cell.
            for (int i = 0; i < 5; i++)
            {
                slot[i] = 0;
            }
            slot[0] = 10;
            slot[1] = 10;
            slot[2] = 10;
            slot[3] = 10;
            slot[4] = 10;

            for (int i = 0; i < 5; i++)
            {
                previousCode[i] = 0;
            }
            previousCode[0] = 10;
            previousCode[1] = 10;
            previousCode[2] = 10;
            previousCode[3] = 10;
            previousCode[4] = 10;

            idSlot = 0;
            drawReset = 1;
            codeInserted = new PreciseTimer();
            anim1 = new PreciseTimer();
            startCodeCheck = 0;
            anim1Value = 0;
            // A new secret is rolled on every call, and the slot, previousCode and secretCode
            // values are all reassigned, replacing whatever those serialized fields held.
            secretCode = new int[5];
            for (int i = 0; i < 5; i++)
            {
                secretCode[i] = 0;
            }
            secretCode[0] = cGlobals.randomNumber(0, 9);
            secretCode[1] = cGlobals.randomNumber(0, 9);
            secretCode[2] = cGlobals.randomNumber(0, 9);
            secretCode[3] = cGlobals.randomNumber(0, 9);
            secretCode[4] = cGlobals.randomNumber(0, 9);
        }

        /// <summary>
        /// The entry counts as solved only if all five digits match in place and the game flow's
        /// checkMinigame returns 99 for the current scene. A wrong entry changes nothing here.
        /// </summary>
        private void checkTheCode()
        {
            if (slot[0] == secretCode[0] &&
                slot[1] == secretCode[1] &&
                slot[2] == secretCode[2] &&
                slot[3] == secretCode[3] &&
                slot[4] == secretCode[4]
                && cGlobals.myGameFlow.checkMinigame(cGlobals.myGameFlow.gameSceneID) == 99)
            {
                cGlobals.myGameFlow.gameSceneID = cGlobals.myGameFlow.jumpToScene;
                // Scene type 1 enters normal play. Type 2 first picks hidden objects and then
                // enters the hidden-object state. For any other type, the scene id changes but
                // gameState stays as it was.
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

        public void checkMouseClick()
        {
            // Prevents writing past the fifth slot while a check is pending.
            if (idSlot >= 5)
                return;
            
            // The keypad is a 3-column grid, with columns at x 850–891, 910–952 and 972–1010,
            // shifted by difResX. Row y 551–589 holds only 0, in the middle column. Rows 493–532,
            // 438–473 and 381–417 hold 1–3, 4–6 and 7–9 from left to right. Clicks outside every
            // key are ignored.
            if (cGlobals.mX > 910 - cGlobals.difResX && cGlobals.mX < 952 - cGlobals.difResX && cGlobals.mY > 551 && cGlobals.mY < 589)
            {
                // Every key stores its digit, advances idSlot, hides the prompt and plays the key
                // sound. On the fifth key, both timers are reset and the check phase begins.
                slot[idSlot] = 0; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 850 - cGlobals.difResX && cGlobals.mX < 891 - cGlobals.difResX && cGlobals.mY > 493 && cGlobals.mY < 532)
            {
                slot[idSlot] = 1; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 910 - cGlobals.difResX && cGlobals.mX < 952 - cGlobals.difResX && cGlobals.mY > 493 && cGlobals.mY < 532)
            {
                slot[idSlot] = 2; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 972 - cGlobals.difResX && cGlobals.mX < 1010 - cGlobals.difResX && cGlobals.mY > 493 && cGlobals.mY < 532)
            {
                slot[idSlot] = 3; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 850 - cGlobals.difResX && cGlobals.mX < 891 - cGlobals.difResX && cGlobals.mY > 438 && cGlobals.mY < 473)
            {
                slot[idSlot] = 4; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 910 - cGlobals.difResX && cGlobals.mX < 952 - cGlobals.difResX && cGlobals.mY > 438 && cGlobals.mY < 473)
            {
                slot[idSlot] = 5; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 972 - cGlobals.difResX && cGlobals.mX < 1010 - cGlobals.difResX && cGlobals.mY > 438 && cGlobals.mY < 473)
            {
                slot[idSlot] = 6; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 850 - cGlobals.difResX && cGlobals.mX < 891 - cGlobals.difResX && cGlobals.mY > 381 && cGlobals.mY < 417)
            {
                slot[idSlot] = 7; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 910 - cGlobals.difResX && cGlobals.mX < 952 - cGlobals.difResX && cGlobals.mY > 381 && cGlobals.mY < 417)
            {
                slot[idSlot] = 8; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
            else if (cGlobals.mX > 972 - cGlobals.difResX && cGlobals.mX < 1010 - cGlobals.difResX && cGlobals.mY > 381 && cGlobals.mY < 417)
            {
                slot[idSlot] = 9; idSlot++; drawReset = 0; cGlobals.myMedia.playSound("hack_key");
                if (idSlot == 5)
                {
                    anim1.Reset();
                    codeInserted.Reset();
                    startCodeCheck = 1;
                }
            }
        }

        void update()
        {
            // While the check runs, the blue marker steps every 250 ms through x offsets 0, 10,
            // 20, 30 and 40 from 900, then wraps back to 0.
            if (startCodeCheck == 1 && codeInserted.Seconds < 5 && anim1.Milliseconds > 250)
            {
                anim1Value++;
                if (anim1Value >= 5)
                    anim1Value = 0;
                spriteBlue.SetPosition(anim1Value * 10 + 900 - cGlobals.difResX, 294);

                anim1.Reset();
            }

            // The check resolves only once more than five seconds have passed. A reading of
            // exactly 5 satisfies neither condition, so nothing happens that frame.
            if (startCodeCheck == 1 && codeInserted.Seconds > 5)
            {
                checkTheCode();
                // The entry is kept as previousCode so the lock display and the green markers
                // reflect the last attempt, and the slots are emptied for the next try.
                for (int i = 0; i < 5; i++)
                {
                    previousCode[i] = slot[i];
                    slot[i] = 10;
                }
                idSlot = 0;
                drawReset = 1;
                startCodeCheck = 0;
            }
        }

        public void render()
        {
            // Timing advances only through render, so the check phase stalls while the minigame is
            // not being drawn.
            update();

            if (drawReset == 1)
                spriteInsertCode.Draw();
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    // Slot values 0–10 index vectorNumber directly; slots not yet filled show the
                    // empty cell.
                    spriteFontHack[i].ImageOffset = vectorNumber[slot[i]];
                    spriteFontHack[i].Draw();
                }
            }
            //draw in green
            if (startCodeCheck != 1)
            {
                // Green markers share the blue marker's row, one 10 pixels apart per position, and
                // are hidden while a check runs so they do not mix with the blue animation.
                for (int i = 0; i < 5; i++)
                {
                    if (previousCode[i] == secretCode[i])
                    {
                        spriteGreen.SetPosition(i * 10 + 900 - cGlobals.difResX, 294);
                        spriteGreen.Draw();
                    }
                }
            }

            // The lock always shows the previous attempt, which is all empty cells before the
            // first check.
            for (int i = 0; i < 5; i++)
            {
                spriteFontLock[i].ImageOffset = vectorNumber[previousCode[i]];
                spriteFontLock[i].Draw();
            }
            // The blue marker is drawn last, so it sits on top during the check phase.
            if (startCodeCheck == 1)
                spriteBlue.Draw();

        }
    }
}
