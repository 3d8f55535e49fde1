namespace GalneNor.Forms
{
    partial class fFicheSpeedProduction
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
            this.tabUretim = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textUretilecekKod = new System.Windows.Forms.TextBox();
            this.cmdUretilecekBul = new System.Windows.Forms.Button();
            this.textUretilecekAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textUretilecekMiktar = new System.Windows.Forms.TextBox();
            this.cmdUretilecekMiktar = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdBul = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.tabUretim.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 21;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 20;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabUretim
            // 
            this.tabUretim.Controls.Add(this.tabGenel);
            this.tabUretim.Controls.Add(this.tabSatir);
            this.tabUretim.Location = new System.Drawing.Point(0, 20);
            this.tabUretim.Name = "tabUretim";
            this.tabUretim.SelectedIndex = 0;
            this.tabUretim.Size = new System.Drawing.Size(240, 265);
            this.tabUretim.TabIndex = 0;
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Controls.Add(this.textUretilecekKod);
            this.tabGenel.Controls.Add(this.cmdUretilecekBul);
            this.tabGenel.Controls.Add(this.textUretilecekAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textUretilecekMiktar);
            this.tabGenel.Controls.Add(this.cmdUretilecekMiktar);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.textAciklama1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Üretilecek";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "Malzeme";
            // 
            // textUretilecekKod
            // 
            this.textUretilecekKod.Location = new System.Drawing.Point(65, 3);
            this.textUretilecekKod.Name = "textUretilecekKod";
            this.textUretilecekKod.Size = new System.Drawing.Size(115, 23);
            this.textUretilecekKod.TabIndex = 1;
            this.textUretilecekKod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textUretilecekKod_KeyPress);
            // 
            // cmdUretilecekBul
            // 
            this.cmdUretilecekBul.Location = new System.Drawing.Point(185, 3);
            this.cmdUretilecekBul.Name = "cmdUretilecekBul";
            this.cmdUretilecekBul.Size = new System.Drawing.Size(44, 23);
            this.cmdUretilecekBul.TabIndex = 2;
            this.cmdUretilecekBul.TabStop = false;
            this.cmdUretilecekBul.Text = "Bul";
            this.cmdUretilecekBul.Click += new System.EventHandler(this.cmdUretilecekBul_Click);
            // 
            // textUretilecekAdi
            // 
            this.textUretilecekAdi.Location = new System.Drawing.Point(3, 31);
            this.textUretilecekAdi.Name = "textUretilecekAdi";
            this.textUretilecekAdi.ReadOnly = true;
            this.textUretilecekAdi.Size = new System.Drawing.Size(226, 23);
            this.textUretilecekAdi.TabIndex = 3;
            this.textUretilecekAdi.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Miktar";
            // 
            // textUretilecekMiktar
            // 
            this.textUretilecekMiktar.Location = new System.Drawing.Point(65, 59);
            this.textUretilecekMiktar.Name = "textUretilecekMiktar";
            this.textUretilecekMiktar.ReadOnly = true;
            this.textUretilecekMiktar.Size = new System.Drawing.Size(104, 23);
            this.textUretilecekMiktar.TabIndex = 4;
            this.textUretilecekMiktar.TabStop = false;
            // 
            // cmdUretilecekMiktar
            // 
            this.cmdUretilecekMiktar.Location = new System.Drawing.Point(172, 58);
            this.cmdUretilecekMiktar.Name = "cmdUretilecekMiktar";
            this.cmdUretilecekMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdUretilecekMiktar.TabIndex = 5;
            this.cmdUretilecekMiktar.TabStop = false;
            this.cmdUretilecekMiktar.Text = "Miktar";
            this.cmdUretilecekMiktar.Click += new System.EventHandler(this.cmdUretilecekMiktar_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 89);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Açıklama";
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(3, 145);
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(226, 23);
            this.textAciklama1.TabIndex = 7;
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Controls.Add(this.label5);
            this.tabSatir.Controls.Add(this.labelMiktar);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(3, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(148, 23);
            this.textAra.TabIndex = 8;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(157, 3);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 9;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridMalzeme.Location = new System.Drawing.Point(3, 28);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(226, 173);
            this.gridMalzeme.TabIndex = 10;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kodu";
            this.kolonKod.MappingName = "ItemCode";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adi";
            this.kolonAdi.MappingName = "ItemName";
            this.kolonAdi.Width = 180;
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
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "Toplam";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(65, 212);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(100, 20);
            this.labelMiktar.Text = "0";
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 208);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 11;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // fFicheSpeedProduction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabUretim);
            this.Name = "fFicheSpeedProduction";
            this.Text = "Hızlı Üretim Fişi";
            this.Load += new System.EventHandler(this.fFicheSpeedProduction_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheSpeedProduction_Closing);
            this.tabUretim.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabControl tabUretim;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textUretilecekKod;
        private System.Windows.Forms.Button cmdUretilecekBul;
        private System.Windows.Forms.TextBox textUretilecekAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textUretilecekMiktar;
        private System.Windows.Forms.Button cmdUretilecekMiktar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.TabPage tabSatir;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.Button cmdMiktar;
    }
}
