namespace GalneNor.Forms
{
    partial class fFicheWastage
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.cmdDepoSec = new System.Windows.Forms.Button();
            this.cbDepo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdProjeSec = new System.Windows.Forms.Button();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBelgeNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFiyat = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 27;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 26;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 25;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.cmdDepoSec);
            this.tabGenel.Controls.Add(this.cbDepo);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Controls.Add(this.cmdProjeSec);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.textBelgeNo);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // cmdDepoSec
            // 
            this.cmdDepoSec.Location = new System.Drawing.Point(206, 41);
            this.cmdDepoSec.Name = "cmdDepoSec";
            this.cmdDepoSec.Size = new System.Drawing.Size(23, 23);
            this.cmdDepoSec.TabIndex = 45;
            this.cmdDepoSec.Text = "…";
            this.cmdDepoSec.Click += new System.EventHandler(this.cmdDepoSec_Click);
            // 
            // cbDepo
            // 
            this.cbDepo.Location = new System.Drawing.Point(65, 41);
            this.cbDepo.Name = "cbDepo";
            this.cbDepo.Size = new System.Drawing.Size(135, 23);
            this.cbDepo.TabIndex = 39;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.Text = "Depo";
            // 
            // cmdProjeSec
            // 
            this.cmdProjeSec.Location = new System.Drawing.Point(163, 183);
            this.cmdProjeSec.Name = "cmdProjeSec";
            this.cmdProjeSec.Size = new System.Drawing.Size(66, 23);
            this.cmdProjeSec.TabIndex = 30;
            this.cmdProjeSec.Text = "Proje Seç";
            this.cmdProjeSec.Click += new System.EventHandler(this.cmdProjeSec_Click);
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 208);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 183);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(92, 23);
            this.textProjeKod.TabIndex = 28;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textBelgeNo
            // 
            this.textBelgeNo.Location = new System.Drawing.Point(65, 145);
            this.textBelgeNo.MaxLength = 16;
            this.textBelgeNo.Name = "textBelgeNo";
            this.textBelgeNo.Size = new System.Drawing.Size(164, 23);
            this.textBelgeNo.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.Text = "Belge No";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 20);
            this.label4.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Enabled = false;
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 115);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 9;
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(154, 2);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(75, 23);
            this.cmdBul.TabIndex = 1;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(3, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(148, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 207);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 5;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 207);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 4;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridMalzeme.Location = new System.Drawing.Point(3, 28);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(226, 173);
            this.gridMalzeme.TabIndex = 3;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kod";
            this.kolonKod.MappingName = "ItemCode";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adı";
            this.kolonAdi.MappingName = "ItemName";
            this.kolonAdi.Width = 180;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "VariantCode";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "VariantName";
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "Amount";
            this.kolonMiktar.Width = 60;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "UnitCode";
            this.kolonBirim.Width = 60;
            // 
            // kolonFiyat
            // 
            this.kolonFiyat.Format = "";
            this.kolonFiyat.HeaderText = "Birim Fiyat";
            this.kolonFiyat.MappingName = "Price";
            this.kolonFiyat.Width = 70;
            // 
            // kolonTutar
            // 
            this.kolonTutar.Format = "n2";
            this.kolonTutar.HeaderText = "Tutar";
            this.kolonTutar.MappingName = "tutar";
            this.kolonTutar.Width = 70;
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.label16);
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.textAciklama2);
            this.tabToplam.Controls.Add(this.textAciklama1);
            this.tabToplam.Controls.Add(this.label6);
            this.tabToplam.Location = new System.Drawing.Point(4, 25);
            this.tabToplam.Name = "tabToplam";
            this.tabToplam.Size = new System.Drawing.Size(232, 236);
            this.tabToplam.Text = "Toplam";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 113);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(96, 113);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(128, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 23);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 24;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 1);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // panPrice
            // 
            this.panPrice.Controls.Add(this.labelTutar);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Location = new System.Drawing.Point(3, 140);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(229, 50);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(96, 12);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 12);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // fFicheWastage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fFicheWastage";
            this.Text = "Fire Fişi";
            this.Load += new System.EventHandler(this.fFicheWastage_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheWastage_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabControl tabSiparis;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.ComboBox cbDepo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdProjeSec;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBelgeNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.TabPage tabSatir;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdMiktar;
        private System.Windows.Forms.Button cmdKalemSil;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.TabPage tabToplam;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.TextBox textAciklama2;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFiyat;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTutar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        private System.Windows.Forms.Button cmdDepoSec;
        private System.Windows.Forms.Panel panPrice;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.Label label14;
    }
}
