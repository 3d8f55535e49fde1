/*
 * Dialog that shows the shared systemOnline setting as an Online/Offline radio pair and writes the
 * chosen value back to it when closed. The setting is read on load and stored on close, so callers
 * get the choice from clsGeneral.Ayarlar rather than from the dialog result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalneNor.General;

namespace GalneNor.Forms
{
    public class fResultAccessType : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbOffline;
        private System.Windows.Forms.RadioButton rbOnline;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbOutNetwork;
        private System.Windows.Forms.RadioButton rbInNetwork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public fResultAccessType()
        {
            InitializeComponent();
        }

        private void fResultAccessType_Load(object sender, EventArgs e)
        {
            // Both buttons sit in panel2, so setting each one explicitly leaves exactly one
            // checked, whatever the designer default was.
            rbOnline.Checked = clsGeneral.Ayarlar.systemOnline;
            rbOffline.Checked = !clsGeneral.Ayarlar.systemOnline;
            clsGeneral.Ayarlar.systemOnline = rbOnline.Checked;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            clsGeneral.Ayarlar.systemOnline = rbOnline.Checked;
            // Setting DialogResult closes a modal form; it is always Cancel, so the chosen mode
            // reaches callers only through the setting written just above.
            this.DialogResult = DialogResult.Cancel;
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbOffline = new System.Windows.Forms.RadioButton();
            this.rbOnline = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbOutNetwork = new System.Windows.Forms.RadioButton();
            this.rbInNetwork = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(175, 291);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(62, 26);
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Text = "Kapat";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbOffline);
            this.panel2.Controls.Add(this.rbOnline);
            this.panel2.Location = new System.Drawing.Point(19, 134);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(203, 42);
            // 
            // rbOffline
            // 
            this.rbOffline.Checked = true;
            this.rbOffline.Location = new System.Drawing.Point(99, 11);
            this.rbOffline.Name = "rbOffline";
            this.rbOffline.Size = new System.Drawing.Size(81, 20);
            this.rbOffline.TabIndex = 2;
            this.rbOffline.Text = "Offline";
            // 
            // rbOnline
            // 
            this.rbOnline.Location = new System.Drawing.Point(12, 11);
            this.rbOnline.Name = "rbOnline";
            this.rbOnline.Size = new System.Drawing.Size(81, 20);
            this.rbOnline.TabIndex = 1;
            this.rbOnline.TabStop = false;
            this.rbOnline.Text = "Online";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOutNetwork);
            this.panel1.Controls.Add(this.rbInNetwork);
            this.panel1.Location = new System.Drawing.Point(19, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(203, 42);
            // 
            // rbOutNetwork
            // 
            this.rbOutNetwork.Checked = true;
            this.rbOutNetwork.Location = new System.Drawing.Point(99, 11);
            this.rbOutNetwork.Name = "rbOutNetwork";
            this.rbOutNetwork.Size = new System.Drawing.Size(81, 20);
            this.rbOutNetwork.TabIndex = 1;
            this.rbOutNetwork.Text = "Dış Ağ";
            // 
            // rbInNetwork
            // 
            this.rbInNetwork.Location = new System.Drawing.Point(12, 11);
            this.rbInNetwork.Name = "rbInNetwork";
            this.rbInNetwork.Size = new System.Drawing.Size(81, 20);
            this.rbInNetwork.TabIndex = 0;
            this.rbInNetwork.TabStop = false;
            this.rbInNetwork.Text = "İç Ağ";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Blue;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "Bağlantı Şekli";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Blue;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 20);
            this.label2.Text = "Veri Erişimi";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fResultAccessType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fResultAccessType";
            this.Text = "FormConnectionType";
            this.Load += new System.EventHandler(this.fResultAccessType_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
