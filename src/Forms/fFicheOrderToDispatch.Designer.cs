namespace GalneNor.Forms
{
    partial class fFicheOrderToDispatch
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
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.rPera = new System.Windows.Forms.RadioButton();
            this.rToptam = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.textFicheNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.textDepoAdi = new System.Windows.Forms.TextBox();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textDoCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.bStokYeriGor = new System.Windows.Forms.Button();
            this.customOption = new GalneNor.Controls.customInputOption();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSipMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKarMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKalanMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFiyat = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonToplam = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdv = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdvTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textAltIndTutar = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelIndirim = new System.Windows.Forms.Label();
            this.labelKdv = new System.Windows.Forms.Label();
            this.labelNET = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabSevk = new System.Windows.Forms.TabPage();
            this.textShipAdrName = new System.Windows.Forms.TextBox();
            this.textShipAdrCode = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textShipName = new System.Windows.Forms.TextBox();
            this.textShipCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdReConnect = new System.Windows.Forms.Button();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.tabSevk.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Controls.Add(this.tabSevk);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 10;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.rPera);
            this.tabGenel.Controls.Add(this.rToptam);
            this.tabGenel.Controls.Add(this.label17);
            this.tabGenel.Controls.Add(this.textFicheNo);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.textDepoAdi);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.textDoCode);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.textCariAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textCariKod);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // rPera
            // 
            this.rPera.Location = new System.Drawing.Point(138, 58);
            this.rPera.Name = "rPera";
            this.rPera.Size = new System.Drawing.Size(91, 20);
            this.rPera.TabIndex = 77;
            this.rPera.TabStop = false;
            this.rPera.Text = "Perakende";
            this.rPera.CheckedChanged += new System.EventHandler(this.rPera_CheckedChanged);
            // 
            // rToptam
            // 
            this.rToptam.Checked = true;
            this.rToptam.Location = new System.Drawing.Point(63, 58);
            this.rToptam.Name = "rToptam";
            this.rToptam.Size = new System.Drawing.Size(69, 20);
            this.rToptam.TabIndex = 76;
            this.rToptam.Text = "Toptan";
            this.rToptam.CheckedChanged += new System.EventHandler(this.rToptam_CheckedChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(3, 58);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 20);
            this.label17.Text = "İrs. Tipi";
            // 
            // textFicheNo
            // 
            this.textFicheNo.Location = new System.Drawing.Point(65, 3);
            this.textFicheNo.Name = "textFicheNo";
            this.textFicheNo.ReadOnly = true;
            this.textFicheNo.Size = new System.Drawing.Size(164, 23);
            this.textFicheNo.TabIndex = 65;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.Text = "Fiş No";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 29);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 56;
            // 
            // textDepoAdi
            // 
            this.textDepoAdi.Location = new System.Drawing.Point(65, 133);
            this.textDepoAdi.Name = "textDepoAdi";
            this.textDepoAdi.ReadOnly = true;
            this.textDepoAdi.Size = new System.Drawing.Size(164, 23);
            this.textDepoAdi.TabIndex = 55;
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 47;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 209);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 183);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(164, 23);
            this.textProjeKod.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 184);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textDoCode
            // 
            this.textDoCode.Location = new System.Drawing.Point(65, 158);
            this.textDoCode.MaxLength = 16;
            this.textDoCode.Name = "textDoCode";
            this.textDoCode.Size = new System.Drawing.Size(164, 23);
            this.textDoCode.TabIndex = 45;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.Text = "Belge No";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 20);
            this.label4.Text = "Tarih";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 20);
            this.label3.Text = "Depo";
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 108);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 83);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(164, 23);
            this.textCariKod.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.bStokYeriGor);
            this.tabSatir.Controls.Add(this.customOption);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // bStokYeriGor
            // 
            this.bStokYeriGor.Location = new System.Drawing.Point(66, 207);
            this.bStokYeriGor.Name = "bStokYeriGor";
            this.bStokYeriGor.Size = new System.Drawing.Size(100, 26);
            this.bStokYeriGor.TabIndex = 15;
            this.bStokYeriGor.TabStop = false;
            this.bStokYeriGor.Text = "Stok Yeri Gör";
            this.bStokYeriGor.Click += new System.EventHandler(this.bStokYeriGor_Click);
            // 
            // customOption
            // 
            this.customOption.Location = new System.Drawing.Point(3, 3);
            this.customOption.Name = "customOption";
            this.customOption.Size = new System.Drawing.Size(32, 23);
            this.customOption.TabIndex = 14;
            this.customOption.Text = "customInputOption1";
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
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSipMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKarMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKalanMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonToplam);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdv);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdvTutar);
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
            // kolonSipMiktar
            // 
            this.kolonSipMiktar.Format = "";
            this.kolonSipMiktar.HeaderText = "Sip.Miktar";
            this.kolonSipMiktar.MappingName = "OrderAmount";
            this.kolonSipMiktar.Width = 70;
            // 
            // kolonKarMiktar
            // 
            this.kolonKarMiktar.Format = "";
            this.kolonKarMiktar.HeaderText = "Kar. Miktar";
            this.kolonKarMiktar.MappingName = "ShippedAmount";
            this.kolonKarMiktar.Width = 70;
            // 
            // kolonKalanMiktar
            // 
            this.kolonKalanMiktar.Format = "";
            this.kolonKalanMiktar.HeaderText = "Kalan Miktar";
            this.kolonKalanMiktar.MappingName = "WaitAmount";
            this.kolonKalanMiktar.Width = 70;
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "Amount";
            this.kolonMiktar.Width = 70;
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
            // kolonIndTutar
            // 
            this.kolonIndTutar.Format = "n2";
            this.kolonIndTutar.HeaderText = "İnd. Tutarı";
            this.kolonIndTutar.MappingName = "indTutar";
            this.kolonIndTutar.Width = 70;
            // 
            // kolonToplam
            // 
            this.kolonToplam.Format = "n2";
            this.kolonToplam.HeaderText = "Toplam";
            this.kolonToplam.MappingName = "toplam";
            this.kolonToplam.Width = 70;
            // 
            // kolonKdv
            // 
            this.kolonKdv.Format = "";
            this.kolonKdv.HeaderText = "Kdv(%)";
            this.kolonKdv.MappingName = "Vat";
            this.kolonKdv.Width = 60;
            // 
            // kolonKdvTutar
            // 
            this.kolonKdvTutar.Format = "n2";
            this.kolonKdvTutar.HeaderText = "Kdv Tutar";
            this.kolonKdvTutar.MappingName = "VatAmnt";
            this.kolonKdvTutar.Width = 70;
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(185, 3);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 8;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(36, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(143, 23);
            this.textAra.TabIndex = 7;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 208);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 12;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 208);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 11;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Visible = false;
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.label16);
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.textAciklama4);
            this.tabToplam.Controls.Add(this.textAciklama3);
            this.tabToplam.Controls.Add(this.textAciklama2);
            this.tabToplam.Controls.Add(this.textAciklama1);
            this.tabToplam.Controls.Add(this.label6);
            this.tabToplam.Location = new System.Drawing.Point(4, 25);
            this.tabToplam.Name = "tabToplam";
            this.tabToplam.Size = new System.Drawing.Size(232, 236);
            this.tabToplam.Text = "Toplam";
            // 
            // panPrice
            // 
            this.panPrice.Controls.Add(this.labelTutar);
            this.panPrice.Controls.Add(this.textAltIndTutar);
            this.panPrice.Controls.Add(this.label13);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Controls.Add(this.labelIndirim);
            this.panPrice.Controls.Add(this.labelKdv);
            this.panPrice.Controls.Add(this.labelNET);
            this.panPrice.Controls.Add(this.label12);
            this.panPrice.Controls.Add(this.label11);
            this.panPrice.Controls.Add(this.label10);
            this.panPrice.Location = new System.Drawing.Point(3, 119);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(226, 114);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(95, 32);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(123, 9);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.ReadOnly = true;
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 71;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(95, 52);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(95, 72);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(95, 92);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 20);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 96);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(101, 96);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(128, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAciklama4
            // 
            this.textAciklama4.Location = new System.Drawing.Point(65, 69);
            this.textAciklama4.MaxLength = 50;
            this.textAciklama4.Name = "textAciklama4";
            this.textAciklama4.Size = new System.Drawing.Size(164, 23);
            this.textAciklama4.TabIndex = 32;
            // 
            // textAciklama3
            // 
            this.textAciklama3.Location = new System.Drawing.Point(65, 47);
            this.textAciklama3.MaxLength = 50;
            this.textAciklama3.Name = "textAciklama3";
            this.textAciklama3.Size = new System.Drawing.Size(164, 23);
            this.textAciklama3.TabIndex = 31;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 25);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 30;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 3);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 29;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // tabSevk
            // 
            this.tabSevk.Controls.Add(this.textShipAdrName);
            this.tabSevk.Controls.Add(this.textShipAdrCode);
            this.tabSevk.Controls.Add(this.label18);
            this.tabSevk.Controls.Add(this.textShipName);
            this.tabSevk.Controls.Add(this.textShipCode);
            this.tabSevk.Controls.Add(this.label15);
            this.tabSevk.Location = new System.Drawing.Point(4, 25);
            this.tabSevk.Name = "tabSevk";
            this.tabSevk.Size = new System.Drawing.Size(232, 236);
            this.tabSevk.Text = "Sevk";
            // 
            // textShipAdrName
            // 
            this.textShipAdrName.Location = new System.Drawing.Point(3, 148);
            this.textShipAdrName.Multiline = true;
            this.textShipAdrName.Name = "textShipAdrName";
            this.textShipAdrName.ReadOnly = true;
            this.textShipAdrName.Size = new System.Drawing.Size(226, 79);
            this.textShipAdrName.TabIndex = 88;
            // 
            // textShipAdrCode
            // 
            this.textShipAdrCode.Location = new System.Drawing.Point(63, 123);
            this.textShipAdrCode.Name = "textShipAdrCode";
            this.textShipAdrCode.ReadOnly = true;
            this.textShipAdrCode.Size = new System.Drawing.Size(166, 23);
            this.textShipAdrCode.TabIndex = 87;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 125);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 20);
            this.label18.Text = "S. Adresi";
            // 
            // textShipName
            // 
            this.textShipName.Location = new System.Drawing.Point(3, 34);
            this.textShipName.Multiline = true;
            this.textShipName.Name = "textShipName";
            this.textShipName.ReadOnly = true;
            this.textShipName.Size = new System.Drawing.Size(226, 82);
            this.textShipName.TabIndex = 86;
            // 
            // textShipCode
            // 
            this.textShipCode.Location = new System.Drawing.Point(65, 9);
            this.textShipCode.Name = "textShipCode";
            this.textShipCode.ReadOnly = true;
            this.textShipCode.Size = new System.Drawing.Size(164, 23);
            this.textShipCode.TabIndex = 85;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 20);
            this.label15.Text = "S. Cari";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 11;
            this.cmdSave.Text = "Gönder";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdReConnect
            // 
            this.cmdReConnect.Location = new System.Drawing.Point(67, 291);
            this.cmdReConnect.Name = "cmdReConnect";
            this.cmdReConnect.Size = new System.Drawing.Size(69, 26);
            this.cmdReConnect.TabIndex = 22;
            this.cmdReConnect.Text = "Y.. Bağlan";
            this.cmdReConnect.Click += new System.EventHandler(this.cmdReConnect_Click);
            // 
            // fFicheOrderToDispatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdReConnect);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fFicheOrderToDispatch";
            this.Text = "Sipariş K. Satış";
            this.Load += new System.EventHandler(this.FormSiparisToSatis_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheOrderToDispatch_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.tabSevk.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabSiparis;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TabPage tabSatir;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textDoCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdMiktar;
        private System.Windows.Forms.Button cmdKalemSil;
        private System.Windows.Forms.TextBox textDepoAdi;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.TabPage tabToplam;
        private System.Windows.Forms.TextBox textAciklama4;
        private System.Windows.Forms.TextBox textAciklama3;
        private System.Windows.Forms.TextBox textAciklama2;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFiyat;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTutar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonIndTutar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonToplam;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKdv;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKdvTutar;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKarMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSipMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKalanMiktar;
        private System.Windows.Forms.TextBox textFicheNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdReConnect;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        private GalneNor.Controls.customInputOption customOption;
        private System.Windows.Forms.Panel panPrice;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.TextBox textAltIndTutar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelIndirim;
        private System.Windows.Forms.Label labelKdv;
        private System.Windows.Forms.Label labelNET;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button bStokYeriGor;
        private System.Windows.Forms.TabPage tabSevk;
        private System.Windows.Forms.TextBox textShipAdrName;
        private System.Windows.Forms.TextBox textShipAdrCode;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textShipName;
        private System.Windows.Forms.TextBox textShipCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton rPera;
        private System.Windows.Forms.RadioButton rToptam;
    }
}
