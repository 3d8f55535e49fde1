/*
 * An admin-only settings dialog that edits the object from clsGeneral.Ayarlar.Clone and assigns
 * that object back to clsGeneral.Ayarlar only when Kaydet succeeds. On load it checks the user's
 * rights, places the tab control and binds most controls to properties of that object. It also
 * fills the salesperson and cash-box combos from the local SQL CE connection. The combos are
 * copied into the object by hand at save time, and the password boxes go through SetPassword on
 * every edit. Other buttons test the SQL server and Logo object connections, compact or recreate
 * the local database, and set the device clock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GalneNor.General;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace GalneNor.Forms
{
    public class fResultConfigure : fResultBase
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabAyarlar;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Label label4;
        private Label label3;
        private ComboBox cbPlasiyer;
        private Label label2;
        private Button cmdSave;
        private Button cmdDefault;
        private Button cmdCancel;
        private TextBox textCariStop;
        private TextBox textCariStart;
        private Label label5;
        private Label label6;
        private TextBox textLogoDonem;
        private TextBox textLogoFirma;
        private TextBox textDatabase;
        private Label label9;
        private TextBox textServerPort;
        private Label label8;
        private TextBox textServer;
        private Label label7;
        private TextBox textUser;
        private Label label10;
        private Button cmdServerTest;
        private TextBox textPassword;
        private Label label11;
        private Button cmdReset;
        private Button cmdClean;
        private TabPage tabPage4;
        private TextBox TextSaat;
        private Label label13;
        private TextBox textTarih;
        private Label label12;
        private DateTimePicker dtTarih;
        private Button cmdTarihSaatGuncelle;
        private Label label15;
        private Label label14;
        private DateTimePicker dtSaat;
        private System.Windows.Forms.Timer timerCurrentTime;
        private ComboBox cbKasa;
        private Label label16;
        private TabPage tabPage6;
        private TextBox textLogoPassword;
        private Label label17;
        private TextBox textLogoUser;
        private Label label18;
        private TextBox textLObjectPort;
        private Label label19;
        private TextBox textLObjectServer;
        private Label label20;
        private ComboBox cbGonderimTipi;
        private Label label21;
        private TabPage tabPage7;
        private NumericUpDown numOnlineKayitSayisi;
        private Label label22;
        private Button cmdServisTest;
        private CheckBox cbOnline;
        private TextBox textServerPortIn;
        private TextBox textServerIn;
        private Label label23;
        private Label label24;
        private TabPage tabPage9;
        private CheckBox cbMusteriKontrollu;
        private TextBox textLogoConfigDb;
        private Label label25;
        private CheckBox cbSystemVariant;
        private TextBox textTermCode;
        private Label label1;
        private TextBox textStokYeriCode;
        private TextBox textAmbarNo;
        private Label label26;
        private Label label27;
        private CheckBox cbIsExpDate;
        private TabPage tabPage5;
        private CheckBox cbUpdateItems;
        private CheckBox cbUpdateCustomers;
        private CheckBox cbUpdatePlasiyers;
        private CheckBox cbUpdatePrices;
        private CheckBox cbUpdateCampaings;
        private CheckBox cbUpdateBarcodes;
        private CheckBox cbUpdateVariants;
        private CheckBox cbUpdateCases;
        private CheckBox cbUpdateProjects;
        private TabPage tabPage8;
        private CheckBox cbAnaBirimeCevir;
        private CheckBox cbControlLoadShelf;
        private CheckBox cbBarkodStok2;
        private CheckBox cbIsSubstring;
        private CheckBox cbIsLocTracking;
        private CheckBox cbIsUpdateNullUnit;
        private CheckBox cbUpdateCustBalance;
        /// <summary>
        /// Set by a field initializer, so it exists before InitializeComponent and the Load handler
        /// run. Every binding, both password handlers, the combo fill methods and the test buttons
        /// read or write this object. Only cmdSave_Click publishes it as clsGeneral.Ayarlar.
        /// </summary>
        private clsAyarlar settings = clsGeneral.Ayarlar.Clone;

        public fResultConfigure()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Ends the dialog without assigning settings to clsGeneral.Ayarlar, so bound edits made so
        /// far are not published.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void fResultConfigure_Load(object sender, EventArgs e)
        {
            // A non-admin user gets a warning and the dialog is cancelled before any binding is
            // added, so no control is ever attached to settings.
            if (!clsGeneral.aktifKullanici.admin)
            {
                MessageBox.Show("Yetkiniz yok!", "Dikkat");
                Cursor.Current = Cursors.Default;
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // Dock must be None for the Top assignment below to take effect; a docked control's
            // position is set by its container.
            tabAyarlar.Dock = DockStyle.None;

            // The designer places the tab control at y = 20; wide screens push it down to 40.
            if (clsFormUtils.wideScreen)
            {
                tabAyarlar.Top = 40;
            }
            else
            {
                tabAyarlar.Top = 20;
            }

            #region Ayarları Yükle

            // The pickers start at today's date and the current time, so the set-clock button
            // offers the present moment by default.
            dtTarih.Value = DateTime.Today;
            dtSaat.Value = DateTime.Now;
            
            // With OnPropertyChanged each keystroke is written to settings at once, so the test
            // buttons see unsaved edits. The true argument turns on formatting and type conversion
            // between the text and the property.
            textCariStart.DataBindings.Add("Text", settings, "CariStart", true, DataSourceUpdateMode.OnPropertyChanged);
            textCariStop.DataBindings.Add("Text", settings, "CariStop", true, DataSourceUpdateMode.OnPropertyChanged);


            // These combos are filled before the Logo firm binding and are not data-bound. Their
            // selection reaches settings only in cmdSave_Click.
            PlasiyerDoldur();
            KasaDoldur();


            // If the bound value is numeric, the "000" format shows firm 5 as "005"; likewise "00"
            // shows period 3 as "03".
            textLogoFirma.DataBindings.Add("Text", settings, "Logo_Firma", true, DataSourceUpdateMode.OnPropertyChanged, null, "000");
            textLogoDonem.DataBindings.Add("Text", settings, "Logo_Donem", true, DataSourceUpdateMode.OnPropertyChanged, null, "00");

            textServer.DataBindings.Add("Text", settings, "server", true, DataSourceUpdateMode.OnPropertyChanged);
            textServerPort.DataBindings.Add("Text", settings, "serverPort", true, DataSourceUpdateMode.OnPropertyChanged);
            textServerIn.DataBindings.Add("Text", settings, "serverIn", true, DataSourceUpdateMode.OnPropertyChanged);
            textServerPortIn.DataBindings.Add("Text", settings, "serverPortIn", true, DataSourceUpdateMode.OnPropertyChanged);
            
            textDatabase.DataBindings.Add("Text", settings, "database", true, DataSourceUpdateMode.OnPropertyChanged);
            textUser.DataBindings.Add("Text", settings, "user", true, DataSourceUpdateMode.OnPropertyChanged);

            // The box shows a fixed mask rather than the stored password. The handler is attached
            // only after this assignment, so setting the mask does not overwrite
            // settings.password. If the box is never edited, the stored password stays as it was.
            textPassword.Text = "********";
            textPassword.TextChanged += new EventHandler(textPassword_TextChanged);


            textLObjectServer.DataBindings.Add("Text", settings, "LObjectServer", true, DataSourceUpdateMode.OnPropertyChanged);
            textLObjectPort.DataBindings.Add("Text", settings, "LObjectPort", true, DataSourceUpdateMode.OnPropertyChanged);


            textLogoUser.DataBindings.Add("Text", settings, "logoUser", true, DataSourceUpdateMode.OnPropertyChanged);

            // Same pattern as the server password: a mask first, then the handler, so untouched
            // boxes keep the stored Logo password.
            textLogoPassword.Text = "********";
            textLogoPassword.TextChanged += new EventHandler(textLogoPassword_TextChanged);

            textLogoConfigDb.DataBindings.Add("Text", settings, "logoConfigCfg", true, DataSourceUpdateMode.OnPropertyChanged);


            // The list holds whatever clsGeneral.GetValues returns for the current gonderimTipi.
            // The binding below needs these items present so it can select the stored value.
            foreach (Enum gonderimSekli in clsGeneral.GetValues(clsGeneral.Ayarlar.gonderimTipi))
            {
                cbGonderimTipi.Items.Add(gonderimSekli);
            }
            // SelectedItem has no change event, so the value reaches settings when the combo is
            // validated, i.e. when the focus leaves it (as it does when Kaydet is pressed).
            cbGonderimTipi.DataBindings.Add("SelectedItem", settings, "gonderimTipi", true, DataSourceUpdateMode.OnValidation);


            // The numeric box's Value is written to settings whenever it changes.
            numOnlineKayitSayisi.DataBindings.Add("Value", settings, "onlineGosterilecekKayitSayisi", true, DataSourceUpdateMode.OnPropertyChanged);
            cbOnline.DataBindings.Add("Checked", settings, "systemOnline", true, DataSourceUpdateMode.OnPropertyChanged);

            

            textTermCode.DataBindings.Add("Text", settings, "termCode", true, DataSourceUpdateMode.OnPropertyChanged);
            textAmbarNo.DataBindings.Add("Text", settings, "ambarNo", true, DataSourceUpdateMode.OnPropertyChanged);
            textStokYeriCode.DataBindings.Add("Text", settings, "stokyeriCode", true, DataSourceUpdateMode.OnPropertyChanged);

            cbMusteriKontrollu.DataBindings.Add("Checked", settings, "musteriKontrollu", true, DataSourceUpdateMode.OnPropertyChanged);
            cbSystemVariant.DataBindings.Add("Checked", settings, "systemVariant", true, DataSourceUpdateMode.OnPropertyChanged);
            cbIsExpDate.DataBindings.Add("Checked", settings, "isExpDate", true, DataSourceUpdateMode.OnPropertyChanged);
            cbIsLocTracking.DataBindings.Add("Checked", settings, "isLocTracking", true, DataSourceUpdateMode.OnPropertyChanged);

            cbBarkodStok2.DataBindings.Add("Checked", settings, "barkodStok2", true, DataSourceUpdateMode.OnPropertyChanged);
            cbAnaBirimeCevir.DataBindings.Add("Checked", settings, "anaBirimeCevir", true, DataSourceUpdateMode.OnPropertyChanged);
            cbControlLoadShelf.DataBindings.Add("Checked", settings, "isControlLoadShelf", true, DataSourceUpdateMode.OnPropertyChanged);
            cbIsSubstring.DataBindings.Add("Checked", settings, "isSubstring", true, DataSourceUpdateMode.OnPropertyChanged);


            cbUpdateItems.DataBindings.Add("Checked", settings, "isUpdateItems", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateVariants.DataBindings.Add("Checked", settings, "isUpdateVariants", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateBarcodes.DataBindings.Add("Checked", settings, "isUpdateBarcodes", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateCampaings.DataBindings.Add("Checked", settings, "isUpdateCampaings", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdatePrices.DataBindings.Add("Checked", settings, "isUpdatePrices", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdatePlasiyers.DataBindings.Add("Checked", settings, "isUpdatePlasiyers", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateCustomers.DataBindings.Add("Checked", settings, "isUpdateCustomers", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateCustBalance.DataBindings.Add("Checked", settings, "isUpdateCustBalance", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateProjects.DataBindings.Add("Checked", settings, "isUpdateProjects", true, DataSourceUpdateMode.OnPropertyChanged);
            cbUpdateCases.DataBindings.Add("Checked", settings, "isUpdateCases", true, DataSourceUpdateMode.OnPropertyChanged);
            cbIsUpdateNullUnit.DataBindings.Add("Checked", settings, "isUpdateNullUnit", true, DataSourceUpdateMode.OnPropertyChanged);

            #endregion

            // Restores the normal cursor once loading finishes, on the path where the user is an
            // admin.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Each change replaces settings.logoPassword with SetPassword applied to the whole current
        /// text of the box.
        /// </summary>
        private void textLogoPassword_TextChanged(object sender, EventArgs e)
        {
            settings.logoPassword = settings.SetPassword(textLogoPassword.Text);
        }

        /// <summary>
        /// Each change replaces settings.password with SetPassword applied to the whole current
        /// text, mask characters included if they were not cleared.
        /// </summary>
        private void textPassword_TextChanged(object sender, EventArgs e)
        {
            settings.password = settings.SetPassword(textPassword.Text);
        }

        /// <summary>
        /// Reads every salesperson row through clsGeneral.ceConn, which must already be open. Each
        /// row is added as a clsCombo of id, code and name. The row whose id equals
        /// settings.plasiyerID is selected; with no match SelectedIndex stays -1. Any exception is
        /// swallowed, which can leave the list partly filled.
        /// </summary>
        private void PlasiyerDoldur()
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select plasiyerID, plasiyerKod, plasiyerAdi from plasiyer", clsGeneral.ceConn);
                SqlCeDataReader ceDR = cmd.ExecuteReader();

                cbPlasiyer.Items.Clear();
                while (ceDR.Read())
                {
                    // The cast from ceDR[0] to int unboxes the value, so the first column must
                    // come back as an int; any other type throws and ends the loop through the
                    // empty catch.
                    cbPlasiyer.Items.Add(new clsCombo((int)ceDR[0], ceDR[1].ToString(), ceDR[2].ToString()));

                    if (settings.plasiyerID == (int)ceDR[0])
                    {
                        // The newly added item is the last one, so Count - 1 is its index. For
                        // example, if the third row matches, the index becomes 2.
                        cbPlasiyer.SelectedIndex = cbPlasiyer.Items.Count - 1;
                    }
                }
                ceDR.Close();
                ceDR.Dispose();
                cmd.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// Same steps as PlasiyerDoldur for the kasa table, selecting the row whose id equals
        /// settings.kasaID.
        /// </summary>
        private void KasaDoldur()
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select kasaID, kasaKod, kasaAdi from kasa", clsGeneral.ceConn);
                SqlCeDataReader ceDR = cmd.ExecuteReader();

                cbKasa.Items.Clear();
                while (ceDR.Read())
                {
                    cbKasa.Items.Add(new clsCombo((int)ceDR[0], ceDR[1].ToString(), ceDR[2].ToString()));

                    if (settings.kasaID == (int)ceDR[0])
                    {
                        cbKasa.SelectedIndex = cbKasa.Items.Count - 1;
                    }
                }
                ceDR.Close();
                ceDR.Dispose();
                cmd.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// The confirmation defaults to No (Button2), so pressing Enter does not start the
        /// compaction.
        /// </summary>
        private void cmdClean_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Veri tabanında boş alanlar temizlenecektir\nOnaylıyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Lets the closed message box repaint away before the database work blocks the UI
                // thread.
                Application.DoEvents();

                if (clsDatabase.CompactDatabase())
                {
                    MessageBox.Show("VeriTabanında boş alanlar temizlendi", "Tamam");
                }
                else
                {
                    MessageBox.Show("İşlem hatalı\nVeri tabanı boş alan temizliği", "Dikkat");
                }
            }
        }

        /// <summary>
        /// The confirmation defaults to No because recreating the local database discards its data.
        /// Whether that succeeded is reported from the bool returned by CreateLocalDatabase.
        /// </summary>
        private void cmdReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Database bilgileri sıfırlanacak ve yeniden yaratılacaktır.\nOnaylıyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Application.DoEvents();
                if (clsDatabase.CreateLocalDatabase())
                {
                    MessageBox.Show("Veri tabanı başarılı bir şekilde sıfırlandı", "Tamam");
                }
                else
                {
                    MessageBox.Show("İşlem başarısız oldu", "Dikkat");
                }
            }
        }

        /// <summary>
        /// Joins the date part of dtTarih with the time part of dtSaat. For example, 05.03.2024
        /// with 14:30:15 gives 05.03.2024 14:30:15. Milliseconds are dropped because only hour,
        /// minute and second are copied.
        /// </summary>
        private void cmdTarihSaatGuncelle_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tarih ve Saati güncellemek istediğinize emin misiniz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DateTime dt;
                dt = new DateTime(dtTarih.Value.Year, dtTarih.Value.Month, dtTarih.Value.Day, dtSaat.Value.Hour, dtSaat.Value.Minute, dtSaat.Value.Second);
                clsGeneral.SetDateTime(dt);
            }
        }

        /// <summary>
        /// Fires every 1000 ms, as set in the designer, to show the live date and time in the
        /// read-only boxes. Any exception is ignored so a tick never raises an error.
        /// </summary>
        private void timerCurrentTime_Tick(object sender, EventArgs e)
        {
            try
            {
                textTarih.Text = DateTime.Now.ToString("dd.MM.yyyy");
                TextSaat.Text = DateTime.Now.ToString("HH:mm:ss");
            }
            catch
            { }

        }

        /// <summary>
        /// Bound properties are already in settings. Here the two unbound combos are copied in,
        /// settings are saved, and then published globally. If Save throws, the global settings are
        /// not replaced and DialogResult stays unset, so the dialog remains open after the error
        /// message.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region Ayarlar
                
                // No selection (-1), for example when no row matched or the table was empty, is
                // stored as id 0.
                if (cbPlasiyer.SelectedIndex == -1)
                {
                    settings.plasiyerID = 0;
                }
                else
                {
                    clsCombo comboEntry = (clsCombo)cbPlasiyer.SelectedItem;

                    settings.plasiyerID = comboEntry.id;
                }

                if (cbKasa.SelectedIndex == -1)
                {
                    settings.kasaID = 0;
                }
                else
                {
                    clsCombo comboEntry = (clsCombo)cbKasa.SelectedItem;

                    settings.kasaID = comboEntry.id;
                }

                // Save runs before the assignment, so a failed save never publishes unsaved
                // settings to clsGeneral.Ayarlar.
                settings.Save();
                clsGeneral.Ayarlar = settings;

                #endregion

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ayarlar kaydedilemedi!\n" + ex.Message, "Dikkat");
            }
        }

        /// <summary>
        /// Tests the connection with the values already in settings, which the bindings keep in
        /// step with the boxes. Only the port text is checked first. The stored password is decoded
        /// with GetPassword before use. Any exception closes the test silently with no message.
        /// </summary>
        private void cmdServerTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (!clsGeneral.IsNumeric(textServerPort.Text))
                {
                    MessageBox.Show("Port numarası sayısal bir ifade olmak zorundadır!", "Dikkat");
                    return;
                }

                SqlConnection tSql = clsDatabase.SQLConnect(settings.server, settings.serverPort, settings.database, settings.user, settings.GetPassword(settings.password), "TestAlteTix");

                // SQLConnect is expected to return a connection object even on failure, so success
                // is judged by its State rather than by an exception.
                if (tSql.State != ConnectionState.Open)
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // The test connection is closed at once; it only proves that the server can be
                    // reached.
                    tSql.Close();
                    MessageBox.Show("Bağlantı başarılı", "Mesaj");
                }
                tSql.Dispose();
            }
            catch
            { }
        }

        private void cmdDefault_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A progress window stays open during the test. A failed connect shows a message and then
        /// throws, which skips the test and lands in the empty catch. The finally block always
        /// runs, closing any open Logo connection and the progress window. A test that returns
        /// false shows no message.
        /// </summary>
        private void cmdServisTest_Click(object sender, EventArgs e)
        {
            fResultMessage fResultM = new fResultMessage("Servis Test", true, 1);
            fResultM.Show();

            try
            {
                fResultM.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                if (clsLogoObject.StartLObjectConnect(settings) == false)
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    // The exception exists only to leave the try block; the empty catch discards
                    // it.
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                fResultM.MesajGoster("Bağlantı test ediliyor...");
                if (clsLogoObject.ServisTestObject(settings))
                {
                    MessageBox.Show("Test Başarılı");
                }

                fResultM.MesajGoster("");
            }
            catch
            { }
            finally
            {
                // The connection is stopped only when the client exists and reports itself
                // connected, so a connect that never succeeded is not stopped.
                if (clsGeneral.LObjectClient != null)
                {
                    if (clsGeneral.LObjectClient.Client.Connected)
                    {
                        fResultM.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsLogoObject.StopLObjectConnect();
                    }
                }

                fResultM.Close();
                fResultM.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call (disposing true), not
            // during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.tabAyarlar = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.textStokYeriCode = new System.Windows.Forms.TextBox();
            this.textAmbarNo = new System.Windows.Forms.TextBox();
            this.textTermCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbKasa = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textCariStop = new System.Windows.Forms.TextBox();
            this.textCariStart = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textLogoDonem = new System.Windows.Forms.TextBox();
            this.textLogoFirma = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPlasiyer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmdServerTest = new System.Windows.Forms.Button();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textUser = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textDatabase = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textServerPort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textServer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.textLogoConfigDb = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textServerPortIn = new System.Windows.Forms.TextBox();
            this.textServerIn = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.cmdServisTest = new System.Windows.Forms.Button();
            this.cbGonderimTipi = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textLObjectPort = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textLObjectServer = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textLogoPassword = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textLogoUser = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cmdClean = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.cmdTarihSaatGuncelle = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.dtSaat = new System.Windows.Forms.DateTimePicker();
            this.TextSaat = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textTarih = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.cbOnline = new System.Windows.Forms.CheckBox();
            this.numOnlineKayitSayisi = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.cbIsUpdateNullUnit = new System.Windows.Forms.CheckBox();
            this.cbIsLocTracking = new System.Windows.Forms.CheckBox();
            this.cbIsExpDate = new System.Windows.Forms.CheckBox();
            this.cbSystemVariant = new System.Windows.Forms.CheckBox();
            this.cbMusteriKontrollu = new System.Windows.Forms.CheckBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.cbIsSubstring = new System.Windows.Forms.CheckBox();
            this.cbAnaBirimeCevir = new System.Windows.Forms.CheckBox();
            this.cbControlLoadShelf = new System.Windows.Forms.CheckBox();
            this.cbBarkodStok2 = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.cbUpdateCases = new System.Windows.Forms.CheckBox();
            this.cbUpdateProjects = new System.Windows.Forms.CheckBox();
            this.cbUpdateCustomers = new System.Windows.Forms.CheckBox();
            this.cbUpdatePlasiyers = new System.Windows.Forms.CheckBox();
            this.cbUpdatePrices = new System.Windows.Forms.CheckBox();
            this.cbUpdateCampaings = new System.Windows.Forms.CheckBox();
            this.cbUpdateBarcodes = new System.Windows.Forms.CheckBox();
            this.cbUpdateVariants = new System.Windows.Forms.CheckBox();
            this.cbUpdateItems = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdDefault = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.timerCurrentTime = new System.Windows.Forms.Timer();
            this.cbUpdateCustBalance = new System.Windows.Forms.CheckBox();
            this.tabAyarlar.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAyarlar
            // 
            this.tabAyarlar.Controls.Add(this.tabPage1);
            this.tabAyarlar.Controls.Add(this.tabPage2);
            this.tabAyarlar.Controls.Add(this.tabPage6);
            this.tabAyarlar.Controls.Add(this.tabPage3);
            this.tabAyarlar.Controls.Add(this.tabPage4);
            this.tabAyarlar.Controls.Add(this.tabPage7);
            this.tabAyarlar.Controls.Add(this.tabPage9);
            this.tabAyarlar.Controls.Add(this.tabPage8);
            this.tabAyarlar.Controls.Add(this.tabPage5);
            this.tabAyarlar.Location = new System.Drawing.Point(0, 20);
            this.tabAyarlar.Name = "tabAyarlar";
            this.tabAyarlar.SelectedIndex = 0;
            this.tabAyarlar.Size = new System.Drawing.Size(240, 250);
            this.tabAyarlar.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.textStokYeriCode);
            this.tabPage1.Controls.Add(this.textAmbarNo);
            this.tabPage1.Controls.Add(this.textTermCode);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cbKasa);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.textCariStop);
            this.tabPage1.Controls.Add(this.textCariStart);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.textLogoDonem);
            this.tabPage1.Controls.Add(this.textLogoFirma);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.cbPlasiyer);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 221);
            this.tabPage1.Text = "Genel";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(2, 78);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(54, 20);
            this.label26.Text = "Amb.No";
            // 
            // textStokYeriCode
            // 
            this.textStokYeriCode.Location = new System.Drawing.Point(169, 77);
            this.textStokYeriCode.Name = "textStokYeriCode";
            this.textStokYeriCode.Size = new System.Drawing.Size(59, 23);
            this.textStokYeriCode.TabIndex = 38;
            // 
            // textAmbarNo
            // 
            this.textAmbarNo.Location = new System.Drawing.Point(56, 77);
            this.textAmbarNo.Name = "textAmbarNo";
            this.textAmbarNo.Size = new System.Drawing.Size(66, 23);
            this.textAmbarNo.TabIndex = 37;
            // 
            // textTermCode
            // 
            this.textTermCode.Location = new System.Drawing.Point(131, 10);
            this.textTermCode.Name = "textTermCode";
            this.textTermCode.Size = new System.Drawing.Size(97, 23);
            this.textTermCode.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 20);
            this.label1.Text = "Terminal Kod";
            // 
            // cbKasa
            // 
            this.cbKasa.Location = new System.Drawing.Point(54, 138);
            this.cbKasa.Name = "cbKasa";
            this.cbKasa.Size = new System.Drawing.Size(172, 23);
            this.cbKasa.TabIndex = 21;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(2, 141);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(54, 20);
            this.label16.Text = "Kasa";
            // 
            // textCariStop
            // 
            this.textCariStop.Location = new System.Drawing.Point(129, 190);
            this.textCariStop.Name = "textCariStop";
            this.textCariStop.Size = new System.Drawing.Size(97, 23);
            this.textCariStop.TabIndex = 13;
            // 
            // textCariStart
            // 
            this.textCariStart.Location = new System.Drawing.Point(129, 164);
            this.textCariStart.Name = "textCariStart";
            this.textCariStart.Size = new System.Drawing.Size(97, 23);
            this.textCariStart.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 193);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 20);
            this.label5.Text = "Cari Kod Bitiş";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 20);
            this.label6.Text = "Cari Kod Başlangıç";
            // 
            // textLogoDonem
            // 
            this.textLogoDonem.Location = new System.Drawing.Point(169, 46);
            this.textLogoDonem.Name = "textLogoDonem";
            this.textLogoDonem.Size = new System.Drawing.Size(60, 23);
            this.textLogoDonem.TabIndex = 9;
            // 
            // textLogoFirma
            // 
            this.textLogoFirma.Location = new System.Drawing.Point(54, 46);
            this.textLogoFirma.Name = "textLogoFirma";
            this.textLogoFirma.Size = new System.Drawing.Size(68, 23);
            this.textLogoFirma.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(126, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 20);
            this.label4.Text = "Dön.";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(2, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.Text = "Fir.No";
            // 
            // cbPlasiyer
            // 
            this.cbPlasiyer.Location = new System.Drawing.Point(54, 113);
            this.cbPlasiyer.Name = "cbPlasiyer";
            this.cbPlasiyer.Size = new System.Drawing.Size(172, 23);
            this.cbPlasiyer.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.Text = "Plasiyer";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(126, 78);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(54, 20);
            this.label27.Text = "S.Yeri";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmdServerTest);
            this.tabPage2.Controls.Add(this.textPassword);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.textUser);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.textDatabase);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.textServerPort);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.textServer);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 221);
            this.tabPage2.Text = "Sunucu";
            // 
            // cmdServerTest
            // 
            this.cmdServerTest.Location = new System.Drawing.Point(3, 184);
            this.cmdServerTest.Name = "cmdServerTest";
            this.cmdServerTest.Size = new System.Drawing.Size(224, 31);
            this.cmdServerTest.TabIndex = 14;
            this.cmdServerTest.Text = "Bağlantıyı Test Et";
            this.cmdServerTest.Click += new System.EventHandler(this.cmdServerTest_Click);
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(67, 150);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(162, 23);
            this.textPassword.TabIndex = 12;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 154);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 20);
            this.label11.Text = "Şifre";
            // 
            // textUser
            // 
            this.textUser.Location = new System.Drawing.Point(67, 121);
            this.textUser.Name = "textUser";
            this.textUser.Size = new System.Drawing.Size(162, 23);
            this.textUser.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 124);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 20);
            this.label10.Text = "Kullanıcı";
            // 
            // textDatabase
            // 
            this.textDatabase.Location = new System.Drawing.Point(3, 76);
            this.textDatabase.Name = "textDatabase";
            this.textDatabase.Size = new System.Drawing.Size(226, 23);
            this.textDatabase.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 20);
            this.label9.Text = "Veri Tabanı Adı";
            // 
            // textServerPort
            // 
            this.textServerPort.Location = new System.Drawing.Point(157, 24);
            this.textServerPort.Name = "textServerPort";
            this.textServerPort.Size = new System.Drawing.Size(72, 23);
            this.textServerPort.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(157, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 20);
            this.label8.Text = "Port";
            // 
            // textServer
            // 
            this.textServer.Location = new System.Drawing.Point(3, 24);
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(148, 23);
            this.textServer.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 20);
            this.label7.Text = "Sunucu";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.textLogoConfigDb);
            this.tabPage6.Controls.Add(this.label25);
            this.tabPage6.Controls.Add(this.textServerPortIn);
            this.tabPage6.Controls.Add(this.textServerIn);
            this.tabPage6.Controls.Add(this.label23);
            this.tabPage6.Controls.Add(this.label24);
            this.tabPage6.Controls.Add(this.cmdServisTest);
            this.tabPage6.Controls.Add(this.cbGonderimTipi);
            this.tabPage6.Controls.Add(this.label21);
            this.tabPage6.Controls.Add(this.textLObjectPort);
            this.tabPage6.Controls.Add(this.label19);
            this.tabPage6.Controls.Add(this.textLObjectServer);
            this.tabPage6.Controls.Add(this.label20);
            this.tabPage6.Controls.Add(this.textLogoPassword);
            this.tabPage6.Controls.Add(this.label17);
            this.tabPage6.Controls.Add(this.textLogoUser);
            this.tabPage6.Controls.Add(this.label18);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(232, 221);
            this.tabPage6.Text = "Logo";
            // 
            // textLogoConfigDb
            // 
            this.textLogoConfigDb.Location = new System.Drawing.Point(92, 132);
            this.textLogoConfigDb.Name = "textLogoConfigDb";
            this.textLogoConfigDb.Size = new System.Drawing.Size(137, 23);
            this.textLogoConfigDb.TabIndex = 52;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(1, 136);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(96, 20);
            this.label25.Text = "Config Dosyası";
            // 
            // textServerPortIn
            // 
            this.textServerPortIn.Location = new System.Drawing.Point(157, 62);
            this.textServerPortIn.Name = "textServerPortIn";
            this.textServerPortIn.Size = new System.Drawing.Size(72, 23);
            this.textServerPortIn.TabIndex = 43;
            // 
            // textServerIn
            // 
            this.textServerIn.Location = new System.Drawing.Point(3, 62);
            this.textServerIn.Name = "textServerIn";
            this.textServerIn.Size = new System.Drawing.Size(148, 23);
            this.textServerIn.TabIndex = 42;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(3, 45);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(148, 20);
            this.label23.Text = "Sql Server (L.Object için)";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(157, 45);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(43, 20);
            this.label24.Text = "Port";
            // 
            // cmdServisTest
            // 
            this.cmdServisTest.Location = new System.Drawing.Point(3, 187);
            this.cmdServisTest.Name = "cmdServisTest";
            this.cmdServisTest.Size = new System.Drawing.Size(224, 31);
            this.cmdServisTest.TabIndex = 34;
            this.cmdServisTest.Text = "Servis Test";
            this.cmdServisTest.Click += new System.EventHandler(this.cmdServisTest_Click);
            // 
            // cbGonderimTipi
            // 
            this.cbGonderimTipi.Location = new System.Drawing.Point(92, 158);
            this.cbGonderimTipi.Name = "cbGonderimTipi";
            this.cbGonderimTipi.Size = new System.Drawing.Size(135, 23);
            this.cbGonderimTipi.TabIndex = 28;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(0, 161);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(99, 20);
            this.label21.Text = "Gönderim Tipi";
            // 
            // textLObjectPort
            // 
            this.textLObjectPort.Location = new System.Drawing.Point(160, 21);
            this.textLObjectPort.Name = "textLObjectPort";
            this.textLObjectPort.Size = new System.Drawing.Size(69, 23);
            this.textLObjectPort.TabIndex = 22;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(160, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(55, 20);
            this.label19.Text = "Port";
            // 
            // textLObjectServer
            // 
            this.textLObjectServer.Location = new System.Drawing.Point(3, 21);
            this.textLObjectServer.Name = "textLObjectServer";
            this.textLObjectServer.Size = new System.Drawing.Size(151, 23);
            this.textLObjectServer.TabIndex = 21;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(3, 4);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(135, 20);
            this.label20.Text = "Logo Object Sunucu";
            // 
            // textLogoPassword
            // 
            this.textLogoPassword.Location = new System.Drawing.Point(118, 105);
            this.textLogoPassword.Name = "textLogoPassword";
            this.textLogoPassword.PasswordChar = '*';
            this.textLogoPassword.Size = new System.Drawing.Size(111, 23);
            this.textLogoPassword.TabIndex = 16;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(117, 87);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 20);
            this.label17.Text = "Logo Şifre";
            // 
            // textLogoUser
            // 
            this.textLogoUser.Location = new System.Drawing.Point(3, 105);
            this.textLogoUser.Name = "textLogoUser";
            this.textLogoUser.Size = new System.Drawing.Size(109, 23);
            this.textLogoUser.TabIndex = 15;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 87);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(96, 20);
            this.label18.Text = "Logo Kullanıcı";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cmdClean);
            this.tabPage3.Controls.Add(this.cmdReset);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 221);
            this.tabPage3.Text = "Yerel Veritabanı";
            // 
            // cmdClean
            // 
            this.cmdClean.Location = new System.Drawing.Point(29, 99);
            this.cmdClean.Name = "cmdClean";
            this.cmdClean.Size = new System.Drawing.Size(174, 23);
            this.cmdClean.TabIndex = 1;
            this.cmdClean.Text = "Boş alanları temizle";
            this.cmdClean.Click += new System.EventHandler(this.cmdClean_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(29, 35);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(174, 23);
            this.cmdReset.TabIndex = 0;
            this.cmdReset.Text = "Yerel Veri Tabanını Sıfırla";
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.cmdTarihSaatGuncelle);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.dtSaat);
            this.tabPage4.Controls.Add(this.TextSaat);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.textTarih);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.dtTarih);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 221);
            this.tabPage4.Text = "Tarih Saat";
            // 
            // cmdTarihSaatGuncelle
            // 
            this.cmdTarihSaatGuncelle.Enabled = false;
            this.cmdTarihSaatGuncelle.Location = new System.Drawing.Point(40, 168);
            this.cmdTarihSaatGuncelle.Name = "cmdTarihSaatGuncelle";
            this.cmdTarihSaatGuncelle.Size = new System.Drawing.Size(153, 25);
            this.cmdTarihSaatGuncelle.TabIndex = 10;
            this.cmdTarihSaatGuncelle.Text = "Tarih ve Saati Güncelle";
            this.cmdTarihSaatGuncelle.Click += new System.EventHandler(this.cmdTarihSaatGuncelle_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 127);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(68, 20);
            this.label15.Text = "Saat";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 97);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 20);
            this.label14.Text = "Tarih";
            // 
            // dtSaat
            // 
            this.dtSaat.CustomFormat = "HH:mm:ss";
            this.dtSaat.Enabled = false;
            this.dtSaat.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSaat.Location = new System.Drawing.Point(92, 127);
            this.dtSaat.Name = "dtSaat";
            this.dtSaat.Size = new System.Drawing.Size(137, 24);
            this.dtSaat.TabIndex = 6;
            // 
            // TextSaat
            // 
            this.TextSaat.Location = new System.Drawing.Point(92, 42);
            this.TextSaat.Name = "TextSaat";
            this.TextSaat.ReadOnly = true;
            this.TextSaat.Size = new System.Drawing.Size(137, 23);
            this.TextSaat.TabIndex = 4;
            this.TextSaat.Text = "23:42:01";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 20);
            this.label13.Text = "Güncel Saat";
            // 
            // textTarih
            // 
            this.textTarih.Location = new System.Drawing.Point(92, 13);
            this.textTarih.Name = "textTarih";
            this.textTarih.ReadOnly = true;
            this.textTarih.Size = new System.Drawing.Size(137, 23);
            this.textTarih.TabIndex = 2;
            this.textTarih.Text = "23.01.2013";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 13);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 20);
            this.label12.Text = "Güncel Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy";
            this.dtTarih.Enabled = false;
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(92, 97);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(137, 24);
            this.dtTarih.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.cbOnline);
            this.tabPage7.Controls.Add(this.numOnlineKayitSayisi);
            this.tabPage7.Controls.Add(this.label22);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(232, 221);
            this.tabPage7.Text = "Online";
            // 
            // cbOnline
            // 
            this.cbOnline.Location = new System.Drawing.Point(21, 86);
            this.cbOnline.Name = "cbOnline";
            this.cbOnline.Size = new System.Drawing.Size(171, 20);
            this.cbOnline.TabIndex = 9;
            this.cbOnline.Text = "Sistem Online Çalışsın";
            // 
            // numOnlineKayitSayisi
            // 
            this.numOnlineKayitSayisi.Location = new System.Drawing.Point(21, 36);
            this.numOnlineKayitSayisi.Name = "numOnlineKayitSayisi";
            this.numOnlineKayitSayisi.Size = new System.Drawing.Size(129, 24);
            this.numOnlineKayitSayisi.TabIndex = 2;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(21, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(199, 20);
            this.label22.Text = "Online Gösterilecek Kayıt Sayısı";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.cbIsUpdateNullUnit);
            this.tabPage9.Controls.Add(this.cbIsLocTracking);
            this.tabPage9.Controls.Add(this.cbIsExpDate);
            this.tabPage9.Controls.Add(this.cbSystemVariant);
            this.tabPage9.Controls.Add(this.cbMusteriKontrollu);
            this.tabPage9.Location = new System.Drawing.Point(4, 25);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(232, 221);
            this.tabPage9.Text = "Çalışma Şekli";
            // 
            // cbIsUpdateNullUnit
            // 
            this.cbIsUpdateNullUnit.Location = new System.Drawing.Point(3, 120);
            this.cbIsUpdateNullUnit.Name = "cbIsUpdateNullUnit";
            this.cbIsUpdateNullUnit.Size = new System.Drawing.Size(226, 20);
            this.cbIsUpdateNullUnit.TabIndex = 17;
            this.cbIsUpdateNullUnit.Text = "Barkodsuz Birimleri de Yükle";
            // 
            // cbIsLocTracking
            // 
            this.cbIsLocTracking.Location = new System.Drawing.Point(3, 94);
            this.cbIsLocTracking.Name = "cbIsLocTracking";
            this.cbIsLocTracking.Size = new System.Drawing.Size(226, 20);
            this.cbIsLocTracking.TabIndex = 16;
            this.cbIsLocTracking.Text = "Stok Yeri Takibi Yapılacak";
            // 
            // cbIsExpDate
            // 
            this.cbIsExpDate.Location = new System.Drawing.Point(3, 68);
            this.cbIsExpDate.Name = "cbIsExpDate";
            this.cbIsExpDate.Size = new System.Drawing.Size(226, 20);
            this.cbIsExpDate.TabIndex = 15;
            this.cbIsExpDate.Text = "SKT Kontrolü Yapılacak";
            // 
            // cbSystemVariant
            // 
            this.cbSystemVariant.Location = new System.Drawing.Point(3, 42);
            this.cbSystemVariant.Name = "cbSystemVariant";
            this.cbSystemVariant.Size = new System.Drawing.Size(106, 20);
            this.cbSystemVariant.TabIndex = 12;
            this.cbSystemVariant.Text = "Varyantlı";
            // 
            // cbMusteriKontrollu
            // 
            this.cbMusteriKontrollu.Location = new System.Drawing.Point(3, 16);
            this.cbMusteriKontrollu.Name = "cbMusteriKontrollu";
            this.cbMusteriKontrollu.Size = new System.Drawing.Size(182, 20);
            this.cbMusteriKontrollu.TabIndex = 10;
            this.cbMusteriKontrollu.Text = "Müşteri kontrollü sevk";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.cbIsSubstring);
            this.tabPage8.Controls.Add(this.cbAnaBirimeCevir);
            this.tabPage8.Controls.Add(this.cbControlLoadShelf);
            this.tabPage8.Controls.Add(this.cbBarkodStok2);
            this.tabPage8.Location = new System.Drawing.Point(4, 25);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(232, 221);
            this.tabPage8.Text = "Ralmelin Ayarları";
            // 
            // cbIsSubstring
            // 
            this.cbIsSubstring.Location = new System.Drawing.Point(3, 90);
            this.cbIsSubstring.Name = "cbIsSubstring";
            this.cbIsSubstring.Size = new System.Drawing.Size(226, 20);
            this.cbIsSubstring.TabIndex = 16;
            this.cbIsSubstring.Text = "Kodda (.) Öncesini Gösterme";
            // 
            // cbAnaBirimeCevir
            // 
            this.cbAnaBirimeCevir.Location = new System.Drawing.Point(3, 64);
            this.cbAnaBirimeCevir.Name = "cbAnaBirimeCevir";
            this.cbAnaBirimeCevir.Size = new System.Drawing.Size(226, 20);
            this.cbAnaBirimeCevir.TabIndex = 15;
            this.cbAnaBirimeCevir.Text = "Ana Birime Çevir";
            // 
            // cbControlLoadShelf
            // 
            this.cbControlLoadShelf.Location = new System.Drawing.Point(3, 38);
            this.cbControlLoadShelf.Name = "cbControlLoadShelf";
            this.cbControlLoadShelf.Size = new System.Drawing.Size(226, 20);
            this.cbControlLoadShelf.TabIndex = 14;
            this.cbControlLoadShelf.Text = "Raf Yükleme Kontrolü Yapılacak";
            // 
            // cbBarkodStok2
            // 
            this.cbBarkodStok2.Location = new System.Drawing.Point(3, 12);
            this.cbBarkodStok2.Name = "cbBarkodStok2";
            this.cbBarkodStok2.Size = new System.Drawing.Size(226, 20);
            this.cbBarkodStok2.TabIndex = 12;
            this.cbBarkodStok2.Text = "Barkod için stok ismi 2 yi kullan";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.cbUpdateCustBalance);
            this.tabPage5.Controls.Add(this.cbUpdateCases);
            this.tabPage5.Controls.Add(this.cbUpdateProjects);
            this.tabPage5.Controls.Add(this.cbUpdateCustomers);
            this.tabPage5.Controls.Add(this.cbUpdatePlasiyers);
            this.tabPage5.Controls.Add(this.cbUpdatePrices);
            this.tabPage5.Controls.Add(this.cbUpdateCampaings);
            this.tabPage5.Controls.Add(this.cbUpdateBarcodes);
            this.tabPage5.Controls.Add(this.cbUpdateVariants);
            this.tabPage5.Controls.Add(this.cbUpdateItems);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(232, 221);
            this.tabPage5.Text = "Güncelleme";
            // 
            // cbUpdateCases
            // 
            this.cbUpdateCases.Checked = true;
            this.cbUpdateCases.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateCases.Location = new System.Drawing.Point(14, 123);
            this.cbUpdateCases.Name = "cbUpdateCases";
            this.cbUpdateCases.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateCases.TabIndex = 8;
            this.cbUpdateCases.Text = "Kasalar";
            // 
            // cbUpdateProjects
            // 
            this.cbUpdateProjects.Checked = true;
            this.cbUpdateProjects.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateProjects.Location = new System.Drawing.Point(120, 149);
            this.cbUpdateProjects.Name = "cbUpdateProjects";
            this.cbUpdateProjects.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateProjects.TabIndex = 7;
            this.cbUpdateProjects.Text = "Projeler";
            // 
            // cbUpdateCustomers
            // 
            this.cbUpdateCustomers.Checked = true;
            this.cbUpdateCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateCustomers.Location = new System.Drawing.Point(14, 97);
            this.cbUpdateCustomers.Name = "cbUpdateCustomers";
            this.cbUpdateCustomers.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateCustomers.TabIndex = 6;
            this.cbUpdateCustomers.Text = "Cariler";
            // 
            // cbUpdatePlasiyers
            // 
            this.cbUpdatePlasiyers.Checked = true;
            this.cbUpdatePlasiyers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdatePlasiyers.Location = new System.Drawing.Point(14, 149);
            this.cbUpdatePlasiyers.Name = "cbUpdatePlasiyers";
            this.cbUpdatePlasiyers.Size = new System.Drawing.Size(100, 20);
            this.cbUpdatePlasiyers.TabIndex = 5;
            this.cbUpdatePlasiyers.Text = "Plasiyerler";
            // 
            // cbUpdatePrices
            // 
            this.cbUpdatePrices.Checked = true;
            this.cbUpdatePrices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdatePrices.Location = new System.Drawing.Point(14, 59);
            this.cbUpdatePrices.Name = "cbUpdatePrices";
            this.cbUpdatePrices.Size = new System.Drawing.Size(100, 20);
            this.cbUpdatePrices.TabIndex = 4;
            this.cbUpdatePrices.Text = "Fiyatlar";
            // 
            // cbUpdateCampaings
            // 
            this.cbUpdateCampaings.Checked = true;
            this.cbUpdateCampaings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateCampaings.Location = new System.Drawing.Point(120, 33);
            this.cbUpdateCampaings.Name = "cbUpdateCampaings";
            this.cbUpdateCampaings.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateCampaings.TabIndex = 3;
            this.cbUpdateCampaings.Text = "Kampanyalar";
            // 
            // cbUpdateBarcodes
            // 
            this.cbUpdateBarcodes.Checked = true;
            this.cbUpdateBarcodes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateBarcodes.Location = new System.Drawing.Point(14, 33);
            this.cbUpdateBarcodes.Name = "cbUpdateBarcodes";
            this.cbUpdateBarcodes.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateBarcodes.TabIndex = 2;
            this.cbUpdateBarcodes.Text = "Barkodlar";
            // 
            // cbUpdateVariants
            // 
            this.cbUpdateVariants.Checked = true;
            this.cbUpdateVariants.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateVariants.Location = new System.Drawing.Point(120, 7);
            this.cbUpdateVariants.Name = "cbUpdateVariants";
            this.cbUpdateVariants.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateVariants.TabIndex = 1;
            this.cbUpdateVariants.Text = "Varyantlar";
            // 
            // cbUpdateItems
            // 
            this.cbUpdateItems.Checked = true;
            this.cbUpdateItems.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateItems.Location = new System.Drawing.Point(14, 7);
            this.cbUpdateItems.Name = "cbUpdateItems";
            this.cbUpdateItems.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateItems.TabIndex = 0;
            this.cbUpdateItems.Text = "Malzemeler";
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 3;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdDefault
            // 
            this.cmdDefault.Location = new System.Drawing.Point(96, 291);
            this.cmdDefault.Name = "cmdDefault";
            this.cmdDefault.Size = new System.Drawing.Size(72, 26);
            this.cmdDefault.TabIndex = 4;
            this.cmdDefault.Text = "Varsayılan";
            this.cmdDefault.Visible = false;
            this.cmdDefault.Click += new System.EventHandler(this.cmdDefault_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // timerCurrentTime
            // 
            this.timerCurrentTime.Enabled = true;
            this.timerCurrentTime.Interval = 1000;
            this.timerCurrentTime.Tick += new System.EventHandler(this.timerCurrentTime_Tick);
            // 
            // cbUpdateCustBalance
            // 
            this.cbUpdateCustBalance.Checked = true;
            this.cbUpdateCustBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateCustBalance.Location = new System.Drawing.Point(120, 97);
            this.cbUpdateCustBalance.Name = "cbUpdateCustBalance";
            this.cbUpdateCustBalance.Size = new System.Drawing.Size(100, 20);
            this.cbUpdateCustBalance.TabIndex = 9;
            this.cbUpdateCustBalance.Text = "Bakiyeler";
            // 
            // fResultConfigure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdDefault);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabAyarlar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fResultConfigure";
            this.Text = "Ayarlar";
            this.Load += new System.EventHandler(this.fResultConfigure_Load);
            this.tabAyarlar.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
