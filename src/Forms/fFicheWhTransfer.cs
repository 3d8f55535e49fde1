/*
 * Edits one warehouse transfer fiche held in `fis` and sends it to a remote server. The header and
 * total controls are bound two-way to properties of `fis`, and the two warehouse combos are filled
 * from the local `depo` table; combo selections are written back into `fis.depoID` and
 * `fis.destDepoID`. Lines are added by picking from a list (`cmdSec_Click`) or by typing or
 * scanning a code (`cmdBul_Click`). Both paths can open a serial/lot/shelf dialog, then either
 * merge into an existing line or append a new one. After each change to the lines, `guncelle`
 * recomputes the totals and reselects a grid row. Saving connects, sends the fiche and closes the
 * connection, and closes the form with OK only when all of that succeeds.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.ComponentModel;
using System.Linq;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Utils;
using GalneNor.Controls;

namespace GalneNor.Forms
{
    public partial class fFicheWhTransfer : fResultBase
    {
        /// <summary>
        /// The fiche being edited. Every binding, the grid's data source and all handlers use this
        /// one instance, so replacing it after Load would leave the controls and the grid pointing
        /// at the old object.
        /// </summary>
        GalneNor.Siniflar.clsAmbarFisiOnline fis;

        public fFicheWhTransfer()
        {
            InitializeComponent();
            this.fis = new GalneNor.Siniflar.clsAmbarFisiOnline();
        }

        public fFicheWhTransfer(int id)
        {
            InitializeComponent();
            this.fis = new GalneNor.Siniflar.clsAmbarFisiOnline();
        }

        /// <summary>
        /// Bindings are added before the combos are filled. Filling sets SelectedIndex, which
        /// raises the combos' SelectedIndexChanged handlers, and those write the chosen ids back
        /// into `fis`.
        /// </summary>
        private void fFicheWhTransfer_Load(object sender, EventArgs e)
        {
            binding(true);
            this.tabSiparis.Dock = DockStyle.None;
            // Puts the tab control 40 pixels down on wide screens and 20 otherwise, leaving that
            // space above it.
            this.tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;

            DepoDoldur(fis.depoID, fis.destDepoID);

            // A DataGrid applies a table style only when the style's MappingName matches the type
            // name of the bound list. This line sets that name to the runtime type of `fis.detay`
            // before binding. Without it, the designed columns would not be used: their widths,
            // the zero-width variant columns and the "n2" format on tutar.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();

            // Pairs with the KolonGenislik call in the Closing handler. That call passes true
            // instead of false, with the same key, Name + "malzeme".
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);

            Cursor.Current = Cursors.Default;

            try
            {
                // Admins always see the price panel. For other users it is hidden when their
                // siparisGenelFiyatGoremez flag is set.
                if (!clsGeneral.aktifKullanici.admin)
                {
                    this.panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }

            }
            catch (Exception ex)
            { 
                GalneNor.Sistem.clsError.Error(this, ex); 
            }

            try
            {
                // Both radio buttons start unchecked in either branch, so cmdRafSec refuses to
                // continue until the user picks a direction. The shelf controls are visible only
                // when location tracking is on.
                if (clsGeneral.Ayarlar.isLocTracking)
                {
                    rbOut.Checked = false;
                    rbIn.Checked = false;

                    this.rbOut.Visible = true;
                    this.rbIn.Visible = true;
                    this.textLocCode.Visible = true;
                    this.lbLocCode.Visible = true;
                    this.cmdRafSec.Visible = true;
                }
                else
                {
                    rbOut.Checked = false;
                    rbIn.Checked = false;

                    this.rbOut.Visible = false;
                    this.rbIn.Visible = false;
                    this.textLocCode.Visible = false;
                    this.lbLocCode.Visible = false;
                    this.cmdRafSec.Visible = false;
                }
            }
            catch (Exception ex)
            {
                GalneNor.Sistem.clsError.Error(this, ex);
            }

        }

        /// <summary>
        /// Passing true adds every header and total binding to `fis`, and passing false removes
        /// them all. ControlBindingsCollection rejects a second binding to the same control
        /// property, so binding(true) must not run twice without a binding(false) between the
        /// calls.
        /// </summary>
        void binding(bool islem)
        {
            if (islem)
            {
                // OnPropertyChanged pushes each edit into `fis` as the text changes, not when the
                // control loses focus.
                textProjeKod.DataBindings.Add("Text",fis,"projeKod",true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text",fis,"projeAdi",true, DataSourceUpdateMode.OnPropertyChanged);

                textLocCode.DataBindings.Add("Text", fis, "locCode", true, DataSourceUpdateMode.OnPropertyChanged);

                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);

                dtTarih.DataBindings.Add("Value", fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);

                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);

                // The totals are formatted as "n2" for the amount and "n0" for the quantity. For
                // example, toplamMiktar 12.6 shows as "13", with separators that depend on the
                // current culture.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
            }
            else
            {
                // Clearing a binding does not reset the control, so it keeps showing its last
                // value until binding(true) reads `fis` again.
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();

                textLocCode.DataBindings.Clear(); 

                textBelgeNo.DataBindings.Clear(); 

                dtTarih.DataBindings.Clear(); 

                textAciklama1.DataBindings.Clear();
                textAciklama2.DataBindings.Clear();

                labelTutar.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();

            }
        }

        /// <summary>
        /// On OK the project id, code and name are copied into `fis`. The two read-only project
        /// boxes are bound to projeKod and projeAdi. The dialog is disposed whether or not OK was
        /// chosen.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect fResult = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (fResult.ShowDialog() == DialogResult.OK)
            {
                fis.projeID = fResult.ID;
                fis.projeKod = fResult.Kod;
                fis.projeAdi = fResult.Adi;
                this.cbCikisDepo.Focus();
            }
            fResult.Dispose();
            return;
        }

        /// <summary>
        /// Adds a line chosen from the stock picker. Any failure, including the user cancelling the
        /// variant or serial/lot dialog, is raised as an ApplicationException, shown as a message,
        /// and leaves the fiche unchanged.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect fSelect = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (fSelect.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                clsAmbarFisiOnline.clsDetay malzeme = new clsAmbarFisiOnline.clsDetay();
                try
                {
                    GalneNor.Siniflar.clsAraBul bulunan = new GalneNor.Siniflar.clsAraBul();

                    bulunan.stokID = fSelect.ID;
                    bulunan.varyantli = fSelect.varyantli;

                    if (bulunan.varyantli)
                    {
                        if (!clsFormUtils.VaryantSec(bulunan))
                        {
                            throw new ApplicationException("Varyant Seçilmedi");
                        }
                    }

                    // Fills `malzeme` from the found stock. It must succeed before the serial/lot
                    // dialog, which receives both objects.
                    if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false))
                    {
                        throw new ApplicationException("Malzeme çekilirken hata");
                    }

                    // Under location tracking, the fourth dialog argument is false only when
                    // "Raftan Çekme" (rbOut) is checked. It is true when "Rafa Yükleme" is checked
                    // or when neither button is checked, because both of those cases take the else
                    // branch.
                    if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                    {
                        GalneNor.Forms.fItemSerialLotLoc fSelectSL;

                        if (clsGeneral.Ayarlar.isLocTracking)
                        {
                            if (this.rbOut.Checked)
                                fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, false, this.textLocCode.Text.Trim(), 7, fis.depoID, fis.destDepoID, null); // Raftan çekme burda işlem yapılacak
                            else
                                fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, true, this.textLocCode.Text.Trim(), 7, fis.depoID, fis.destDepoID, null); // Rafa bırakma burda işlem yapılacak

                            // The dialog is disposed before throwing, so cancelling does not leave
                            // an undisposed form behind.
                            if (fSelectSL.ShowDialog() != DialogResult.OK)
                            {
                                fSelectSL.Dispose();
                                throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                            }

                            fSelectSL.Dispose();
                        }
                        else
                        {

                            // Without location tracking, the shelf code is empty and the fourth
                            // argument is always false, whatever the radio buttons show.
                            fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, false,"",7,fis.depoID,fis.destDepoID, null);

                            if (fSelectSL.ShowDialog() != DialogResult.OK)
                            {
                                fSelectSL.Dispose();
                                throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                            }

                            fSelectSL.Dispose();
                        }
                    }

                    // This path uses clsFormUtils.MalzemeArttir with the grid and a new
                    // BindingList over the lines of `fis.detay`. `cmdBul_Click` uses this form's
                    // own MalzemeArttir instead. A false result means no existing line absorbed
                    // the item, so `malzeme` is appended.
                    if (!clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<GalneNor.Siniflar.baseFicheDetail>(fis.detay.OfType<GalneNor.Siniflar.baseFicheDetail>().ToList())))
                    {
                        fis.detay.Add(malzeme);
                        // guncelle(true, true) clears the grid selection and moves to the new last
                        // row. guncelle(false, true) keeps the current row after a merge.
                        guncelle(true, true);
                    }
                    else
                        guncelle(false, true);
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            // Focus returns to the search box with its text selected, so the next scan or typed
            // code replaces it.
            fSelect.Dispose();
            textAra.Focus();
            this.textAra.SelectAll();
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, the box is only cleared and nothing is searched.
            // After each search, the finally block selects all the text, so pressing Enter a
            // second time without typing clears the box instead of adding the item again. An empty
            // box also matches here, because 0 equals 0, so an empty search never runs.
            if (this.textAra.Text.Length == this.textAra.SelectionLength)
            {
                this.textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.Default;
            try
            {
                GalneNor.Siniflar.clsAraBul bulunan = new GalneNor.Siniflar.clsAraBul();
                // The text is tried as a barcode first, then as a stock code. The exception is
                // thrown only when both lookups fail.
                if (!clsFormUtils.BarkodAra(this.textAra.Text, bulunan))
                    if (!clsFormUtils.StokAra(this.textAra.Text, bulunan))
                        throw new ApplicationException("Malzeme bulunamadı");

                if (bulunan.varyantli)
                {
                    if (!clsFormUtils.VaryantSec(bulunan))
                    {
                        throw new ApplicationException("Varyant Seçilmedi");
                    }
                }

                GalneNor.Siniflar.clsAmbarFisiOnline.clsDetay malzeme = new clsAmbarFisiOnline.clsDetay();

                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }

                // Here the serial/lot/shelf dialog opens for LocTracking 1 or TrackType 1 or 2,
                // as in the picker in cmdSec_Click.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2) // Seri/Lot zorunlu olanlarda Dialog gelecek seçim yapılması için
                {
                    GalneNor.Forms.fItemSerialLotLoc fSelectSL;

                    if (clsGeneral.Ayarlar.isLocTracking)
                    {
                        if (this.rbOut.Checked)
                            fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, false, this.textLocCode.Text.Trim(), 7, fis.depoID, fis.destDepoID, null);
                        else
                            fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, true, this.textLocCode.Text.Trim(), 7, fis.depoID, fis.destDepoID, null);

                        if (fSelectSL.ShowDialog() != DialogResult.OK)
                        {
                            fSelectSL.Dispose();
                            throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                        }

                        fSelectSL.Dispose();
                    }
                    else
                    {
                        fSelectSL = new fItemSerialLotLoc(bulunan, malzeme, true, false,"",7,fis.depoID,fis.destDepoID, null);
                        if (fSelectSL.ShowDialog() != DialogResult.OK)
                        {
                            fSelectSL.Dispose();
                            throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                        }

                        fSelectSL.Dispose();
                    }
                }

                // Uses this form's MalzemeArttir, which merges by stock, unit and variant against
                // `fis.detay`. When it returns false, the new line is appended and selected.
                if (!MalzemeArttir(bulunan, malzeme))
                {
                    fis.detay.Add(malzeme);
                    guncelle(true, true);
                }
                else
                    guncelle(false, true);

                // Plays the success sound only after the line has been added or merged. The catch
                // block plays the error sound instead.
                Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                this.textAra.SelectAll();
            }

        }

        /// <summary>
        /// Looks for existing lines with the same stokID, unit and varyantID, and merges the new
        /// item into the first one found. It returns true when something was merged, so the caller
        /// appends `malzeme` only on false. Example: an existing line has miktar 3 and the item has
        /// no SL entries. With birimliMiktar false the line becomes 4; with birimliMiktar true and
        /// bulunan.miktar 5 it becomes 8.
        /// </summary>
        public bool MalzemeArttir(GalneNor.Siniflar.clsAraBul bulunan, GalneNor.Siniflar.baseFicheDetail malzeme)
        {
            bool bulundu=false;
            // When anaBirimeCevir is on, both the new line and bulunan.birim are switched to the
            // main unit before matching. This lets a scan in a secondary unit match an existing
            // main-unit line.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }


            // Matching uses bulunan's stokID, birim and varyantID, not the fields of `malzeme`,
            // and only the first match receives quantities.
            var items = fis.detay.Where(c => c.stokID == bulunan.stokID && c.birim == bulunan.birim && c.varyantID == bulunan.varyantID).ToList();

            if (items.Count > 0)
            {

                // Each SL entry is matched on SeriLotNo, stokYeri, sourceLineRef and sourceSLRef,
                // plus expDate when isExpDate is on. A match adds to the existing entry; otherwise
                // the entry is appended. Either way the line's miktar grows by sl.miktar. Example:
                // the line holds lot A with 2, miktar 2. A new lot A with 3 gives 5 and 5; a new
                // lot B with 1 then gives a second entry and miktar 6.
                if (malzeme != null && malzeme.SL != null && malzeme.SL.Count > 0)
                {
                    foreach (GalneNor.Siniflar.baseSerialLot sl in malzeme.SL)
                    {
                        // When TrackType is 0 and LocTracking is not 1, no branch runs for any
                        // entry. bulundu then stays false and the caller appends `malzeme` as a
                        // separate line.
                        if (malzeme.TrackType != 0 && malzeme.LocTracking == 1)
                        {
                            var items2 = items.First().SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (GalneNor.General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (items2.Count > 0)
                            {
                                items2.ForEach(c => c.miktar = c.miktar + sl.miktar);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                            else
                            {
                                items.First().SL.Add(sl);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                        }
                        else if (malzeme.TrackType != 0)
                        {
                            var items3 = items.First().SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (GalneNor.General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (items3.Count > 0)
                            {
                                items3.ForEach(c => c.miktar = c.miktar + sl.miktar);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                            else
                            {
                                items.First().SL.Add(sl);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                        }
                        else if (malzeme.LocTracking == 1)
                        {
                            var items4 = items.First().SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (GalneNor.General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (items4.Count > 0)
                            {
                                items4.ForEach(c => c.miktar = c.miktar + sl.miktar);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                            else
                            {
                                items.First().SL.Add(sl);
                                items.First().miktar += sl.miktar;
                                bulundu = true;
                            }
                        }
                    }
                }
                else
                {
                    // A line without SL entries adds bulunan.miktar when birimliMiktar is set, and
                    // 1 per scan otherwise.
                    items.First().miktar += bulunan.birimliMiktar ? bulunan.miktar : 1;
                    bulundu = true;
                }
            }

            return bulundu;
        }

        /// <summary>
        /// Matches a line by stokID, varyantID and locCode equal to the stokYeri of the first SL
        /// entry, and requires that line's kalanMiktar to be above 0. It sums the new SL quantities
        /// and refuses the add when the remainder is smaller. Example: kalanMiktar 5 with entries 3
        /// and 4 gives 7, so isFazla is set and nothing changes; entries 2 and 2 are appended and
        /// the line gains 4.
        /// </summary>
        bool KontrolluMalzemeArttir(GalneNor.Siniflar.clsAraBul bulunan, GalneNor.Siniflar.baseFicheDetail malzeme, ref bool isMevcut, ref bool isFazla)
        {
            bool bulundu = false;
            // Unlike MalzemeArttir, this leaves bulunan.birim unchanged, and the unit plays no
            // part in the match.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
            }

            // SL[0] is read only when stokID and varyantID already match, because &&
            // short-circuits. A matching line whose kalanMiktar is 0 or less sets isFazla, and the
            // loop goes on to later lines.
            for (int i = 0; i < fis.detay.Count; i++)
                if ((fis.detay[i].stokID == bulunan.stokID) && (fis.detay[i].varyantID == bulunan.varyantID) && (fis.detay[i].locCode == malzeme.SL[0].stokYeri))
                    if (fis.detay[i].kalanMiktar > 0)
                    {
                        isMevcut = true;
                        double miktar = 0;
                        foreach (GalneNor.Siniflar.baseSerialLot sl in malzeme.SL)
                        {
                            miktar += sl.miktar;
                        }

                        if (fis.detay[i].kalanMiktar < miktar)
                        {
                            bulundu = false;
                            isFazla = true;
                            break;
                        }

                        foreach (GalneNor.Siniflar.baseSerialLot sl in malzeme.SL)
                        {
                            fis.detay[i].SL.Add(sl);
                            fis.detay[i].miktar += sl.miktar;
                        }

                        gridMalzeme.CurrentRowIndex = i;
                        guncelle(true, true);
                        bulundu = true;
                        break;
                    }
                    else
                        isFazla = true;
            return bulundu;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) runs the same search as the Bul button.
            if (e.KeyChar == 13)
                cmdBul_Click(sender, e);
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                    return;

                // The grid row index is used directly as an index into `fis.detay`, which relies
                // on the grid showing that list in its own order.
                clsAmbarFisiOnline.clsDetay detay = fis.detay[gridMalzeme.CurrentRowIndex];

                // Quantity cannot be edited on a line with SL entries, because its quantity is the
                // sum of those entries.
                if (detay.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe, miktar değişimi kapalı", "Dikkat");
                    return;
                }

                // The dialog receives DIVUNIT, name, unit, current quantity and unit price, but
                // only the quantity is read back.
                fAmountInput fAmount = new fAmountInput(true, true,detay.DIVUNIT, detay.stokAdi, detay.birim, detay.miktar, detay.birimFiyat);

                if (fAmount.ShowDialog() == DialogResult.OK)
                {
                    detay.miktar = fAmount.miktar;
                    guncelle();
                }
                fAmount.Dispose();

            }
            catch { }
            finally
            {
                textAra.Focus();
                this.textAra.SelectAll();
            }
        }

        private void guncelle()
        {
            guncelle(false, false);
        }

        /// <summary>
        /// Chooses the row to reselect. Example with 4 lines: if the current row is 2 and yeniKayit
        /// is false, the row stays 2; if yeniKayit is true, it becomes 3, the newly appended last
        /// line. If the saved index is not below Count, the first row is selected instead. With no
        /// lines, nothing is selected.
        /// </summary>
        void guncelle(bool yeniKayit, bool islem)
        {
            int row = 0;

            if (gridMalzeme.CurrentRowIndex > -1)
                row = gridMalzeme.CurrentRowIndex;

            if (yeniKayit)
                row = fis.detay.Count - 1;

            // Bindings are removed before TotalCal and added again afterwards. Re-adding them
            // makes every bound control read `fis` afresh, so the total labels show the recomputed
            // values.
            binding(false);


            fis.TotalCal();


            binding(true);


            // When islem is true, every row is unselected first, so only the target row stays
            // highlighted.
            if (islem)
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);

            if (fis.detay.Count > 0)
            {
                if (yeniKayit)
                    row = fis.detay.Count - 1;

                if (row < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = row;
                    gridMalzeme.Select(row);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }

        }

        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                    return;
                string a = fis.detay[gridMalzeme.CurrentRowIndex].stokAdi;

                // The default button is No, so an accidental Enter does not delete the line.
                if (MessageBox.Show(a + " adlı fiş satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Removes the current row. guncelle() then reselects the same index, or row 0
                    // when that index is now past the end.
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    guncelle();
                }

            }
            catch { }
            finally
            {
                textAra.Focus();
                this.textAra.SelectAll();
            }

        }

        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            // Keeps the whole current row highlighted as the cell focus moves.
            if (gridMalzeme.CurrentRowIndex > -1)
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets focus for each tab: Genel goes to the document number, Malzeme to the search
            // box, and Toplam to the first description box.
            switch (tabSiparis.SelectedIndex)
            {
                case 1:
                    textAra.Focus();
                    this.textAra.SelectAll();
                    break;
                case 0:
                    this.textBelgeNo.Focus();
                    break;
                case 2:
                    this.textAciklama1.Focus();
                    break;
            }
        }

        #region Islemler

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it. The default button is No.
            if (MessageBox.Show("Ambar Fişini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                this.DialogResult = DialogResult.Cancel;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Ambar fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
                
                // A fiche with nothing entered is never sent.
                if (!fis.GirelenBilgiVarmi)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }

                // The form closes with OK only on success. On failure it stays open with the fiche
                // intact so it can be sent again.
                if (BilgiGonder())
                    this.DialogResult = DialogResult.OK;

            }
            catch { }
        }

        /// <summary>
        /// Shows a progress window, connects, then sends `fis`. The result is true only if both
        /// steps finish. Connection and send failures are thrown as ArgumentException and caught
        /// here, so the caller sees only false. The finally block stops the connection whenever the
        /// client reports it is connected, whether or not sending succeeded.
        /// </summary>
        private bool BilgiGonder()
        {
            bool result = false;
            fResultMessage fMessage = new fResultMessage("Gönderim", true, 1);
            fMessage.Show();
            try
            {
                fMessage.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                // A failed connection shows its own message and then throws, which skips the send
                // step.
                if (!clsLogoObject.StartLObjectConnect())
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                fMessage.MesajGoster("Ambar fişi gönderiliyor...");

                if (!clsLogoObject.SendOneOnlineAmbarFisiToServerObject(fis))
                    throw new ArgumentException("Toplama ambar hatası", "original");

                fMessage.MesajGoster("");
                result = true;
            }
            catch
            {
            }
            finally
            {
                // Both null checks guard the case where the connection never started.
                if (clsGeneral.LObjectClient != null)
                    if (clsGeneral.LObjectClient.Client.Connected)
                    {
                        fMessage.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsLogoObject.StopLObjectConnect();
                    }
            }
            fMessage.Close();
            fMessage.Dispose();
            return result;
        }

        #endregion

        /// <summary>
        /// Fills both combos with the same rows, ordered by name. Each item text is the number
        /// padded to three digits, a space, then the name; for example depoNo 5 and "Merkez" give
        /// "005 Merkez". Items whose id equals cikisID or girisID become selected; with no match,
        /// that combo is left with no selection.
        /// </summary>
        private void DepoDoldur(int cikisID, int girisID)
        {
            try
            {
                SqlCeCommand komut = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader dr = komut.ExecuteReader();
                cbCikisDepo.Items.Clear();
                cbGirisDepo.Items.Clear();
                while (dr.Read())
                {
                    cbCikisDepo.Items.Add(new clsCombo((int)dr[0], ((int)dr[0]).ToString("000 ") + dr[1].ToString()));
                    cbGirisDepo.Items.Add(new clsCombo((int)dr[0], ((int)dr[0]).ToString("000 ") + dr[1].ToString()));
                    // Setting SelectedIndex here raises the combo's SelectedIndexChanged handler
                    // during the fill.
                    if (cikisID == (int)dr[0])
                        cbCikisDepo.SelectedIndex = cbCikisDepo.Items.Count - 1;
                    if (girisID == (int)dr[0])
                        cbGirisDepo.SelectedIndex = cbGirisDepo.Items.Count - 1;
                }
                dr.Close();
                dr.Dispose();
                komut.Dispose();
            }
            catch { }
        }

        private void fFicheWhTransfer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "malzeme");
        }

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!clsDatabase.StartSqlConnect())
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        private void cmdCikisDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect fResult = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (fResult.ShowDialog() == DialogResult.OK)
            {
                // The picker's Kod is parsed as an integer and passed with the source combo to
                // clsFormUtils.DepoSec.
                clsFormUtils.DepoSec(cbCikisDepo, int.Parse(fResult.Kod));
                cbCikisDepo.Focus();
            }
            fResult.Dispose();
            return;
        }

        private void cmdGirisDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect fResult = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (fResult.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(cbGirisDepo, int.Parse(fResult.Kod));
                cbGirisDepo.Focus();
            }
            fResult.Dispose();
            return;
        }

        private void cmdRafSec_Click(object sender, EventArgs e)
        {

            // A direction must be chosen first. Load leaves both radio buttons unchecked.
            if (!(rbIn.Checked) && !(rbOut.Checked))
            {
                MessageBox.Show("İşlem Tip seçiniz!", "Dikkat!");
                return;
            }

            // The warehouse comes from the Giriş combo for "Raftan Çekme" (rbOut) and from the
            // Çıkış combo for "Rafa Yükleme". That id limits the shelf picker.
            if ((rbOut.Checked ? cbGirisDepo : cbCikisDepo).SelectedIndex < 0)
            {
                MessageBox.Show("Depo seçiniz!", "Dikkat!");
                return;
            }
            int depoID = 0;
            if (rbOut.Checked)
                depoID = ((clsCombo)cbGirisDepo.Items[cbGirisDepo.SelectedIndex]).id;
            else
                depoID = ((clsCombo)cbCikisDepo.Items[cbCikisDepo.SelectedIndex]).id;


            fResultSelect fResult = new fResultSelect(fResultSelect.enumSecimTipi.raf, depoID);
            if (fResult.ShowDialog() == DialogResult.OK)
            {
                // textLocCode is bound to locCode. This shelf code is the one passed to the
                // serial/lot dialog when items are added under location tracking.
                fis.locId = fResult.ID;
                fis.locCode = fResult.Kod;
                fis.locName = fResult.Adi;
            }
            fResult.Dispose();
        }

        private void cbCikisDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps `fis.depoID` equal to the selected source warehouse. The serial/lot dialogs
            // receive this id, and DepoDoldur selects by it when filling the combos.
            fis.depoID = ((clsCombo)cbCikisDepo.Items[cbCikisDepo.SelectedIndex]).id;
        }

        private void cbGirisDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps `fis.destDepoID` equal to the selected destination warehouse. The serial/lot
            // dialogs receive it alongside `fis.depoID`.
            fis.destDepoID = ((clsCombo)cbGirisDepo.Items[cbGirisDepo.SelectedIndex]).id;
        }

    }
}
