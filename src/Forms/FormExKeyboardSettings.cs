/*
 * Edits the on-screen keyboard's top position, font size, bold flag, colours and language on
 * klavye, the object taken from clsGeneral.Ayarlar.exKeyboard.Clone. Load binds the numeric and
 * check controls directly to klavye and fills the colour and language combos from its values.
 * Kaydet copies the combo selections into klavye, puts klavye back into the settings, applies it
 * to clsGeneral.adminKeyboard and saves. Vazgeç only sets DialogResult and writes nothing back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Sistem.customKeyboardVer2;

namespace GalneNor.Forms
{
    /// <summary>
    /// The look and language of the program's own on-screen keyboard. Edits go to a copy of the
    /// keyboard settings; Kaydet applies the copy to the keyboard and saves it with the settings.
    /// </summary>
    public class FormExKeyboardSettings : fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private NumericUpDown numTop;
        private Label label2;
        private ComboBox cbBackColor;
        private Label label3;
        private ComboBox cbForeColor;
        private Label label4;
        private NumericUpDown numFontSize;
        private CheckBox cbBold;
        private Label label5;
        private ComboBox cbLanguage;
        private Button cmdSave;
        private Button cmdCancel;

        /// <summary>
        /// Palette offered in both colour combos, in this order; colours are matched by their ARGB
        /// value, not by name.
        /// </summary>
        private static readonly Color[] renkler = { Color.Blue, Color.Navy, Color.Black, Color.White, Color.Gray, Color.Red, Color.Green, Color.Yellow };

        /// <summary>
        /// Initializer runs when the form is constructed, so the values come from the settings as
        /// they stood then, not at Load.
        /// </summary>
        private clsAyarlar.clsExKeyboard klavye = clsGeneral.Ayarlar.exKeyboard.Clone;

        public FormExKeyboardSettings()
        {
            InitializeComponent();
        }

        private void FormExKeyboardSettings_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged writes each change into klavye at once, so Kaydet never reads
            // these three controls itself.
            numTop.DataBindings.Add("Value", klavye, "top", true, DataSourceUpdateMode.OnPropertyChanged);
            numFontSize.DataBindings.Add("Value", klavye, "fontSize", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBold.DataBindings.Add("Checked", klavye, "bold", true, DataSourceUpdateMode.OnPropertyChanged);

            RenkDoldur(cbBackColor, klavye.backColor);
            RenkDoldur(cbForeColor, klavye.foreColor);

            // Each value from clsGeneral.GetValues is added as the boxed enum, so the combo shows
            // its ToString text and SelectedItem casts straight back at Kaydet.
            foreach (Enum dil in clsGeneral.GetValues(klavye.language))
            {
                cbLanguage.Items.Add(dil);
            }
            // Boxed enums compare by type and value, so this selects the matching entry.
            cbLanguage.SelectedItem = klavye.language;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills a colour combo with one clsCombo per colour (id is the ARGB value) and selects the
        /// stored colour, which is listed too when it is not one of the usual ones.
        /// </summary>
        private void RenkDoldur(ComboBox cb, int renk)
        {
            foreach (Color c in renkler)
            {
                cb.Items.Add(new clsCombo(c.ToArgb(), c.Name));
                // A stored value equal to Color.Red.ToArgb() selects the sixth entry; if two
                // palette entries matched, the later one would win.
                if (c.ToArgb() == renk)
                {
                    cb.SelectedIndex = cb.Items.Count - 1;
                }
            }
            // Still -1 only when no palette colour matched, assuming the combo started empty.
            if (cb.SelectedIndex == -1)
            {
                // Color.Name of an unnamed ARGB colour is its hex text, so such a value shows as
                // hex digits rather than a colour name.
                cb.Items.Add(new clsCombo(renk, Color.FromArgb(renk).Name));
                cb.SelectedIndex = cb.Items.Count - 1;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The combos are DropDownList and RenkDoldur always selects an entry, so SelectedItem
            // is a clsCombo here.
            klavye.backColor = ((clsCombo)cbBackColor.SelectedItem).id;
            klavye.foreColor = ((clsCombo)cbForeColor.SelectedItem).id;
            klavye.language = (keyboardLanguage)cbLanguage.SelectedItem;

            // Order is store in settings, apply to the running keyboard, then persist to storage.
            clsGeneral.Ayarlar.exKeyboard = klavye;
            clsGeneral.adminKeyboard.Ayarla(klavye);
            clsGeneral.Ayarlar.Save();

            // Setting DialogResult closes the modal form.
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
            this.numTop = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cbBackColor = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbForeColor = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.cbBold = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Üst Konum";
            // 
            // numTop
            // 
            this.numTop.Location = new System.Drawing.Point(96, 30);
            this.numTop.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numTop.Name = "numTop";
            this.numTop.Size = new System.Drawing.Size(80, 24);
            this.numTop.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "Arka Renk";
            // 
            // cbBackColor
            // 
            this.cbBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBackColor.Location = new System.Drawing.Point(96, 60);
            this.cbBackColor.Name = "cbBackColor";
            this.cbBackColor.Size = new System.Drawing.Size(141, 23);
            this.cbBackColor.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "Yazı Rengi";
            // 
            // cbForeColor
            // 
            this.cbForeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbForeColor.Location = new System.Drawing.Point(96, 90);
            this.cbForeColor.Name = "cbForeColor";
            this.cbForeColor.Size = new System.Drawing.Size(141, 23);
            this.cbForeColor.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.Text = "Yazı Boyu";
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(96, 120);
            this.numFontSize.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(80, 24);
            this.numFontSize.TabIndex = 3;
            this.numFontSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // cbBold
            // 
            this.cbBold.Location = new System.Drawing.Point(96, 150);
            this.cbBold.Name = "cbBold";
            this.cbBold.Size = new System.Drawing.Size(141, 20);
            this.cbBold.TabIndex = 4;
            this.cbBold.Text = "Kalın Yazı";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 180);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 20);
            this.label5.Text = "Dil";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new System.Drawing.Point(96, 178);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(141, 23);
            this.cbLanguage.TabIndex = 5;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // FormExKeyboardSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numTop);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbBackColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbForeColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numFontSize);
            this.Controls.Add(this.cbBold);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormExKeyboardSettings";
            this.Text = "Klavye Ayarları";
            this.Load += new System.EventHandler(this.FormExKeyboardSettings_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
