/*
 * Runs the main menu screen. The constructor hands the designer's ListView to clsMenu through a
 * static field. Load starts a once-a-day license check, builds the menu tree in the static
 * ekranMenu and shows its first page. Activating a list entry casts its Tag to clsMenuItem and
 * passes it to menuAction, which checks license state and user rights, then either shows a submenu
 * or opens a modal form for the chosen process. Guncelle pulls reference data from the remote
 * server in a fixed order, and closing the form always asks for confirmation.
 */
namespace GalneNor.Forms
{
    using GalneNor.General;
    using GalneNor.Sistem;
    using CYTATOR.Utilities;
    using System;
    using System.Windows.Forms;

    public partial class FormMain : fResultBase
    {
        /// <summary>
        /// InitializeComponent must run first, because it creates listMenu and imageList that the
        /// next lines use. Assigning clsMenu.listMenu is a static, process-wide setting, so a
        /// second FormMain instance would replace the list the first one registered.
        /// </summary>
        public FormMain()
        {
            this.InitializeComponent();
            clsMenu.listMenu = this.listMenu;
            if (clsFormUtils.wideScreen)
            {
                // The designer sets 32x32 icons. On a wide screen they become 64x64, the same
                // doubling that the field w applies to the banner size.
                this.imageList.ImageSize = new System.Drawing.Size(64,64);
            }
        }

