namespace GalneNor.Forms
{
    partial class fResultSelect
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
            this.gridSelect = new System.Windows.Forms.DataGrid();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSec = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdBul = new System.Windows.Forms.Button();
            this.cmdKod = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // gridSelect
            // 
            this.gridSelect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gridSelect.Location = new System.Drawing.Point(0, 46);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new System.Drawing.Size(240, 231);
            this.gridSelect.TabIndex = 0;
            this.gridSelect.CurrentCellChanged += new System.EventHandler(this.gridSelect_CurrentCellChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSec
            // 
            this.cmdSec.Location = new System.Drawing.Point(87, 291);
            this.cmdSec.Name = "cmdSec";
            this.cmdSec.Size = new System.Drawing.Size(73, 26);
            this.cmdSec.TabIndex = 5;
            this.cmdSec.Text = "Seç";
            this.cmdSec.Click += new System.EventHandler(this.cmdSec_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(72, 22);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(193, 21);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 2;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // cmdKod
            // 
            this.cmdKod.Location = new System.Drawing.Point(0, 23);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new System.Drawing.Size(70, 20);
            this.cmdKod.TabIndex = 1;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            this.cmdKod.Click += new System.EventHandler(this.cmdKod_Click);
            // 
            // fResultSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdSec);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fResultSelect";
            this.Text = "... Seçimi";
            this.Closed += new System.EventHandler(this.fResultSelect_Closed);
            this.Load += new System.EventHandler(this.fResultSelect_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGrid gridSelect;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSec;
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdBul;
        private System.Windows.Forms.Button cmdKod;
    }
}
