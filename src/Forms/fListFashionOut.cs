using System;
using System.Windows.Forms;

namespace GalneNor.Forms
{
    /// <summary>
    /// Subcontract out (fason çıkış). No menu entry reaches it and nothing in the program says
    /// what it lists, so it is only the screen FormMain's switch opens.
    /// </summary>
    public class fListFashionOut : fResultBase
    {
        public fListFashionOut()
        {
            InitializeComponent();
            this.Text = "Fason Çıkış";
        }

        private void cmdKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Button cmdKapat;

        private void InitializeComponent()
        {
            this.cmdKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdKapat
            // 
            this.cmdKapat.Location = new System.Drawing.Point(177, 291);
            this.cmdKapat.Name = "cmdKapat";
            this.cmdKapat.Size = new System.Drawing.Size(60, 26);
            this.cmdKapat.TabIndex = 0;
            this.cmdKapat.Text = "Kapat";
            this.cmdKapat.Click += new System.EventHandler(this.cmdKapat_Click);
            // 
            // fListFashionOut
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdKapat);
            this.Name = "fListFashionOut";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
