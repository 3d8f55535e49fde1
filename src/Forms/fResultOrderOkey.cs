/*
 * Shows an order's header read-only and lets the user switch its status with three radio buttons.
 * The caller opens it modally and, on OK, reads the status from sonuc. The constructor checks the
 * button for the incoming status, and cmdTamam_Click maps the checked button back to 1, 2 or 4.
 */
using System;
using System.Windows.Forms;

namespace GalneNor.Forms
{
    /// <summary>
    /// Approval of an order from the ERP: shows the order and lets the user pick its status
    /// (1 proposal, 2 not shippable, 4 shippable); sonuc holds the chosen status after OK.
    /// </summary>
    public class fResultOrderOkey : fResultBase
    {
        public int sonuc { get; private set; }

        public fResultOrderOkey(int id, int durum, DateTime tarih, string fisNo, string belgeNo, string cariKod, string cariAdi, double toplam)
        {
            InitializeComponent();
            this.Text = "Sipariş Onay";
            // Starting from the incoming status keeps it when no button matches: with durum 3 none
            // is checked, and both OK and İptal leave sonuc at 3.
            this.sonuc = durum;
            this.textFisNo.Text = fisNo;
            // The date is shown as a two-digit day and month and a four-digit year, separated by
            // dots.
            this.textTarih.Text = tarih.ToString("dd.MM.yyyy");
            this.textBelgeNo.Text = belgeNo;
            this.textCariKod.Text = cariKod;
            this.textCariAdi.Text = cariAdi;
            // n2 gives group separators and two decimals in the current culture, so 1234.5 shows
            // as 1,234.50 under an English culture.
            this.textTutar.Text = toplam.ToString("n2");
            this.rbOneri.Checked = durum == 1;
            this.rbSevkedilemez.Checked = durum == 2;
            this.rbSevkedilebilir.Checked = durum == 4;
        }

        private void cmdTamam_Click(object sender, EventArgs e)
        {
            if (rbOneri.Checked)
                sonuc = 1;
            else if (rbSevkedilemez.Checked)
                sonuc = 2;
            else if (rbSevkedilebilir.Checked)
                sonuc = 4;
            // Setting DialogResult closes the modal form. İptal leaves sonuc at the value the
            // constructor set.
            this.DialogResult = DialogResult.OK;
        }

        private void cmdIptal_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelFisNo;
        private System.Windows.Forms.TextBox textFisNo;
        private System.Windows.Forms.Label labelTarih;
        private System.Windows.Forms.TextBox textTarih;
        private System.Windows.Forms.Label labelBelgeNo;
        private System.Windows.Forms.TextBox textBelgeNo;
        private System.Windows.Forms.Label labelCariKod;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.TextBox textTutar;
        private System.Windows.Forms.RadioButton rbOneri;
        private System.Windows.Forms.RadioButton rbSevkedilemez;
        private System.Windows.Forms.RadioButton rbSevkedilebilir;
        private System.Windows.Forms.Button cmdTamam;
        private System.Windows.Forms.Button cmdIptal;

