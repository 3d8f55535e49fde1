/*
 * Edits the printer port and the advertisement text through data binding to a copy of the global
 * settings. The copy is taken when the form is constructed, and each edit changes only the copy.
 * Vazgeç therefore discards every edit, while Kaydet saves the copy and then makes it the global
 * settings object.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// The printer's port and the advertisement text printed under the documents. Edits go to a
    /// copy of the settings, which Kaydet saves and makes current.
    /// </summary>
    public class fResultPrintSettings : fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textPrintPort;
        private Label label2;
        private TextBox textYaziciReklam;
        private Button cmdSave;
        private Button cmdCancel;

        /// <summary>
        /// This initializer runs at construction, before Load binds the text boxes to the copy.
        /// </summary>
        private clsAyarlar settings = clsGeneral.Ayarlar.Clone;

        public fResultPrintSettings()
        {
            InitializeComponent();
        }

        private void fResultPrintSettings_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged writes to the copy on every change, not only when the box loses
            // focus, so a click on Kaydet sees the latest text.
            textPrintPort.DataBindings.Add("Text", settings, "printPort", true, DataSourceUpdateMode.OnPropertyChanged);
            // The text box is multi-line; the settings file's line breaks ("\n", made "\r\n" on
            // load) show as lines.
            textYaziciReklam.DataBindings.Add("Text", settings, "yaziciReklam", true, DataSourceUpdateMode.OnPropertyChanged);

            Cursor.Current = Cursors.Default;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Save runs before the swap, so if Save throws, clsGeneral.Ayarlar still holds the old
            // object.
            settings.Save();
            clsGeneral.Ayarlar = settings;

            DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textPrintPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textYaziciReklam = new System.Windows.Forms.TextBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Yazıcı Portu";
            // 
            // textPrintPort
            // 
            this.textPrintPort.Location = new System.Drawing.Point(96, 28);
            this.textPrintPort.Name = "textPrintPort";
            this.textPrintPort.Size = new System.Drawing.Size(141, 23);
            this.textPrintPort.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 20);
            this.label2.Text = "Reklam Metni";
            // 
            // textYaziciReklam
            // 
            this.textYaziciReklam.AcceptsReturn = true;
            this.textYaziciReklam.Location = new System.Drawing.Point(3, 82);
            this.textYaziciReklam.Multiline = true;
            this.textYaziciReklam.Name = "textYaziciReklam";
            this.textYaziciReklam.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textYaziciReklam.Size = new System.Drawing.Size(234, 200);
            this.textYaziciReklam.TabIndex = 1;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // fResultPrintSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textPrintPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textYaziciReklam);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fResultPrintSettings";
            this.Text = "Yazıcı Ayarları";
            this.Load += new System.EventHandler(this.fResultPrintSettings_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
