/*
 * Edits a line's two discounts in a dialog. The caller fills the public ind* fields, Load copies
 * them into two type combos and two value boxes, and on OK each pair goes through Oku in order,
 * the second against what is left of the line amount after the first. The fields change only when
 * both pairs pass, and only then is DialogResult set to OK.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// The two discounts of a line: none, a percentage or an amount each. The caller sets the
    /// current values before ShowDialog and reads them back after OK; the fiche's TotalCal works
    /// out the other half (percentage from amount or amount from percentage).
    /// </summary>
    public class fKalemIndirim : fResultBase
    {
        /// <summary>
        /// These hold the type, percentage and amount of each discount. Load reads them, and they
        /// are written back only by a successful OK.
        /// </summary>
        public int indType1;
        public int indType2;
        public double indYuzde1;
        public double indYuzde2;
        public double indTutar1;
        public double indTutar2;
        private double tutar;

        public fKalemIndirim(string malzemeAdi, string birim, double tutar)
        {
            InitializeComponent();
            this.Text = "Satır İndirimi";
            this.tutar = tutar;
            this.labelMalzeme.Text = malzemeAdi + " (" + birim + ")";
            this.labelTutar.Text = "Tutar: " + tutar.ToString("n2");
            // Both combos get the same three items, and the selected index is used directly as the
            // discount type, so this order must follow the clsGeneral INDIRIM_ constants.
            foreach (ComboBox c in new ComboBox[] { comboTip1, comboTip2 })
                c.Items.AddRange(new object[] { "Yok", "Yüzde", "Tutar" });
        }

        private void fKalemIndirim_Load(object sender, EventArgs e)
        {
            // The stored type becomes the index directly, so it must lie between 0 and 2, or
            // setting SelectedIndex throws.
            comboTip1.SelectedIndex = indType1;
            comboTip2.SelectedIndex = indType2;
            textDeger1.Text = (indType1 == clsGeneral.INDIRIM_TUTAR ? indTutar1 : indYuzde1).ToString();
            textDeger2.Text = (indType2 == clsGeneral.INDIRIM_TUTAR ? indTutar2 : indYuzde2).ToString();
        }

        private bool Oku(ComboBox tip, TextBox deger, double kalan, out int indType, out double yuzde, out double indTutar)
        {
            // No selection counts as no discount. For no discount both outputs stay 0 and the text
            // box is not read.
            indType = tip.SelectedIndex < 0 ? clsGeneral.INDIRIM_YOK : tip.SelectedIndex;
            yuzde = 0;
            indTutar = 0;
            if (indType == clsGeneral.INDIRIM_YOK)
                return true;
            double d;
            if (!double.TryParse(deger.Text, out d) || d < 0)
            {
                MessageBox.Show("Sayısal bir değer giriniz!", "Dikkat");
                return false;
            }
            if (indType == clsGeneral.INDIRIM_YUZDE && d > 100)
            {
                MessageBox.Show("Yüzde 100'den büyük olamaz!", "Dikkat");
                return false;
            }
            if (indType == clsGeneral.INDIRIM_TUTAR && d > kalan)
            {
                MessageBox.Show("İndirim tutarı satır tutarından büyük olamaz!", "Dikkat");
                return false;
            }
            // Example: kalan 200 with 10 percent gives yuzde 10 and indTutar 20.00. For an amount
            // discount yuzde stays 0.
            if (indType == clsGeneral.INDIRIM_YUZDE)
            {
                yuzde = d;
                indTutar = Math.Round(kalan * d / 100, 2);
            }
            else
                indTutar = d;
            return true;
        }

        private void cmdTamam_Click(object sender, EventArgs e)
        {
            int t1, t2;
            double y1, y2, i1, i2;
            if (!Oku(comboTip1, textDeger1, tutar, out t1, out y1, out i1)) return;
            // The second discount is checked and computed on the remainder. With tutar 200 and a
            // first discount of 20, a second 10 percent gives 18, and at most 180 may be entered
            // as an amount.
            if (!Oku(comboTip2, textDeger2, tutar - i1, out t2, out y2, out i2)) return;
            indType1 = t1; indYuzde1 = y1; indTutar1 = i1;
            indType2 = t2; indYuzde2 = y2; indTutar2 = i2;
            this.DialogResult = DialogResult.OK;
        }

        private void cmdIptal_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelMalzeme;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.Label labelIndirim1;
        private System.Windows.Forms.ComboBox comboTip1;
        private System.Windows.Forms.TextBox textDeger1;
        private System.Windows.Forms.Label labelIndirim2;
        private System.Windows.Forms.ComboBox comboTip2;
        private System.Windows.Forms.TextBox textDeger2;
        private System.Windows.Forms.Button cmdTamam;
        private System.Windows.Forms.Button cmdIptal;

        private void InitializeComponent()
        {
            this.labelMalzeme = new System.Windows.Forms.Label();
            this.labelTutar = new System.Windows.Forms.Label();
            this.labelIndirim1 = new System.Windows.Forms.Label();
            this.comboTip1 = new System.Windows.Forms.ComboBox();
            this.textDeger1 = new System.Windows.Forms.TextBox();
            this.labelIndirim2 = new System.Windows.Forms.Label();
            this.comboTip2 = new System.Windows.Forms.ComboBox();
            this.textDeger2 = new System.Windows.Forms.TextBox();
            this.cmdTamam = new System.Windows.Forms.Button();
            this.cmdIptal = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMalzeme
            // 
            this.labelMalzeme.Location = new System.Drawing.Point(3, 25);
            this.labelMalzeme.Name = "labelMalzeme";
            this.labelMalzeme.Size = new System.Drawing.Size(234, 34);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(3, 60);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(234, 20);
            // 
            // labelIndirim1
            // 
            this.labelIndirim1.Location = new System.Drawing.Point(3, 92);
            this.labelIndirim1.Name = "labelIndirim1";
            this.labelIndirim1.Size = new System.Drawing.Size(70, 20);
            this.labelIndirim1.Text = "İndirim 1";
            // 
            // comboTip1
            // 
            this.comboTip1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTip1.Location = new System.Drawing.Point(76, 90);
            this.comboTip1.Name = "comboTip1";
            this.comboTip1.Size = new System.Drawing.Size(80, 22);
            this.comboTip1.TabIndex = 0;
            // 
            // textDeger1
            // 
            this.textDeger1.Location = new System.Drawing.Point(160, 90);
            this.textDeger1.Name = "textDeger1";
            this.textDeger1.Size = new System.Drawing.Size(77, 21);
            this.textDeger1.TabIndex = 1;
            // 
            // labelIndirim2
            // 
            this.labelIndirim2.Location = new System.Drawing.Point(3, 122);
            this.labelIndirim2.Name = "labelIndirim2";
            this.labelIndirim2.Size = new System.Drawing.Size(70, 20);
            this.labelIndirim2.Text = "İndirim 2";
            // 
            // comboTip2
            // 
            this.comboTip2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTip2.Location = new System.Drawing.Point(76, 120);
            this.comboTip2.Name = "comboTip2";
            this.comboTip2.Size = new System.Drawing.Size(80, 22);
            this.comboTip2.TabIndex = 2;
            // 
            // textDeger2
            // 
            this.textDeger2.Location = new System.Drawing.Point(160, 120);
            this.textDeger2.Name = "textDeger2";
            this.textDeger2.Size = new System.Drawing.Size(77, 21);
            this.textDeger2.TabIndex = 3;
            // 
            // cmdTamam
            // 
            this.cmdTamam.Location = new System.Drawing.Point(111, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(60, 26);
            this.cmdTamam.TabIndex = 4;
            this.cmdTamam.Text = "Tamam";
            this.cmdTamam.Click += new System.EventHandler(this.cmdTamam_Click);
            // 
            // cmdIptal
            // 
            this.cmdIptal.Location = new System.Drawing.Point(177, 291);
            this.cmdIptal.Name = "cmdIptal";
            this.cmdIptal.Size = new System.Drawing.Size(60, 26);
            this.cmdIptal.TabIndex = 5;
            this.cmdIptal.Text = "İptal";
            this.cmdIptal.Click += new System.EventHandler(this.cmdIptal_Click);
            // 
            // fKalemIndirim
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelMalzeme);
            this.Controls.Add(this.labelTutar);
            this.Controls.Add(this.labelIndirim1);
            this.Controls.Add(this.comboTip1);
            this.Controls.Add(this.textDeger1);
            this.Controls.Add(this.labelIndirim2);
            this.Controls.Add(this.comboTip2);
            this.Controls.Add(this.textDeger2);
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.cmdIptal);
            this.Name = "fKalemIndirim";
            this.Load += new System.EventHandler(this.fKalemIndirim_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
