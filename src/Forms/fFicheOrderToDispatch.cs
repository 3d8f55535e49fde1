/*
 * Fills the sale or purchase lines of an existing order, and every control and handler works on
 * the one order object loaded in the constructor. A search by barcode, then by stock code,
 * identifies an item. The user then picks a variant and, for tracked items, a serial, lot or stock
 * location, and the quantity is added onto the matching order line while that line still has a
 * waiting amount. After each change, guncelle clears the bindings, has the order recompute its
 * totals and binds again, so the total fields show the new values. Saving asks for confirmation
 * and checks for entries and for a complete order. It then sends through BilgiGonder and closes
 * with OK only when that returns true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Classes;
using ApplicationException = System.ApplicationException;
using System.Data.SqlClient;

namespace GalneNor.Forms
{
    public partial class fFicheOrderToDispatch : fResultBase
    {
        /// <summary>
        /// The single order object shared by the bindings, the grid and every handler. It is set
        /// once in the constructor, and its lines (detay) are changed in place.
        /// </summary>
        private readonly ClassOnlineOrder fis;
        /// <summary>
        /// True for a sale and false for a purchase. It picks the title, the prompt texts, the flag
        /// passed to the serial/lot dialog and which sender BilgiGonder calls.
        /// </summary>
        private bool satis = true;
        /// <summary>
        /// InitializeComponent runs first so the controls exist before the title and the Enabled
        /// flags are set. The order is loaded here, before Load, because the Load handler reads
        /// fis.FicheType and binds to fis.
        /// </summary>
        public fFicheOrderToDispatch(Int32 id, bool satis, bool sevkDurumu, Int32 ficheType)
        {
            InitializeComponent();
            this.satis = satis;
            if (!this.satis) { Text = "Sipariş K. Alış"; };
            fis = ClassOnlineOrder.Load(id, ficheType);

            // A true sevkDurumu turns off sending, the amount button, the search button and the
            // search box, so lines can no longer change through them. The other buttons keep their
            // designer state.
            if (sevkDurumu)
            {
                cmdSave.Enabled = false;
                cmdMiktar.Enabled = false;
                cmdBul.Enabled = false;
                textAra.Enabled = false;
            }
        }

        /// <summary>
        /// Steps run in this order: radio choice, tab position, first bindings, grid style and
        /// source, totals, saved column widths, then the price panel check.
        /// </summary>
        private void FormSiparisToSatis_Load(object sender, EventArgs e)
        {
            // FicheType 8 checks the Toptan radio button; any other value checks Perakende.
            if (fis.FicheType == 8) { rToptam.Checked = true; rPera.Checked = false; }
            else { rToptam.Checked = false; rPera.Checked = true; }
            this.tabSiparis.Dock = System.Windows.Forms.DockStyle.None;
            // The tab control is moved down to 40 on a wide screen and to 20 otherwise.
            this.tabSiparis.Top = GalneNor.General.clsFormUtils.wideScreen ? 40 : 20;
            binding(true);

            // A DataGrid applies a table style only when its MappingName equals the bound list's
            // type name. Without this line the column styles, headers, widths and n2 formats would
            // not apply.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            this.guncelle();
            // The same key, the form name plus "Malzeme", is passed with false here and with true
            // in the Closing handler, so both calls address the same grid setting.
            General.clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
            General.clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;
            try
            {
                // Admin users always see the price panel. For anyone else it is hidden when
                // siparisGenelFiyatGoremez is set, and an exception while reading these flags is
                // reported through clsError.
                if (!General.clsGeneral.aktifKullanici.admin)
                {
                    panPrice.Visible = !General.clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception ex) { Sistem.clsError.Error(this, ex); }
        }

        /// <summary>
        /// true adds bindings from the controls to properties of fis; false clears every control
        /// that the true branch binds. A control cannot take a second binding on the same property,
        /// so a second true call must follow a false call, as guncelle does.
        /// </summary>
        private void binding(bool islem)
        {
            // OnPropertyChanged pushes edits in the editable boxes (document code, explanations,
            // date) into fis as they happen. Formatting is enabled so the total fields can use
            // format strings.
            if (islem == true)
            {
                //genel
                dtTarih.DataBindings.Add("Value", fis, "FicheDate", true, DataSourceUpdateMode.OnPropertyChanged);
                textDepoAdi.DataBindings.Add("Text", fis, "SourceName", true, DataSourceUpdateMode.OnPropertyChanged);
                textFicheNo.DataBindings.Add("Text", fis, "FicheNo", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariKod.DataBindings.Add("Text", fis, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariAdi.DataBindings.Add("Text", fis, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);
                textDoCode.DataBindings.Add("Text", fis, "DoCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeKod.DataBindings.Add("Text", fis, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipCode.DataBindings.Add("Text", fis, "ShipCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipName.DataBindings.Add("Text", fis, "ShipName", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrCode.DataBindings.Add("Text", fis, "ShipAdrCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrName.DataBindings.Add("Text", fis, "ShipAdrName", true, DataSourceUpdateMode.OnPropertyChanged);

                //toplam
                textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "Explanation2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", fis, "Explanation3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", fis, "Explanation4", true, DataSourceUpdateMode.OnPropertyChanged);
                // The totals are shown with "n2" and the total amount with "n0", so a total of
                // 1234.5 shows as 1,234.50 (with the separators of the current culture), and the
                // fields display 0 when the value is null.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                textAltIndTutar.DataBindings.Add("Text", fis, "genelIndirimToplami", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                //genel
                textFicheNo.DataBindings.Clear();
                // Clearing before TotalCal and binding again afterwards is how guncelle makes
                // these fields show the newly computed totals.
                textCariKod.DataBindings.Clear();
                textCariAdi.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textShipCode.DataBindings.Clear();
                textShipName.DataBindings.Clear();
                textShipAdrCode.DataBindings.Clear();
                textShipAdrName.DataBindings.Clear();
                textDoCode.DataBindings.Clear();
                dtTarih.DataBindings.Clear();

                //toplam
                textAciklama1.DataBindings.Clear();
                textAciklama2.DataBindings.Clear();
                textAciklama3.DataBindings.Clear();
                textAciklama4.DataBindings.Clear();
                labelTutar.DataBindings.Clear();
                labelIndirim.DataBindings.Clear();
                labelKdv.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
                labelNET.DataBindings.Clear();
                textDepoAdi.DataBindings.Clear();
                textAltIndTutar.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Enter in the search box runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') cmdBul_Click(sender, e);
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, which is the state the finally block leaves after
            // each search, a press clears the box instead of searching the same code again. An
            // empty box also matches, because 0 equals 0, and returns without a search.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Classes.clsAraBul malzeme = new Classes.clsAraBul();
                // The barcode lookup is tried first. The stock code search runs only when it
                // fails, and an ApplicationException with a message for the user is raised when
                // both fail.
                if (!GalneNor.General.clsFormUtils.BarkodAra(textAra.Text, malzeme))
                    if (!GalneNor.General.clsFormUtils.StokAra(textAra.Text, malzeme, true))
                        throw new ApplicationException("Malzeme bulunamadı");

                // For a variant item the user must pick a variant; cancelling stops the search
                // with a message.
                if (malzeme.isVariant)
                {
                    if (!GalneNor.General.clsFormUtils.VaryantSec(malzeme))
                        throw new ApplicationException("Varyant Seçilmedi");
                }

                // GetItemInfo fills this fresh line with the item's unit, price and tracking data.
                // The line is then passed on as a ClassFicheLines.
                Classes.ClassPurchaseDispatch.clsDetay temp = new Classes.ClassPurchaseDispatch.clsDetay();
                if (!GalneNor.General.clsFormUtils.GetItemInfo(malzeme, temp, false, false))
                    throw new ApplicationException("Malzeme çekilirken hata");

                // Items with location tracking, or with track type 1 or 2, open the
                // serial/lot/location dialog. It fills temp's serial/lot list and gets a new list
                // of the order's current line objects. Closing it without OK stops the search.
                if (malzeme.LocTracking == 1 || malzeme.TrackType == 1 || malzeme.TrackType == 2)
                {
                    // Both branches dispose the dialog before going on, so a cancelled dialog is
                    // released before the exception leaves.
                    fItemSerialLotLoc fitem = new fItemSerialLotLoc(malzeme, temp, false, !satis, 6, fis.SourceIndex, new BindingList<ClassFicheLines>(this.fis.detay.OfType<ClassFicheLines>().ToList()));
                    if (fitem.ShowDialog() != DialogResult.OK)
                    {
                        fitem.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fitem.Dispose();
                }

                // mevcut is false on entry. The merge sets it to true only when it meets a
                // matching line that has no waiting amount left.
                bool mevcut = false;
                if (!KontrolluMalzemeArttir(malzeme, temp, ref mevcut))
                {
                    // A false result with mevcut set means the matching lines are full. It plays
                    // the finish sound and shows a warning, not an error. A false result without
                    // mevcut means no line for this item and variant accepted the scan.
                    if (mevcut)
                    {
                        Utils.Sound.ResourceSound(GalneNor.Properties.Resources.finish, true); //malzeme miktarı doldu
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                    }
                    else
                        throw new ApplicationException("Fazla Malzeme okuttunuz ya da Malzeme Sipariş içerisinde bulunamadı!");
                }
                else Utils.Sound.ResourceSound(GalneNor.Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Utils.Sound.ResourceSound(GalneNor.Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();

            }
        }

        //bulunan malzemeyi listeye ekleyen fonksiyon
        private bool KontrolluMalzemeArttir(Classes.clsAraBul bulunan, ClassFicheLines malzeme, ref bool mevcut)
        {
            // Looks for order lines with the same ItemRef and VariantRef, regardless of unit. The
            // first such line with WaitAmount above 0 takes the scan and ends the search, and true
            // is returned. A match with nothing waiting sets mevcut and the loop goes on, so a
            // later matching line can still accept. With no match at all, both the result and
            // mevcut stay false.
            bool islemYapildi = false;
            // With anaBirimeCevir set, the scanned line switches to its base unit code and unit
            // references before it is merged.
            if (General.clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.UnitCode = malzeme.anaUnitCode;
                malzeme.Usref = malzeme.anaUsref;
                malzeme.Uomref = malzeme.anaUomref;
            }
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].ItemRef == bulunan.ItemRef && fis.detay[i].VariantRef == bulunan.VariantRef)
                {
                    // Only lines with a positive waiting amount accept more. A scan that matches
                    // only full lines never changes an amount.
                    if (fis.detay[i].WaitAmount > 0)
                    {
                        //dönen malzeme ile bulunan malzemenin itemRef i aynıysa aynı malzemenin mevcut listede yeri bulunuyordur
                        //dolayısıyla miktar arttırılmalıdır.
                        if (malzeme != null && malzeme.SL.Count > 0)
                        {
                            double tmpAmount = 0;
                            foreach (ClassSerialLot SL in malzeme.SL) tmpAmount += SL.Amount;

                            // Each serial/lot entry from the dialog either adds its amount onto an
                            // existing entry with the same keys or is appended to the line's list.
                            // In both cases the line amount grows by that entry's amount. For
                            // example, an entry for lot L1 at one location with 2, plus a new scan
                            // of L1 at that location with 3, leaves the entry at 5 and raises the
                            // line amount by 3.
                            foreach (ClassSerialLot item in malzeme.SL)
                            {
                                if (malzeme.TrackType != 0 && malzeme.LocTracking == 1)
                                {
                                    // Items with both lot/serial and location tracking match on
                                    // source line, source serial/lot, location and serial/lot
                                    // number.
                                    var Temps = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri && c.SeriLotNo == item.SeriLotNo).ToList();
                                    if (Temps.Count > 0)
                                    {
                                        Temps.ForEach(c => { c.Amount += item.Amount; });
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                    else
                                    {
                                        fis.detay[i].SL.Add(item);
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                }
                                else if (malzeme.TrackType != 0)
                                {
                                    // Serial/lot tracking without location matches on source line,
                                    // source serial/lot and serial/lot number, but not on
                                    // location.
                                    var Temps = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.SeriLotNo == item.SeriLotNo).ToList();
                                    if (Temps.Count > 0)
                                    {
                                        Temps.ForEach(c => { c.Amount += item.Amount; });
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                    else
                                    {
                                        fis.detay[i].SL.Add(item);
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                }
                                else if (malzeme.LocTracking == 1)
                                {
                                    // Location tracking alone matches on source line, source
                                    // serial/lot and location.
                                    var Temps = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                                    if (Temps.Count > 0)
                                    {
                                        Temps.ForEach(c => { c.Amount += item.Amount; });
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                    else
                                    {
                                        fis.detay[i].SL.Add(item);
                                        fis.detay[i].Amount += item.Amount;
                                    }
                                }
                            }
                        }
                        else
                            fis.detay[i].Amount += (bulunan.UnitCodeliMiktar ? bulunan.Amount : 1);

                        // When the item has no serial/lot entries, the line grows by
                        // bulunan.Amount if UnitCodeliMiktar is set and by 1 otherwise. A code
                        // that carries 12 units moves a line from 5 to 17, and a plain scan moves
                        // it to 6. The changed row is made current before guncelle, so that row
                        // stays selected after the refresh.
                        gridMalzeme.CurrentRowIndex = i;
                        this.guncelle(true);
                        islemYapildi = true;
                        break;
                    }
                    else
                    {
                        // The matching line is already full, so this is reported through mevcut
                        // and the loop checks the remaining lines.
                        mevcut = true;
                        islemYapildi = false;
                    }
                }
            }
            return islemYapildi;
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                // A negative row index means no row is current, so there is nothing to edit.
                if (gridMalzeme.CurrentRowIndex < 0) return;
                GalneNor.Classes.ClassOnlineOrder.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];
                // Lines with serial/lot/location entries, or with InsertAmount 0, cannot be edited
                // here, because their amount must come from the dialog entries.
                if (malzeme.InsertAmount == 0 || malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Seri / Lot / Stok Yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                fAmountInput fiAmount = new fAmountInput(true, false, malzeme.DivUnit, malzeme.ItemName, malzeme.UnitCode, malzeme.Amount, malzeme.Price);
                fiAmount.zeroAmount = true;
                if (fiAmount.ShowDialog() == DialogResult.OK)
                {
                    // The new amount must not exceed the remaining order amount. With 10 ordered
                    // and 4 shipped, 7 gives -1 and is refused, while 6 is accepted. The check
                    // covers the amount entered now, not amounts already on the line.
                    if ((malzeme.OrderAmount - malzeme.ShippedAmount) - fiAmount.Amount < 0)
                    {
                        MessageBox.Show("Kalan sipariş miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        malzeme.Amount = fiAmount.Amount;
                        this.guncelle(true);
                    }
                    textAra.Focus();
                    textAra.SelectAll();
                }
                fiAmount.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Refreshes the totals without moving the grid selection.
        /// </summary>
        private void guncelle()
        { this.guncelle(false); }
        /// <summary>
        /// Remembers the current row, clears the bindings, recomputes the order totals, then binds
        /// again so every bound field reads the new values.
        /// </summary>
        private void guncelle(bool islem)
        {
            int index = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
                index = gridMalzeme.CurrentRowIndex;
            binding(false);
            fis.TotalCal();
            binding(true);
            // With islem true, every row is unselected and one row is selected again. The
            // remembered row is used if it still exists, otherwise row 0. For example, with row 2
            // current and only two rows left, row 0 is selected.
            if (islem)
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);
            if (islem == true && fis.detay.Count > 0)
            {
                if (index < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = index;
                    gridMalzeme.Select(index);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The default button is No, so an accidental Enter does not leave the form. Setting
            // DialogResult to Cancel closes the modal form without sending.
            if (MessageBox.Show((this.satis ? "Satışı" : "Alışı") + " işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Each check can stop the save with a return, and the form then stays open. Only a true
        /// result from BilgiGonder sets OK. The catch ignores any exception, which also leaves the
        /// form open.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show((this.satis ? "Satışı" : "Alışı") + " kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

                // GirelenBilgiVarmi must be true; if it is false, there is nothing to send.
                if (!fis.GirelenBilgiVarmi) { MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat"); return; }
                // An incomplete order can still be sent, but only after a second confirmation
                // whose default answer is No.
                if (fis.EksikOkutmaVarmi && MessageBox.Show("Sipariş tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

                // The creation time is stamped just before sending, so it holds the moment the
                // user confirmed.
                fis.CreDate = DateTime.Now;
                if (this.BilgiGonder())
                {
                    this.DialogResult = DialogResult.OK;
                }
                else return;
            }
            catch { }
        }
        /// <summary>
        /// Returns true only if the chosen send path runs to its end. Any failure is swallowed here
        /// and reported as false, so the form stays open. The database type has no sender for this
        /// document, and a send type other than the two handled also returns false.
        /// </summary>
        private bool BilgiGonder()
        {
            bool sonuc = false;

            // A progress window stays open for the whole send and is closed and disposed after the
            // switch, on every path.
            fResultMessage f = new fResultMessage("Gönderim", true, 1);
            f.Show();
            // The send type comes from the application settings, and only the two cases below do
            // anything.
            switch (General.clsGeneral.Ayarlar.gonderimTipi)
            {
                case General.clsAyarlar.enumGonderimTipi.Database:
                    try
                    {
                        f.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                        // A failed connection shows a message and throws, so control goes to the
                        // empty catch and then the finally block, and sonuc stays false.
                        if (!GalneNor.General.clsDatabase.StartSqlConnect())
                        {
                            MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                            throw new ArgumentException("bağlantı hatası", "original");
                        }
                        if (General.clsGeneral.sqlConn != null) { f.MesajGoster("Uzak sunucu bağlantısı kapatılıyor..."); GalneNor.General.clsDatabase.StopSqlConnect(); }
                        f.MesajGoster("");
                        MessageBox.Show("Bu belge veri tabanı ile gönderilemez!", "Dikkat");

                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The connection is closed whenever one is open, including after a failure
                        // in the middle of the steps.
                        if (General.clsGeneral.sqlConn != null) { f.MesajGoster("Uzak sunucu bağlantısı kapatılıyor..."); GalneNor.General.clsDatabase.StopSqlConnect(); }
                    }
                    break;
                case General.clsAyarlar.enumGonderimTipi.LogoObject:
                    try
                    {
                        f.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                        if (!GalneNor.General.clsLogoObject.StartLObjectConnect())
                        {
                            MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                            throw new ArgumentException("bağlantı hatası", "original");
                        }
                        // satis decides whether the order goes out as a sale or a purchase. A
                        // false result from either sender is turned into an exception so that
                        // sonuc is not set.
                        if (satis)
                        {
                            f.MesajGoster("Sipariş Kontrollü Satış gönderiliyor...");
                            if (!GalneNor.General.clsLogoObject.SendOneOnlineSiparisToSatisToServerObject(fis))
                                throw new ArgumentException("satış hatası", "original");
                        }
                        else
                        {
                            f.MesajGoster("Sipariş Kontrollü Alış gönderiliyor...");
                            if (!GalneNor.General.clsLogoObject.SendOneOnlineSiparisToAlisToServerObject(fis))
                                throw new ArgumentException("alış hatası", "original");
                        }
                        f.MesajGoster("");
                        sonuc = true;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The Logo Object client is closed only when it exists and its socket is
                        // still connected.
                        if (General.clsGeneral.LObjectClient != null && General.clsGeneral.LObjectClient.Client.Connected)
                        {
                            f.MesajGoster("Uzak sunucu bağlantısı kapatılıyor..."); GalneNor.General.clsLogoObject.StopLObjectConnect();
                        }
                    }
                    break;
            }

            f.Close();
            f.Dispose();

            return sonuc;
        }

        /// <summary>
        /// A simpler merge that matches on item, variant and unit code and adds exactly 1 to the
        /// first matching line with a waiting amount. A success resets mevcut to false, while full
        /// matching lines set it to true.
        /// </summary>
        private bool KontrolluMalzemeArttir(Classes.clsAraBul bulunan, ref bool mevcut)
        {
            bool islemYapildi = false;
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].ItemRef == bulunan.ItemRef && fis.detay[i].VariantRef == bulunan.VariantRef && fis.detay[i].UnitCode == bulunan.UnitCode)
                {
                    if (fis.detay[i].WaitAmount > 0)
                    {
                        fis.detay[i].Amount += 1;
                        gridMalzeme.CurrentRowIndex = i;
                        this.guncelle(true);
                        mevcut = false;
                        islemYapildi = true;
                        break;
                    }
                    else
                    {
                        mevcut = true;
                    }
                }
            }
            return islemYapildi;
        }
        /// <summary>
        /// Removes the current line after a confirmation whose default is No, and then recomputes
        /// the totals.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                string itemAdi = fis.detay[gridMalzeme.CurrentRowIndex].ItemName;
                if (MessageBox.Show("Satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    fis.TotalCal();
                    textAra.Focus();
                    textAra.SelectAll();
                    // The refresh runs without reselecting rows; it only re-reads the totals into
                    // the bound fields.
                    this.guncelle();
                }
            }
            catch { }
        }
        /// <summary>
        /// Selects the whole row whenever the current cell moves, so the row that the amount,
        /// delete and stock location buttons act on stays highlighted.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        /// <summary>
        /// Moves focus to the main input of the chosen tab: document code on the first tab, the
        /// search box with its text selected on the second, and the first explanation on the third.
        /// The fourth tab leaves focus as it is.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textDoCode.Focus();
                    break;
                case 1:
                    textAra.Focus();
                    textAra.SelectAll();
                    break;
                case 2:
                    textAciklama1.Focus();
                    break;
            }
        }
        /// <summary>
        /// Passes true with the same key that Load uses with false, so the grid's column widths are
        /// handled under one setting.
        /// </summary>
        private void fFicheOrderToDispatch_Closing(object sender, CancelEventArgs e)
        {
            General.clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "Malzeme");
        }

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            General.clsFormUtils.ReConnect();
        }
        /// <summary>
        /// Puts the first column value of the current row, the stock code column, into the search
        /// box and runs the same lookup, variant choice, tracking dialog and merge as the Bul
        /// button. The tracking dialog here is opened through its other constructor, and the
        /// full-selection clear check of the Bul button is not applied.
        /// </summary>
        private void bStokYeriGor_Click(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex < 0) return;
            textAra.Text = gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString();
            textAra.SelectAll();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Classes.clsAraBul malzeme = new Classes.clsAraBul();
                if (!GalneNor.General.clsFormUtils.BarkodAra(textAra.Text, malzeme))
                    if (!GalneNor.General.clsFormUtils.StokAra(textAra.Text, malzeme, true))
                        throw new ApplicationException("Malzeme bulunamadı");

                if (malzeme.isVariant)
                {
                    if (!GalneNor.General.clsFormUtils.VaryantSec(malzeme))
                        throw new ApplicationException("Varyant Seçilmedi");
                }

                Classes.ClassPurchaseDispatch.clsDetay temp = new Classes.ClassPurchaseDispatch.clsDetay();
                if (!GalneNor.General.clsFormUtils.GetItemInfo(malzeme, temp, false, false))
                    throw new ApplicationException("Malzeme çekilirken hata");

                if (malzeme.LocTracking == 1 || malzeme.TrackType == 1 || malzeme.TrackType == 2)
                {
                    // The dialog gets the same new list of current line objects as in the Bul
                    // search, but different fixed arguments. Closing it without OK stops the
                    // lookup with a message.
                    fItemSerialLotLoc fitem = new fItemSerialLotLoc(malzeme, (temp as ClassFicheLines), false, 1, fis.SourceIndex, new BindingList<ClassFicheLines>(this.fis.detay.OfType<ClassFicheLines>().ToList()), true);
                    if (fitem.ShowDialog() != DialogResult.OK)
                    {
                        fitem.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fitem.Dispose();
                }

                bool mevcut = false;
                // The outcome is reported the same way as after a scan: success sound, a full-line
                // warning, or an error message when no order line accepted the item.
                if (!KontrolluMalzemeArttir(malzeme, (temp as ClassFicheLines), ref mevcut))
                {
                    if (mevcut)
                    {
                        Utils.Sound.ResourceSound(GalneNor.Properties.Resources.finish, true); //malzeme miktarı doldu
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                    }
                    else
                        throw new ApplicationException("Fazla Malzeme okuttunuz ya da Malzeme Sipariş içerisinde bulunamadı!");
                }
                else Utils.Sound.ResourceSound(GalneNor.Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Utils.Sound.ResourceSound(GalneNor.Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void rToptam_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rPera_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
