/*
 * Shows a step message and an optional progress bar for work that runs on the UI thread. The
 * caller calls MesajGoster at each step and ProcGoster for the rows within that step.
 */
using System;
using System.Windows.Forms;

namespace GalneNor.Forms
{
    /// <summary>
    /// The progress window shown (non-modal) while the card update and the sends run: a message
    /// for each step and, when asked for, a progress bar for the step's rows.
    /// </summary>
    public class fResultMessage : fResultBase
    {
        private int adimSayisi = 1;
        private int adim = 0;
        private string baslik;

        public fResultMessage(string baslik, bool ilerleme, int adimSayisi)
        {
            InitializeComponent();
            this.baslik = baslik;
            this.adimSayisi = adimSayisi;
            this.Text = baslik;
            this.progressBar.Visible = ilerleme;
            this.Keyboard = false;
        }

        public void MesajGoster(string mesaj)
        {
            this.labelMesaj.Text = mesaj;
            // With one step no counter is shown. Otherwise the count is capped, so a fourth call
            // with adimSayisi 3 still shows "title 3/3".
            if (adimSayisi > 1)
            {
                adim++;
                this.Text = baslik + " " + Math.Min(adim, adimSayisi) + "/" + adimSayisi;
            }
            this.progressBar.Value = 0;
            // DoEvents lets the window repaint while the caller keeps the UI thread busy.
            Application.DoEvents();
        }

        public void ProcGoster(bool goster, int deger)
        {
            this.progressBar.Visible = goster;
            // The value is clamped to the bar's 0–100 range, so 130 shows a full bar and -5 an
            // empty one instead of throwing.
            this.progressBar.Value = Math.Max(0, Math.Min(100, deger));
            Application.DoEvents();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelMesaj;
        private System.Windows.Forms.ProgressBar progressBar;

        private void InitializeComponent()
        {
            this.labelMesaj = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelMesaj
            // 
            this.labelMesaj.Location = new System.Drawing.Point(10, 100);
            this.labelMesaj.Name = "labelMesaj";
            this.labelMesaj.Size = new System.Drawing.Size(220, 80);
            this.labelMesaj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 190);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(220, 20);
            this.progressBar.Maximum = 100;
            // 
            // fResultMessage
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelMesaj);
            this.Name = "fResultMessage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
