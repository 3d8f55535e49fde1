/*
 * Loads one online demand fiche by id into the fis field, binds its header fields and totals to
 * the controls, and shows its detail lines in gridMalzeme. Lines are changed from the Malzeme tab:
 * a search does a barcode or stock lookup, asks for a variant or serial/lot/location when needed,
 * and passes the result to clsFormUtils. Every change goes through guncelle, which recalculates
 * the totals between unbinding and rebinding the header so the labels show the new values. Saving
 * checks that something was entered, warns when the demand is not complete, and sends the fiche by
 * the configured send type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Sistem;
using GalneNor.Utils;
using GalneNor.Siniflar;
using GalneNor.Properties;


namespace GalneNor.Forms
{
    public partial class fFicheDemandToWhTransfer : fResultBase
    {

        /// <summary>
        /// The fiche being edited. It is created by Hazirlik in the constructor, so it exists
        /// before Load binds it and uses its detay list as the grid's data source.
        /// </summary>
        clsOnlineTalepFisi fis;

        /// <summary>
        /// Opens the fiche with editing enabled. This is the same as calling the other constructor
        /// with sevkDurumu false.
        /// </summary>
        public fFicheDemandToWhTransfer(int id)
        {
            InitializeComponent();
            Hazirlik(id, false);
        }

        /// <summary>
        /// When sevkDurumu is true, Hazirlik disables sending, the quantity dialog and the search
        /// controls, so the fiche can only be viewed.
        /// </summary>
        public fFicheDemandToWhTransfer(int id,bool sevkDurumu)
        {
            InitializeComponent();
            Hazirlik(id, sevkDurumu);
        }

        private void Hazirlik(int id, bool sevkDurumu)
        {
            // createTarih is set to the current time every time the form is built, whatever value
            // the loaded fiche carried.
            fis = clsOnlineTalepFisi.Load(id);
            fis.createTarih = DateTime.Now;
            if (sevkDurumu == true)
            {
                cmdSave.Enabled = false;
                cmdMiktar.Enabled = false;
                cmdBul.Enabled = false;
                textAra.Enabled = false;
            }
        }

        private void fFicheDemandToWhTransfer_Load(object sender, EventArgs e)
        {

            // Undocking is needed before Top takes effect. The tab control sits 40 pixels down on
            // wide screens and 20 otherwise.
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            
            // The bindings are attached once here. guncelle clears them before adding them again,
            // because WinForms throws if a second binding is added to the same control property.
            binding(true);
           

            // A DataGrid table style is used only when its MappingName equals the bound list's
            // type name. Setting it from fis.detay at runtime keeps the designed columns;
            // otherwise the grid would fall back to default columns.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();

            // Restores saved column widths under the key form name plus "Malzeme". The Closing
            // handler writes them back under the same key.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);

            Cursor.Current = Cursors.Default;

            try
            {
                // Admin users always see the price panel. Other users have it hidden when their
                // siparisGenelFiyatGoremez flag is set.
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception err)
            {
                clsError.Error(this, err);
            }


        }

        /// <summary>
        /// With islem true, each header text box and total label is bound to its fis property; with
        /// false, all of them are unbound. Amounts are shown with the n2 format and the total
        /// quantity with n0. Because the update mode is OnPropertyChanged, typing in textBelgeNo or
        /// changing dtTarih writes into fis immediately.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem == true)
            {
                textFisNo.DataBindings.Add("Text", fis, "fisNo", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "fisTarih", true, DataSourceUpdateMode.OnPropertyChanged);
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                textCikisDepoAdi.DataBindings.Add("Text", fis, "cikisDepoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textGirisDepoAdi.DataBindings.Add("Text", fis, "girisDepoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                textFisNo.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textBelgeNo.DataBindings.Clear();
                dtTarih.DataBindings.Clear();
                labelTutar.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
                labelNET.DataBindings.Clear();
                textCikisDepoAdi.DataBindings.Clear();
                textGirisDepoAdi.DataBindings.Clear();
            }
        }

        private void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// Keeps the current row, runs fis.TotalCal while the bindings are off, and rebinds so the
        /// labels pick up the new totals. With islem true it also restores the row selection. For
        /// example, if row 5 was current and only 3 rows remain, 5 is not less than 3, so row 0 is
        /// selected.
        /// </summary>
        private void guncelle(bool islem)
        {

            // When no row is current, CurrentRowIndex is -1 and sira stays 0.
            int sira = 0;

            if (gridMalzeme.CurrentRowIndex > -1)
            {
                sira = gridMalzeme.CurrentRowIndex;
            }

            binding(false);
            fis.TotalCal();
            binding(true);

            if (islem == true)
            {
                // Clears every highlighted row first, so only the restored row ends up selected.
                for (int i = 0; i < fis.detay.Count; i++)
                {
                    gridMalzeme.UnSelect(i);
                }

            }

            if (islem == true && fis.detay.Count > 0)
            {
                if (sira < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = sira;
                    gridMalzeme.Select(sira);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {

            // When the whole text is selected, the click clears the box instead of searching. That
            // is the state the finally block leaves after each search, so a second press starts a
            // fresh entry. Empty text also lands here, because length 0 equals selection length 0,
            // so an empty search never reaches a lookup.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            try
            {


                // The barcode lookup is tried first and the stock code lookup second. If neither
                // finds the item, the exception message is shown by the catch block below.
                clsAraBul bulunan = new clsAraBul();

                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan))
                {
                    if (!clsFormUtils.StokAra(textAra.Text, bulunan))
                    {
                        throw new System.ApplicationException("Malzeme bulunamadı");
                    }
                }
                

                // For an item with variants, a variant must be chosen; cancelling the choice
                // aborts the add.
                if (bulunan.varyantli == true)
                {
                    if (!clsFormUtils.VaryantSec(bulunan))
                    {
                        throw new System.ApplicationException("Varyant Seçilmedi");
                    }
                }

                clsDetay malzeme = new clsDetay();
                // Fills malzeme from the lookup result. A false return aborts the add with a
                // message.
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, false))
                {
                    throw new System.ApplicationException("Malzeme çekilirken hata");
                }

                // Items tracked by serial/lot or by location open fItemSerialLotLoc with the
                // fiche's outgoing and incoming depot ids. The dialog is disposed on both the OK
                // and the cancel path, and cancelling aborts the add.
                if (bulunan.TrackType != clsSerialLot.enumTrackType.NoTrack || bulunan.LocTracking == clsDepot.enumTracking.Location)
                {
                    fItemSerialLotLoc sl = new fItemSerialLotLoc(bulunan, malzeme, true, false, "", 7, fis.cikisDepoID, fis.girisDepoID, null);
                    if (sl.ShowDialog() != DialogResult.OK)
                    {
                        sl.Dispose();
                        throw new System.ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    sl.Dispose();
                }

                // clsFormUtils.MalzemeArttirLinq receives the grid, a BindingList built over the
                // fiche lines cast to baseFicheDetail, and the found item. Totals are refreshed
                // either way. A false result plays the finish sound and a true result plays the
                // okey sound.
                if (!clsFormUtils.MalzemeArttirLinq(gridMalzeme, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()), bulunan, malzeme))
                {
                    guncelle();
                    Sound.ResourceSound(Resources.finish, true);
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    guncelle();
                    Sound.ResourceSound(Resources.okey, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the chain above ends here with the error sound and the
                // exception's message.
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                // Refocusing and selecting all lets the next scan replace the text. It also sets
                // up the clear-on-second-press case checked at the top of this method.
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private bool KontrolluMalzemeArttir(clsAraBul bulunan,ref bool mevcut)
        {
            bool bulundu = false;

            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].birim == bulunan.birim)
                {

                    if (fis.detay[i].kalanMiktar > 0)
                    {
                        fis.detay[i].miktar += 1;
                        gridMalzeme.CurrentRowIndex = i;
                        guncelle(true);
                        mevcut = false;
                        bulundu = true;
                        break;
                    }
                    else
                    {
                        mevcut = true;
                    }
                }
            }

            return bulundu;
        }

        public bool MalzemeArttirLinq(clsAraBul bulunan, clsDetay malzeme)
        {
            bool toplandi = false;

            List<clsDetay> KarsilikliDetay = fis.detay.Where(c => c.stokID == bulunan.stokID && c.birim == bulunan.birim).ToList();

            if (KarsilikliDetay.Count > 0 && KarsilikliDetay[0].kalanMiktar > malzeme.miktar)
            {
                if (KarsilikliDetay.Count > 0 && KarsilikliDetay[0].kalanMiktar > malzeme.miktar)
                {
                    if (malzeme.SL.Count > 0)
                    {
                        foreach (var sl in malzeme.SL)
                        {
                            var SLToplanacak = KarsilikliDetay[0].SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef).ToList();
                            if (SLToplanacak.Count > 0)
                            {
                                SLToplanacak.ForEach(c => c.miktar = c.miktar + sl.miktar);
                                KarsilikliDetay[0].miktar = KarsilikliDetay[0].miktar + sl.miktar;
                                toplandi = true;
                            }
                            else
                            {
                                KarsilikliDetay[0].SL.Add(sl);
                                KarsilikliDetay[0].miktar = KarsilikliDetay[0].miktar + sl.miktar;
                                toplandi = true;
                            }
                        }
                    }
                    else
                    {
                        KarsilikliDetay[0].miktar = KarsilikliDetay[0].miktar + malzeme.miktar;
                        toplandi = true;
                    }
                }
                else
                {
                    fis.detay.Add(malzeme);
                    toplandi = true;
                }

            }
            return toplandi;
        }

        /// <summary>
        /// Changes the quantity of the current grid row through fAmountInput. Lines with
        /// InsertAmount 0 or with serial/lot entries are refused with a message, since their
        /// quantity is made up of those entries.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                    return;
                clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];

                if (malzeme.InsertAmount == 0 || malzeme.SL.Count>0)
                {
                    MessageBox.Show("Seri / Lot / Stok Yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                fAmountInput miktar = new fAmountInput(true, false, malzeme.DIVUNIT, malzeme.stokAdi, malzeme.birim, malzeme.miktar, malzeme.birimFiyat);
                miktar.zeroAmount = true;

                if (miktar.ShowDialog() == DialogResult.OK)
                {
                    // The new quantity may not exceed the requested quantity minus the quantity
                    // already processed. For example, with sipMiktar 10 and karMiktar 4, values up
                    // to 6 are accepted and 7 is rejected.
                    if ((malzeme.sipMiktar - malzeme.karMiktar) >= miktar.miktar)
                    {
                        malzeme.miktar = miktar.miktar;
                        guncelle(true);
                    }
                    else
                    {
                        MessageBox.Show("Kalan talep miktarından büyük bir değer girdiniz!", "Hata",MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    textAra.Focus();
                    textAra.SelectAll();
                }
                miktar.Dispose();

            }
            catch
            {

            }
        }



        /// <summary>
        /// Saving takes three checks: a confirmation, a check that at least one entry was made, and
        /// a second confirmation, defaulting to No, when the demand is not fully read. DialogResult
        /// becomes OK only when BilgiGonder returns true.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {

            try
            {
                DialogResult cevap = MessageBox.Show("Ambar fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (cevap != DialogResult.Yes)
                    return;

                if(fis.GirelenBilgiVarmi == false)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }

                if (fis.EksikOkutmaVarmi == true )
                {
                    cevap = MessageBox.Show("Talep tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (cevap != DialogResult.Yes)
                        return;
                }

                if (BilgiGonder())
                {
                    this.DialogResult = DialogResult.OK;
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows a progress window and sends according to clsGeneral.Ayarlar.gonderimTipi. sonuc
        /// becomes true only when a branch runs to its end without an exception; any other send
        /// type leaves it false.
        /// </summary>
        private bool BilgiGonder()
        {
            bool sonuc = false;

            fResultMessage mesaj = new fResultMessage("Gönderim", true, 1);
            mesaj.Show();

            switch (clsGeneral.Ayarlar.gonderimTipi)
            {
                case clsAyarlar.enumGonderimTipi.Database:
                    try
                    {

                        mesaj.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                        if (clsDatabase.StartSqlConnect() == false)
                        {
                            MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                            throw new System.ArgumentException("bağlantı hatası", "original");
                        }

                        if (clsGeneral.sqlConn != null)
                        {
                            mesaj.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                            clsDatabase.StopSqlConnect();
                        }

                        mesaj.MesajGoster("");
                        sonuc = true;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (clsGeneral.sqlConn != null)
                        {
                            mesaj.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                            clsDatabase.StopSqlConnect();
                        }
                    }
                    break;
                // A failed connection or a failed send throws, the catch leaves sonuc false, and
                // the finally block closes the connection only if the client exists and is still
                // connected.
                case clsAyarlar.enumGonderimTipi.LogoObject:
                    try
                    {
                        mesaj.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                        if (clsLogoObject.StartLObjectConnect() == false)
                        {
                            MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                            throw new System.ArgumentException("bağlantı hatası", "original");
                        }
                        mesaj.MesajGoster("Talep Kontrollü Ambar Fişi gönderiliyor...");
                        if (clsLogoObject.SendOneOnlineTalepToAmbarFisiToServerObject(fis) == false)
                            throw new System.ArgumentException("ambarfisi hatası", "original");

                        mesaj.MesajGoster("");
                        sonuc = true;
                    }
                    catch
                    {

                    }
                    finally
                    {
                        if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                        {
                            mesaj.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                            clsLogoObject.StopLObjectConnect();
                        }
                    }
                    break;
            }

            // The progress window is closed and disposed whatever the outcome of the send.
            mesaj.Close();
            mesaj.Dispose();
            return sonuc;
        }

        /// <summary>
        /// Highlights the whole current row whenever the current cell moves, so the row that
        /// cmdMiktar acts on stays visible.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Removes the current line after a confirmation that defaults to No. The focus is then
        /// moved back to the search box, and guncelle refreshes the totals and bindings.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {

                if (gridMalzeme.CurrentRowIndex < 0)
                    return;


                string URUN = fis.detay[gridMalzeme.CurrentRowIndex].stokAdi;

                DialogResult cevap = MessageBox.Show("Talep satırını, silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (cevap == DialogResult.Yes)
                {
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    fis.TotalCal();
                    textAra.Focus();
                    textAra.SelectAll();
                    guncelle();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the column widths under the same key that Load used to restore them.
        /// </summary>
        private void fFicheDemandToWhTransfer_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "Malzeme");
        }

        /// <summary>
        /// Leaves without saving only after a confirmation that defaults to No.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {

            DialogResult cevap = MessageBox.Show("Talepten Ambar fişini, kaydetmeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (cevap == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Tab 0 puts the focus on the document number box and tab 1 on the search box; the totals
        /// tab leaves the focus where it is.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textBelgeNo.Focus();
                    break;
                case 1:
                    textAra.Focus();
                    textAra.SelectAll();
                    break;

            }
        }

        /// <summary>
        /// Retries the SQL connection through clsDatabase.StartSqlConnect and shows a message only
        /// if it fails.
        /// </summary>
        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (clsDatabase.StartSqlConnect() == false)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Bağlantı sağlanamadı !", "Dikkat");
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        private void textFisNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
