/*
 * Loads one picking document (fis) in the constructor, binds its header, shipping and total fields
 * to the tabs, and shows its lines (fis.detay) in gridMalzeme. A code typed or scanned into
 * textAra is resolved to a stock item, optionally to a variant and a location/lot entry, and its
 * quantity is added to the matching document line only while that line has remaining quantity.
 * Every quantity change goes through guncelle, which drops the bindings, recalculates totals with
 * TotalCal and binds again. Saving confirms, checks that something was entered, then sends through
 * clsLogoObject and clsDatabase in that order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Controls;
using GalneNor.General;
using GalneNor.Sistem;
using GalneNor.Siniflar;
using GalneNor.Utils;

namespace GalneNor.Forms
{
    /// <summary>
    /// Toplama Fişi
    /// </summary>
    public partial class fFicheToplama : fResultBase
    {
        /// <summary>
        /// Toplama Fişi
        /// </summary>
        private clsToplamaFisi fis;

        /// <summary>
        /// Toplama Fişi
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sipId"></param>
        public fFicheToplama(int id, int sipId)
        {
            InitializeComponent();
            // The document is loaded after InitializeComponent but nothing is bound to it until
            // the Load event, so fis is already set when fFicheToplama_Load runs.
            this.fis = clsToplamaFisi.Load(id, sipId);
        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// form yüklenirken
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fFicheToplama_Load(object sender, EventArgs e)
        {
            // Docking is turned off so that Top can be set by hand: 40 on wide screens, otherwise
            // the same 20 the designer uses.
            this.tabSiparis.Dock = System.Windows.Forms.DockStyle.None;
            this.tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;

            binding(true);
            // A DataGrid applies a table style only when its MappingName equals the name of the
            // bound list's type, so it is set to the runtime type name of fis.detay before
            // DataSource; otherwise the designer columns would not be used.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // guncelle() passes false, so totals are recalculated and rebound but row selection is
            // left alone; the bindings added just above are cleared and added again inside it.
            this.guncelle();

            // Pairs with the call in fFicheToplama_Closing, which passes true with the same key,
            // Name + "Malzeme", so both calls refer to the same stored column widths.
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "Malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);

            Cursor.Current = Cursors.Default;
            
            //fiyat görme
            try { if (!clsGeneral.aktifKullanici.admin) this.panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez; }
            catch (Exception ex) { clsError.Error(this, ex); }
        }

        /// <summary>
        /// DataBinding işlemleri
        /// </summary>
        /// <param name="islem"></param>
        private void binding(bool islem)
        {
            // true adds every binding, false clears them; guncelle relies on clearing first,
            // because WinForms throws an ArgumentException when a second binding targets a
            // property that is already bound.
            if (islem)
            {
                // Formatting is enabled and updates use OnPropertyChanged, so editable boxes such
                // as textBelgeNo and the textAciklama fields write into fis on every change, not
                // only when focus leaves.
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
                
                // The totals are read-only displays with format n2 and 0 as the null value, so
                // under a Turkish culture 1234.5 shows as 1.234,50, matching the designer's
                // placeholder 0,00.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged,0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged,0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged,0, "n2");
                // n0 shows the total quantity without decimals, so 12.6 would appear as 13.
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged,0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged,0, "n2");
                textDepoAdi.DataBindings.Add("Text", fis, "depoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textAltIndTutar.DataBindings.Add("Text", fis, "genelIndirimToplami", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                // The cleared controls are exactly the 22 bound in the branch above; a control
                // bound there but missing here would fail on the next binding(true).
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
        }

        /// <summary>
        /// Aktif satırı seçtirme
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            // Highlights the whole current row whenever the current cell moves; -1 means the grid
            // has no current row, for example when the list is empty.
            if (gridMalzeme.CurrentRowIndex > -1) gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        /// <summary>
        /// Enter yakalama 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing it in the search box runs the same search as the
            // Bul button.
            if (e.KeyChar == 13) cmdBul_Click(sender, e);
        }

        /// <summary>
        /// stok bul
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, as the finally block below leaves it after each
            // search, the box is cleared instead of searched; empty text also matches (0 == 0), so
            // an empty search never runs.
            if (textAra.Text.Length == textAra.SelectionLength) { textAra.Text = ""; return; }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul bulunan = new clsAraBul();
                // The search is limited to the document's warehouse.
                bulunan.depoId = fis.depoID;
                // Barcode lookup is tried first and stock search only when it fails; if both fail,
                // the exception message reaches the catch below and is shown with the E#51.1
                // prefix.
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan)) if (!clsFormUtils.StokAra(textAra.Text, bulunan, true)) throw new ApplicationException("Malzeme bulunamadı");
                if (bulunan.varyantli)
                {
                    // Items marked as having variants cannot go further until a variant is chosen.
                    if (!clsFormUtils.VaryantSec(bulunan)) throw new ApplicationException("Varyant Seçilmedi");
                }

                clsToplamaFisi.clsDetay malzeme = new clsToplamaFisi.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false)) throw new ApplicationException("Malzeme çekilirken hata");

                // Items tracked by location, or with track type 1 or 2, open the location/lot
                // dialog; cancelling it aborts the search with a message.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                {
                    // The dialog gets a new BindingList holding the same line objects of
                    // fis.detay, viewed as baseFicheDetail.
                    fItemSerialLotLoc iSerialLotLoc = new fItemSerialLotLoc(bulunan, malzeme, true, false, 24, fis.depoID, fis.depoID, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()));
                    if (iSerialLotLoc.ShowDialog() != DialogResult.OK) { iSerialLotLoc.Dispose(); throw new ApplicationException("Stok yeri veya Lot No seçilmedi"); }
                    iSerialLotLoc.Dispose();
                }

                // The flags tell the outcomes apart: true means quantity was added; false with
                // isMevcut false throws not found; false with both flags true reports a full line.
                bool isMevcut = false;
                bool isFazla = false;
                if (!KontrolluMalzemeArttir(bulunan, malzeme, ref isMevcut, ref isFazla))
                {
                    if (!isMevcut) { throw new ApplicationException("Malzeme fiş içerisinde bulunamadı"); }
                    else
                    {
                        if (isFazla)
                        {
                            // Full line: finish sound, default cursor, then a warning; no
                            // exception, so the error sound is not played.
                            Sound.ResourceSound(Properties.Resources.finish, true);                            
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                        }
                    }
                }
                else
                {
                    // Success sound only; the grid has already been moved and refreshed inside
                    // KontrolluMalzemeArttir.
                    Sound.ResourceSound(Properties.Resources.okey, true);
                }
            }
            catch (Exception Ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show("E#51.1: " + Ex.Message,"Hata");
            }
            finally
            {
                // Runs on every path so the search text ends up focused and selected, ready for
                // the next scan to replace it.
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// aktif satırdaki malzemeyi arttır
        /// </summary>
        /// <param name="bulunan"></param>
        /// <param name="malzeme"></param>
        /// <returns></returns>
        private bool KontrolluMalzemeArttir(clsAraBul bulunan,baseFicheDetail malzeme,ref bool isMevcut,ref bool isFazla)
        {
            // The first line whose stock, variant, location code and SL reference all match the
            // first SL entry of malzeme takes the whole added quantity.
            bool arttirildi = false;
            try
            {
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].locCode == malzeme.SL[0].stokYeri && fis.detay[i].sltransId == malzeme.SL[0].sourceSLRef)
                    {
                        // A match with no remaining quantity only sets isFazla and the search
                        // continues, so if every match is full isMevcut stays false and the caller
                        // reports not found.
                        if (fis.detay[i].kalanMiktar <= 0) { isFazla = true; continue; }
                        isMevcut = true;
                        
                        double bf_supply = 0;
                        // Sums every SL entry, e.g. entries of 2 and 3 give 5; with kalanMiktar 4
                        // nothing is added and isFazla is set.
                        foreach (var item in malzeme.SL) { bf_supply += item.miktar; }
                        if (fis.detay[i].kalanMiktar < bf_supply) { arttirildi = false; isFazla = true; break; }

                        foreach (var item in malzeme.SL) 
                        {
                            // An SL entry with the same sourceLineRef, sourceSLRef and stokYeri
                            // has its quantity increased; otherwise the incoming item object
                            // itself is appended. The line's miktar grows by item.miktar in both
                            // cases.
                            var list = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                            if (list.Count > 0)
                            {
                                list.ForEach(c => { c.miktar += item.miktar; });
                                fis.detay[i].miktar += item.miktar;
                            }
                            else
                            {
                                fis.detay[i].SL.Add(item);
                                fis.detay[i].miktar += item.miktar;
                            }
                        }
                        // The updated line is made current before guncelle(true), which reselects
                        // the current row after rebinding.
                        gridMalzeme.CurrentRowIndex = i;
                        guncelle(true);
                        arttirildi = true;
                        break;
                    }
                }
            }
            catch (Exception Ex) { MessageBox.Show("E#51.2: " + Ex.Message, "Hata"); }
            // False when nothing matched, the quantity was too large, or an exception was caught
            // and shown as E#51.2.
            return arttirildi;
        }

        /// <summary>
        /// Miktar Belirleme
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a current row there is no line to edit.
                if (gridMalzeme.CurrentRowIndex < 0) return;
                clsToplamaFisi.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];

                // Lines that already hold SL entries can change only by scanning, so their SL
                // quantities and line quantity stay equal.
                if (malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }

                // The input dialog starts from the line's current quantity, unit and unit price.
                fAmountInput girdi = new fAmountInput(true, false, malzeme.DIVUNIT, malzeme.stokAdi, malzeme.birim, malzeme.miktar, malzeme.birimFiyat);
                girdi.zeroAmount = true;
                if (girdi.ShowDialog() == DialogResult.OK)
                {
                    // The entered value replaces miktar rather than adding to it; e.g. sipMiktar
                    // 10 and karMiktar 4 accept up to 6, while 7 gives -1 and is rejected.
                    if(malzeme.sipMiktar - malzeme.karMiktar - girdi.miktar < 0)
                    {
                        MessageBox.Show("Kalan sipariş miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        malzeme.miktar = girdi.miktar;
                        guncelle(true); 
                    }

                    // Focus returns to the search box whether the value was accepted or rejected.
                    textAra.Focus();
                    textAra.SelectAll();
                }
                // Runs after both OK and cancel of the input dialog.
                girdi.Dispose();


            }
            catch (Exception Ex) { MessageBox.Show("E#51.3: " + Ex.Message, "Hata"); }
        }

        /// <summary>
        /// Kaydet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order: confirmation, at least one entry (GirelenBilgiVarmi),
                // then a second confirmation with No as the default when picking is incomplete.
                if (MessageBox.Show("Toplama fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                if (!fis.GirelenBilgiVarmi) { MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat"); return; }
                if (fis.EksikOkutmaVarmi) if (MessageBox.Show("Toplama tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

                // DialogResult becomes OK only when sending succeeds; on failure it is left as it
                // was.
                if (BilgiGonder()) { DialogResult = DialogResult.OK; MessageBox.Show("Toplama Emri başarı ile kaydedildi.", "Dikkat"); DialogResult = DialogResult.OK; }
            }
            catch (Exception Ex) { MessageBox.Show("E#51.4: " + Ex.Message, "Hata"); }
        }

        /// <summary>
        /// Bilgileri Gönderme
        /// </summary>
        /// <returns></returns>
        private bool BilgiGonder()
        {
            bool ret = false;
            // The progress window is shown without blocking, and MesajGoster updates its text
            // before each step.
            fResultMessage iMessage = new fResultMessage("Gönderim", true, 1);
            iMessage.Show();

            try
            {
                iMessage.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                // A failed connection shows its own message and then throws, so the catch also
                // shows E#51.5 and the later steps never run.
                if (!clsLogoObject.StartLObjectConnect()) { MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat"); throw new ArgumentException("bağlantı hatası", "original"); }
                iMessage.MesajGoster("Toplama için Ambar fişi gönderiliyor...");
                // Any failing step throws, so ret stays false and the remaining steps are skipped.
                if (!clsLogoObject.SendOneToplamaIcinAmbarFisiToServerObject(fis)) throw new ArgumentException("Toplama ambar hatası", "original");
                // The picking record that the control list reads is written after the transfer,
                // as the loading screen does with its own record.
                iMessage.MesajGoster("Toplama fişi gönderiliyor...");
                // The || short-circuits: SendToplamaFisiToServer runs only when StartSqlConnect
                // returns true.
                if (!clsDatabase.StartSqlConnect() || !clsDatabase.SendToplamaFisiToServer(fis)) throw new ArgumentException("Toplama fisi hatası", "original");
                iMessage.MesajGoster("");
                ret = true;
            }
            catch (Exception Ex) { MessageBox.Show("E#51.5: " + Ex.Message, "Hata"); }
            finally { if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected) { iMessage.MesajGoster("Uzak sunucu bağlantısı kapatılıyor..."); clsLogoObject.StopLObjectConnect(); } }
            // The progress window closes after the finally block has closed any open remote
            // connection.
            iMessage.Close();
            iMessage.Dispose();
            return ret;
        }

        /// <summary>
        /// aktif satırı sil
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rakamlari Guncelle
        /// </summary>
        private void guncelle() { guncelle(false); }

        /// <summary>
        /// Rakamlari Guncelle
        /// </summary>
        /// <param name="islem"></param>
        private void guncelle(bool islem)
        {
            // The current row is remembered before rebinding, defaulting to 0 when there is none.
            int rindex = 0;
            if (gridMalzeme.CurrentRowIndex > -1) rindex = gridMalzeme.CurrentRowIndex;

            // Bindings are cleared before TotalCal and added after it, so the labels read the new
            // totals; adding them without clearing would throw.
            this.binding(false);
            fis.TotalCal();
            this.binding(true);

            // With islem true, every row highlight is removed first so that only one row is
            // selected afterwards.
            if (islem) for (int i = 0; i < fis.detay.Count; i++) gridMalzeme.UnSelect(i);
            if (islem && fis.detay.Count > 0)
            {
                // The remembered row is kept when it still exists; e.g. rindex 5 with 3 lines
                // falls back to row 0.
                if (rindex < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = rindex;
                    gridMalzeme.Select(rindex);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }
        
        /// <summary>
        /// sayfa değiştirilince imleci odaklar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is Genel, 1 Malzeme, 2 Toplam; Sevk (3) has no case, so focus is not moved
            // there.
            switch (tabSiparis.SelectedIndex)
            {
                case 0: textBelgeNo.Focus(); break;
                case 1: textAra.Focus(); textAra.SelectAll(); break;
                case 2: textAciklama1.Focus(); break;
            }
        }

        /// <summary>
        /// yeniden bağlan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdReConnect_Click(object sender, EventArgs e) { clsFormUtils.ReConnect(); }

        /// <summary>
        /// formdan çık
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // No is the default button; Yes sets DialogResult to Cancel without sending anything.
            if (MessageBox.Show("Toplama fişini çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// form kapatmadan önce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fFicheToplama_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stores the column widths under the same key read in fFicheToplama_Load.
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "Malzeme");
        }
    }
}
