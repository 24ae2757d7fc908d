/*
 * Holds one inventory item's picture, sprite, name, file name, position, visibility and slot
 * numbers; only fields marked DataMemberAttribute are serialized, so Picture and Spr are not.
 */
using GorgonLibrary;
using GorgonLibrary.Graphics;
using System.Runtime.Serialization;

namespace HOGEngine
{
    [DataContract]
    class cInventoryIcon
    {
        public Image Picture;
        public Sprite Spr;

        [DataMemberAttribute]
        public string name;
        [DataMemberAttribute]
        public string fileName;
        [DataMemberAttribute]
        public int PosX;
        [DataMemberAttribute]
        public int PosY;
        [DataMemberAttribute]
        public int isVisible;
        [DataMemberAttribute]
        public int slotNumberInInvetory;
        [DataMemberAttribute]
        public int slotNumberOnScreen;
    }
}