        private void InitializeComponent()
        {
            this.labelFisNo = new System.Windows.Forms.Label();
            this.textFisNo = new System.Windows.Forms.TextBox();
            this.labelTarih = new System.Windows.Forms.Label();
            this.textTarih = new System.Windows.Forms.TextBox();
            this.labelBelgeNo = new System.Windows.Forms.Label();
            this.textBelgeNo = new System.Windows.Forms.TextBox();
            this.labelCariKod = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textTutar = new System.Windows.Forms.TextBox();
            this.rbOneri = new System.Windows.Forms.RadioButton();
            this.rbSevkedilemez = new System.Windows.Forms.RadioButton();
            this.rbSevkedilebilir = new System.Windows.Forms.RadioButton();
            this.cmdTamam = new System.Windows.Forms.Button();
            this.cmdIptal = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFisNo
            // 
            this.labelFisNo.Location = new System.Drawing.Point(3, 30);
            this.labelFisNo.Name = "labelFisNo";
            this.labelFisNo.Size = new System.Drawing.Size(65, 20);
            this.labelFisNo.Text = "Fiş No";
            // 
            // textFisNo
            // 
            this.textFisNo.Location = new System.Drawing.Point(70, 28);
            this.textFisNo.Name = "textFisNo";
            this.textFisNo.ReadOnly = true;
            this.textFisNo.Size = new System.Drawing.Size(167, 21);
            this.textFisNo.TabIndex = 0;
            this.textFisNo.TabStop = false;
            // 
            // labelTarih
            // 
            this.labelTarih.Location = new System.Drawing.Point(3, 56);
            this.labelTarih.Name = "labelTarih";
            this.labelTarih.Size = new System.Drawing.Size(65, 20);
            this.labelTarih.Text = "Tarih";
            // 
            // textTarih
            // 
            this.textTarih.Location = new System.Drawing.Point(70, 54);
            this.textTarih.Name = "textTarih";
            this.textTarih.ReadOnly = true;
            this.textTarih.Size = new System.Drawing.Size(167, 21);
            this.textTarih.TabIndex = 1;
            this.textTarih.TabStop = false;
            // 
            // labelBelgeNo
            // 
            this.labelBelgeNo.Location = new System.Drawing.Point(3, 82);
            this.labelBelgeNo.Name = "labelBelgeNo";
            this.labelBelgeNo.Size = new System.Drawing.Size(65, 20);
            this.labelBelgeNo.Text = "Belge No";
            // 
            // textBelgeNo
            // 
            this.textBelgeNo.Location = new System.Drawing.Point(70, 80);
            this.textBelgeNo.Name = "textBelgeNo";
            this.textBelgeNo.ReadOnly = true;
            this.textBelgeNo.Size = new System.Drawing.Size(167, 21);
            this.textBelgeNo.TabIndex = 2;
            this.textBelgeNo.TabStop = false;
            // 
            // labelCariKod
            // 
            this.labelCariKod.Location = new System.Drawing.Point(3, 108);
            this.labelCariKod.Name = "labelCariKod";
            this.labelCariKod.Size = new System.Drawing.Size(65, 20);
            this.labelCariKod.Text = "Cari";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(70, 106);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(167, 21);
            this.textCariKod.TabIndex = 3;
            this.textCariKod.TabStop = false;
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(3, 132);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(234, 21);
            this.textCariAdi.TabIndex = 4;
            this.textCariAdi.TabStop = false;
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(3, 160);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(65, 20);
            this.labelTutar.Text = "Tutar";
            // 
            // textTutar
            // 
            this.textTutar.Location = new System.Drawing.Point(70, 158);
            this.textTutar.Name = "textTutar";
            this.textTutar.ReadOnly = true;
            this.textTutar.Size = new System.Drawing.Size(167, 21);
            this.textTutar.TabIndex = 5;
            this.textTutar.TabStop = false;
            // 
            // rbOneri
            // 
            this.rbOneri.Location = new System.Drawing.Point(3, 190);
            this.rbOneri.Name = "rbOneri";
            this.rbOneri.Size = new System.Drawing.Size(234, 20);
            this.rbOneri.TabIndex = 6;
            this.rbOneri.Text = "Öneri";
            // 
            // rbSevkedilemez
            // 
            this.rbSevkedilemez.Location = new System.Drawing.Point(3, 214);
            this.rbSevkedilemez.Name = "rbSevkedilemez";
            this.rbSevkedilemez.Size = new System.Drawing.Size(234, 20);
            this.rbSevkedilemez.TabIndex = 7;
            this.rbSevkedilemez.Text = "Sevkedilemez";
            // 
            // rbSevkedilebilir
            // 
            this.rbSevkedilebilir.Location = new System.Drawing.Point(3, 238);
            this.rbSevkedilebilir.Name = "rbSevkedilebilir";
            this.rbSevkedilebilir.Size = new System.Drawing.Size(234, 20);
            this.rbSevkedilebilir.TabIndex = 8;
            this.rbSevkedilebilir.Text = "Sevkedilebilir";
            // 
            // cmdTamam
            // 
            this.cmdTamam.Location = new System.Drawing.Point(111, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(60, 26);
            this.cmdTamam.TabIndex = 9;
            this.cmdTamam.Text = "Tamam";
            this.cmdTamam.Click += new System.EventHandler(this.cmdTamam_Click);
            // 
            // cmdIptal
            // 
            this.cmdIptal.Location = new System.Drawing.Point(177, 291);
            this.cmdIptal.Name = "cmdIptal";
            this.cmdIptal.Size = new System.Drawing.Size(60, 26);
            this.cmdIptal.TabIndex = 10;
            this.cmdIptal.Text = "İptal";
            this.cmdIptal.Click += new System.EventHandler(this.cmdIptal_Click);
            // 
            // fResultOrderOkey
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelFisNo);
            this.Controls.Add(this.textFisNo);
            this.Controls.Add(this.labelTarih);
            this.Controls.Add(this.textTarih);
            this.Controls.Add(this.labelBelgeNo);
            this.Controls.Add(this.textBelgeNo);
            this.Controls.Add(this.labelCariKod);
            this.Controls.Add(this.textCariKod);
            this.Controls.Add(this.textCariAdi);
            this.Controls.Add(this.labelTutar);
            this.Controls.Add(this.textTutar);
            this.Controls.Add(this.rbOneri);
            this.Controls.Add(this.rbSevkedilemez);
            this.Controls.Add(this.rbSevkedilebilir);
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.cmdIptal);
            this.Name = "fResultOrderOkey";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
