using System.Drawing;
namespace GalneNor.Forms
{
    partial class fListLoadVehicle
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textTermCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Button cmdAracYukle;
        private System.Windows.Forms.Button cmdKod;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DataGrid gridSelect;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonId;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTarih;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAracKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSipNo;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSevkAdrKodu;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSevkAdrAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAmbarFisId;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textTermCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.cmdAracYukle = new System.Windows.Forms.Button();
            this.cmdKod = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAracKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSipNo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSevkAdrKodu = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSevkAdrAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTarih = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAmbarFisId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            
            //
            // textTermCode
            // 
            this.textTermCode.Location = new System.Drawing.Point(89, 50);
            this.textTermCode.Name = "textTermCode";
            this.textTermCode.ReadOnly = true;
            this.textTermCode.Size = new System.Drawing.Size(143, 23);
            this.textTermCode.TabIndex = 65;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 20);
            this.label2.Text = "Terminal Kod";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(89, 291);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(62, 26);
            this.cmdRefresh.TabIndex = 64;
            this.cmdRefresh.Text = "Yenile";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdAracYukle
            // 
            this.cmdAracYukle.Location = new System.Drawing.Point(3, 291);
            this.cmdAracYukle.Name = "cmdAracYukle";
            this.cmdAracYukle.Size = new System.Drawing.Size(80, 26);
            this.cmdAracYukle.TabIndex = 63;
            this.cmdAracYukle.Text = "Araç Yükle";
            this.cmdAracYukle.Click += new System.EventHandler(this.cmdAracYukle_Click);
            // 
            // cmdKod
            // 
            this.cmdKod.Location = new System.Drawing.Point(0, 23);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new System.Drawing.Size(70, 20);
            this.cmdKod.TabIndex = 60;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            this.cmdKod.Click += new System.EventHandler(this.cmdKod_Click);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(193, 21);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 61;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(72, 22);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 58;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 62;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridSelect.Location = new System.Drawing.Point(0, 79);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 204);
            this.gridSelect.TabIndex = 59;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonId);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAmbarFisId);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAracKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSipNo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSevkAdrKodu);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSevkAdrAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTarih);
            // 
            // kolonId
            // 
            this.kolonId.Format = "";
            this.kolonId.HeaderText = "id";
            this.kolonId.MappingName = "id";
            this.kolonId.Width = 0;
            // 
            // kolonAracKod
            // 
            this.kolonAracKod.Format = "";
            this.kolonAracKod.HeaderText = "Araç Kod";
            this.kolonAracKod.MappingName = "aracKod";
            this.kolonAracKod.Width = 80;
            // 
            // kolonSipNo
            // 
            this.kolonSipNo.Format = "";
            this.kolonSipNo.HeaderText = "Sipariş No";
            this.kolonSipNo.MappingName = "FICHENO";
            this.kolonSipNo.Width = 100;
            // 
            // kolonSevkAdrKodu
            // 
            this.kolonSevkAdrKodu.Format = "";
            this.kolonSevkAdrKodu.HeaderText = "Sevk Adr. Kodu";
            this.kolonSevkAdrKodu.MappingName = "SHIPADRCODE";
            this.kolonSevkAdrKodu.Width = 80;
            // 
            // kolonSevkAdrAdi
            // 
            this.kolonSevkAdrAdi.Format = "";
            this.kolonSevkAdrAdi.HeaderText = "Sevk Adr. Adı";
            this.kolonSevkAdrAdi.MappingName = "SHIPADRNAME";
            this.kolonSevkAdrAdi.Width = 100;
            // 
            // kolonTarih
            // 
            this.kolonTarih.Format = "";
            this.kolonTarih.HeaderText = "Tarih";
            this.kolonTarih.MappingName = "tarih";
            // 
            // kolonAmbarFisId
            // 
            this.kolonAmbarFisId.Format = "";
            this.kolonAmbarFisId.HeaderText = "Ambar Fiş Id";
            this.kolonAmbarFisId.MappingName = "ambarfisId";
            this.kolonAmbarFisId.Width = 0;
            // 
            // fListLoadVehicle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.textTermCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.cmdAracYukle);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.Name = "fListLoadVehicle";
            this.Text = "Araç Yükleme";
            this.Load += new System.EventHandler(this.fListLoadVehicle_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fListLoadVehicle_Closing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
