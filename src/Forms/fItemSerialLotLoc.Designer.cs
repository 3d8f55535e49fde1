namespace GalneNor.Forms
{
    partial class fItemSerialLotLoc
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
            this.cmdTamam = new System.Windows.Forms.Button();
            this.cmdReConnect = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonLOCCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTRANSAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTRANSUNIT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonEXPDATE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonNAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLOGICALREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSTTRANSREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLOCREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMNAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMUNIT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLINENR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOKUTMIKTAR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOKUTBIRIM = new System.Windows.Forms.DataGridTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textStokKod = new System.Windows.Forms.TextBox();
            this.textStokAdi = new System.Windows.Forms.TextBox();
            this.textLotNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textStokYeri = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdGirisAdet = new System.Windows.Forms.Button();
            this.kolonId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTransRef = new System.Windows.Forms.DataGridTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.dtSonTarih = new System.Windows.Forms.DateTimePicker();
            this.dgRafDurumu = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn19 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn20 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.textRealAmount = new System.Windows.Forms.TextBox();
            this.dataGridTextBoxColumn18 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn17 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn16 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn15 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdUnselect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(185, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(50, 26);
            this.cmdCancel.TabIndex = 41;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdTamam
            // 
            this.cmdTamam.Location = new System.Drawing.Point(3, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(63, 26);
            this.cmdTamam.TabIndex = 42;
            this.cmdTamam.Text = "Tamam";
            this.cmdTamam.Click += new System.EventHandler(this.cmdTamam_Click);
            // 
            // cmdReConnect
            // 
            this.cmdReConnect.Location = new System.Drawing.Point(119, 291);
            this.cmdReConnect.Name = "cmdReConnect";
            this.cmdReConnect.Size = new System.Drawing.Size(62, 26);
            this.cmdReConnect.TabIndex = 43;
            this.cmdReConnect.Text = "Y.Bağlan";
            this.cmdReConnect.Click += new System.EventHandler(this.cmdReConnect_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridMalzeme.Location = new System.Drawing.Point(3, 139);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(234, 150);
            this.gridMalzeme.TabIndex = 44;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOCCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTRANSAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTRANSUNIT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonEXPDATE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonNAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOGICALREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSTTRANSREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOCREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMNAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMUNIT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLINENR);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOKUTMIKTAR);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOKUTBIRIM);
            // 
            // kolonLOCCODE
            // 
            this.kolonLOCCODE.Format = "";
            this.kolonLOCCODE.HeaderText = "S.Yeri";
            this.kolonLOCCODE.MappingName = "LOCCODE";
            this.kolonLOCCODE.Width = 35;
            // 
            // kolonTRANSAMOUNT
            // 
            this.kolonTRANSAMOUNT.Format = "";
            this.kolonTRANSAMOUNT.HeaderText = "Miktar";
            this.kolonTRANSAMOUNT.MappingName = "TRANSAMOUNT";
            // 
            // kolonTRANSUNIT
            // 
            this.kolonTRANSUNIT.Format = "";
            this.kolonTRANSUNIT.HeaderText = "Birim";
            this.kolonTRANSUNIT.MappingName = "TRANSUNIT";
            this.kolonTRANSUNIT.Width = 35;
            // 
            // kolonEXPDATE
            // 
            this.kolonEXPDATE.Format = "";
            this.kolonEXPDATE.HeaderText = "S.K.T.";
            this.kolonEXPDATE.MappingName = "EXPDATE";
            this.kolonEXPDATE.Width = 60;
            // 
            // kolonCODE
            // 
            this.kolonCODE.Format = "";
            this.kolonCODE.HeaderText = "S/L No";
            this.kolonCODE.MappingName = "CODE";
            // 
            // kolonNAME
            // 
            this.kolonNAME.Format = "";
            this.kolonNAME.HeaderText = "S/L Adı";
            this.kolonNAME.MappingName = "NAME";
            // 
            // kolonLOGICALREF
            // 
            this.kolonLOGICALREF.Format = "";
            this.kolonLOGICALREF.HeaderText = "LOGICALREF";
            this.kolonLOGICALREF.MappingName = "LOGICALREF";
            this.kolonLOGICALREF.Width = 0;
            // 
            // kolonSTTRANSREF
            // 
            this.kolonSTTRANSREF.Format = "";
            this.kolonSTTRANSREF.HeaderText = "STTRANSREF";
            this.kolonSTTRANSREF.MappingName = "STTRANSREF";
            this.kolonSTTRANSREF.Width = 0;
            // 
            // kolonLOCREF
            // 
            this.kolonLOCREF.Format = "";
            this.kolonLOCREF.HeaderText = "LOCREF";
            this.kolonLOCREF.MappingName = "LOCREF";
            this.kolonLOCREF.Width = 0;
            // 
            // kolonITEMCODE
            // 
            this.kolonITEMCODE.Format = "";
            this.kolonITEMCODE.HeaderText = "M.Kodu";
            this.kolonITEMCODE.MappingName = "ITEMCODE";
            this.kolonITEMCODE.Width = 0;
            // 
            // kolonITEMNAME
            // 
            this.kolonITEMNAME.Format = "";
            this.kolonITEMNAME.HeaderText = "M.Adı";
            this.kolonITEMNAME.MappingName = "ITEMNAME";
            this.kolonITEMNAME.Width = 0;
            // 
            // kolonITEMAMOUNT
            // 
            this.kolonITEMAMOUNT.Format = "";
            this.kolonITEMAMOUNT.HeaderText = "Malzeme Miktarı";
            this.kolonITEMAMOUNT.MappingName = "ITEMAMOUNT";
            this.kolonITEMAMOUNT.Width = 0;
            // 
            // kolonITEMUNIT
            // 
            this.kolonITEMUNIT.Format = "";
            this.kolonITEMUNIT.HeaderText = "Malzeme Birimi";
            this.kolonITEMUNIT.MappingName = "ITEMUNIT";
            this.kolonITEMUNIT.Width = 0;
            // 
            // kolonLINENR
            // 
            this.kolonLINENR.Format = "";
            this.kolonLINENR.HeaderText = "Linenr";
            this.kolonLINENR.MappingName = "LINENR";
            this.kolonLINENR.Width = 0;
            // 
            // kolonOKUTMIKTAR
            // 
            this.kolonOKUTMIKTAR.Format = "";
            this.kolonOKUTMIKTAR.HeaderText = "Okut.Miktar";
            this.kolonOKUTMIKTAR.MappingName = "OKUTMIKTAR";
            // 
            // kolonOKUTBIRIM
            // 
            this.kolonOKUTBIRIM.Format = "";
            this.kolonOKUTBIRIM.HeaderText = "Birim";
            this.kolonOKUTBIRIM.MappingName = "OKUTBIRIM";
            this.kolonOKUTBIRIM.Width = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 20);
            this.label1.Text = "M.K.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 20);
            this.label2.Text = "M.A.";
            // 
            // textStokKod
            // 
            this.textStokKod.Location = new System.Drawing.Point(42, 20);
            this.textStokKod.Name = "textStokKod";
            this.textStokKod.ReadOnly = true;
            this.textStokKod.Size = new System.Drawing.Size(195, 23);
            this.textStokKod.TabIndex = 48;
            // 
            // textStokAdi
            // 
            this.textStokAdi.Location = new System.Drawing.Point(42, 43);
            this.textStokAdi.Name = "textStokAdi";
            this.textStokAdi.ReadOnly = true;
            this.textStokAdi.Size = new System.Drawing.Size(195, 23);
            this.textStokAdi.TabIndex = 49;
            // 
            // textLotNo
            // 
            this.textLotNo.Location = new System.Drawing.Point(42, 89);
            this.textLotNo.Name = "textLotNo";
            this.textLotNo.Size = new System.Drawing.Size(195, 23);
            this.textLotNo.TabIndex = 51;
            this.textLotNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textLotNo_KeyPress);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 20);
            this.label5.Text = "Lot No";
            // 
            // textStokYeri
            // 
            this.textStokYeri.Location = new System.Drawing.Point(42, 66);
            this.textStokYeri.Name = "textStokYeri";
            this.textStokYeri.Size = new System.Drawing.Size(112, 23);
            this.textStokYeri.TabIndex = 54;
            this.textStokYeri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textStokYeri_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 20);
            this.label3.Text = "S.Yeri";
            // 
            // cmdGirisAdet
            // 
            this.cmdGirisAdet.Location = new System.Drawing.Point(159, 66);
            this.cmdGirisAdet.Name = "cmdGirisAdet";
            this.cmdGirisAdet.Size = new System.Drawing.Size(78, 22);
            this.cmdGirisAdet.TabIndex = 57;
            this.cmdGirisAdet.TabStop = false;
            this.cmdGirisAdet.Text = "Miktar: 1";
            this.cmdGirisAdet.Click += new System.EventHandler(this.cmdGirisAdet_Click);
            // 
            // kolonId
            // 
            this.kolonId.Format = "";
            this.kolonId.HeaderText = "id";
            this.kolonId.MappingName = "LOCREF";
            this.kolonId.Width = 0;
            // 
            // kolonTransRef
            // 
            this.kolonTransRef.Format = "";
            this.kolonTransRef.HeaderText = "transref";
            this.kolonTransRef.MappingName = "STTRANSREF";
            this.kolonTransRef.Width = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 20);
            this.label4.Text = "S.K.T:";
            // 
            // dtSonTarih
            // 
            this.dtSonTarih.CustomFormat = "dd.MM.yyyy";
            this.dtSonTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSonTarih.Location = new System.Drawing.Point(42, 112);
            this.dtSonTarih.Name = "dtSonTarih";
            this.dtSonTarih.Size = new System.Drawing.Size(86, 24);
            this.dtSonTarih.TabIndex = 63;
            // 
            // dgRafDurumu
            // 
            this.dgRafDurumu.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dgRafDurumu.Location = new System.Drawing.Point(3, 139);
            this.dgRafDurumu.Name = "dgRafDurumu";
            this.dgRafDurumu.RowHeadersVisible = false;
            this.dgRafDurumu.Size = new System.Drawing.Size(234, 150);
            this.dgRafDurumu.TabIndex = 70;
            this.dgRafDurumu.TableStyles.Add(this.dataGridTableStyle2);
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn19);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn20);
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "Stok Yeri Ref";
            this.dataGridTextBoxColumn1.MappingName = "LOCREF";
            this.dataGridTextBoxColumn1.Width = 75;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Stok Yeri";
            this.dataGridTextBoxColumn3.MappingName = "LOCCODE";
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Birim";
            this.dataGridTextBoxColumn4.MappingName = "TRANSUNIT";
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.HeaderText = "S.Y.Hacmi";
            this.dataGridTextBoxColumn5.MappingName = "LOCVOLUME";
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.HeaderText = "Br. Hacim";
            this.dataGridTextBoxColumn6.MappingName = "UNITVOLUME";
            // 
            // dataGridTextBoxColumn19
            // 
            this.dataGridTextBoxColumn19.Format = "";
            this.dataGridTextBoxColumn19.HeaderText = "İşlem Mik.";
            this.dataGridTextBoxColumn19.MappingName = "TRANSAMOUNT";
            // 
            // dataGridTextBoxColumn20
            // 
            this.dataGridTextBoxColumn20.Format = "";
            this.dataGridTextBoxColumn20.HeaderText = "Yük. Miktar";
            this.dataGridTextBoxColumn20.MappingName = "LOADAMOUNT";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Stok Yeri";
            this.dataGridTextBoxColumn2.MappingName = "LOCCODE";
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.HeaderText = "Yük.Miktar";
            this.dataGridTextBoxColumn7.MappingName = "LOADAMOUNT";
            // 
            // textRealAmount
            // 
            this.textRealAmount.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.textRealAmount.Location = new System.Drawing.Point(130, 112);
            this.textRealAmount.Name = "textRealAmount";
            this.textRealAmount.ReadOnly = true;
            this.textRealAmount.Size = new System.Drawing.Size(107, 23);
            this.textRealAmount.TabIndex = 77;
            // 
            // dataGridTextBoxColumn18
            // 
            this.dataGridTextBoxColumn18.Format = "";
            this.dataGridTextBoxColumn18.HeaderText = "M.Adı";
            this.dataGridTextBoxColumn18.MappingName = "ITEMNAME";
            this.dataGridTextBoxColumn18.Width = 0;
            // 
            // dataGridTextBoxColumn17
            // 
            this.dataGridTextBoxColumn17.Format = "";
            this.dataGridTextBoxColumn17.HeaderText = "M.Kodu";
            this.dataGridTextBoxColumn17.MappingName = "ITEMCODE";
            this.dataGridTextBoxColumn17.Width = 0;
            // 
            // dataGridTextBoxColumn16
            // 
            this.dataGridTextBoxColumn16.Format = "";
            this.dataGridTextBoxColumn16.HeaderText = "LOCREF";
            this.dataGridTextBoxColumn16.MappingName = "LOCREF";
            this.dataGridTextBoxColumn16.Width = 0;
            // 
            // dataGridTextBoxColumn15
            // 
            this.dataGridTextBoxColumn15.Format = "";
            this.dataGridTextBoxColumn15.HeaderText = "STTRANSREF";
            this.dataGridTextBoxColumn15.MappingName = "STTRANSREF";
            this.dataGridTextBoxColumn15.Width = 0;
            // 
            // dataGridTextBoxColumn14
            // 
            this.dataGridTextBoxColumn14.Format = "";
            this.dataGridTextBoxColumn14.HeaderText = "LOGICALREF";
            this.dataGridTextBoxColumn14.MappingName = "LOGICALREF";
            this.dataGridTextBoxColumn14.Width = 0;
            // 
            // dataGridTextBoxColumn13
            // 
            this.dataGridTextBoxColumn13.Format = "";
            this.dataGridTextBoxColumn13.HeaderText = "S/L Adı";
            this.dataGridTextBoxColumn13.MappingName = "NAME";
            // 
            // dataGridTextBoxColumn12
            // 
            this.dataGridTextBoxColumn12.Format = "";
            this.dataGridTextBoxColumn12.HeaderText = "S/L No";
            this.dataGridTextBoxColumn12.MappingName = "CODE";
            // 
            // dataGridTextBoxColumn11
            // 
            this.dataGridTextBoxColumn11.Format = "";
            this.dataGridTextBoxColumn11.HeaderText = "S.K.T.";
            this.dataGridTextBoxColumn11.MappingName = "EXPDATE";
            this.dataGridTextBoxColumn11.Width = 60;
            // 
            // dataGridTextBoxColumn10
            // 
            this.dataGridTextBoxColumn10.Format = "";
            this.dataGridTextBoxColumn10.HeaderText = "Birim";
            this.dataGridTextBoxColumn10.MappingName = "TRANSUNIT";
            this.dataGridTextBoxColumn10.Width = 35;
            // 
            // dataGridTextBoxColumn9
            // 
            this.dataGridTextBoxColumn9.Format = "";
            this.dataGridTextBoxColumn9.HeaderText = "Miktar";
            this.dataGridTextBoxColumn9.MappingName = "TRANSAMOUNT";
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.HeaderText = "S.Yeri";
            this.dataGridTextBoxColumn8.MappingName = "LOCCODE";
            this.dataGridTextBoxColumn8.Width = 35;
            // 
            // cmdUnselect
            // 
            this.cmdUnselect.Location = new System.Drawing.Point(69, 291);
            this.cmdUnselect.Name = "cmdUnselect";
            this.cmdUnselect.Size = new System.Drawing.Size(44, 26);
            this.cmdUnselect.TabIndex = 83;
            this.cmdUnselect.Text = "Bırak";
            this.cmdUnselect.Click += new System.EventHandler(this.cmdUnselect_Click);
            // 
            // fItemSerialLotLoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdUnselect);
            this.Controls.Add(this.textRealAmount);
            this.Controls.Add(this.dtSonTarih);
            this.Controls.Add(this.cmdGirisAdet);
            this.Controls.Add(this.textStokYeri);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textLotNo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textStokAdi);
            this.Controls.Add(this.textStokKod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridMalzeme);
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.cmdReConnect);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgRafDurumu);
            this.Name = "fItemSerialLotLoc";
            this.Text = "Stok Yeri / Seri / Lot";
            this.Closed += new System.EventHandler(this.FormStokYeriSeriLot_Closed);
            this.Load += new System.EventHandler(this.FormStokYeriSeriLot_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdTamam;
        private System.Windows.Forms.Button cmdReConnect;
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textStokKod;
        private System.Windows.Forms.TextBox textStokAdi;
        private System.Windows.Forms.TextBox textLotNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textStokYeri;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdGirisAdet;
        private System.Windows.Forms.DataGridTextBoxColumn kolonId;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTransRef;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtSonTarih;
        private System.Windows.Forms.DataGrid dgRafDurumu;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOCCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTRANSAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTRANSUNIT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonEXPDATE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonNAME;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOGICALREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSTTRANSREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOCREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMNAME;
        private System.Windows.Forms.TextBox textRealAmount;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn19;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn20;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMUNIT;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn18;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn17;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn16;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn15;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn14;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLINENR;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOKUTMIKTAR;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOKUTBIRIM;
        private System.Windows.Forms.Button cmdUnselect;
    }
}
