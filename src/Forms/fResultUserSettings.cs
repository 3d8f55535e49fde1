/*
 * Lets an admin edit the program's users on copies and pick the active user, changing nothing
 * shared until Kaydet. Load clones each user in clsGeneral.kullanicilar into the form's own
 * BindingList and keeps the clone of the current active user in aktifKullanici. It binds the combo
 * and every field to that one list, so they share a single current position. Yeni, Sil and Aktif
 * act only on the copies. Kaydet checks every name, then hands the copy list and the chosen active
 * user to clsGeneral and saves the settings; Vazgeç closes without touching clsGeneral.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Forms
{
    /// <summary>
    /// Edits the users and their permissions and chooses the active user. The edits go to copies
    /// of the users, so Vazgeç discards them; Kaydet makes them the program's users and saves
    /// them with the settings.
    /// </summary>
    public class fResultUserSettings : fResultBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox cbKullanici;
        private Label label2;
        private TextBox textAdi;
        private Label label3;
        private TextBox textSifre;
        private Label label4;
        private TextBox textAciklama;
        private Label label5;
        private TextBox textEmail;
        private CheckBox cbAdmin;
        private CheckBox cbMiktarGirisEngeli;
        private CheckBox cbMenuGoremez;
        private CheckBox cbSiparisOnaylama;
        private CheckBox cbSiparisGenelFiyatGoremez;
        private CheckBox cbSayimBelgeAktar;
        private Label labelAktif;
        private Button cmdNew;
        private Button cmdDelete;
        private Button cmdAktif;
        private Button cmdSave;
        private Button cmdCancel;

        /// <summary>
        /// The form's working copies. The combo and all the fields bind to this list, and Kaydet
        /// assigns this same list object to clsGeneral.kullanicilar.
        /// </summary>
        private BindingList<clsAyarlar.clsKullanici> kullanicilar = new BindingList<clsAyarlar.clsKullanici>();
        /// <summary>
        /// Load and cmdAktif only set this to an element of kullanicilar, and Sil refuses to remove
        /// it, so it stays in the list that Kaydet hands over.
        /// </summary>
        private clsAyarlar.clsKullanici aktifKullanici;

        public fResultUserSettings()
        {
            InitializeComponent();
        }

        private void fResultUserSettings_Load(object sender, EventArgs e)
        {
            // Same rule as the server settings: only an admin edits the users.
            if (!clsGeneral.aktifKullanici.admin)
            {
                MessageBox.Show("Yetkiniz yok!", "Dikkat");
                Cursor.Current = Cursors.Default;
                // Setting DialogResult on a form shown with ShowDialog closes it. The return skips
                // the copying and binding, so a non-admin never gets editable fields.
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            foreach (clsAyarlar.clsKullanici item in clsGeneral.kullanicilar)
            {
                // Cloning keeps edits off the shared users until Kaydet. The reference check below
                // picks out the clone that stands for the current active user.
                clsAyarlar.clsKullanici kopya = item.Clone();
                kullanicilar.Add(kopya);
                if (item == clsGeneral.aktifKullanici)
                {
                    aktifKullanici = kopya;
                }
            }
            // The built-in admin is active when the saved active user is not in the list; it is
            // listed then, so that it can be saved.
            if (aktifKullanici == null)
            {
                aktifKullanici = clsGeneral.aktifKullanici.Clone();
                kullanicilar.Add(aktifKullanici);
            }

            // The combo and the fields share the list's position, so the fields show the user
            // chosen in the combo.
            cbKullanici.DataSource = kullanicilar;
            cbKullanici.DisplayMember = "adi";

            // The true argument turns on formatting. OnPropertyChanged writes each change into the
            // current copy as it happens, not when the control loses focus, so Kaydet's name check
            // sees what was just typed.
            textAdi.DataBindings.Add("Text", kullanicilar, "adi", true, DataSourceUpdateMode.OnPropertyChanged);
            textSifre.DataBindings.Add("Text", kullanicilar, "sifre", true, DataSourceUpdateMode.OnPropertyChanged);
            textAciklama.DataBindings.Add("Text", kullanicilar, "aciklama", true, DataSourceUpdateMode.OnPropertyChanged);
            textEmail.DataBindings.Add("Text", kullanicilar, "email", true, DataSourceUpdateMode.OnPropertyChanged);
            cbAdmin.DataBindings.Add("Checked", kullanicilar, "admin", true, DataSourceUpdateMode.OnPropertyChanged);
            cbMiktarGirisEngeli.DataBindings.Add("Checked", kullanicilar, "miktarGirisEngeli", true, DataSourceUpdateMode.OnPropertyChanged);
            cbMenuGoremez.DataBindings.Add("Checked", kullanicilar, "menuGoremez", true, DataSourceUpdateMode.OnPropertyChanged);
            cbSiparisOnaylama.DataBindings.Add("Checked", kullanicilar, "siparisOnaylama", true, DataSourceUpdateMode.OnPropertyChanged);
            cbSiparisGenelFiyatGoremez.DataBindings.Add("Checked", kullanicilar, "siparisGenelFiyatGoremez", true, DataSourceUpdateMode.OnPropertyChanged);
            cbSayimBelgeAktar.DataBindings.Add("Checked", kullanicilar, "sayimBelgeAktar", true, DataSourceUpdateMode.OnPropertyChanged);

            // Moves the shared position to the active user's copy, so the fields open on it.
            // IndexOf finds it because Load put that very object into the list.
            cbKullanici.SelectedIndex = kullanicilar.IndexOf(aktifKullanici);
            AktifGoster();

            Cursor.Current = Cursors.Default;
        }

        private void AktifGoster()
        {
            labelAktif.Text = "Aktif Kullanıcı: " + aktifKullanici.adi;
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Adds a blank user and moves the shared position to it, so the fields edit the new
            // entry. If its name is never filled in, Kaydet refuses to save.
            kullanicilar.Add(new clsAyarlar.clsKullanici());
            cbKullanici.SelectedIndex = kullanicilar.Count - 1;
            textAdi.Focus();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // SelectedItem is the copy at the shared position, which is the one whose fields are
            // showing.
            clsAyarlar.clsKullanici secili = (clsAyarlar.clsKullanici)cbKullanici.SelectedItem;
            if (secili == null)
            {
                return;
            }
            // The active copy cannot be deleted, which keeps aktifKullanici in the list that
            // Kaydet saves.
            if (secili == aktifKullanici)
            {
                MessageBox.Show("Aktif kullanıcı silinemez!", "Dikkat");
                return;
            }
            // Button2 makes "No" the default, so pressing Enter keeps the user.
            if (MessageBox.Show(secili.adi + " adlı kullanıcı silinecek.\nOnaylıyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                kullanicilar.Remove(secili);
            }
        }

        private void cmdAktif_Click(object sender, EventArgs e)
        {
            if (cbKullanici.SelectedItem != null)
            {
                // This only marks the copy. clsGeneral's active user changes only on Kaydet.
                aktifKullanici = (clsAyarlar.clsKullanici)cbKullanici.SelectedItem;
                AktifGoster();
            }
        }

        /// <summary>
        /// Makes the edited users and the chosen active user the program's own and saves them with
        /// the settings. A user without a name is refused.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            foreach (clsAyarlar.clsKullanici item in kullanicilar)
            {
                // A null name, an empty name and a name of only spaces are all refused. For
                // example, with names "ali", "  " and "veli", the loop stops at the second,
                // selects it so its fields show, warns, and nothing is assigned or saved.
                if (item.adi == null || item.adi.Trim() == "")
                {
                    cbKullanici.SelectedIndex = kullanicilar.IndexOf(item);
                    MessageBox.Show("Kullanıcı adı boş olamaz!", "Dikkat");
                    return;
                }
            }

            // The assignment hands over the form's list object itself. Because aktifKullanici is
            // one of its elements, clsGeneral.aktifKullanici ends up inside
            // clsGeneral.kullanicilar.
            clsGeneral.kullanicilar = kullanicilar;
            clsGeneral.aktifKullanici = aktifKullanici;
            clsGeneral.Ayarlar.Save();

            DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The copies are simply dropped. clsGeneral still holds the users it had before the
            // form opened.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbKullanici = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textAdi = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textSifre = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textAciklama = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.cbAdmin = new System.Windows.Forms.CheckBox();
            this.cbMiktarGirisEngeli = new System.Windows.Forms.CheckBox();
            this.cbMenuGoremez = new System.Windows.Forms.CheckBox();
            this.cbSiparisOnaylama = new System.Windows.Forms.CheckBox();
            this.cbSiparisGenelFiyatGoremez = new System.Windows.Forms.CheckBox();
            this.cbSayimBelgeAktar = new System.Windows.Forms.CheckBox();
            this.labelAktif = new System.Windows.Forms.Label();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdAktif = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 20);
            this.label1.Text = "Kullanıcı";
            // 
            // cbKullanici
            // 
            this.cbKullanici.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKullanici.Location = new System.Drawing.Point(70, 24);
            this.cbKullanici.Name = "cbKullanici";
            this.cbKullanici.Size = new System.Drawing.Size(167, 23);
            this.cbKullanici.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 20);
            this.label2.Text = "Adı";
            // 
            // textAdi
            // 
            this.textAdi.Location = new System.Drawing.Point(70, 51);
            this.textAdi.Name = "textAdi";
            this.textAdi.Size = new System.Drawing.Size(167, 23);
            this.textAdi.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 20);
            this.label3.Text = "Şifre";
            // 
            // textSifre
            // 
            this.textSifre.Location = new System.Drawing.Point(70, 78);
            this.textSifre.Name = "textSifre";
            this.textSifre.PasswordChar = '*';
            this.textSifre.Size = new System.Drawing.Size(167, 23);
            this.textSifre.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 20);
            this.label4.Text = "Açıklama";
            // 
            // textAciklama
            // 
            this.textAciklama.Location = new System.Drawing.Point(70, 105);
            this.textAciklama.Name = "textAciklama";
            this.textAciklama.Size = new System.Drawing.Size(167, 23);
            this.textAciklama.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 20);
            this.label5.Text = "E-Posta";
            // 
            // textEmail
            // 
            this.textEmail.Location = new System.Drawing.Point(70, 132);
            this.textEmail.Name = "textEmail";
            this.textEmail.Size = new System.Drawing.Size(167, 23);
            this.textEmail.TabIndex = 4;
            // 
            // cbAdmin
            // 
            this.cbAdmin.Location = new System.Drawing.Point(3, 160);
            this.cbAdmin.Name = "cbAdmin";
            this.cbAdmin.Size = new System.Drawing.Size(115, 20);
            this.cbAdmin.TabIndex = 5;
            this.cbAdmin.Text = "Yönetici";
            // 
            // cbMiktarGirisEngeli
            // 
            this.cbMiktarGirisEngeli.Location = new System.Drawing.Point(120, 160);
            this.cbMiktarGirisEngeli.Name = "cbMiktarGirisEngeli";
            this.cbMiktarGirisEngeli.Size = new System.Drawing.Size(117, 20);
            this.cbMiktarGirisEngeli.TabIndex = 6;
            this.cbMiktarGirisEngeli.Text = "Miktar Giremez";
            // 
            // cbMenuGoremez
            // 
            this.cbMenuGoremez.Location = new System.Drawing.Point(3, 183);
            this.cbMenuGoremez.Name = "cbMenuGoremez";
            this.cbMenuGoremez.Size = new System.Drawing.Size(115, 20);
            this.cbMenuGoremez.TabIndex = 7;
            this.cbMenuGoremez.Text = "Menü Göremez";
            // 
            // cbSiparisOnaylama
            // 
            this.cbSiparisOnaylama.Location = new System.Drawing.Point(120, 183);
            this.cbSiparisOnaylama.Name = "cbSiparisOnaylama";
            this.cbSiparisOnaylama.Size = new System.Drawing.Size(117, 20);
            this.cbSiparisOnaylama.TabIndex = 8;
            this.cbSiparisOnaylama.Text = "Sipariş Onaylar";
            // 
            // cbSiparisGenelFiyatGoremez
            // 
            this.cbSiparisGenelFiyatGoremez.Location = new System.Drawing.Point(3, 206);
            this.cbSiparisGenelFiyatGoremez.Name = "cbSiparisGenelFiyatGoremez";
            this.cbSiparisGenelFiyatGoremez.Size = new System.Drawing.Size(234, 20);
            this.cbSiparisGenelFiyatGoremez.TabIndex = 9;
            this.cbSiparisGenelFiyatGoremez.Text = "Sipariş Fiyatlarını Göremez";
            // 
            // cbSayimBelgeAktar
            // 
            this.cbSayimBelgeAktar.Location = new System.Drawing.Point(3, 229);
            this.cbSayimBelgeAktar.Name = "cbSayimBelgeAktar";
            this.cbSayimBelgeAktar.Size = new System.Drawing.Size(234, 20);
            this.cbSayimBelgeAktar.TabIndex = 10;
            this.cbSayimBelgeAktar.Text = "Sayım Belgesi Aktarabilir";
            // 
            // labelAktif
            // 
            this.labelAktif.Location = new System.Drawing.Point(3, 260);
            this.labelAktif.Name = "labelAktif";
            this.labelAktif.Size = new System.Drawing.Size(234, 20);
            this.labelAktif.Text = "Aktif Kullanıcı:";
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(2, 291);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(44, 26);
            this.cmdNew.TabIndex = 11;
            this.cmdNew.Text = "Yeni";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(49, 291);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(44, 26);
            this.cmdDelete.TabIndex = 12;
            this.cmdDelete.Text = "Sil";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdAktif
            // 
            this.cmdAktif.Location = new System.Drawing.Point(96, 291);
            this.cmdAktif.Name = "cmdAktif";
            this.cmdAktif.Size = new System.Drawing.Size(44, 26);
            this.cmdAktif.TabIndex = 13;
            this.cmdAktif.Text = "Aktif";
            this.cmdAktif.Click += new System.EventHandler(this.cmdAktif_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(143, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(47, 26);
            this.cmdSave.TabIndex = 14;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(193, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(45, 26);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // fResultUserSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbKullanici);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textAdi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textSifre);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textAciklama);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textEmail);
            this.Controls.Add(this.cbAdmin);
            this.Controls.Add(this.cbMiktarGirisEngeli);
            this.Controls.Add(this.cbMenuGoremez);
            this.Controls.Add(this.cbSiparisOnaylama);
            this.Controls.Add(this.cbSiparisGenelFiyatGoremez);
            this.Controls.Add(this.cbSayimBelgeAktar);
            this.Controls.Add(this.labelAktif);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdAktif);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fResultUserSettings";
            this.Text = "Kullanıcı Ayarları";
            this.Load += new System.EventHandler(this.fResultUserSettings_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
