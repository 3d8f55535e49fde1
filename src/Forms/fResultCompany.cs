/*
 * Lets the user pick one company from the list passed in. The caller reads the choice from Secilen
 * after Tamam, which closes the dialog with OK as both its DialogResult and the AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// Asks at the start which company profile to work on. It is shown before the settings and
    /// the keyboard are loaded, so it is a plain form rather than a fResultBase.
    /// </summary>
    public class fResultCompany : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listCompany;
        private System.Windows.Forms.Button cmdTamam;

        public fResultCompany(BindingList<clsCompany> companies)
        {
            InitializeComponent();
            foreach (clsCompany o in companies)
                listCompany.Items.Add(o);
            // Preselecting index 0 means Secilen is not null when the user just presses Tamam; an
            // empty list makes this setter throw.
            listCompany.SelectedIndex = 0;
        }

        public clsCompany Secilen
        {
            get { return (clsCompany)listCompany.SelectedItem; }
        }

        #region Component Designer generated code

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
            this.label1 = new System.Windows.Forms.Label();
            this.listCompany = new System.Windows.Forms.ListBox();
            this.cmdTamam = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Blue;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "Şirket Seçimi";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listCompany
            // 
            this.listCompany.Location = new System.Drawing.Point(3, 56);
            this.listCompany.Name = "listCompany";
            this.listCompany.Size = new System.Drawing.Size(234, 226);
            this.listCompany.TabIndex = 0;
            // 
            // cmdTamam
            // 
            this.cmdTamam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTamam.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdTamam.Location = new System.Drawing.Point(175, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(62, 26);
            this.cmdTamam.TabIndex = 1;
            this.cmdTamam.Text = "Tamam";
            // 
            // fResultCompany
            // 
            this.AcceptButton = this.cmdTamam;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.listCompany);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fResultCompany";
            this.Text = "Şirket";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
