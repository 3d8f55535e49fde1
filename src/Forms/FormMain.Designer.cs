namespace GalneNor.Forms
{
    using GalneNor.General;
    using GalneNor.Sistem;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class FormMain
    {
        // Metodlar
        protected override void Dispose(bool disposing)
        {
           
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalneNor.Forms.FormMain));    

            this.listMenu = new System.Windows.Forms.ListView();
                        
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem();

            this.imageList = new System.Windows.Forms.ImageList();

            this.labelVersion = new System.Windows.Forms.Label();

            this.timerSurec = new System.Windows.Forms.Timer();

            this.pbBanner = new System.Windows.Forms.PictureBox();

            this.SuspendLayout();
            
            // 
            // listMenu
            // 
            this.listMenu.Activation = System.Windows.Forms.ItemActivation.OneClick;
            listViewItem1.ImageIndex = 1;
            listViewItem1.Tag = "ayarlar";
            listViewItem1.Text = "Ayarlar";
            listViewItem2.ImageIndex = 2;
            listViewItem2.Tag = "cikis";            
            listViewItem2.Text = "Çıkış";                        
            this.listMenu.Items.Add(listViewItem1);
            this.listMenu.Items.Add(listViewItem2);
            this.listMenu.LargeImageList = this.imageList;
            this.listMenu.Location = new System.Drawing.Point(0, 84);
            this.listMenu.Name = "listMenu";
            this.listMenu.Size = new System.Drawing.Size(260, 217);
            this.listMenu.TabIndex = 0;
            this.listMenu.ItemActivate += new System.EventHandler(this.listMenu_ItemActivate);
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource22"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource23"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource24"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource25"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource26"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource27"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource28"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource29"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource30"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource31"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource32"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource33"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource34"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource35"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource36"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource37"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource38"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource39"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource40"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource41"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource42"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource43"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource44"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource45"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource46"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource47"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource48"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource49"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource50"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource51"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource52"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource53"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource54"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource55"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource56"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource57"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource58"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource59"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource60"))));
            // 
            // labelVersion
            //           
            this.labelVersion.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.labelVersion.Location = new System.Drawing.Point(0, 299);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(240, 20);
            this.labelVersion.Text = "version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerSurec
            // 
            this.timerSurec.Interval = 1000;
            this.timerSurec.Tick += new System.EventHandler(this.timerSurec_Tick);
            // 
            // pbBanner
            // 
            this.pbBanner.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 20);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(240, 63);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBanner.Click += new System.EventHandler(this.pbBanner_Click);

            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.listMenu);
            this.Controls.Add(this.labelVersion);                        
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.ResumeLayout(false);
        }        

        private IContainer components = null;
        private ListView listMenu;      
        private ImageList imageList;       
        public Label labelVersion;
        private Timer timerSurec;       
        private PictureBox pbBanner;
               
        public static clsMenu ekranMenu = new clsMenu("Ekran " + clsGeneral.aktifKullanici.aciklama);
      
        private int w = clsFormUtils.wideScreen ? 2 : 1;      
      
    }
}
