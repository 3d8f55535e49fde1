/*
 * Scans items against a loaded online order and turns the result into a sale or, when `satis` is
 * false, a purchase. The constructor loads the order `fis` by id, and Load binds the header and
 * total controls to `fis` and the grid to `fis.detay`. Each scan from `textAra` or `bStokYeriGor`
 * looks the item up, asks for a variant and for serial, lot or location picks when needed, then
 * passes it to `KontrolluMalzemeArttir`, which adds quantity only to a matching order line that
 * still has a remaining amount. After a quantity change, `guncelle` recalculates the totals and
 * rebinds the controls. Save checks the entries and sends the document through `BilgiGonder`.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Properties;
using GalneNor.Siniflar;
using GalneNor.Sistem;
using GalneNor.Utils;
using Microsoft.WindowsCE.Forms;

namespace GalneNor.Forms
{
    public partial class FormSiparisToSatis : fResultBase
    {
        /// <summary>
        /// The order document being worked on. Its header fields are bound to the text boxes and
        /// labels, and its `detay` list is the grid's data source, so every scan and quantity edit
        /// changes this object directly.
        /// </summary>
        private clsOnlineSiparis fis;
        /// <summary>
        /// Sale mode when true, purchase mode when false. It picks the form title, the wording of
        /// the cancel and save prompts, and the send method in `BilgiGonder`. `cmdBul` also passes
        /// its negation to the serial/lot dialog.
        /// </summary>
        private bool satis = true;

        /// <summary>
        /// `fis` is loaded here, before Load runs, because Load binds the controls to it. When
        /// `sevkDurumu` is true, sending, quantity editing and searching are all turned off, so the
        /// lines can only be viewed.
        /// </summary>
        public FormSiparisToSatis(int id, bool satis, bool sevkDurumu)
        {
            InitializeComponent();
            this.satis = satis;
            if (satis == false)
            {
                this.Text = "Sipariş K. Alış";
            }

            fis = clsOnlineSiparis.Load(id);
            if (sevkDurumu)
            {
                cmdSave.Enabled = false;
                cmdMiktar.Enabled = false;
                cmdBul.Enabled = false;
                textAra.Enabled = false;
            }
        }

        private void FormSiparisToSatis_Load(object sender, EventArgs e)
        {
            // The tab control is undocked and placed 40 pixels down on wide screens and 20
            // otherwise; 20 matches the position the designer gives it.
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            binding(true);
            // A DataGrid only applies a table style whose MappingName equals the type name of the
            // bound list. Setting it from the runtime type of `fis.detay` lets the designer's
            // column styles (`stokKod`, `sipMiktar` and so on) take effect instead of default
            // columns.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // This recalculates totals without touching the grid selection.
            guncelle();
            // Column widths are restored under the key Name + "Malzeme". The Closing handler saves
            // them under the same key, passing true instead of false.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;
            try
            {
                // Admins always see the price panel. Other users have it hidden when their
                // `siparisGenelFiyatGoremez` flag is set.
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    this.panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception e1)
            {
                clsError.Error(this, e1);
            }
        }

        /// <summary>
        /// With true, this binds every header and total control to a property of `fis`; with false,
        /// it clears those bindings. `guncelle` calls false then true, because adding a second
        /// binding for the same control property without clearing first throws in Windows Forms.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {

                textFisNo.DataBindings.Add("Text", fis, "fisNo", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariKod.DataBindings.Add("Text", fis, "cariKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariAdi.DataBindings.Add("Text", fis, "cariAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipCode.DataBindings.Add("Text", fis, "ShipCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipName.DataBindings.Add("Text", fis, "ShipName", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrCode.DataBindings.Add("Text", fis, "ShipAdrCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textShipAdrName.DataBindings.Add("Text", fis, "ShipAdrName", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "fisTarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", fis, "aciklama3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", fis, "aciklama4", true, DataSourceUpdateMode.OnPropertyChanged);
                // The totals use format "n2" for two decimals, and `labelMiktar` uses "n0" so the
                // total quantity shows as a whole number.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                textDepoAdi.DataBindings.Add("Text", fis, "depoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textAltIndTutar.DataBindings.Add("Text", fis, "genelIndirimToplami", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                return;
            }

            textFisNo.DataBindings.Clear();
            textCariKod.DataBindings.Clear();
            textCariAdi.DataBindings.Clear();
            textProjeKod.DataBindings.Clear();
            textProjeAdi.DataBindings.Clear();
            textShipCode.DataBindings.Clear();
            textShipName.DataBindings.Clear();
            textShipAdrCode.DataBindings.Clear();
            textShipAdrName.DataBindings.Clear();
            textBelgeNo.DataBindings.Clear();
            dtTarih.DataBindings.Clear();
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

        /// <summary>
        /// Enter in the search box runs the same path as the Bul button, so a scanner that ends its
        /// input with a carriage return adds the item at once.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // After every search, the finally block selects the whole text. Pressing Bul again
            // while the text is still fully selected therefore clears the box instead of
            // searching. An empty box also meets this test (0 == 0), so an empty search never
            // reaches the lookup.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                this.textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul araBul = new clsAraBul();
                // The text is first tried as a barcode and then as a stock code. The item is
                // reported as not found only when both lookups fail.
                if (clsFormUtils.BarkodAra(textAra.Text, araBul) == false && clsFormUtils.StokAra(textAra.Text, araBul, true) == false)
                {
                    throw new System.ApplicationException("Malzeme bulunamadı");   
                }

                // For items with variants, the user must choose one; cancelling aborts the scan
                // with a message.
                if (araBul.varyantli && !clsFormUtils.VaryantSec(araBul))
                {
                    throw new System.ApplicationException("Varyant Seçilmedi");
                }

                // A fresh detail object collects the stock data from `MalzemeBilgisiAl`. It is
                // later merged into the matching order line rather than added to the list itself.
                clsAlisIrsaliye.clsDetay detay = new clsAlisIrsaliye.clsDetay();
                if (clsFormUtils.MalzemeBilgisiAl(araBul, detay, false, false) == false)
                {
                    throw new System.ApplicationException("Malzeme çekilirken hata");
                }

                // Items tracked by location, serial or lot need picks before merging. The dialog
                // receives the depot and a new list holding the current order lines, and anything
                // other than OK aborts the scan.
                if (araBul.LocTracking == 1 || araBul.TrackType == (int) clsGeneral.enumTrackType.Seri || araBul.TrackType == (int) clsGeneral.enumTrackType.Lot)
                {
                    fItemSerialLotLoc itemSLL = new fItemSerialLotLoc(araBul, detay, false, !satis, 6, fis.depoID, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()));
                    if (itemSLL.ShowDialog() != DialogResult.OK)
                    {
                        itemSLL.Dispose();
                        throw new System.ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    itemSLL.Dispose();
                }

                // Reading the two outcomes: a false return with `mevcut` true means the item is in
                // the order but every matching line is full; a false return with `mevcut` false
                // means no line matched at all.
                bool mevcut = false;
                if (KontrolluMalzemeArttir(araBul, detay, ref mevcut) == false)
                {
                    if (mevcut)
                    {
                        Sound.ResourceSound(Resources.finish, true);
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                    }
                    else
                    {
                        throw new System.ApplicationException("Fazla Malzeme okuttunuz ya da Malzeme Sipariş içerisinde bulunamadı!");
                    }
                }
                else
                {
                    Sound.ResourceSound(Resources.okey, true);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the thrown ApplicationExceptions, ends here with the
                // error sound and the message text. The finally block then refocuses the search
                // box for the next scan.
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
        }

        /// <summary>
        /// Walks the order lines in order and merges the scan into the first line whose stock and
        /// variant match and whose `kalanMiktar` is above zero, then selects that row and
        /// recalculates. Matching lines with nothing left only set `mevcut`, and the loop goes on,
        /// so a later line of the same item can still take the scan. Unlike the other overload, the
        /// unit is not compared.
        /// </summary>
        private bool KontrolluMalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme, ref bool mevcut)
        {
            bool ekleme = false;
            // With `anaBirimeCevir` set, the scanned detail takes the main unit's name and
            // references before merging. No quantity is converted here.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
            }

            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID)
                {
                    // Only a positive remaining amount is tested here; the size of the amount
                    // being added is not compared with it.
                    if (fis.detay[i].kalanMiktar > 0)
                    {
                        // A scan with serial/lot/location entries merges each entry into the
                        // line's `SL` list. A scan without them just increases the line quantity.
                        if (malzeme != null && malzeme.SL.Count > 0)
                        {
                            // The three branches differ only in which fields must match an
                            // existing `SL` row. Tracked items with location compare source refs,
                            // location and lot number. Tracked items without location compare
                            // source refs and lot number. Untracked items with location compare
                            // source refs and location.
                            if (malzeme.TrackType != (short)clsGeneral.enumTrackType.YokTakipli && malzeme.LocTracking == 1)
                            {
                                //LocTracking = 1 ; StokYeri takibi varsa

                                foreach (baseSerialLot slItem in malzeme.SL)
                                {
                                    // Every matching row gets the scanned amount, but the line
                                    // total grows once. For example, an existing row of 2 plus a
                                    // scan of 3 gives a row of 5 and adds 3 to the line's
                                    // `miktar`.
                                    var slFicheLines = fis.detay[i].SL.Where(c => c.sourceLineRef == slItem.sourceLineRef && c.sourceSLRef == slItem.sourceSLRef && c.stokYeri == slItem.stokYeri && c.SeriLotNo == slItem.SeriLotNo).ToList();
                                    if (slFicheLines.Count > 0)
                                    {
                                        slFicheLines.ForEach(c => c.miktar += slItem.miktar);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                    else
                                    {
                                        // With no matching row, the scanned entry object itself
                                        // joins the line's `SL` list.
                                        fis.detay[i].SL.Add(slItem);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                }
                            }
                            else if (malzeme.TrackType != (short)clsGeneral.enumTrackType.YokTakipli)
                            {
                                //LocTracking = 0 ; StokYeri takipi yoksa

                                foreach (baseSerialLot slItem in malzeme.SL)
                                {
                                    var slFicheLines = fis.detay[i].SL.Where(c => c.sourceLineRef == slItem.sourceLineRef && c.sourceSLRef == slItem.sourceSLRef && c.SeriLotNo == slItem.SeriLotNo).ToList();
                                    if (slFicheLines.Count > 0)
                                    {
                                        slFicheLines.ForEach(c => c.miktar += slItem.miktar);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                    else
                                    {
                                        fis.detay[i].SL.Add(slItem);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                }
                            }
                            else if (malzeme.LocTracking == 1)
                            {
                                //TrackType = 0
                                //LocTracking = 1 ; StokYeri takibi varsa

                                foreach (baseSerialLot slItem in malzeme.SL)
                                {
                                    var slFicheLines = fis.detay[i].SL.Where(c => c.sourceLineRef == slItem.sourceLineRef && c.sourceSLRef == slItem.sourceSLRef && c.stokYeri == slItem.stokYeri).ToList();
                                    if (slFicheLines.Count > 0)
                                    {
                                        slFicheLines.ForEach(c => c.miktar += slItem.miktar);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                    else
                                    {
                                        fis.detay[i].SL.Add(slItem);
                                        fis.detay[i].miktar += slItem.miktar;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The found amount is added when `birimliMiktar` is set; otherwise
                            // each scan counts as 1.
                            fis.detay[i].miktar += bulunan.birimliMiktar ? bulunan.miktar : 1;
                        }

                        // The current row is moved to the updated line first, so `guncelle(true)`
                        // reselects that line after recalculating.
                        gridMalzeme.CurrentRowIndex = i;
                        guncelle(true);
                        ekleme = true;
                        break;
                    }

                    // This line is full. The loop keeps looking, and if no other line takes the
                    // scan, the caller shows "line full" instead of "not found".
                    mevcut = true;
                    ekleme = false;
                }
            }

            return ekleme;
        }

        /// <summary>
        /// Lets the user type a new quantity for the selected line. The new value replaces `miktar`
        /// rather than adding to it.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }
                
                clsOnlineSiparis.clsDetay stok = fis.detay[gridMalzeme.CurrentRowIndex];

                // Lines with `InsertAmount` zero or with serial/lot/location entries are blocked.
                // Their quantity is built from the `SL` rows, and a typed value would leave them
                // out of step.
                if (stok.InsertAmount == 0 || stok.SL.Count > 0)
                {
                    MessageBox.Show("Seri / Lot / Stok Yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }

                fAmountInput miktarGir = new fAmountInput(true, false, stok.DIVUNIT, stok.stokAdi, stok.birim, stok.miktar, stok.birimFiyat);
                miktarGir.zeroAmount = true;

                if (miktarGir.ShowDialog() == DialogResult.OK)
                {
                    // The new amount may not exceed the ordered amount less the amount already
                    // delivered. For example, with 10 ordered and 4 delivered, up to 6 is accepted
                    // and 7 gives -1, which is rejected.
                    if (stok.sipMiktar - stok.karMiktar - miktarGir.miktar < 0)
                    {
                        MessageBox.Show("Kalan sipariş miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        stok.miktar = miktarGir.miktar;
                        guncelle(true);
                    }
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                }
                miktarGir.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recalculates totals and rebinds without changing the grid selection.
        /// </summary>
        private void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// Keeps the current row, recalculates the order through `TotalCal`, and rebinds so every
        /// bound control reads the new totals. With `islem` true, it also unselects all rows and
        /// reselects the kept one.
        /// </summary>
        private void guncelle(bool islem)
        {
            int lastIndex = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                lastIndex = gridMalzeme.CurrentRowIndex;
            }

            binding(false);
            fis.TotalCal();
            binding(true);

            if (islem)
            {
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    this.gridMalzeme.UnSelect(i);
                }
            }

            if (islem)
            {
                if (fis.detay.Count > 0)
                {
                    // If the kept index is past the end, the first row is selected. For example,
                    // an index of 3 with 3 lines selects row 0.
                    if (lastIndex < fis.detay.Count)
                    {
                        gridMalzeme.CurrentRowIndex = lastIndex;
                        gridMalzeme.Select(lastIndex);
                    }
                    else
                    {
                        gridMalzeme.CurrentRowIndex = 0;
                        gridMalzeme.Select(0);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default. Only Yes sets DialogResult to Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show((satis ? "Satışı" : "Alışı") + " işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The form closes with OK only after confirmation, at least one entry, approval of an
        /// incomplete order if lines remain unscanned, and a successful send. Any exception leaves
        /// the form open without a message.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show((satis ? "Satışı" : "Alışı") + " kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }

                if (fis.GirelenBilgiVarmi == false)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }

                if (fis.EksikOkutmaVarmi)
                {
                    bool eksik = MessageBox.Show("Sipariş tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                    if (!eksik)
                        return;
                }

                if (this.BilgiGonder())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens a connection for the configured send type, sends the document, and closes the
        /// connection. It returns true only if every step got through without an exception. The
        /// database type has no sender for this document, so it sends nothing and returns false.
        /// The progress window is always closed before returning.
        /// </summary>
        private bool BilgiGonder()
        {
            // Set only at the end of a send that got through; every other path leaves it false.
            bool gonderim = false;
            fResultMessage sonuc = new fResultMessage("Gönderim", true, 1);
            sonuc.Show();

            // Only the database and LogoObject send types are handled. Any other value skips the
            // switch, sends nothing and returns false.
            switch(clsGeneral.Ayarlar.gonderimTipi)
            {
                case clsAyarlar.enumGonderimTipi.Database:
                    {
                        try
                        {
                            sonuc.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                            if (!clsDatabase.StartSqlConnect())
                            {
                                MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                                // Throwing sends control to the empty catch and then to the
                                // finally, which closes any open connection.
                                throw new ArgumentException("bağlantı hatası", "original");
                            }

                            if (clsGeneral.sqlConn != null)
                            {
                                sonuc.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                                clsDatabase.StopSqlConnect();
                            }

                            sonuc.MesajGoster("");
                            MessageBox.Show("Bu belge veri tabanı ile gönderilemez!", "Dikkat");
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (clsGeneral.sqlConn != null)
                            {
                                sonuc.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                                clsDatabase.StopSqlConnect();
                            }
                        }
                        break;
                    }
                case clsAyarlar.enumGonderimTipi.LogoObject:
                    {
                        try
                        {
                            sonuc.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                            if (!clsLogoObject.StartLObjectConnect())
                            {
                                MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                                throw new ArgumentException("bağlantı hatası", "original");
                            }

                            // Sale mode and purchase mode call different send methods. A false
                            // result is turned into an exception, so `gonderim` stays false.
                            if (satis)
                            {
                                sonuc.MesajGoster("Sipariş Kontrollü Satış gönderiliyor...");
                                if (!clsLogoObject.SendOneOnlineSiparisToSatisToServerObject(fis))
                                {
                                    throw new ArgumentException("satış hatası", "original");
                                }
                            }
                            else
                            {
                                sonuc.MesajGoster("Sipariş Kontrollü Alış gönderiliyor...");
                                if (!clsLogoObject.SendOneOnlineSiparisToAlisToServerObject(fis))
                                {
                                    throw new ArgumentException("alış hatası", "original");
                                }
                            }

                            sonuc.MesajGoster("");
                            gonderim = true;
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // The object connection is closed only when a client exists and is
                            // still connected, which also covers a failed connect.
                            if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                            {
                                sonuc.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                                clsLogoObject.StopLObjectConnect();
                            }
                        }
                        break;
                    }
            }

            // The progress window is closed and disposed on every path through the switch.
            sonuc.Close();
            sonuc.Dispose();

            return gonderim;
        }

        /// <summary>
        /// Like the other overload, but the line must also match the unit, a hit always adds 1, and
        /// `mevcut` is reset to false on success.
        /// </summary>
        private bool KontrolluMalzemeArttir(clsAraBul bulunan, ref bool mevcut)
        {
            bool ekleme = false;
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].birim == bulunan.birim)
                {
                    if (fis.detay[i].kalanMiktar > 0)
                    {
                        fis.detay[i].miktar += 1;
                        gridMalzeme.CurrentRowIndex = i;
                        this.guncelle(true);
                        mevcut = false;
                        ekleme = true;
                        break;
                    }

                    mevcut = true;
                    ekleme = false;
                }
            }

            return ekleme;
        }

        /// <summary>
        /// Removes the selected line after a Yes answer (No is the default), recalculates, and
        /// returns focus to the search box.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }

                string stokAdi = fis.detay[gridMalzeme.CurrentRowIndex].stokAdi;
                if (MessageBox.Show("Satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The row index is read again here after the dialog, so the line removed is
                    // whichever row is current at that moment.
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    fis.TotalCal();
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                    this.guncelle();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects the whole row whenever the current cell moves, so the highlighted row always
        /// matches the one the Miktar and Sil buttons act on.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Moves focus to the first editable field of the general, materials and totals tabs. The
        /// fourth tab only has read-only fields, so it gets no case.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabSiparis.SelectedIndex)
            {
                case 0:
                    this.textBelgeNo.Focus();
                    break;
                case 1:
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                    break;
                case 2:
                    this.textAciklama1.Focus();
                    break;
            }
        }

        /// <summary>
        /// Saves the grid column widths under the same key that Load restores them from.
        /// </summary>
        private void FormSiparisToSatis_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, this.gridMalzeme, this.Name + "Malzeme");
        }

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            clsFormUtils.ReConnect();
        }

        /// <summary>
        /// Copies the stock code from the first column of the selected row into the search box and
        /// runs the same lookup, variant choice and merge as `cmdBul`. It opens the
        /// serial/lot/location dialog with its own set of arguments.
        /// </summary>
        private void bStokYeriGor_Click(object sender, EventArgs e)
        {
            this.textAra.Text = this.gridMalzeme[this.gridMalzeme.CurrentRowIndex, 0].ToString();
            this.textAra.SelectAll();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul araBul = new clsAraBul();
                if (clsFormUtils.BarkodAra(textAra.Text, araBul) == false && clsFormUtils.StokAra(textAra.Text, araBul, true) == false)
                {
                    throw new ApplicationException("Malzeme bulunamadı");
                }

                if (araBul.varyantli && !clsFormUtils.VaryantSec(araBul))
                {
                    throw new ApplicationException("Varyant Seçilmedi");
                }
                
                clsAlisIrsaliye.clsDetay detay = new clsAlisIrsaliye.clsDetay();
                if (clsFormUtils.MalzemeBilgisiAl(araBul, detay, false, false) == false)
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }

                if (araBul.LocTracking == 1 || araBul.TrackType == (int)clsGeneral.enumTrackType.Seri || araBul.TrackType == (int)clsGeneral.enumTrackType.Lot)
                {
                    fItemSerialLotLoc itemSLL = new fItemSerialLotLoc(araBul, detay, false, 1, fis.depoID, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()), true);
                    if (itemSLL.ShowDialog() != DialogResult.OK)
                    {
                        itemSLL.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    itemSLL.Dispose();
                }
                // As in `cmdBul`, `mevcut` distinguishes a full line from an item that is not in
                // the order.
                bool mevcut = false;
                if (KontrolluMalzemeArttir(araBul, detay, ref mevcut) == false)
                {
                    if (mevcut)
                    {
                        Sound.ResourceSound(Resources.finish, true);
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                    }
                    else
                    {
                        throw new ApplicationException("Fazla Malzeme okuttunuz ya da Malzeme Sipariş içerisinde bulunamadı!");
                    }
                }
                else
                {
                    Sound.ResourceSound(Resources.okey, true);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                // The search box keeps focus with its text selected, so the next scan or a Bul
                // press starts clean.
                Cursor.Current = Cursors.Default;
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
        }
    }
}
