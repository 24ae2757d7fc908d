/*
 * Reads and writes the full-screen flag and the sound and music volumes as integers in
 * settings.xml in the current working directory. load expects the file to exist and every child of
 * the root to hold fullscreen, sound and music elements. save writes exactly that shape under a
 * settings root with one "all" child, so a saved file loads back.
 */
using System;
using System.Xml;


namespace HOGEngine
{
    class cSettings
    {
        public int isFullScreen;
        public int volumeSound;
        public int volumeMusic;


        public void load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Environment.CurrentDirectory + "\\settings.xml");
            XmlElement root = doc.DocumentElement;

            // When there are several children, the values of the last one are kept.
            foreach (XmlNode node in root)
            {
                string fullScreen = node["fullscreen"].InnerText;
                string sound = node["sound"].InnerText;
                string music = node["music"].InnerText;

                isFullScreen = (Convert.ToInt16(fullScreen));
                volumeSound = (Convert.ToInt16(sound));
                volumeMusic = (Convert.ToInt16(music));
            }
        }

        public void save()
        {
            string fullScreen = System.Convert.ToString(isFullScreen);
            string sound = System.Convert.ToString(volumeSound);
            string music = System.Convert.ToString(volumeMusic);

            XmlTextWriter text = new XmlTextWriter(Environment.CurrentDirectory + "\\settings.xml", null);
            
            text.Formatting = Formatting.Indented;
            text.WriteStartElement("settings");

            text.WriteStartElement("all");
                text.WriteElementString("fullscreen", fullScreen);
                text.WriteElementString("sound", sound);
                text.WriteElementString("music", music);
            text.WriteEndElement();

            text.WriteFullEndElement();

            text.Close();
        }
    }
}
