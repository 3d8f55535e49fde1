namespace GalneNor.Forms
{
    partial class fListDemand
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
            this.cmdSevk = new System.Windows.Forms.Button();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonFisNo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBelgeNo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonDepo = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // cmdSevk
            // 
            this.cmdSevk.Location = new System.Drawing.Point(3, 291);
            this.cmdSevk.Name = "cmdSevk";
            this.cmdSevk.Size = new System.Drawing.Size(80, 26);
            this.cmdSevk.TabIndex = 1;
            this.cmdSevk.Text = "Sevk Et";
            this.cmdSevk.Click += new System.EventHandler(this.cmdSevk_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(89, 291);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(62, 26);
            this.cmdRefresh.TabIndex = 2;
            this.cmdRefresh.Text = "Yenile";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridSelect.Location = new System.Drawing.Point(0, 24);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 261);
            this.gridSelect.TabIndex = 0;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonID);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFisNo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBelgeNo);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonDepo);
            // 
            // kolonID
            // 
            this.kolonID.Format = "";
            this.kolonID.HeaderText = "id";
            this.kolonID.MappingName = "LOGICALREF";
            this.kolonID.Width = 0;
            // 
            // kolonFisNo
            // 
            this.kolonFisNo.Format = "";
            this.kolonFisNo.HeaderText = "Fiş No";
            this.kolonFisNo.MappingName = "FICHENO";
            this.kolonFisNo.Width = 80;
            // 
            // kolonBelgeNo
            // 
            this.kolonBelgeNo.Format = "";
            this.kolonBelgeNo.HeaderText = "Belge No";
            this.kolonBelgeNo.MappingName = "DOCODE";
            this.kolonBelgeNo.NullText = "";
            this.kolonBelgeNo.Width = 70;
            // 
            // kolonDepo
            // 
            this.kolonDepo.Format = "";
            this.kolonDepo.HeaderText = "Ambar";
            this.kolonDepo.MappingName = "depoAdi";
            this.kolonDepo.NullText = "";
            this.kolonDepo.Width = 100;
            // 
            // fListDemand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdSevk);
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.Name = "fListDemand";
            this.Text = "Talepli Ambar Transferi";
            this.Load += new System.EventHandler(this.fListDemand_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fListDemand_Closing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdSevk;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DataGrid gridSelect;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonID;
        private System.Windows.Forms.DataGridTextBoxColumn kolonFisNo;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBelgeNo;
        private System.Windows.Forms.DataGridTextBoxColumn kolonDepo;
    }
}
