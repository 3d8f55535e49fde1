/*
 * Shows the main screen menu as a check-box tree and lets the user choose shortcuts. Only
 * top-level items with a submenu become root nodes, built recursively by Dugum; leaf items become
 * checkable nodes tagged with their clsMenuItem, ticked when the active user's kisayollar holds
 * the same processRef. Kaydet empties that list in place, refills it through Topla with clones of
 * ticked leaves, refreshes the menu's shortcuts and saves the settings.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    /// <summary>
    /// The user's shortcuts: every process of the menu tree, ticked when it is on the root menu.
    /// Kaydet keeps the ticked ones in the active user's kisayollar and saves the settings.
    /// </summary>
    public class FormShortCuts : fResultBase
    {
        public FormShortCuts()
        {
            InitializeComponent();
            this.Text = "Kısayol Ekle/Çıkart";
        }

        private void FormShortCuts_Load(object sender, EventArgs e)
        {
            treeMenu.Nodes.Clear();
            foreach (clsMenuItem item in FormMain.ekranMenu.items)
                if (item.subMenu != null)
                    treeMenu.Nodes.Add(Dugum(item.name, item.subMenu));
            treeMenu.ExpandAll();
            Cursor.Current = Cursors.Default;
        }

        private TreeNode Dugum(string ad, clsMenu menu)
        {
            TreeNode node = new TreeNode(ad);
            foreach (clsMenuItem item in menu.items)
            {
                if (item.subMenu != null)
                {
                    // A submenu equal to the parent is a link back up; following it would recurse
                    // without end.
                    if (item.subMenu != menu.parent)
                        node.Nodes.Add(Dugum(item.name, item.subMenu));
                }
                else if (item.processRef != enumProcess.exit && item.processRef != enumProcess.kisayollar)
                {
                    TreeNode n = new TreeNode(item.name);
                    // The Tag marks the node as a process leaf; Topla ignores nodes without one.
                    n.Tag = item;
                    foreach (clsMenuItem k in clsGeneral.aktifKullanici.kisayollar)
                        if (k.processRef == item.processRef)
                            n.Checked = true;
                    node.Nodes.Add(n);
                }
            }
            return node;
        }

        private void Topla(TreeNodeCollection nodes, System.ComponentModel.BindingList<clsMenuItem> liste)
        {
            foreach (TreeNode n in nodes)
            {
                clsMenuItem item = n.Tag as clsMenuItem;
                // Ticks on folder nodes are ignored, but their children are still visited below.
                if (item != null && n.Checked)
                {
                    bool var = false;
                    foreach (clsMenuItem k in liste)
                        if (k.processRef == item.processRef) var = true;
                    // A process shown under two menus is stored once, as the first ticked node in
                    // tree order.
                    if (!var) liste.Add(item.Clone());
                }
                Topla(n.Nodes, liste);
            }
        }

        private void cmdKaydet_Click(object sender, EventArgs e)
        {
            System.ComponentModel.BindingList<clsMenuItem> liste = clsGeneral.aktifKullanici.kisayollar;
            // liste is the user's own kisayollar, so clearing it and letting Topla fill it
            // replaces the shortcuts directly.
            liste.Clear();
            Topla(treeMenu.Nodes, liste);
            // The menu is refreshed before saving so the screen matches the new list at once.
            clsMenu.MenuShortCutsRefresh(FormMain.ekranMenu, liste);
            clsGeneral.Ayarlar.Save();
            this.DialogResult = DialogResult.OK;
        }

        private void cmdKapat_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.Button cmdKaydet;
        private System.Windows.Forms.Button cmdKapat;

        private void InitializeComponent()
        {
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.cmdKaydet = new System.Windows.Forms.Button();
            this.cmdKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeMenu
            // 
            this.treeMenu.CheckBoxes = true;
            this.treeMenu.Location = new System.Drawing.Point(0, 20);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new System.Drawing.Size(240, 268);
            this.treeMenu.TabIndex = 0;
            // 
            // cmdKaydet
            // 
            this.cmdKaydet.Location = new System.Drawing.Point(111, 291);
            this.cmdKaydet.Name = "cmdKaydet";
            this.cmdKaydet.Size = new System.Drawing.Size(60, 26);
            this.cmdKaydet.TabIndex = 1;
            this.cmdKaydet.Text = "Kaydet";
            this.cmdKaydet.Click += new System.EventHandler(this.cmdKaydet_Click);
            // 
            // cmdKapat
            // 
            this.cmdKapat.Location = new System.Drawing.Point(177, 291);
            this.cmdKapat.Name = "cmdKapat";
            this.cmdKapat.Size = new System.Drawing.Size(60, 26);
            this.cmdKapat.TabIndex = 2;
            this.cmdKapat.Text = "Kapat";
            this.cmdKapat.Click += new System.EventHandler(this.cmdKapat_Click);
            // 
            // FormShortCuts
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.cmdKaydet);
            this.Controls.Add(this.cmdKapat);
            this.Name = "FormShortCuts";
            this.Load += new System.EventHandler(this.FormShortCuts_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
