/*
 * Looks up one item from the search text and fills read-only fields with its code, name, unit, net
 * price, VAT-inclusive price and campaign rate. Enter in the search box and the Bul button both
 * run cmdBul_Click. It tries a barcode match, then a stock-code match, asks for a variant when the
 * item has them, and then loads the item's details. When the online setting is on, the shared SQL
 * connection is opened for the lookup and stopped in finally. A failure plays the error sound and
 * shows the message in a box.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;

namespace GalneNor.Forms
{
    /// <summary>
    /// Price view: a scanned or typed code is looked up and the item's code, name, unit, price
    /// without and with VAT and its campaign rate are shown from the local database.
    /// </summary>
    public class fResultPriceView : fResultBase
    {
        public fResultPriceView()
        {
            InitializeComponent();
            this.Text = "Fiyat Gör";
        }

        private void fResultPriceView_Load(object sender, EventArgs e)
        {
            // Focusing and selecting the box lets the first scan or typed code go straight in,
            // replacing whatever it holds.
            textAra.Focus();
            textAra.SelectAll();
            Cursor.Current = Cursors.Default;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same search as the Bul button, whether it is typed or sent by a
            // scanner at the end of a code.
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // The fields are cleared first, so a failed lookup leaves nothing from the previous
            // item on screen.
            textKod.Text = "";
            textAdi.Text = "";
            textBirim.Text = "";
            textFiyat.Text = "";
            textKdvliFiyat.Text = "";
            textKampanya.Text = "";
            try
            {
                // The online barcode search reads the ERP through the shared connection.
                if (clsGeneral.Ayarlar.systemOnline && !clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                clsAraBul bulunan = new clsAraBul();
                // The stock search runs only when the barcode search finds nothing. Both fill the
                // same clsAraBul, which the variant choice and the detail load then read.
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan) && !clsFormUtils.StokAra(textAra.Text, bulunan))
                    throw new ApplicationException("Malzeme bulunamadı");

                if (bulunan.varyantli && !clsFormUtils.VaryantSec(bulunan))
                    throw new ApplicationException("Varyant Seçilmedi");

                baseFicheDetail malzeme = new baseFicheDetail();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true))
                    throw new ApplicationException("Malzeme çekilirken hata");

                textKod.Text = malzeme.stokKod;
                // The variant name is added only when the variant id is non-zero.
                textAdi.Text = malzeme.stokAdi + (malzeme.varyantID != 0 ? " " + malzeme.varyantAdi : "");
                textBirim.Text = malzeme.birim;
                // The n2 format gives two decimals with the current culture's group and decimal
                // separators.
                textFiyat.Text = malzeme.birimFiyat.ToString("n2");
                textKdvliFiyat.Text = (malzeme.birimFiyat * (1 + malzeme.kdv / 100)).ToString("n2");
                // The rate is shown after a percent sign, so 5 shows as %5.
                textKampanya.Text = "%" + malzeme.indYuzde1.ToString();
                Utils.Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception hata)
            {
                Cursor.Current = Cursors.Default;
                Utils.Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(hata.Message, "Dikkat");
            }
            finally
            {
                if (clsGeneral.Ayarlar.systemOnline)
                    clsDatabase.StopSqlConnect();
                Cursor.Current = Cursors.Default;
                // The search text is selected again after every attempt, success or failure, so
                // the next scan overwrites it.
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void cmdKapat_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.Label labelKod;
        private System.Windows.Forms.TextBox textKod;
        private System.Windows.Forms.TextBox textAdi;
        private System.Windows.Forms.Label labelBirim;
        private System.Windows.Forms.TextBox textBirim;
        private System.Windows.Forms.Label labelFiyat;
        private System.Windows.Forms.TextBox textFiyat;
        private System.Windows.Forms.Label labelKdvliFiyat;
        private System.Windows.Forms.TextBox textKdvliFiyat;
        private System.Windows.Forms.Label labelKampanya;
        private System.Windows.Forms.TextBox textKampanya;
        private System.Windows.Forms.Button cmdKapat;

        private void InitializeComponent()
        {
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdBul = new System.Windows.Forms.Button();
            this.labelKod = new System.Windows.Forms.Label();
            this.textKod = new System.Windows.Forms.TextBox();
            this.textAdi = new System.Windows.Forms.TextBox();
            this.labelBirim = new System.Windows.Forms.Label();
            this.textBirim = new System.Windows.Forms.TextBox();
            this.labelFiyat = new System.Windows.Forms.Label();
            this.textFiyat = new System.Windows.Forms.TextBox();
            this.labelKdvliFiyat = new System.Windows.Forms.Label();
            this.textKdvliFiyat = new System.Windows.Forms.TextBox();
            this.labelKampanya = new System.Windows.Forms.Label();
            this.textKampanya = new System.Windows.Forms.TextBox();
            this.cmdKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(3, 24);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(185, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(193, 23);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 1;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // labelKod
            // 
            this.labelKod.Location = new System.Drawing.Point(3, 58);
            this.labelKod.Name = "labelKod";
            this.labelKod.Size = new System.Drawing.Size(70, 20);
            this.labelKod.Text = "Kodu";
            // 
            // textKod
            // 
            this.textKod.Location = new System.Drawing.Point(76, 56);
            this.textKod.Name = "textKod";
            this.textKod.ReadOnly = true;
            this.textKod.Size = new System.Drawing.Size(161, 23);
            this.textKod.TabIndex = 2;
            // 
            // textAdi
            // 
            this.textAdi.Location = new System.Drawing.Point(3, 82);
            this.textAdi.Multiline = true;
            this.textAdi.Name = "textAdi";
            this.textAdi.ReadOnly = true;
            this.textAdi.Size = new System.Drawing.Size(234, 42);
            this.textAdi.TabIndex = 3;
            // 
            // labelBirim
            // 
            this.labelBirim.Location = new System.Drawing.Point(3, 130);
            this.labelBirim.Name = "labelBirim";
            this.labelBirim.Size = new System.Drawing.Size(70, 20);
            this.labelBirim.Text = "Birim";
            // 
            // textBirim
            // 
            this.textBirim.Location = new System.Drawing.Point(76, 128);
            this.textBirim.Name = "textBirim";
            this.textBirim.ReadOnly = true;
            this.textBirim.Size = new System.Drawing.Size(161, 23);
            this.textBirim.TabIndex = 4;
            // 
            // labelFiyat
            // 
            this.labelFiyat.Location = new System.Drawing.Point(3, 160);
            this.labelFiyat.Name = "labelFiyat";
            this.labelFiyat.Size = new System.Drawing.Size(100, 20);
            this.labelFiyat.Text = "Fiyat (KDV Hariç)";
            // 
            // textFiyat
            // 
            this.textFiyat.Location = new System.Drawing.Point(106, 158);
            this.textFiyat.Name = "textFiyat";
            this.textFiyat.ReadOnly = true;
            this.textFiyat.Size = new System.Drawing.Size(131, 23);
            this.textFiyat.TabIndex = 5;
            this.textFiyat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelKdvliFiyat
            // 
            this.labelKdvliFiyat.Location = new System.Drawing.Point(3, 190);
            this.labelKdvliFiyat.Name = "labelKdvliFiyat";
            this.labelKdvliFiyat.Size = new System.Drawing.Size(100, 20);
            this.labelKdvliFiyat.Text = "Fiyat (KDV Dahil)";
            // 
            // textKdvliFiyat
            // 
            this.textKdvliFiyat.Location = new System.Drawing.Point(106, 188);
            this.textKdvliFiyat.Name = "textKdvliFiyat";
            this.textKdvliFiyat.ReadOnly = true;
            this.textKdvliFiyat.Size = new System.Drawing.Size(131, 23);
            this.textKdvliFiyat.TabIndex = 6;
            this.textKdvliFiyat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelKampanya
            // 
            this.labelKampanya.Location = new System.Drawing.Point(3, 220);
            this.labelKampanya.Name = "labelKampanya";
            this.labelKampanya.Size = new System.Drawing.Size(100, 20);
            this.labelKampanya.Text = "Kampanya";
            // 
            // textKampanya
            // 
            this.textKampanya.Location = new System.Drawing.Point(106, 218);
            this.textKampanya.Name = "textKampanya";
            this.textKampanya.ReadOnly = true;
            this.textKampanya.Size = new System.Drawing.Size(131, 23);
            this.textKampanya.TabIndex = 7;
            this.textKampanya.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdKapat
            // 
            this.cmdKapat.Location = new System.Drawing.Point(177, 291);
            this.cmdKapat.Name = "cmdKapat";
            this.cmdKapat.Size = new System.Drawing.Size(60, 26);
            this.cmdKapat.TabIndex = 8;
            this.cmdKapat.Text = "Kapat";
            this.cmdKapat.Click += new System.EventHandler(this.cmdKapat_Click);
            // 
            // fResultPriceView
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.labelKod);
            this.Controls.Add(this.textKod);
            this.Controls.Add(this.textAdi);
            this.Controls.Add(this.labelBirim);
            this.Controls.Add(this.textBirim);
            this.Controls.Add(this.labelFiyat);
            this.Controls.Add(this.textFiyat);
            this.Controls.Add(this.labelKdvliFiyat);
            this.Controls.Add(this.textKdvliFiyat);
            this.Controls.Add(this.labelKampanya);
            this.Controls.Add(this.textKampanya);
            this.Controls.Add(this.cmdKapat);
            this.Name = "fResultPriceView";
            this.Load += new System.EventHandler(this.fResultPriceView_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
