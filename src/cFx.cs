/*
 * Plays a sprite-sheet animation described by an XML file. loadAnimation reads the frame layout
 * and timing, then loadGraphics cuts the sheet into one offset per frame. start arms a number of
 * playback cycles. Each frame the caller runs update to advance the frame by elapsed time, and
 * render to draw the current frame at the position given by setPosition. loadAnimation must run
 * before the other methods, since it creates the sprite, the offsets and the timer they use.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using GorgonLibrary;
using GorgonLibrary.Graphics;

namespace HOGEngine
{
    class cFx
    {
        Image imageFxClickObject;
        Sprite spriteFxClickObject;
        Vector2D[] vectorFxClickObject;

        int animId;
        /// <summary>
        /// Remaining playback cycles: render draws only while this is nonzero, and update
        /// decrements it at each wrap and clamps it at zero.
        /// </summary>
        int animRepeat;
        PreciseTimer timer;

        string animPictureFileName;
        int animFrames;
        /// <summary>
        /// animX is the number of frame columns in the sheet and animY the number of rows, as
        /// loadGraphics walks rows by animY and columns by animX.
        /// </summary>
        int animX;
        int animY;
        int animWidth;
        int animHeight;
        int animSpeed;
        public int isStarted;
        
        public void loadAnimation(string animName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Environment.CurrentDirectory + "\\animations\\" + animName + ".xml");
            XmlElement n = doc.DocumentElement;
            // Every info element is read in turn, so if there are several, the last one's values
            // win; Convert.ToInt16 throws on text that is not a 16-bit number.
            XmlNodeList nodeList = n.SelectNodes("//info");
            foreach (XmlNode node in nodeList)
            {
                string filename = node["filename"].InnerText;
                string frames = node["frames"].InnerText;
                string x = node["x"].InnerText;
                string y = node["y"].InnerText;
                string width = node["width"].InnerText;
                string height = node["height"].InnerText;
                string speed = node["speed"].InnerText;
                animPictureFileName = filename;
                animFrames = Convert.ToInt16(frames);
                animX = Convert.ToInt16(x);
                animY = Convert.ToInt16(y);
                animWidth = Convert.ToInt16(width);
                animHeight = Convert.ToInt16(height);
                animSpeed = Convert.ToInt16(speed);
            }
            // Nothing is drawn until start sets a repeat count.
            animRepeat = 0;
            loadGraphics();
        }

        void loadGraphics()
        {
            imageFxClickObject = Image.FromFileSystem(cGlobals.bzipFS, @"\images\animations\" + animPictureFileName);
            spriteFxClickObject = new Sprite(animPictureFileName, imageFxClickObject, new Vector2D(0, 0), new Vector2D(animWidth, animHeight));

            vectorFxClickObject = new Vector2D[animFrames];
            // Frames that the column-by-row grid cannot reach keep the (0,0) offset.
            for (int i = 0; i < animFrames; i++)
            {
                vectorFxClickObject[i] = new Vector2D(0, 0);
            }

            // Frames are numbered row by row, left to right: with animX 4, width 64, height 64 and
            // 6 frames, frames 0 to 3 sit in row 0 and frames 4 and 5 at (0,64) and (64,64).
            int j = 0;
            for (int i = 0; i < animY; i++)
            {
                for (int y = 0; y < animX; y++)
                {
                    vectorFxClickObject[j] = new Vector2D(y * animWidth, i * animHeight);
                    j++;
                    if (j == animFrames)
                        break;                    
                }
                if (j == animFrames)
                    break;
            }
            animId = 0;
            timer = new PreciseTimer();
        }

        public void update()
        {
            // Each frame stays up for more than animSpeed milliseconds. isStarted returns to 0 at
            // the end of every cycle, even when cycles remain.
            if (timer.Milliseconds > animSpeed)
            {
                animId ++;
                if (animId == animFrames)
                {
                    animId = 0;
                    animRepeat--;
                    isStarted = 0;
                }
                timer.Reset();
            }
            if (animRepeat <= 0)
                animRepeat = 0;
        }

        public void render()
        {
            if (animRepeat != 0)
            {
                spriteFxClickObject.ImageOffset = vectorFxClickObject[animId];
                spriteFxClickObject.Draw();
            }
        }

        public void setPosition(float x, float y)
        {
            spriteFxClickObject.SetPosition(x, y);
        }

        public void start(int repeat)
        {
            // Restarts from frame 0; a repeat of 0 keeps render from drawing anything.
            animId = 0;
            animRepeat = repeat;
            isStarted = 1;
        }
    }
}
