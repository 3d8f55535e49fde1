/*
 * Shows the licence details from clsGeneral.Register and sends an activation code for this device.
 * Goster fills the info label and the code box from the stored licence. It runs on load and again
 * after a successful activation. cmdAktive_Click puts the encrypted, hex-encoded device id and
 * trimmed code into the query of the licence address. It checks the answer before anything is
 * stored.
 */
using System;
using System.Windows.Forms;
using CYTATOR.Utilities;
using GalneNor.General;
using GalneNor.Utils;

namespace GalneNor.Forms
{
    /// <summary>
    /// About and registration: the device id, the version and the stored licence. An activation
    /// code is sent to the licence address as the licence timer sends it; only an accepted
    /// answer is copied into clsGeneral.Register and saved.
    /// </summary>
    public class fResultRegister : fResultBase
    {
        public fResultRegister()
        {
            InitializeComponent();
            this.Text = "Program Hakkında";
        }

        private void fResultRegister_Load(object sender, EventArgs e)
        {
            Goster();
            Cursor.Current = Cursors.Default;
        }

        private void Goster()
        {
            clsRegister reg = clsGeneral.Register;
            // The device id is read again on each call; the other lines come from the stored
            // licence, and each \n starts a new label line.
            labelBilgi.Text = "Cihaz No: " + clsMachineID.GetDeviceID() +
                "\nVersiyon: " + clsGeneral.ProgVersion +
                "\nLisans Sahibi: " + reg.lisansSahibi +
                "\nBayi: " + reg.bayi +
                "\nLisans Tipi: " + reg.lisansTipi.ToString() +
                "\nLisans Tarihi: " + reg.lisansTarihi.ToShortDateString() +
                "\nSüre (gün): " + reg.sureGun.ToString();
            textKod.Text = reg.activationCode;
        }

        private void cmdAktive_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string deviceID = clsMachineID.GetDeviceID();
            // Each value is encrypted and then turned into hex text, so the query carries only hex
            // digits. This form always sends kontrol as false.
            string adres = clsGeneral.lisansURL +
                           "deviceID=" + CryptorEngine.ConvertStringToHex(CryptorEngine.Encrypt(deviceID, true)) +
                           "&data=" + CryptorEngine.ConvertStringToHex(CryptorEngine.Encrypt(textKod.Text.Trim(), true)) +
                           "&kontrol=" + "false";
            clsRegister.resultData rData = new clsRegister().GetLicense(adres);
            Cursor.Current = Cursors.Default;
            // A null result is treated as an unreachable server and leaves the stored licence
            // unchanged.
            if (rData == null)
            {
                MessageBox.Show("Lisans sunucusuna ulaşılamadı.", "Dikkat");
                return;
            }
            // The answer counts only when it is approved and was issued for this device's id.
            // Otherwise the server's message is shown and nothing is saved.
            if (!rData.onay || rData.deviceID != deviceID)
            {
                MessageBox.Show("Lisans onaylanmadı. " + rData.mesaj, "Dikkat");
                return;
            }
            // The fields are copied onto the shared register object itself, so later reads of
            // clsGeneral.Register see the new licence. Note that kontrolSureGun is stored as
            // sureGun.
            clsRegister reg = clsGeneral.Register;
            reg.deviceID = rData.deviceID;
            reg.activationCode = rData.activationCode;
            reg.lisansSahibi = rData.lisansSahibi;
            reg.bayi = rData.yetkiliBayi;
            reg.lisansTipi = rData.lisansTipi;
            reg.lisansTarihi = rData.lisansTarihi;
            reg.sureGun = rData.kontrolSureGun;
            reg.Save();
            // Refreshing after Save shows the values just stored.
            Goster();
            MessageBox.Show("Lisans kaydedildi. " + rData.mesaj, "Onay");
        }

        private void cmdKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelBilgi;
        private System.Windows.Forms.Label labelKod;
        private System.Windows.Forms.TextBox textKod;
        private System.Windows.Forms.Button cmdAktive;
        private System.Windows.Forms.Button cmdKapat;

        private void InitializeComponent()
        {
            this.labelBilgi = new System.Windows.Forms.Label();
            this.labelKod = new System.Windows.Forms.Label();
            this.textKod = new System.Windows.Forms.TextBox();
            this.cmdAktive = new System.Windows.Forms.Button();
            this.cmdKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelBilgi
            // 
            this.labelBilgi.Location = new System.Drawing.Point(3, 25);
            this.labelBilgi.Name = "labelBilgi";
            this.labelBilgi.Size = new System.Drawing.Size(234, 160);
            // 
            // labelKod
            // 
            this.labelKod.Location = new System.Drawing.Point(3, 200);
            this.labelKod.Name = "labelKod";
            this.labelKod.Size = new System.Drawing.Size(100, 20);
            this.labelKod.Text = "Aktivasyon Kodu";
            // 
            // textKod
            // 
            this.textKod.Location = new System.Drawing.Point(3, 222);
            this.textKod.Name = "textKod";
            this.textKod.Size = new System.Drawing.Size(234, 21);
            this.textKod.TabIndex = 0;
            // 
            // cmdAktive
            // 
            this.cmdAktive.Location = new System.Drawing.Point(111, 291);
            this.cmdAktive.Name = "cmdAktive";
            this.cmdAktive.Size = new System.Drawing.Size(60, 26);
            this.cmdAktive.TabIndex = 1;
            this.cmdAktive.Text = "Aktive Et";
            this.cmdAktive.Click += new System.EventHandler(this.cmdAktive_Click);
            // 
            // cmdKapat
            // 
            this.cmdKapat.Location = new System.Drawing.Point(177, 291);
            this.cmdKapat.Name = "cmdKapat";
            this.cmdKapat.Size = new System.Drawing.Size(60, 26);
            this.cmdKapat.TabIndex = 2;
            this.cmdKapat.Text = "Kapat";
            this.cmdKapat.Click += new System.EventHandler(this.cmdKapat_Click);
            // 
            // fResultRegister
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.labelBilgi);
            this.Controls.Add(this.labelKod);
            this.Controls.Add(this.textKod);
            this.Controls.Add(this.cmdAktive);
            this.Controls.Add(this.cmdKapat);
            this.Name = "fResultRegister";
            this.Load += new System.EventHandler(this.fResultRegister_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
