namespace GalneNor.Forms
{
    partial class FormSayimSonucu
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
            this.gridSayimSonucu = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTracktype = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLoctracking = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonCode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSeriLot = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLoc = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFiyat = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOnhand = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSayim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFazla = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonEksik = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonExpdate = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonStlineref = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSltransref = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdEmailGonder = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdSayimFazlaGonder = new System.Windows.Forms.Button();
            this.cmdSayimEksikGonder = new System.Windows.Forms.Button();
            this.kolonSlcardcode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLoccardcode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // gridSayimSonucu
            // 
            this.gridSayimSonucu.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridSayimSonucu.Location = new System.Drawing.Point(0, 20);
            this.gridSayimSonucu.Name = "gridSayimSonucu";
            this.gridSayimSonucu.RowHeadersVisible = false;
            this.gridSayimSonucu.Size = new System.Drawing.Size(240, 224);
            this.gridSayimSonucu.TabIndex = 6;
            this.gridSayimSonucu.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSayimSonucu.CurrentCellChanged += new System.EventHandler(this.gridSayimSonucu_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonType);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTracktype);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoctracking);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCode);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonName);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSeriLot);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoc);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOnhand);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSayim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFazla);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonEksik);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonExpdate);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonStlineref);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSltransref);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSlcardcode);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLoccardcode);
            // 
            // kolonID
            // 
            this.kolonID.Format = "";
            this.kolonID.MappingName = "LOGICALREF";
            this.kolonID.Width = 0;
            // 
            // kolonType
            // 
            this.kolonType.Format = "";
            this.kolonType.MappingName = "CARDTYPE";
            this.kolonType.Width = 0;
            // 
            // kolonTracktype
            // 
            this.kolonTracktype.Format = "";
            this.kolonTracktype.HeaderText = "Izleme";
            this.kolonTracktype.MappingName = "TRACKTYPE";
            this.kolonTracktype.Width = 0;
            // 
            // kolonLoctracking
            // 
            this.kolonLoctracking.Format = "";
            this.kolonLoctracking.HeaderText = "Stok Yeri";
            this.kolonLoctracking.MappingName = "LOCTRACKING";
            this.kolonLoctracking.Width = 0;
            // 
            // kolonCode
            // 
            this.kolonCode.Format = "";
            this.kolonCode.HeaderText = "Stok Kod";
            this.kolonCode.MappingName = "CODE";
            // 
            // kolonName
            // 
            this.kolonName.Format = "";
            this.kolonName.HeaderText = "Stok Adı";
            this.kolonName.MappingName = "NAME";
            // 
            // kolonVID
            // 
            this.kolonVID.Format = "";
            this.kolonVID.MappingName = "VREF";
            this.kolonVID.Width = 0;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "VCODE";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "VNAME";
            // 
            // kolonSeriLot
            // 
            this.kolonSeriLot.Format = "";
            this.kolonSeriLot.HeaderText = "Seri Lot";
            this.kolonSeriLot.MappingName = "SLCODE";
            // 
            // kolonLoc
            // 
            this.kolonLoc.Format = "";
            this.kolonLoc.HeaderText = "S.Yeri";
            this.kolonLoc.MappingName = "LOCCODE";
            // 
            // kolonFiyat
            // 
            this.kolonFiyat.Format = "n2";
            this.kolonFiyat.HeaderText = "Fiyat";
            this.kolonFiyat.MappingName = "FIYAT";
            // 
            // kolonOnhand
            // 
            this.kolonOnhand.Format = "";
            this.kolonOnhand.HeaderText = "Mevcut";
            this.kolonOnhand.MappingName = "ONHAND";
            // 
            // kolonSayim
            // 
            this.kolonSayim.Format = "";
            this.kolonSayim.HeaderText = "Sayım";
            this.kolonSayim.MappingName = "SAYIM";
            // 
            // kolonFazla
            // 
            this.kolonFazla.Format = "";
            this.kolonFazla.HeaderText = "Fazla";
            this.kolonFazla.MappingName = "FAZLA";
            // 
            // kolonEksik
            // 
            this.kolonEksik.Format = "";
            this.kolonEksik.HeaderText = "Eksik";
            this.kolonEksik.MappingName = "EKSIK";
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "BIRIM";
            // 
            // kolonExpdate
            // 
            this.kolonExpdate.Format = "";
            this.kolonExpdate.HeaderText = "SK Tarih";
            this.kolonExpdate.MappingName = "EXPDATE";
            this.kolonExpdate.Width = 0;
            // 
            // kolonStlineref
            // 
            this.kolonStlineref.Format = "";
            this.kolonStlineref.HeaderText = "STLINEREF";
            this.kolonStlineref.MappingName = "STLINEREF";
            this.kolonStlineref.Width = 0;
            // 
            // kolonSltransref
            // 
            this.kolonSltransref.Format = "";
            this.kolonSltransref.HeaderText = "Sttransref";
            this.kolonSltransref.MappingName = "SLTRANSREF";
            this.kolonSltransref.Width = 0;
            // 
            // cmdEmailGonder
            // 
            this.cmdEmailGonder.Location = new System.Drawing.Point(3, 291);
            this.cmdEmailGonder.Name = "cmdEmailGonder";
            this.cmdEmailGonder.Size = new System.Drawing.Size(99, 26);
            this.cmdEmailGonder.TabIndex = 40;
            this.cmdEmailGonder.Text = "E-Mail Gönder";
            this.cmdEmailGonder.Click += new System.EventHandler(this.cmdEmailGonder_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(187, 291);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(50, 26);
            this.cmdClose.TabIndex = 41;
            this.cmdClose.Text = "Kapat";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdSayimFazlaGonder
            // 
            this.cmdSayimFazlaGonder.Location = new System.Drawing.Point(3, 259);
            this.cmdSayimFazlaGonder.Name = "cmdSayimFazlaGonder";
            this.cmdSayimFazlaGonder.Size = new System.Drawing.Size(110, 26);
            this.cmdSayimFazlaGonder.TabIndex = 42;
            this.cmdSayimFazlaGonder.Text = "Sayım Fazla Fişi";
            this.cmdSayimFazlaGonder.Click += new System.EventHandler(this.cmdSayimFazlaGonder_Click);
            // 
            // cmdSayimEksikGonder
            // 
            this.cmdSayimEksikGonder.Location = new System.Drawing.Point(127, 259);
            this.cmdSayimEksikGonder.Name = "cmdSayimEksikGonder";
            this.cmdSayimEksikGonder.Size = new System.Drawing.Size(110, 26);
            this.cmdSayimEksikGonder.TabIndex = 46;
            this.cmdSayimEksikGonder.Text = "Sayım Eksik Fişi";
            this.cmdSayimEksikGonder.Click += new System.EventHandler(this.cmdSayimEksikGonder_Click);
            // 
            // kolonSlcardcode
            // 
            this.kolonSlcardcode.Format = "";
            this.kolonSlcardcode.HeaderText = "SLCARDCODE";
            this.kolonSlcardcode.MappingName = "SLCARDCODE";
            this.kolonSlcardcode.Width = 0;
            // 
            // kolonLoccardcode
            // 
            this.kolonLoccardcode.Format = "";
            this.kolonLoccardcode.HeaderText = "LOCCARDCODE";
            this.kolonLoccardcode.MappingName = "LOCCARDCODE";
            this.kolonLoccardcode.Width = 0;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "SLCARDCODE";
            this.dataGridTextBoxColumn1.MappingName = "SLCARDCODE";
            this.dataGridTextBoxColumn1.Width = 0;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "LOCCARDCODE";
            this.dataGridTextBoxColumn2.MappingName = "LOCCARDCODE";
            this.dataGridTextBoxColumn2.Width = 0;
            // 
            // FormSayimSonucu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdSayimEksikGonder);
            this.Controls.Add(this.cmdSayimFazlaGonder);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdEmailGonder);
            this.Controls.Add(this.gridSayimSonucu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSayimSonucu";
            this.Text = "Sayım Sonucu";
            this.Load += new System.EventHandler(this.FormSayimSonucu_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGrid gridSayimSonucu;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Button cmdEmailGonder;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdSayimFazlaGonder;
        private System.Windows.Forms.DataGridTextBoxColumn kolonID;
        private System.Windows.Forms.DataGridTextBoxColumn kolonType;
        private System.Windows.Forms.DataGridTextBoxColumn kolonCode;
        private System.Windows.Forms.DataGridTextBoxColumn kolonName;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOnhand;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSayim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFazla;
        private System.Windows.Forms.DataGridTextBoxColumn kolonEksik;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFiyat;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.Button cmdSayimEksikGonder;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVID;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSeriLot;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLoc;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTracktype;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLoctracking;
        private System.Windows.Forms.DataGridTextBoxColumn kolonExpdate;
        private System.Windows.Forms.DataGridTextBoxColumn kolonStlineref;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSltransref;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSlcardcode;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLoccardcode;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
    }
}
