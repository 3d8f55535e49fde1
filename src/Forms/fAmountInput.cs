/*
 * Shows one material line's quantity, and its unit price when asked, and writes accepted values
 * back into the public miktar and fiyat fields before closing with OK. The constructor fills the
 * boxes and decides which are editable or visible, and Load puts the cursor in the quantity box.
 * The OK button and Enter in either box run the same checks in a fixed order: numeric, not
 * negative, not zero unless zeroAmount is set, and whole when divUnit is 0. The first failed check
 * shows a message and leaves the dialog open with both fields unchanged.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// Quantity (and, when asked, unit price) entry for a line. A unit that is not divisible
    /// (DIVUNIT 0) takes whole quantities only; a zero quantity is refused unless zeroAmount is set.
    /// </summary>
    public class fAmountInput : fResultBase
    {
        /// <summary>
        /// Keeps the constructor's quantity until OK passes every check, so Amount still returns
        /// the original value after Cancel.
        /// </summary>
        public double miktar;
        /// <summary>
        /// When the price box is hidden, this keeps the value passed to the constructor.
        /// </summary>
        public double fiyat;
        /// <summary>
        /// This is read only when OK is pressed, so the caller can set it any time before the user
        /// confirms.
        /// </summary>
        public bool zeroAmount = false;
        /// <summary>
        /// Zero makes the OK check refuse fractional quantities; any other value allows them.
        /// </summary>
        private short divUnit;

        public double Amount
        {
            get { return miktar; }
        }

        public fAmountInput(bool miktarGir, bool fiyatGir, short divUnit, string malzemeAdi, string birim, double miktar, double fiyat)
        {
            InitializeComponent();
            this.Text = "Miktar Girişi";
            this.miktar = miktar;
            this.fiyat = fiyat;
            this.divUnit = divUnit;
            this.labelMalzeme.Text = malzemeAdi;
            this.labelBirim.Text = birim;
            this.textMiktar.Text = miktar.ToString();
            // When miktarGir is false, the quantity is still shown but cannot be edited.
            this.textMiktar.Enabled = miktarGir;
            this.textFiyat.Text = fiyat.ToString();
            this.textFiyat.Visible = this.labelFiyat.Visible = fiyatGir;
        }

        /// <summary>
        /// Selecting all the text lets the first keystroke replace the preset quantity.
        /// </summary>
        private void fAmountInput_Load(object sender, EventArgs e)
        {
            this.textMiktar.Focus();
            this.textMiktar.SelectAll();
        }

        private void cmdTamam_Click(object sender, EventArgs e)
        {
            // The price text is checked only while its box is visible.
            if (!clsGeneral.IsNumeric(textMiktar.Text) || (textFiyat.Visible && !clsGeneral.IsNumeric(textFiyat.Text)))
            {
                MessageBox.Show("Sayısal bir değer giriniz!", "Dikkat");
                return;
            }
            double yeniMiktar = double.Parse(textMiktar.Text);
            double yeniFiyat = textFiyat.Visible ? double.Parse(textFiyat.Text) : this.fiyat;
            if (yeniMiktar < 0 || yeniFiyat < 0)
            {
                MessageBox.Show("Negatif değer girilemez!", "Dikkat");
                return;
            }
            // This runs after the negative check, so only an exact zero reaches it.
            if (yeniMiktar == 0 && !zeroAmount)
            {
                MessageBox.Show("Miktar sıfır olamaz!", "Dikkat");
                return;
            }
            // For example, 2.5 floors to 2 and is refused, while 3 floors to 3 and passes.
            if (divUnit == 0 && yeniMiktar != Math.Floor(yeniMiktar))
            {
                MessageBox.Show("Bu birim bölünemez, tam sayı giriniz!", "Dikkat");
                return;
            }
            // The fields are written only here, after every check has passed.
            this.miktar = yeniMiktar;
            this.fiyat = yeniFiyat;
            this.DialogResult = DialogResult.OK;
        }

        private void cmdIptal_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in either box goes through the same checks as the OK button.
            if (e.KeyCode == Keys.Enter)
                cmdTamam_Click(sender, e);
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelMalzeme;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.TextBox textMiktar;
        private System.Windows.Forms.Label labelBirim;
        private System.Windows.Forms.Label labelFiyat;
        private System.Windows.Forms.TextBox textFiyat;
        private System.Windows.Forms.Button cmdTamam;
        private System.Windows.Forms.Button cmdIptal;

        private void InitializeComponent()
        {
            this.labelMalzeme = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textMiktar = new System.Windows.Forms.TextBox();
            this.labelBirim = new System.Windows.Forms.Label();
            this.labelFiyat = new System.Windows.Forms.Label();
            this.textFiyat = new System.Windows.Forms.TextBox();
            this.cmdTamam = new System.Windows.Forms.Button();
            this.cmdIptal = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMalzeme
            // 
            this.labelMalzeme.Location = new System.Drawing.Point(3, 30);
            this.labelMalzeme.Name = "labelMalzeme";
            this.labelMalzeme.Size = new System.Drawing.Size(234, 40);
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(3, 80);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(60, 20);
            this.labelMiktar.Text = "Miktar";
            // 
            // textMiktar
            // 
            this.textMiktar.Location = new System.Drawing.Point(66, 78);
            this.textMiktar.Name = "textMiktar";
            this.textMiktar.Size = new System.Drawing.Size(110, 21);
            this.textMiktar.TabIndex = 0;
            this.textMiktar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_KeyDown);
            // 
            // labelBirim
            // 
            this.labelBirim.Location = new System.Drawing.Point(180, 80);
            this.labelBirim.Name = "labelBirim";
            this.labelBirim.Size = new System.Drawing.Size(57, 20);
            // 
            // labelFiyat
            // 
            this.labelFiyat.Location = new System.Drawing.Point(3, 110);
            this.labelFiyat.Name = "labelFiyat";
            this.labelFiyat.Size = new System.Drawing.Size(60, 20);
            this.labelFiyat.Text = "Fiyat";
            // 
            // textFiyat
            // 
            this.textFiyat.Location = new System.Drawing.Point(66, 108);
            this.textFiyat.Name = "textFiyat";
            this.textFiyat.Size = new System.Drawing.Size(110, 21);
            this.textFiyat.TabIndex = 1;
            this.textFiyat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_KeyDown);
            // 
            // cmdTamam
            // 
            this.cmdTamam.Location = new System.Drawing.Point(111, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(60, 26);
            this.cmdTamam.TabIndex = 2;
            this.cmdTamam.Text = "Tamam";
            this.cmdTamam.Click += new System.EventHandler(this.cmdTamam_Click);
            // 
            // cmdIptal
            // 
            this.cmdIptal.Location = new System.Drawing.Point(177, 291);
            this.cmdIptal.Name = "cmdIptal";
            this.cmdIptal.Size = new System.Drawing.Size(60, 26);
            this.cmdIptal.TabIndex = 3;
            this.cmdIptal.Text = "İptal";
            this.cmdIptal.Click += new System.EventHandler(this.cmdIptal_Click);
            // 
            // fAmountInput
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelMalzeme);
            this.Controls.Add(this.labelMiktar);
            this.Controls.Add(this.textMiktar);
            this.Controls.Add(this.labelBirim);
            this.Controls.Add(this.labelFiyat);
            this.Controls.Add(this.textFiyat);
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.cmdIptal);
            this.Name = "fAmountInput";
            this.Load += new System.EventHandler(this.fAmountInput_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
