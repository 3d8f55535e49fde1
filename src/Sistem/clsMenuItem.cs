/*
 * A menu entry that either names a process through processRef or, when built with a submenu, opens
 * that menu at a given page; the parameterless constructor gives the blank entry clsMenu uses to
 * pad pages.
 */
using GalneNor.Properties;
using System.Data.SqlTypes;

namespace GalneNor.Sistem
{
    public class clsMenuItem
    {
        public enumProcess processRef = enumProcess.Tanimsiz;
        public string name = "";
        public int imgIndex = -1;
        public int page = 0;
        /// <summary>
        /// XmlSerializer skips this field, so a deserialized item comes back with subMenu null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public clsMenu subMenu = null;

        public clsMenuItem() { }

        private void startValue(enumProcess processRef, string name, int imgIndex)
        {
            this.processRef = processRef;
            this.name = name;
            this.imgIndex = imgIndex;
        }

        public clsMenuItem(enumProcess processRef, string name, int imgIndex)
        {
            startValue(processRef, name, imgIndex);          
        }

        public clsMenuItem(string name, int imgIndex, clsMenu subMenu, int page)
        {
            startValue(enumProcess.Tanimsiz, name, imgIndex);
            this.page = page;
            this.subMenu = subMenu;            
        }

        /// <summary>
        /// Shallow copy: the clone shares the same subMenu object.
        /// </summary>
        public clsMenuItem Clone()
        {
            return (clsMenuItem)this.MemberwiseClone();
        }

        /// <summary>
        /// Controls that display objects through ToString show the entry's name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
