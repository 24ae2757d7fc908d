/*
 * Loads and saves one player profile, made up of a save-game name, six achievement values and
 * started and finished flags, as an XML file named after id under the user's application-data
 * folder. load sets isUsed to 1 when the file exists and to 0 otherwise, and in that case leaves
 * the other fields unchanged. save writes the element layout that load reads back.
 */
using System;
using System.Xml;
using System.IO;

namespace HOGEngine
{
    class cProfile
    {
        public string name;
        public string saveGameFileName;

        public int id;
        public int isUsed;

        public int ach1;
        public int ach2;
        public int ach3;
        public int ach4;
        public int ach5;
        public int ach6;

        public int gameFishend;
        public int gameStarted;

        public void load()
        {
            if (File.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\profile"+ id +".xml") == true)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\profile" + id + ".xml");
                XmlElement root = doc.DocumentElement;

                // Every child of the root is read the same way, so when there is more than one
                // child the last one wins. A missing element makes InnerText throw on null, and a
                // non-numeric value makes Convert.ToInt16 throw.
                foreach (XmlNode node in root)
                {
                    string s = node["savegame"].InnerText;
                    saveGameFileName = s;
                    // name is taken from the save-game file name rather than stored separately.
                    name = saveGameFileName;

                    s = node["a1"].InnerText;
                    ach1 = (Convert.ToInt16(s));

                    s = node["a2"].InnerText;
                    ach2 = (Convert.ToInt16(s));

                    s = node["a3"].InnerText;
                    ach3 = (Convert.ToInt16(s));

                    s = node["a4"].InnerText;
                    ach4 = (Convert.ToInt16(s));

                    s = node["a5"].InnerText;
                    ach5 = (Convert.ToInt16(s));

                    s = node["a6"].InnerText;
                    ach6 = (Convert.ToInt16(s));

                    s = node["finished"].InnerText;
                    gameFishend = (Convert.ToInt16(s));

                    s = node["started"].InnerText;
                    gameStarted = (Convert.ToInt16(s));
                }
                isUsed = 1;
            }
            else
            {
                isUsed = 0;
            }
        }

        public void save()
        {
            // The writer does not create the folder, so saving fails if the folder does not
            // already exist. A null encoding writes UTF-8.
            XmlTextWriter text = new XmlTextWriter(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\profile"+id+".xml", null);
            
            text.Formatting = Formatting.Indented;
            // The root is named "profile" plus id, for example profile3, with one "misc" child
            // holding the values; load does not check the root name.
            text.WriteStartElement("profile" + id);

            text.WriteStartElement("misc");
                text.WriteElementString("savegame", saveGameFileName);
                text.WriteElementString("a1", System.Convert.ToString(ach1));
                text.WriteElementString("a2", System.Convert.ToString(ach2));
                text.WriteElementString("a3", System.Convert.ToString(ach3));
                text.WriteElementString("a4", System.Convert.ToString(ach4));
                text.WriteElementString("a5", System.Convert.ToString(ach5));
                text.WriteElementString("a6", System.Convert.ToString(ach6));

                text.WriteElementString("finished", System.Convert.ToString(gameFishend));
                text.WriteElementString("started", System.Convert.ToString(gameStarted));
                
            text.WriteEndElement();

            // Closes the root element.
            text.WriteFullEndElement();

            text.Close();
        }
    }
}
