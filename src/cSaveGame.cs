/*
 * Serializes the whole cGlobals.myGameFlow graph to a per-profile .SAVE file as DataContract XML
 * and reads it back. Both methods build the same path from the current profile's saveGameFileName
 * under the user's application-data folder, so currentProfile must be set first.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace HOGEngine
{
    class cSaveGame
    {
        public string name;

        /// <summary>
        /// The chapter loader saves on its own thread, and closing the window saves too, so saves
        /// take turns on the file.
        /// </summary>
        public void save()
        {
            // The lock is taken on this cSaveGame instance, so it only makes calls that go through
            // the same object take turns.
            lock (this)
            {
                string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\" + cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName + ".SAVE";
                using (FileStream writer = new FileStream(file, FileMode.Create))
                {
                    DataContractSerializer ser = new DataContractSerializer(typeof(cGameFlow));
                    ser.WriteObject(writer, cGlobals.myGameFlow);
                }
            }
        }

        public void load()
        {
            string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GirlsWithSecretsAdventure\\" + cGlobals.myProfile[cGlobals.currentProfile].saveGameFileName + ".SAVE";
            DataContractSerializer ser = new DataContractSerializer(typeof(cGameFlow));
            // FileMode.Open throws if this profile has no save file yet.
            using (FileStream reader = new FileStream(file, FileMode.Open))
            using (XmlDictionaryReader xmlReader = XmlDictionaryReader.CreateTextReader(reader, new XmlDictionaryReaderQuotas()))
            {
                // Passing true makes ReadObject check that the root element names cGameFlow before
                // the global game state is replaced.
                cGlobals.myGameFlow = (cGameFlow)ser.ReadObject(xmlReader, true);
            }
        }
    }
}
