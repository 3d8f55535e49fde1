/*
 * Pages a tree of menus into one shared static ListView. ViewMenu fills up to nine slots for the
 * chosen page with menu items and navigation entries. "Üst Menü" (to the parent) or "Önceki Menü"
 * goes in the seventh slot, and "Sonraki Menü" goes in the ninth when items remain. Short pages
 * are padded with blank items so the navigation entry still lands in the seventh slot. Each
 * ListView item carries its clsMenuItem in Tag. MenuShortCutsRefresh rebuilds a menu's tail from a
 * shortcut list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneNor.Properties;
using System.ComponentModel;

namespace GalneNor.Sistem
{
    public class clsMenu
    {
        /// <summary>
        /// Shared by every menu; ViewMenu returns without drawing until it is set.
        /// </summary>
        public static ListView listMenu=null;

        public int page = 0;
        public string header = null;
        public clsMenu parent = null;
        public List<clsMenuItem> items = null;

        public clsMenu(string header)
        {
            this.header = header;
            this.parent = null;
            this.items = new List<clsMenuItem>();
        }

        public clsMenu(string header, clsMenu parent)
        {
            this.header = header;
            this.parent = parent;
            this.items = new List<clsMenuItem>();
        }
        /// <summary>
        /// Leaves parent null, so ViewMenu treats this menu as a root, and keeps the caller's list
        /// itself as items.
        /// </summary>
        public clsMenu(string header, List<clsMenuItem> items)
        {
            this.header = header;
            this.items = items;
        }

        /// <summary>
        /// Each page shows seven items. A submenu's page 0 holds items 0-5, "Üst Menü", item 6 and
        /// "Sonraki Menü", and its page p starts at p*7. A root has no "Üst Menü", so its page 0
        /// shows items 0-7 and later pages start one further on, page 1 at item 8 and page 2 at
        /// item 15, which the s++ below provides.
        /// </summary>
        public void ViewMenu(int page)
        {
            this.page = page;
            if (listMenu == null)
                return;
            listMenu.Clear();
            int s = page * 7;
            if (parent == null && page > 0)
            {
                s++;
            }
            int addC = 0;
            for (int i = s; i < items.Count; i++)
            {
                if (addC >= 9)
                    break;
                else if (addC == 6)
                {
                    if (page == 0 && this.parent != null)
                    {
                        InsertMenuItem(new clsMenuItem("Üst Menü", 0, this.parent,this.parent.page));
                        addC++;
                    }
                    if (page > 0)
                    {
                        InsertMenuItem(new clsMenuItem("Önceki Menü", 1, this, page - 1));
                        addC++;
                    }
                }

                // When the ninth slot is reached with items still left, the next-page entry takes
                // it instead of items[i], and the following pass ends the loop.
                if (addC == 8 && i + 1 < items.Count)
                {
                    InsertMenuItem(new clsMenuItem("Sonraki Menü", 2, this, page + 1));
                    addC++;
                }
                else
                {
                    InsertMenuItem(items[i]);
                    addC++;
                }

            }
            // On a short page blanks fill up to six entries before the up or back entry, so it
            // lands in the seventh slot: a submenu page 1 with three items shows them, three
            // blanks, then "Önceki Menü".
            if (addC <= 6)
            {
                int emptyC = 6 - addC;

                for (int i = 0; i < emptyC; i++)
                {
                    InsertMenuItem(new clsMenuItem());
                    addC++;
                }
                if (page == 0 && this.parent != null)
                {
                    InsertMenuItem(new clsMenuItem("Üst Menü", 0, this.parent, this.parent.page));
                    addC++;
                }
                if (page > 0)
                {
                    InsertMenuItem(new clsMenuItem("Önceki Menü", 1, this, page - 1));
                    addC++;
                }
            }

        }

        /// <summary>
        /// A negative imgIndex leaves the ListViewItem without an image; when listMenu is null the
        /// item is built but not shown.
        /// </summary>
        private void InsertMenuItem(clsMenuItem obj)
        {
            ListViewItem itm = new ListViewItem();
            itm.Tag = obj;
            itm.Text = obj.name;
            if (obj.imgIndex >= 0)
                itm.ImageIndex = obj.imgIndex;
            if (listMenu != null)
                listMenu.Items.Add(itm);
        }
        /// <summary>
        /// Keeps the first two items, then from index 2 on removes each item that has no submenu
        /// and is neither kisayollar nor exit, stepping i back after a removal so the shifted item
        /// is checked. The shortcut items are then appended as the same instances after the kept
        /// ones.
        /// </summary>
        public static void MenuShortCutsRefresh(clsMenu ekranMenu, BindingList<clsMenuItem> shortcutList) 
        {
            for (int i = 2; i < ekranMenu.items.Count; i++)
            {
                if (ekranMenu.items[i].subMenu == null && ekranMenu.items[i].processRef != enumProcess.kisayollar && ekranMenu.items[i].processRef != enumProcess.exit)
                {
                    ekranMenu.items.RemoveAt(i);
                    i--;
                }
            }
            foreach (clsMenuItem item in shortcutList)
            {
                ekranMenu.items.Add(item);
            }

        }
    }
}
