/*
 * Shows one production material collection slip, loaded by id in the constructor, and lets the
 * user fill its lines by scanning and then send it. The header text boxes and date picker are
 * data-bound to the shared fis object, and its detay list feeds the grid. cmdBul_Click looks up a
 * barcode or stock code, gathers the item's details, lot and location choices, and hands them to
 * KontrolluMalzemeArttir, which adds the quantity to a matching slip line. cmdMiktar_Click sets a
 * line's amount by hand. After each change, guncelle rebinds the header and restores the grid
 * selection. cmdSave_Click checks the slip and then calls BilgiGonder, which opens the remote
 * connection, sends the slip and closes the connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GalneNor.Forms
{
    public partial class fFicheProdItemToplamaEmir : fResultBase
    {
        /// <summary>
        /// The slip every handler reads and changes. Its detay list is the grid's data source, so
        /// line quantities changed here appear in the grid.
        /// </summary>
        private GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi fis;

        public fFicheProdItemToplamaEmir(int id)
            : base()
        {
            // Windows CE form tasarımcısı için gerekli.
            InitializeComponent();
            // Loaded before the Load event runs, so binding and the grid setup in the Load handler
            // can rely on fis being set.
            fis = GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi.Load(id);
        }

        #region Form Load

        private void fFicheProdItemToplamaEmir_Load(object sender, EventArgs e)
        {
            tabSiparis.Dock = System.Windows.Forms.DockStyle.None;
            // Leaves docking off so Top takes effect: 40 on a wide screen, otherwise 20.
            tabSiparis.Top = GalneNor.General.clsFormUtils.wideScreen ? 40 : 20;

            binding(true);
            // A DataGrid applies a table style only when its MappingName equals the bound list's
            // type name, so the designer columns (stokKod, sipMiktar, kalanMiktar and the rest)
            // appear only after this line.
            this.gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            this.gridMalzeme.DataSource = fis.detay;
            // The no-argument overload only rebinds the header fields and leaves the grid
            // selection alone.
            guncelle();
            // Uses the same key, Name + "Malzeme", as the call in the Closing handler, with false
            // here and true there.
            GalneNor.General.clsGeneral.KolonGenislik(false, gridMalzeme, Name + "Malzeme");
            GalneNor.General.clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;
            try
            {
                // Admins always see the price panel. For other users it is hidden when their
                // siparisGenelFiyatGoremez flag is set.
                if (!(GalneNor.General.clsGeneral.aktifKullanici.admin))
                {
                    panPrice.Visible = !(GalneNor.General.clsGeneral.aktifKullanici.siparisGenelFiyatGoremez);
                }
            }
            catch (Exception ex)
            {
                GalneNor.Sistem.clsError.Error(this, ex);
            }
        }

        #endregion

        #region Genel Metotlar

        /// <summary>
        /// true attaches one binding per header control, and false removes them all. guncelle calls
        /// false and then true so that no control ever carries two bindings for the same property.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                // OnPropertyChanged writes each edit back into fis straight away instead of
                // waiting for the control to be validated.
                textFisNo.DataBindings.Add("Text", this.fis, "fisNo", true, DataSourceUpdateMode.OnPropertyChanged);
                textDepoAdi.DataBindings.Add("Text", this.fis, "depoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", this.fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", this.fis, "fisTarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeKod.DataBindings.Add("Text", this.fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", this.fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", this.fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", this.fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", this.fis, "aciklama3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", this.fis, "aciklama4", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                textFisNo.DataBindings.Clear();
                textDepoAdi.DataBindings.Clear();
                textBelgeNo.DataBindings.Clear();
                dtTarih.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textAciklama1.DataBindings.Clear();
                textAciklama2.DataBindings.Clear();
                textAciklama3.DataBindings.Clear();
                textAciklama4.DataBindings.Clear();
            }
        }

        void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// With islem false it only refreshes the bindings. With islem true it also clears the
        /// grid's row selection and selects one row again.
        /// </summary>
        void guncelle(bool islem)
        {
            int rowIndex = 0;
            // Saves the current row before rebinding so it can be selected again afterwards.
            // Without a current row it falls back to 0.
            if (gridMalzeme.CurrentRowIndex > -1) { rowIndex = gridMalzeme.CurrentRowIndex; };
            binding(false);
            binding(true);
            if (islem)
            {
                for (int x = 0; x < fis.detay.Count; x++)
                {
                    gridMalzeme.UnSelect(x);
                }
            }
            if (islem)
            {
                if (fis.detay.Count > 0)
                {
                    // Keeps the saved row when it still exists. For example, a saved row 4 with 3
                    // lines falls back to row 0.
                    if (rowIndex < fis.detay.Count)
                    {
                        gridMalzeme.CurrentRowIndex = rowIndex;
                        gridMalzeme.Select(rowIndex);
                    }
                    else
                    {
                        gridMalzeme.CurrentRowIndex = 0;
                        gridMalzeme.Select(0);
                    }
                }
            }
        }

        #endregion

        #region Olaylar

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing Enter in the search box runs the search.
            if (e.KeyChar == (char)13)
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, as it is after every search because the finally
            // block calls SelectAll, pressing Bul clears the box instead of searching again. Empty
            // text also lands here, since both lengths are 0.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GalneNor.Siniflar.clsAraBul bulunan = new GalneNor.Siniflar.clsAraBul();
                // The slip's warehouse id is set on the lookup object before the searches run.
                bulunan.depoId = fis.depoID;
                // Tries a barcode lookup first and falls back to a stock search only when no
                // barcode matches. Failing both throws, and the catch block shows the error.
                if (!(GalneNor.General.clsFormUtils.BarkodAra(textAra.Text, bulunan)))
                {
                    if (!(GalneNor.General.clsFormUtils.StokAra(textAra.Text, bulunan, true)))
                    {
                        throw new ApplicationException("Malzeme bulunamadı");
                    }
                }
                if (bulunan.varyantli)
                {
                    // A variant item must have a variant chosen, because KontrolluMalzemeArttir
                    // matches lines on varyantID as well as stokID.
                    if (!(GalneNor.General.clsFormUtils.VaryantSec(bulunan)))
                    {
                        throw new ApplicationException("Varyant Seçilmedi");
                    };
                }
                GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi.clsDetay malzeme = new GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi.clsDetay();
                if (!(GalneNor.General.clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false)))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }
                // Location-tracked items, and items with a track type of 1 or 2, need a lot or
                // location choice. The dialog receives the slip's current lines, and it is
                // disposed on both the cancel path and the OK path.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                {
                    Forms.fItemSerialLotLoc fserial = new Forms.fItemSerialLotLoc(bulunan, malzeme, true, false, 28, this.fis.depoID, this.fis.depoID, new BindingList<Siniflar.baseFicheDetail>(fis.detay.OfType<Siniflar.baseFicheDetail>().ToList()));
                    if (fserial.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        fserial.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fserial.Dispose();
                }
                bool isMevcut = false;
                bool isFazla = false;
                if (!(KontrolluMalzemeArttir(bulunan, malzeme, ref isMevcut, ref isFazla)))
                {
                    // There are three outcomes. If the quantity was added, the ok sound plays. If
                    // a line with room was found but the scan overfills it, the finish sound plays
                    // with a "line full" message. If no matching line had any room left, isMevcut
                    // stays false and the item is reported as not found in the slip.
                    if (isMevcut)
                    {
                        if (isFazla)
                        {
                            GalneNor.Utils.Sound.ResourceSound(GalneNor.Properties.Resources.finish, true);
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                        }
                    }
                    else
                    {
                        throw new ApplicationException("Malzeme fiş içerisinde bulunamadı");
                    }
                }
                else
                {
                    GalneNor.Utils.Sound.ResourceSound(GalneNor.Properties.Resources.okey, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above ends here, showing its message with the error
                // sound. Nothing is added to the slip.
                Cursor.Current = Cursors.Default;
                GalneNor.Utils.Sound.ResourceSound(GalneNor.Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing when the grid has no current row.
                if (gridMalzeme.CurrentRowIndex < 0) { return; }
                GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi.clsDetay malzeme = (GalneNor.Siniflar.clsUrerimMalzemeToplamaFisi.clsDetay)fis.detay[gridMalzeme.CurrentRowIndex];
                // Manual amounts are refused for lines whose InsertAmount is 0 and for lines that
                // already hold lot or location entries.
                if ((malzeme.InsertAmount == 0) || malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                fAmountInput famount = new fAmountInput(true, false, malzeme.DIVUNIT, malzeme.stokAdi, malzeme.birim, malzeme.miktar, malzeme.birimFiyat);
                famount.zeroAmount = true;
                if (famount.ShowDialog() == DialogResult.OK)
                {
                    // The entered amount replaces miktar and must fit within sipMiktar minus
                    // karMiktar. For example, with sipMiktar 10 and karMiktar 4, entering 6 is
                    // accepted and entering 7 gives -1, which shows the error.
                    if (malzeme.sipMiktar - malzeme.karMiktar - famount.miktar < 0)
                    {
                        MessageBox.Show("Kalan miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        malzeme.miktar = famount.miktar;
                        guncelle(true);
                    }
                    textAra.Focus();
                    textAra.SelectAll();
                }
                famount.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Adds the lot or location entries chosen for the scanned item (for an untracked item, its
        /// scanned amount) to the first slip line with the same stokID and varyantID that still has
        /// a remaining quantity. It returns true only when the quantities were added. isMevcut
        /// reports that a matching line with room was reached. isFazla reports that the scan would
        /// overfill a line.
        /// </summary>
        bool KontrolluMalzemeArttir(GalneNor.Siniflar.clsAraBul bulunan, GalneNor.Siniflar.baseFicheDetail malzeme, ref bool isMevcut, ref bool isFazla)
        {
            bool bBulundu = false;
            for (int satir = 0; satir < fis.detay.Count; satir++)
            {
                if ((fis.detay[satir].stokID == bulunan.stokID) & (fis.detay[satir].varyantID == bulunan.varyantID))
                {
                    if (fis.detay[satir].kalanMiktar > 0)
                    {
                        isMevcut = true;
                        // The amount being added is the sum of all SL entries on the scanned item,
                        // or its scanned amount when it has none (an untracked item). For example,
                        // with kalanMiktar 5 and lots of 3 and 4, the total is 7, so nothing is
                        // added and isFazla is set.
                        double total = (malzeme.SL.Count == 0) ? malzeme.miktar : 0;
                        foreach (GalneNor.Siniflar.baseSerialLot item in malzeme.SL)
                        {
                            total = total + item.miktar;
                        }
                        // An equal total is accepted, which fills the line exactly. For example,
                        // kalanMiktar 5 with a total of 5 is added.
                        if (fis.detay[satir].kalanMiktar < total)
                        {
                            bBulundu = false;
                            isFazla = true;
                            break;
                        }
                        else
                        {
                            // An untracked item goes straight onto the line's miktar. Tracked
                            // items go through the SL loop below.
                            if (malzeme.SL.Count == 0)
                            {
                                fis.detay[satir].miktar += total;
                            }
                            foreach (Siniflar.baseSerialLot item in malzeme.SL)
                            {
                                // A chosen entry merges with an existing one only when
                                // sourceLineRef, sourceSLRef and stokYeri all match. Otherwise it
                                // is appended. In both cases the line's miktar grows by the
                                // entry's amount.
                                List<Siniflar.baseSerialLot> mevcutSL = fis.detay[satir].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                                if (mevcutSL.Count > 0)
                                {
                                    mevcutSL.ForEach(c => c.miktar += item.miktar);
                                    fis.detay[satir].miktar += item.miktar;
                                }
                                else
                                {
                                    fis.detay[satir].SL.Add(item);
                                    fis.detay[satir].miktar += item.miktar;
                                }
                               }
                            // Makes the updated line current so that guncelle(true) selects it.
                            gridMalzeme.CurrentRowIndex = satir;
                            guncelle(true);
                            bBulundu = true;
                            break;
                        }
                    }
                    // Reached only for a matching line whose kalanMiktar is 0 or less. The loop
                    // then goes on, so a later line with the same stock and variant can still take
                    // the scan.
                    isFazla = true;
                }
            }
            return bBulundu;
        }

        #endregion

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Üretim Ürün Toplama fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                // Refuses to send when nothing has been entered on the slip.
                if (!fis.GirelenBilgiVarmi)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }
                // Refuses to send while EksikOkutmaVarmi reports that the collection is not
                // complete.
                if (fis.EksikOkutmaVarmi)
                {
                    MessageBox.Show("Üretim Ürün Toplama tamamlanmamış !..", "Dikkat");
                    return;
                }
                // DialogResult becomes OK only when BilgiGonder returns true. A failed send leaves
                // the form open.
                if (BilgiGonder())
                {
                    DialogResult = DialogResult.OK;
                    MessageBox.Show("Üretim Ürün Toplama Emri başarı ile kaydedildi.", "Dikkat");
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when both the connection and the send succeed. Any exception is
        /// swallowed and leaves the result false. The progress window stays open until the end of
        /// the method.
        /// </summary>
        private bool BilgiGonder()
        {
            bool bBool = false;
            fResultMessage fresult = new fResultMessage("Gönderim", true, 1);
            fresult.Show();
            try
            {
                fresult.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                if (!(GalneNor.General.clsLogoObject.StartLObjectConnect()))
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    // Throwing here skips the send and lands in the empty catch, so the method
                    // returns false.
                    throw new ArgumentException("bağlantı hatası", "original");
                }
                fresult.MesajGoster("Üretim Ürün Toplama için Ambar fişi gönderiliyor...");
                if (!(GalneNor.General.clsLogoObject.SendOneUretimMalzemeToplamaIcinAmbarFisiToServerObject(fis)))
                {
                    throw new ArgumentException("Üretim Ürün Toplama ambar hatası", "original");
                }
                else
                {
                    fresult.MesajGoster("");
                }
                bBool = true;
            }
            catch { }
            finally // uzak server bağlantıyı kapat...
            {
                // Runs after both success and failure, and stops the connection only if the client
                // exists and is still connected.
                if (GalneNor.General.clsGeneral.LObjectClient != null && GalneNor.General.clsGeneral.LObjectClient.Client.Connected)
                {
                    fresult.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    GalneNor.General.clsLogoObject.StopLObjectConnect();
                }
            }
            fresult.Close();
            fresult.Dispose();
            return bBool;
        }

        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                // Selects the whole current row whenever the current cell moves.
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }

        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
        }

        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0, 1 and 2 follow the order in which Genel, Malzeme and Toplam were added to
            // the tab control. Each case focuses the first input field of its page.
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textBelgeNo.Focus();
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

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            GalneNor.General.clsFormUtils.ReConnect();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The default button is No, so an accidental Enter keeps the form open.
            if (MessageBox.Show("Üretim Toplama fişinden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void fFicheProdItemToplamaEmir_Closing(object sender, CancelEventArgs e)
        {
            // Passes true, the counterpart of the false call made in the Load handler, under the
            // same key.
            GalneNor.General.clsGeneral.KolonGenislik(true, gridMalzeme, Name + "Malzeme");
        }

    }
}
