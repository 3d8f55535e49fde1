namespace GalneNor.Forms
{
    partial class FormOnlineAlisSiparis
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
            this.kolonBelgeNo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonCariKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonCariAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdAlisaCevir = new System.Windows.Forms.Button();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdOnayla = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdKod = new System.Windows.Forms.Button();
            this.kolonTarih = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdBul = new System.Windows.Forms.Button();
            this.kolonFisNo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.textAra = new System.Windows.Forms.TextBox();
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonDurum = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // kolonBelgeNo
            // 
            this.kolonBelgeNo.Format = "";
            this.kolonBelgeNo.HeaderText = "Belge No";
            this.kolonBelgeNo.MappingName = "DOCODE";
            this.kolonBelgeNo.Width = 70;
            // 
            // kolonCariKod
            // 
            this.kolonCariKod.Format = "";
            this.kolonCariKod.HeaderText = "Cari Kod";
            this.kolonCariKod.MappingName = "CODE";
            this.kolonCariKod.NullText = "";
            this.kolonCariKod.Width = 70;
            // 
            // kolonCariAdi
            // 
            this.kolonCariAdi.Format = "";
            this.kolonCariAdi.HeaderText = "Cari Adi";
            this.kolonCariAdi.MappingName = "DEFINITION_";
            this.kolonCariAdi.NullText = "";
            this.kolonCariAdi.Width = 150;
            // 
            // cmdAlisaCevir
            // 
            this.cmdAlisaCevir.Location = new System.Drawing.Point(3, 282);
            this.cmdAlisaCevir.Name = "cmdAlisaCevir";
            this.cmdAlisaCevir.Size = new System.Drawing.Size(80, 26);
            this.cmdAlisaCevir.TabIndex = 37;
            this.cmdAlisaCevir.Text = "Alışa Çevir";
            this.cmdAlisaCevir.Click += new System.EventHandler(this.cmdAlisaCevir_Click);
            // 
            // kolonTutar
            // 
            this.kolonTutar.Format = "n2";
            this.kolonTutar.HeaderText = "Tutar";
            this.kolonTutar.MappingName = "NETTOTAL";
            this.kolonTutar.Width = 70;
            // 
            // cmdOnayla
            // 
            this.cmdOnayla.Location = new System.Drawing.Point(98, 282);
            this.cmdOnayla.Name = "cmdOnayla";
            this.cmdOnayla.Size = new System.Drawing.Size(62, 26);
            this.cmdOnayla.TabIndex = 35;
            this.cmdOnayla.Text = "Onayla";
            this.cmdOnayla.Click += new System.EventHandler(this.cmdOnayla_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 282);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 36;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdKod
            // 
            this.cmdKod.Location = new System.Drawing.Point(0, 14);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new System.Drawing.Size(70, 20);
            this.cmdKod.TabIndex = 33;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            // 
            // kolonTarih
            // 
            this.kolonTarih.Format = "dd.MM.yyyy";
            this.kolonTarih.HeaderText = "Tarih";
            this.kolonTarih.MappingName = "DATE_";
            this.kolonTarih.Width = 65;
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(193, 12);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 34;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            // 
            // kolonFisNo
            // 
            this.kolonFisNo.Format = "";
            this.kolonFisNo.HeaderText = "Fiş No";
            this.kolonFisNo.MappingName = "FICHENO";
            this.kolonFisNo.Width = 100;
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(72, 13);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 31;
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridSelect.Location = new System.Drawing.Point(0, 37);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 203);
            this.gridSelect.TabIndex = 32;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonDurum);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFisNo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTarih);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBelgeNo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCariKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCariAdi);
            // 
            // kolonID
            // 
            this.kolonID.Format = "";
            this.kolonID.HeaderText = "ID";
            this.kolonID.MappingName = "LOGICALREF";
            this.kolonID.Width = 0;
            // 
            // kolonDurum
            // 
            this.kolonDurum.Format = "";
            this.kolonDurum.MappingName = "DURUM";
            this.kolonDurum.Width = 15;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(3, 250);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(62, 26);
            this.cmdRefresh.TabIndex = 38;
            this.cmdRefresh.Text = "Yenile";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // fListSozlesme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdAlisaCevir);
            this.Controls.Add(this.cmdOnayla);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.gridSelect);
            this.Controls.Add(this.cmdRefresh);
            this.Name = "fListSozlesme";
            this.Text = "Sipariş K. Alış";
            this.Load += new System.EventHandler(this.fListSozlesme_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridTextBoxColumn kolonBelgeNo;
        private System.Windows.Forms.DataGridTextBoxColumn kolonCariKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonCariAdi;
        protected System.Windows.Forms.Button cmdAlisaCevir;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTutar;
        private System.Windows.Forms.Button cmdOnayla;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTarih;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFisNo;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.DataGrid gridSelect;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonID;
        private System.Windows.Forms.DataGridTextBoxColumn kolonDurum;
        private System.Windows.Forms.Button cmdRefresh;
    }
}