        /// <summary>
        /// listMenu uses one-click activation, so a single tap fires this handler. Any exception
        /// from the cast, the permission check or the form that the action opens is caught here and
        /// passed to clsError.Error with this form as owner, so the menu stays usable.
        /// </summary>
        private void listMenu_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                // With no selection nothing happens. With several, only the first selected index
                // is used.
                if (this.listMenu.SelectedIndices.Count >= 1)
                {
                    this.menuAction((clsMenuItem)this.listMenu.Items[this.listMenu.SelectedIndices[0]].Tag);
                }
            }
            catch (Exception exception)
            {
                clsError.Error(this, exception);
            }
        }

        /// <summary>
        /// The question's default button is the second one (No), so pressing Enter by accident
        /// keeps the program open. Every close goes through here, including the exit entries in
        /// menuAction, which call Close.
        /// </summary>
        private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MessageBox.Show("Programdan çıkmak istediğinize emin misiniz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                e.Cancel = false;
                // Full-screen mode is ended only once the user has confirmed. A cancelled close
                // leaves the screen as it was.
                FullScreen.StopFullScreen(this);
            }
            else            
                e.Cancel = true;            
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // KeyPreview sends key presses to FormMain_KeyDown before the focused list sees them.
            this.KeyPreview = true;

            // 86,400,000 ms is 24 × 60 × 60 × 1000, one day, and replaces the designer's 1000 ms.
            // The handler is called once by hand before the timer is enabled, so the license state
            // is checked at start-up rather than a day later.
            this.timerSurec.Interval = 86400000;// gün
            this.timerSurec_Tick(sender, e);
            this.timerSurec.Enabled = true;

            // The label is built as "F:" plus the firm number, " D:" plus the period, " SL.V:"
            // plus the program version and " DB.V:" plus the database version, all on one line.
            this.labelVersion.Text = "F:" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " D:" + clsGeneral.Ayarlar.Logo_Donem.ToString() + " SL.V:" + clsGeneral.ProgVersion + " DB.V:" + clsGeneral.Ayarlar.DBVersion;

            // SetStandardMenu appends to the static ekranMenu on each call, so it runs once here.
            // It must come before MenuShortCutsRefresh and ViewMenu, which work on the items it
            // adds.
            this.SetStandardMenu();

            
            // The active user's shortcut list is applied to the root menu after it has been built.
            clsMenu.MenuShortCutsRefresh(ekranMenu, clsGeneral.aktifKullanici.kisayollar);

            // The window title follows the header of the menu being shown, and page 0 is the first
            // page of the root menu.
            this.Text = ekranMenu.header;
            ekranMenu.ViewMenu(0);

            // The OnFull handler is attached only after the menu is displayed, so the banner
            // resize does not run during start-up work.
            this.OnFull += new eventFull(this.FormMain_OnFull);

            Cursor.Current = Cursors.Default;                       
        }       

        private void FormMain_OnFull(bool full)
        {
            // The banner size is the base 240x63 times w: 240x63 on a normal screen and 480x126
            // when w is 2 on a wide screen.
            this.pbBanner.Size = new System.Drawing.Size(240 * w, 63 * w);           
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations without Shift reach the switch. KeyValue 33 is the Page Up
            // key code.
            if(e.Control && !e.Shift)
            { 
                int keyVal=e.KeyValue;
                switch(keyVal)
                {
                   
                    case 33:// pg up                    
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps clsGeneral.Register.lisansTipi in step with the license period, and saves it
        /// whenever it is lowered to none. The tick runs once from Load and then once a day. When
        /// the type becomes none, menuAction refuses plain processes from then on, but upgrade,
        /// register, exit and submenus still work.
        /// </summary>
        private void timerSurec_Tick(object sender, EventArgs e)
        {
            switch (clsGeneral.Register.lisansTipi)
            {
                // none is the final state, so there is nothing to check and nothing is saved.
                case clsRegister.enumLisansTipi.none:

                    break;

                case clsRegister.enumLisansTipi.demo:
                    // When SurecKontrol returns false, the type drops to none and is saved. A true
                    // result leaves the type unchanged and unsaved.
                    if (!clsGeneral.LastControl.SurecKontrol(clsGeneral.Register)) //demo süresi doldu
                    {
                        clsGeneral.Register.lisansTipi = clsRegister.enumLisansTipi.none;
                        clsGeneral.Register.Save();
                    }
                    break;

                case clsRegister.enumLisansTipi.lisansli:
                    if (!clsGeneral.LastControl.SurecKontrol(clsGeneral.Register)) //lisans süresi doldu
                    {
                        clsGeneral.Register.lisansTipi = clsRegister.enumLisansTipi.none;
                        clsGeneral.Register.Save();
                        // This break only leaves the switch early. It has the same effect as the
                        // break that follows.
                        break;
                    }
                    break;

                case clsRegister.enumLisansTipi.bakimAnlasmali:
                    if (!clsGeneral.LastControl.SurecKontrol(clsGeneral.Register)) //bakım anlaşmlı lisansın süresi doldu
                    {
                        clsGeneral.Register.lisansTipi = clsRegister.enumLisansTipi.none;
                        clsGeneral.Register.Save();
                        break;
                    }

                    // A fresh clsRegister is used only to send the request. The shared
                    // clsGeneral.Register keeps holding the stored state.
                    clsRegister hp = new clsRegister();

                    // The query string is appended straight to clsGeneral.lisansURL, so that value
                    // has to end where parameters can begin. Each value is encrypted and then
                    // turned into hex, and hex digits need no escaping in a URL.
                    string aktifBilgi= clsGeneral.lisansURL +
                                      "deviceID="+CryptorEngine.ConvertStringToHex(CryptorEngine.Encrypt(clsGeneral.Register.deviceID, true))+
                                      "&data="+CryptorEngine.ConvertStringToHex(CryptorEngine.Encrypt(clsGeneral.Register.activationCode, true)) +
                                      "&kontrol="+"true";

                    // This step, unlike the others, goes to the license server on every tick while
                    // the type is bakimAnlasmali and the period is still running.
                    clsRegister.resultData rData = hp.GetLicense(aktifBilgi);

                    // A null result keeps the current type. The type is lowered only when an
                    // answer arrives and its onay is false. The remaining-days warning below still
                    // runs after the type has been lowered in this way.
                    if (rData!=null && rData.onay==false) //bakım anlaşması yapılmamış
                    {
                        clsGeneral.Register.lisansTipi = clsRegister.enumLisansTipi.none;
                        clsGeneral.Register.Save();                        
                     }

                    // kalan is the end date (lisansTarihi plus sureGun days) minus now, in
                    // fractional days, and it goes negative once past the end. For example, with
                    // sureGun 30 and a license date 26.4 days ago, kalan is 3.6: the title shows
                    // "Lisans 4 gün kaldı …" and, since 3.6 < 5, a warning box also appears.
                    double kalan = clsGeneral.Register.lisansTarihi.AddDays(Convert.ToDouble(clsGeneral.Register.sureGun)).Subtract(DateTime.Now).TotalDays;
                    if (kalan < 10)
                    {
                        // The "n0" format rounds for display only, so 4.6 shows as 5 even though
                        // it already passed the below-5 test.
                        this.Text = "Lisans " + kalan.ToString("n0") + " gün kaldı " +  clsGeneral.aktifKullanici.aciklama;
                        if (kalan < 5)
                        {
                            MessageBox.Show("Lisans yenilemeye " + kalan.ToString("n0") + " gün kaldı.", "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                    break;

                default:
                    // Any value not handled above is treated as invalid, lowered to none and
                    // saved.
                    clsGeneral.Register.lisansTipi = clsRegister.enumLisansTipi.none;
                    clsGeneral.Register.Save();
                    break;

            }
        }

        /// <summary>
        /// Clears listMenu and fills it with one of four fixed pages of ListViewItems. Each item
        /// carries a string Tag, a caption and an ImageIndex into imageList, which the designer
        /// loads with 61 images (indices 0 to 60). The "menuN" tags name the page that the
        /// navigation entries lead to. Any hedef other than 1 to 4 leaves the list empty.
        /// </summary>
        private void MenuGetir(int hedef)
        {
            // Clearing first makes each call replace the page instead of adding to it.
            this.listMenu.Items.Clear();
            ListViewItem item;
            switch (hedef)
            {                
                case 1:
                    item = new ListViewItem();
                    item.Tag = "siparisKontrolluSatis";
                    item.Text = "Sipariş Kontrollü Satış";
                    item.ImageIndex = 9;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "sayim";
                    item.Text = "Sayım";
                    item.ImageIndex = 6;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "talepliAmbarTransferi";
                    item.Text = "Talepli Ambar Transferi";
                    item.ImageIndex = 12;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "ambarTransferFisi";
                    item.Text = "Ambar Transfer Fişi";
                    item.ImageIndex = 13;
                    this.listMenu.Items.Add(item);
                    
                    item = new ListViewItem();
                    item.Tag = "menu2";
                    item.Text = "Sonraki Menü";
                    item.ImageIndex = 11;
                    this.listMenu.Items.Add(item);
                    break;

                case 2:
                    item = new ListViewItem();
                    item.Tag = "fireFisi";
                    item.Text = "Fire Fişi";
                    item.ImageIndex = 14;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "sarfFisi";
                    item.Text = "Sarf Fişi";
                    item.ImageIndex = 15;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "devirFisi";
                    item.Text = "Devir Fişi";
                    item.ImageIndex = 23;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "fiyatGor";
                    item.Text = "Fiyat Gör";
                    // Index 60 is the last image that the designer adds to imageList.
                    item.ImageIndex = 60;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "malzemeBilgisi";
                    item.Text = "Malzeme Bilgisi";
                    item.ImageIndex = 17;
                    this.listMenu.Items.Add(item);
                    
                    item = new ListViewItem();
                    item.Tag = "bilgiGonder";
                    item.Text = "Bilgi Gönder";
                    item.ImageIndex = 7;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "kartGuncelle";
                    item.Text = "Kart Güncelle";
                    item.ImageIndex = 5;
                    this.listMenu.Items.Add(item);
                    
                    item = new ListViewItem();
                    item.Tag = "menu1";
                    item.Text = "Önceki Menü";
                    item.ImageIndex = 10;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "ayarlar";
                    item.Text = "Ayarlar";
                    item.ImageIndex = 1;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "menu3";
                    item.Text = "Sonraki Menü";
                    item.ImageIndex = 11;
                    this.listMenu.Items.Add(item);
                    break;                                

                case 3:
                    item = new ListViewItem();
                    item.Tag = "satisIrsaliye";
                    item.Text = "Satış İrsaliyesi";
                    item.ImageIndex = 18;
                    this.listMenu.Items.Add(item);                    
                   
                    item = new ListViewItem();
                    item.Tag = "siparisKontrolluAlis";
                    item.Text = "Sipariş Kontrollü Alış";
                    item.ImageIndex = 19;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "alisIrsaliye";
                    item.Text = "Alış İrsaliyesi";
                    item.ImageIndex = 20;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "konsinyeCikisIrsaliye";
                    item.Text = "Konsinye Çıkış İrsaliyesi";
                    item.ImageIndex = 21;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "fasonCikis";
                    item.Text = "Fason Çıkışı";
                    item.ImageIndex = 27;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "fasonGiris";
                    item.Text = "Fason Girişi";
                    item.ImageIndex = 28;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "menu2";
                    item.Text = "Önceki Menü";
                    item.ImageIndex = 10;
                    this.listMenu.Items.Add(item);
                    
                    // An item with no tag, text or image still takes up a grid slot, which pushes
                    // the navigation entry to the next position.
                    item = new ListViewItem();
                    this.listMenu.Items.Add(item);
                    
                    item = new ListViewItem();
                    item.Tag = "menu4";
                    item.Text = "Sonraki Menü";
                    item.ImageIndex = 11;
                    this.listMenu.Items.Add(item);
                    break;

                case 4:
                    item = new ListViewItem();
                    item.Tag = "upgrade";
                    item.Text = "Program Güncelle";
                    item.ImageIndex = 25;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "register";
                    item.Text = "Program Hakkında";
                    item.ImageIndex = 26;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "cikis";
                    item.Text = "Çıkış";
                    item.ImageIndex = 2;
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "zz";
                    item.Text = "zzz";
                    item.ImageIndex = 29;
                    this.listMenu.Items.Add(item);

                    
                    // The two empty items here likewise fill slots, so "Önceki Menü" ends up after
                    // them.
                    item = new ListViewItem();
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    this.listMenu.Items.Add(item);

                    item = new ListViewItem();
                    item.Tag = "menu3";
                    item.Text = "Önceki Menü";
                    item.ImageIndex = 10;
                    this.listMenu.Items.Add(item);
                    break;

                default:
                    break;
            }

        }       

        /// <summary>
        /// Runs the remote data refresh behind a progress form. fResultMessage is shown modelessly
        /// with Show, so this method keeps running and updates its text through MesajGoster between
        /// steps. The connection is opened first, firm/period and depot data are always fetched,
        /// and the remaining groups run in a fixed order only when their Ayarlar flag is set. The
        /// finally block runs on success and on failure, so the progress form is closed and
        /// disposed either way. Before calling, menuAction sets clsGeneral.GuncelFull from the
        /// user's choice.
        /// </summary>
        private void Guncelle()
        {
            fResultMessage f = new fResultMessage("Güncelleme", true, 11);

            f.Show();

            try
            {
                f.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                // Every step below throws on failure. The catch then skips all remaining steps
                // and reports the error to the user.
                // The completion message appears only when every enabled step succeeded.
                if (!clsDatabase.StartSqlConnect())
                {
                    // The user sees this box before the exception reaches the catch, which then
                    // also reports it through clsError.Error.
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                // Firm/period and depot are not gated by any setting, so a refresh always fetches
                // at least these two, in this order.
                f.MesajGoster("Firma dönem bilgileri alınıyor...");
                if (!clsDatabase.Update_FirmaDonem(f))
                {
                    throw new ArgumentException("firmaDonem hatası", "original");
                }

                f.MesajGoster("Depo alınıyor...");
                if (!clsDatabase.Update_Depo(f))
                {
                    throw new ArgumentException("depo hatası", "original");
                }

                // Each optional step below checks its own Ayarlar flag. With every flag off, only
                // the connection, firm/period and depot steps run.
                if (clsGeneral.Ayarlar.isUpdateItems)
                {
                    f.MesajGoster("Stok alınıyor...");
                    if (!clsDatabase.Update_Stok(f))
                    {
                        throw new ArgumentException("stok hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateVariants)
                {
                    f.MesajGoster("Varyantlar alınıyor...");
                    if (!clsDatabase.Update_Varyant(f))
                    {
                        throw new ArgumentException("varyant hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdatePrices)
                {
                    f.MesajGoster("Malzeme fiyatları alınıyor...");
                    if (!clsDatabase.Update_Fiyat(f))
                    {
                        throw new ArgumentException("fiyat hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateCampaings)
                {
                    f.MesajGoster("Kampanya alınıyor...");
                    if (!clsDatabase.Update_Kampanya(f))
                    {
                        throw new ArgumentException("kampanya hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateBarcodes)
                {
                    f.MesajGoster("Barkod alınıyor...");
                    if (!clsDatabase.Update_Barkod(f))
                    {
                        throw new ArgumentException("barkod hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateCustomers)
                {
                    f.MesajGoster("Cari alınıyor...");
                    if (!clsDatabase.Update_Cari(f))
                    {
                        throw new ArgumentException("cari hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateCustBalance)
                {
                    f.MesajGoster("Cari bakiyeleri alınıyor...");
                    // Customer balances go through New_Update_Cari_Bakiye rather than a method
                    // following the Update_ naming of the other steps.
                    if (!clsDatabase.New_Update_Cari_Bakiye(f))
                    {
                        throw new ArgumentException("cari bakiye hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdatePlasiyers)
                {
                    f.MesajGoster("Plasiyer alınıyor...");
                    if (!clsDatabase.Update_Plasiyer(f))
                    {
                        throw new ArgumentException("plasiyer hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateProjects)
                {
                    f.MesajGoster("Proje alınıyor...");
                    if (!clsDatabase.Update_Proje(f))
                    {
                        throw new ArgumentException("proje hatası", "original");
                    }
                }

                if (clsGeneral.Ayarlar.isUpdateCases)
                {
                    f.MesajGoster("Kasa alınıyor...");
                    if (!clsDatabase.Update_Kasa(f))
                    {
                        throw new ArgumentException("kasa hatası", "original");
                    }
                }

                // On success, the connection is closed here while the progress form still shows
                // the closing message.
                if (clsGeneral.sqlConn != null)
                {
                    f.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsDatabase.StopSqlConnect();
                }
                
                // The progress text is cleared before the completion box, so the two messages are
                // not on screen at once.
                f.MesajGoster("");
                MessageBox.Show("Güncelleme işlemi tamamlandı.", "GalneNor");
            }
            catch (Exception exception)
            {
                clsError.Error(this, exception);
            }
            finally
            {
                // The same sqlConn test runs again after a failure, so a connection left open by a
                // failing step is closed as well.
                if (clsGeneral.sqlConn != null)
                {
                    f.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsDatabase.StopSqlConnect();
                }
                // Close alone does not dispose a form shown with Show here, so Dispose follows
                // explicitly.
                f.Close();
                f.Dispose();
            }
        }

        /// <summary>
        /// Builds a two-level menu tree under the static ekranMenu. The root gets three entries:
        /// the "Menü" submenu (mnuEkran), the shortcut editor and exit. mnuEkran gets eight section
        /// submenus plus its own exit entry. Entries that open a submenu use the constructor taking
        /// text, a number, the submenu and a page (always 0 here). Entries that run an action take
        /// an enumProcess, text and a number. Each clsMenu is created with the menu it is reached
        /// from as its second argument.
        /// </summary>
        private void SetStandardMenu()
        {
            // liste oluşturuluyor

            // sub menü
            clsMenu SubMenu;
            clsMenuItem addMenu;


            // The "Menü" entry must stay the first item added to ekranMenu, because AutMenuEngel
            // finds it as ekranMenu.items[0].
            clsMenu mnuEkran = new clsMenu("Menü", ekranMenu);
            addMenu = new clsMenuItem("Menü", 3, mnuEkran, 0); ekranMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.kisayollar, "Kısayol Ekle/Çıkart", 35); ekranMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.exit, "Çıkış", 39); ekranMenu.items.Add(addMenu);
           

            #region Depo
            // SubMenu is reused for every section. Each new clsMenu is attached to mnuEkran by the
            // entry added right after it, before the variable is overwritten.
            SubMenu = new clsMenu("Depo", mnuEkran);
            addMenu = new clsMenuItem("Depo", 36, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.ambar_Transfer_Fisi, "Ambar Transfer Fişi",18); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.fire_Fisi, "Fire Fişi", 19); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.sarf_Fisi, "Sarf Fişi", 20); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.devir_Fisi, "Devir Fişi", 28); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.talepli_Ambar_Transferi, "Talepli Ambar Transferi",17);SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.sayim, "Sayım", 11); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.fiyat_Gor, "Fiyat Gör", 22); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.malzeme_bilgisi, "Malzeme Bilgisi", 60); SubMenu.items.Add(addMenu);

            // The three picking and loading entries go into the same Depo submenu as the entries
            // above, after the material info entry.
            addMenu = new clsMenuItem(enumProcess.toplama_emirleri, "Toplama Emirleri", 57); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.toplama_kontrolu, "Toplama Kontrolü", 58); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.arac_yukleme, "Araç Yükleme", 59); SubMenu.items.Add(addMenu);

            #endregion

            #region Üretim
            SubMenu = new clsMenu("Üretim", mnuEkran);
            addMenu = new clsMenuItem("Üretim", 53, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.uretim_malzeme_toplama_emirleri, "Üretim Ürün Toplama", 57); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.hizli_uretim_fisi, "Hızlı Üretim Fişi", 53); SubMenu.items.Add(addMenu);
               
            #endregion 

            #region satis
            SubMenu = new clsMenu("Satış", mnuEkran);
            addMenu = new clsMenuItem("Satış", 42, SubMenu, 0); mnuEkran.items.Add(addMenu);
            
            addMenu = new clsMenuItem(enumProcess.satis_Siparisi, "Satış Siparişi", 4); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.siparis_Kontrollu_Satis, "Sipariş Kontrollü Satış",14);SubMenu.items.Add(addMenu);           
            addMenu = new clsMenuItem(enumProcess.satis_Irsaliye, "Satış İrsaliyesi", 23); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.satis_iade_irsaliyesi, "Satış İade İrsaliyesi", 55); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.konsinye_Cikis_Irsaliye, "Konsinye Çıkış İrsaliyesi",26);SubMenu.items.Add(addMenu);


            #endregion

            #region Satınalma
            SubMenu = new clsMenu("Satınalma", mnuEkran);
            addMenu = new clsMenuItem("Satınalma", 43, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.siparis_Kontrollu_Alis, "Sipariş Kontrollü Alış", 24); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.alis_Irsaliye, "Alış İrsaliyesi", 25); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.alis_iade_irsaliyesi, "Alış İade İrsaliyesi", 56); SubMenu.items.Add(addMenu);

            #endregion

            #region DigerIslemler
            SubMenu = new clsMenu("Diğer İşlemler", mnuEkran);
            addMenu = new clsMenuItem("Diğer İşlemler", 40, SubMenu, 0); mnuEkran.items.Add(addMenu);
            
            addMenu = new clsMenuItem(enumProcess.nakit_tahsilat, "Nakit Tahsilat",8 ); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.cek_tahsilat, "Çek Tahsilat",9); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.senet_tahsilat, "Senet Tahsilat",13);SubMenu.items.Add(addMenu);
            #endregion 
            
            #region Esitle
            SubMenu = new clsMenu("Eşitle", mnuEkran);
            addMenu = new clsMenuItem("Eşitle", 41, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.card_update, "Kart Güncelle", 46); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.bilgi_Gonder, "Bilgi Gönder", 47); SubMenu.items.Add(addMenu);
            #endregion

            #region Ayarlar
            SubMenu = new clsMenu("Ayarlar", mnuEkran);
            addMenu = new clsMenuItem("Ayarlar", 37, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.server_settings,"Sunucu Ayarları", 48); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.user_settings, "Kullanıcı Ayarları", 49); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.printer_settigns, "Yazıcı Ayarları", 50); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.keyboard_settings, "Klavye Ayarları", 51); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.companySettings, "Şirket Ayarları", 54); SubMenu.items.Add(addMenu);
            #endregion 

            #region Hakkinda
            SubMenu = new clsMenu("Hakkında", mnuEkran);
            addMenu = new clsMenuItem("Hakkında", 38, SubMenu, 0); mnuEkran.items.Add(addMenu);

            addMenu = new clsMenuItem(enumProcess.upgrade, "Program Güncelle", 44); SubMenu.items.Add(addMenu);
            addMenu = new clsMenuItem(enumProcess.register,"Program Hakkında", 45); SubMenu.items.Add(addMenu);

            // This exit entry goes into mnuEkran, not the Hakkında submenu, and since it is added
            // last it appears after all the section entries.
            addMenu = new clsMenuItem(enumProcess.exit, "Çıkış", 39); mnuEkran.items.Add(addMenu);
            #endregion 


        }

        /// <summary>
        /// Returns true, after showing a refusal message, when the entry is restricted and the user
        /// may not use it. Only two entries are restricted: the root "Menü" entry, matched by
        /// reference to the submenu of ekranMenu.items[0], and the shortcut editor. Entries inside
        /// the sections are not checked here. For example, a user with admin false and menuGoremez
        /// true is refused the "Menü" entry, while an admin with the same flag gets through.
        /// </summary>
        private bool AutMenuEngel(clsMenuItem item)
        {
            
            bool aktifAdminYetkisi = false;

            // Action entries have a null subMenu, and mnuEkran is never null, so only the entry
            // that opens mnuEkran matches here.
            if (item.subMenu == ekranMenu.items[0].subMenu) aktifAdminYetkisi = true;
            if (item.processRef == enumProcess.kisayollar) aktifAdminYetkisi = true;

            if (aktifAdminYetkisi && (!clsGeneral.aktifKullanici.admin && clsGeneral.aktifKullanici.menuGoremez))
            {
                MessageBox.Show("Erişim yetkiniz yok !", "Dikkat");
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Decides in a fixed order: license gate, negative process check, permission check,
        /// submenu navigation, and finally a switch that opens the process's modal form. Most cases
        /// set the wait cursor, call ShowDialog, which blocks until the form closes, and then
        /// Dispose, since a form closed after ShowDialog is hidden rather than disposed.
        /// </summary>
        private void menuAction(clsMenuItem item)
        {
            // These three processes stay available even after the license type has dropped to
            // none.
            enumProcess[] guncellemeformKontrol = { enumProcess.upgrade, enumProcess.register, enumProcess.exit };//Kontrol edilecek formlar

            bool guncellemeKontrol = false;

            foreach (var guncellemeForm in guncellemeformKontrol)
            {
                if(guncellemeForm == item.processRef)
                {
                    guncellemeKontrol = true;
                    break;
                }
            }

            if(!guncellemeKontrol)
            {
                // Submenu entries pass the license gate. Other entries stop silently when a
                // Register exists with type none. When clsGeneral.Register is null, actions are
                // not blocked here.
                if (item.subMenu != null) guncellemeKontrol = true;
                else if (clsGeneral.Register != null && clsGeneral.Register.lisansTipi == clsRegister.enumLisansTipi.none) return;

            }
            // Any entry whose processRef has a negative value stops here, before the permission
            // and submenu checks.
            if ((int)item.processRef < 0) return;

            if (AutMenuEngel(item)) return;

            if (item.subMenu != null)
            {
                // The title and page follow the chosen submenu, so the list always shows the menu
                // named in the title.
                this.Text = item.subMenu.header;
                item.subMenu.ViewMenu(item.page);
                return;
            }

            switch (item.processRef)
            {
                #region Program

                case enumProcess.exit:  
                    // Closing goes through FormMain_Closing, so the exit confirmation still
                    // applies.
                    this.Close();
                    break;

                case enumProcess.register :
                    Cursor.Current = Cursors.WaitCursor;
                    fResultRegister fr = new fResultRegister();
                    fr.ShowDialog();
                    fr.Dispose();
                    break;

                case enumProcess.upgrade :
                    if (MessageBox.Show("Programın yeni sürümü kontrol edilecek?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The program exits only when UpgradeKontrol returns true. Full-screen
                        // mode is ended before Application.Exit.
                        if (clsUpdate.UpgradeKontrol())
                        {
                            FullScreen.StopFullScreen(this);
                            Application.Exit();
                        }
                    }
                    break;

                case enumProcess.server_settings:
                    Cursor.Current = Cursors.WaitCursor;
                    fResultConfigure f1 = new fResultConfigure();
                    f1.ShowDialog();
                    f1.Dispose();
                    break;

                case enumProcess.card_update:
                    // Yes refreshes incrementally with GuncelFull false. No asks a second
                    // question, whose default button is No, before a full reload with GuncelFull
                    // true. Cancel, or declining the second question, returns without running
                    // Guncelle.
                    DialogResult result=MessageBox.Show("Güncel olanlar alınacaktır.\nBaştan tüm veriler yüklenmesi için hayırı seçebilirsiniz.","Onay",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    switch (result)
	                {
                        case DialogResult.Cancel:
                            return;
                            
                        case DialogResult.No:
                            if (MessageBox.Show("Tüm verileri yeniden yüklemek istediğinize emin misiniz?","Onay",MessageBoxButtons.YesNo ,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
                            {
                                return;
                            }
                            clsGeneral.GuncelFull = true;
                            break;
                        
                        case DialogResult.Yes:
                            clsGeneral.GuncelFull = false;
                            break;
                    }

                    // GuncelFull is set on both paths that reach this call, so Guncelle never runs
                    // with a value left over from an earlier choice.
                    Guncelle();
                    break;

                case enumProcess.user_settings:
                    Cursor.Current = Cursors.WaitCursor;
                    fResultUserSettings f2 = new fResultUserSettings();
                    f2.ShowDialog();
                    f2.Dispose();
                    break;

                case enumProcess.printer_settigns:
                    Cursor.Current = Cursors.WaitCursor;
                    fResultPrintSettings f3 = new fResultPrintSettings();
                    f3.ShowDialog();
                    f3.Dispose();
                    break;

                case enumProcess.keyboard_settings:
                    Cursor.Current = Cursors.WaitCursor;
                    FormExKeyboardSettings f4 = new FormExKeyboardSettings();
                    f4.ShowDialog();
                    f4.Dispose();
                    break;

                case enumProcess.kisayollar:
                    Cursor.Current = Cursors.WaitCursor;
                    FormShortCuts f5 = new FormShortCuts();
                    // Only an OK result redraws the root menu at page 0, so shortcut changes show
                    // up at once. Any other result leaves the current page as it is.
                    if (f5.ShowDialog() == DialogResult.OK)
                    {
                        this.Text = ekranMenu.header;
                        ekranMenu.ViewMenu(0);
                    }
                    f5.Dispose();
                    break;

                case enumProcess.companySettings:
                    Cursor.Current = Cursors.WaitCursor;
                    FormCompanySettings f12 = new FormCompanySettings();
                    f12.ShowDialog();
                    f12.Dispose();
                    break;
                #endregion

                case enumProcess.fiyat_Gor:
                    Cursor.Current = Cursors.WaitCursor;
                    fResultPriceView fiyatGor = new fResultPriceView();
                    fiyatGor.ShowDialog();
                    fiyatGor.Dispose();
                    break;

                case enumProcess.malzeme_bilgisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fItemInfo malzemeBilgisi = new fItemInfo();
                    malzemeBilgisi.ShowDialog();
                    malzemeBilgisi.Dispose();
                    break;

                case enumProcess.bilgi_Gonder:
                    Cursor.Current = Cursors.WaitCursor;
                    fResultSendInfo bilgiGonder = new fResultSendInfo();
                    bilgiGonder.ShowDialog();
                    bilgiGonder.Dispose();
                    break;

                #region Tahsilat
                case enumProcess.nakit_tahsilat:
                    Cursor.Current = Cursors.WaitCursor;
                    FormNakitTahsilat nakitTahsilat = new FormNakitTahsilat();
                    nakitTahsilat.ShowDialog();
                    nakitTahsilat.Dispose();
                    break;

                case enumProcess.cek_tahsilat:
                    Cursor.Current = Cursors.WaitCursor;
                    // The same FormCekSenet class serves both collections: 1 is passed for
                    // cek_tahsilat and 2 for senet_tahsilat.
                    FormCekSenet cekTahsilat = new FormCekSenet(1);
                    cekTahsilat.ShowDialog();
                    cekTahsilat.Dispose();
                    break;

                case enumProcess.senet_tahsilat:
                    Cursor.Current = Cursors.WaitCursor;
                    FormCekSenet senetTahsilat = new FormCekSenet(2);
                    senetTahsilat.ShowDialog();
                    senetTahsilat.Dispose();
                    break;
                #endregion

                #region Depo Islemleri
                case enumProcess.sayim:
                    Cursor.Current = Cursors.WaitCursor;
                    fListCounting sayim = new fListCounting();
                    sayim.ShowDialog();
                    sayim.Dispose();
                    break;

                case enumProcess.talepli_Ambar_Transferi:
                    Cursor.Current = Cursors.WaitCursor;
                    fListDemand talepliAmbarTransferi = new fListDemand();
                    talepliAmbarTransferi.ShowDialog();
                    talepliAmbarTransferi.Dispose();
                    break;

                case enumProcess.ambar_Transfer_Fisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFicheWhTransfer ambarTransferFisi = new fFicheWhTransfer();
                    ambarTransferFisi.ShowDialog();
                    ambarTransferFisi.Dispose();
                    break;

                case enumProcess.fire_Fisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFicheWastage fireFisi = new fFicheWastage();
                    fireFisi.ShowDialog();
                    fireFisi.Dispose();
                    break;

                case enumProcess.sarf_Fisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFicheConsumption sarfFisi = new fFicheConsumption();
                    sarfFisi.ShowDialog();
                    sarfFisi.Dispose();
                    break;

                case enumProcess.devir_Fisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFichePerion devirFisi = new fFichePerion();
                    devirFisi.ShowDialog();
                    devirFisi.Dispose();
                    break;
                #endregion

                #region Alisveris
                case enumProcess.siparis_Kontrollu_Alis:
                    Cursor.Current = Cursors.WaitCursor;
                    FormOnlineAlisSiparis siparisKontrolluAlis = new FormOnlineAlisSiparis();
                    siparisKontrolluAlis.ShowDialog();
                    siparisKontrolluAlis.Dispose();
                    break;

                case enumProcess.alis_Irsaliye:
                    Cursor.Current = Cursors.WaitCursor;
                    // fFichePurchDispatch serves both the purchase and the purchase-return
                    // processes. The flag is true only for alis_iade_irsaliyesi.
                    fFichePurchDispatch alimIrsaliye = new fFichePurchDispatch(false);
                    alimIrsaliye.ShowDialog();
                    alimIrsaliye.Dispose();
                    break;

                case enumProcess.alis_iade_irsaliyesi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFichePurchDispatch alimIadeIrsaliyesi = new fFichePurchDispatch(true);
                    alimIadeIrsaliyesi.ShowDialog();
                    alimIadeIrsaliyesi.Dispose();
                    break;
                #endregion

                #region Satis
                case enumProcess.satis_Siparisi:
                    Cursor.Current = Cursors.WaitCursor;
                    FormSiparis formSiparis = new FormSiparis();
                    formSiparis.ShowDialog();
                    formSiparis.Dispose();
                    break;

                case enumProcess.siparis_Kontrollu_Satis:
                    Cursor.Current = Cursors.WaitCursor;
                    fListSalesOrder satisKontrolluSatis = new fListSalesOrder();
                    satisKontrolluSatis.ShowDialog();
                    satisKontrolluSatis.Dispose();
                    break;

                case enumProcess.satis_Irsaliye:
                    Cursor.Current = Cursors.WaitCursor;
                    // FormSatisIrsaliye is shared in the same way, with true passed only for
                    // satis_iade_irsaliyesi.
                    FormSatisIrsaliye satisIrsaliye = new FormSatisIrsaliye(false);
                    satisIrsaliye.ShowDialog();
                    satisIrsaliye.Dispose();
                    break;

                case enumProcess.satis_iade_irsaliyesi:
                    Cursor.Current = Cursors.WaitCursor;
                    FormSatisIrsaliye formSatisIade = new FormSatisIrsaliye(true);
                    formSatisIade.ShowDialog();
                    formSatisIade.Dispose();
                    break;

                case enumProcess.konsinye_Cikis_Irsaliye:
                    Cursor.Current = Cursors.WaitCursor;
                    fFicheConsignmentOut konsinyeCikis = new fFicheConsignmentOut();
                    konsinyeCikis.ShowDialog();
                    konsinyeCikis.Dispose();
                    break;

                case enumProcess.fason_Cikis:
                    Cursor.Current = Cursors.WaitCursor;
                    fListFashionOut fasonCikis = new fListFashionOut();
                    fasonCikis.ShowDialog();
                    fasonCikis.Dispose();
                    break;

                case enumProcess.fason_Giris:
                    MessageBox.Show("fason giris");
                    break;
                #endregion

                #region Uretim Islemleri
                case enumProcess.uretim_malzeme_toplama_emirleri:
                    Cursor.Current = Cursors.WaitCursor;
                    fListProdItemToplamaEmir uretim_malzeme_toplama_emirleri = new fListProdItemToplamaEmir();
                    uretim_malzeme_toplama_emirleri.ShowDialog();
                    uretim_malzeme_toplama_emirleri.Dispose();
                    break;

                case enumProcess.hizli_uretim_fisi:
                    Cursor.Current = Cursors.WaitCursor;
                    fFicheSpeedProduction hizli_uretim_fisi = new fFicheSpeedProduction();
                    hizli_uretim_fisi.ShowDialog();
                    hizli_uretim_fisi.Dispose();
                    break;
                #endregion

                #region Toplama


                case enumProcess.toplama_emirleri:
                    Cursor.Current = Cursors.WaitCursor;
                    fListToplamaEmirleri toplamaEmirleri = new fListToplamaEmirleri();
                    toplamaEmirleri.ShowDialog();
                    toplamaEmirleri.Dispose();
                    break;

                case enumProcess.toplama_kontrolu:
                    Cursor.Current = Cursors.WaitCursor;
                    fListToplamaKontrol toplamaKontrolu = new fListToplamaKontrol();
                    toplamaKontrolu.ShowDialog();
                    toplamaKontrolu.Dispose();
                    break;

                #endregion

                #region Arac Ticaret

                case enumProcess.arac_yukleme:
                     Cursor.Current = Cursors.WaitCursor;
                     fListLoadVehicle aracYukleme = new fListLoadVehicle();
                     aracYukleme.ShowDialog();
                     aracYukleme.Dispose();
                    break;

                #endregion

                // Processes without a case here, such as an entry that passed every earlier check
                // but has no form, do nothing.
                default:
                    break;
            }
        }      
       
               
        private void pbBanner_Click(object sender, EventArgs e)
        {

        }
    }
}
