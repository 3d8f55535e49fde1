/*
 * Edits a stock count slip on a two-tab form. The first tab holds the date, the description, the
 * warehouse and the bound totals, and the second holds a grid of counted lines. Items reach the
 * list in two ways: by barcode or stock search (cmdBul_Click), or by picking from a list
 * (cmdSec_Click). Both paths fill a clsDetay, may open a serial/lot/location dialog, then call
 * MalzemeArttir to merge the item into an existing line or append it as a new one. Each path ends
 * with guncelle, which recomputes the totals and reselects a row. The slip object fis is shared by
 * every handler and is the data source of both the control bindings and the grid. Saving writes
 * the slip and its serial/lot movements to the local SQL Server CE database in one transaction,
 * replacing any earlier copy of the same slip.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace GalneNor.Forms
{
    /// <summary>
    /// Modal form whose caller reads DialogResult. It is OK after a successful save and Cancel when
    /// the user confirms leaving without saving.
    /// </summary>
    public class fFicheCounting : fResultBase
    {
        #region Yapı
		IContainer components;
        Button cmdCancel;
        Button cmdSave;
        TabControl tabSiparis;
        TabPage tabGenel;
        TextBox textAciklama;
        Label label5;
        Label label4;
        DateTimePicker dtTarih;
        ComboBox cbDepo;
        Label label3;
        TabPage tabSatir;
        Button cmdSec;
        Button cmdBul;
        TextBox textAra;
        Button cmdMiktar;
        Button cmdKalemSil;
        DataGrid gridMalzeme;
        DataGridTableStyle dataGridTableStyle1;
        DataGridTextBoxColumn kolonKod;
        DataGridTextBoxColumn kolonAdi;
        DataGridTextBoxColumn kolonMiktar;
        DataGridTextBoxColumn kolonBirim;
        private Label label16;
        private Label labelMiktar;
        private Label label1;
        private Label labelMalzemeSayisi;
        private Button cmdGirisAdet;
        private DataGridTextBoxColumn kolonVaryantKod;
        private DataGridTextBoxColumn kolonVaryantAdi;
        private Button cmdDepoSec;
        /// <summary>
        /// The slip being edited. It starts as a new empty slip and is replaced in the id
        /// constructor. Every handler reads and writes this one instance, and both the label
        /// bindings and the grid point at it and at its detay list.
        /// </summary>
        private Siniflar.clsSayim fis = new Siniflar.clsSayim();

        public fFicheCounting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing slip by id. The loaded slip replaces the empty one from the field
        /// initializer before Load adds any binding, so the controls show the loaded values.
        /// </summary>
        public fFicheCounting(int id)
        {
            InitializeComponent();
            fis = Siniflar.clsSayim.Load(id);
        }
        #endregion

        #region Olaylar
        private void fFicheCounting_Load(object sender, System.EventArgs e)
        {
            // The bindings are added once here. Every later rebind in guncelle clears them first,
            // because WinForms rejects a second binding to the same control property.
            binding(true);
            tabSiparis.Dock = DockStyle.None;
            // Puts the tab control 40 pixels down on wide screens and 20 otherwise. Dock is
            // cleared first so that the Top value takes effect.
            tabSiparis.Top = General.clsFormUtils.wideScreen ? 40 : 20;
            // Fills the warehouse combo and preselects the slip's warehouse. If no row matches
            // depoID, nothing is selected.
            DepoDoldur(fis.depoID);

            // The DataGrid applies a table style only when its MappingName equals the name of the
            // bound list's type. The style is therefore renamed to detay's runtime type before
            // binding, so the designer columns are used.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // Mono's grid takes a current row only once it has a window; its tab page is not shown yet.
            GC.KeepAlive(gridMalzeme.Handle);
            guncelle();

            // Restores saved column widths under the key Name + "malzeme". The Closing handler
            // stores them under the same key, so both calls must use the same key.
            General.clsGeneral.KolonGenislik(false, gridMalzeme, Name + "malzeme");
            General.clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the same lookup as the Bul button, so text that is
            // typed or scanned and followed by Enter is searched at once.
            if (e.KeyChar == '\r')
                cmdBul_Click(sender, e);
        }

        #region Malzeme Listeye Ekleme

        private void cmdBul_Click(object sender, System.EventArgs e)
        {
            // The finally block below selects the whole text after every lookup. Pressing find
            // again while everything is still selected therefore clears the box instead of
            // repeating the search. An empty box gives 0 == 0 and is also just cleared.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }

            // The warehouse is read before the lookup because the serial/lot/location dialog below
            // is given fis.depoID. With no selection, the previous value stays.
            General.clsCombo secilen = (General.clsCombo)cbDepo.SelectedItem;
            if (secilen != null)
                fis.depoID = secilen.id;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Alt
                Siniflar.clsAraBul bulunan = new Siniflar.clsAraBul();
                // Tries the text as a barcode first and falls back to a stock search; each helper
                // fills bulunan on success. Every failure from here on is thrown as
                // ApplicationException, so the catch shows its message and plays the error sound.
                if (!General.clsFormUtils.BarkodAra(textAra.Text, bulunan))
                    if (!General.clsFormUtils.StokAra(textAra.Text, bulunan))
                        throw new System.ApplicationException("Malzeme bulunamadı");

                // Varyant Seçimi
                if (bulunan.varyantli)
                    if (!General.clsFormUtils.VaryantSec(bulunan))
                        throw new System.ApplicationException("Varyant Seçilmedi");

                // Malzeme Bilgilerini Al
                Siniflar.clsSayim.clsDetay eklenecek = new Siniflar.clsSayim.clsDetay();
                //Misafir ise lisans kontrolüne takıldığı için dökümanda anabirimde çalışmaya zorluyoruz. Stok sayfasınnda ise kullanıcıya bırakıyoruz.
                if (!General.clsFormUtils.MalzemeBilgisiAl(bulunan, eklenecek, false, false, fis.girisAdet))
                    throw new System.ApplicationException("Malzeme çekilirken hata");

                // lot-serialno-location
                if (bulunan.LocTracking == 1 || bulunan.TrackType != 0)
                {
                    // Lines with location tracking or a nonzero TrackType need entries from this
                    // dialog. The dialog gets a new list built from the current lines, so adding
                    // or removing items in that list does not change fis.detay, although the line
                    // objects are the same ones.
                    var fsl = new fItemSerialLotLoc(bulunan, eklenecek, 5, fis.depoID, new BindingList<Siniflar.baseFicheDetail>(fis.detay.OfType<Siniflar.baseFicheDetail>().ToList()));
                    // Cancelling disposes the dialog and aborts the add, so a tracked item is
                    // never added without its entries.
                    if (fsl.ShowDialog() != DialogResult.OK)
                    {
                        fsl.Dispose();
                        throw new System.ApplicationException("Stok Yeri veya Seri/Lot No seçilmedi");
                    }
                    fsl.Dispose();
                }

                // Ekleme/Artırma
                if (!MalzemeArttir(bulunan, eklenecek))
                {
                    // Listeye ekle
                    fis.detay.Add(eklenecek);
                    // For a new line, guncelle(true, true) selects the last row, which is the one
                    // just appended. After a merge the current row is kept instead.
                    guncelle(true, true);
                }
                else
                    guncelle(false, true);
                // The success sound plays only after the item has been added or merged; any throw
                // above skips it.
                Utils.Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                Utils.Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ee.Message, "Dikkat");
            }
            finally
            {
                // Runs on success and on failure. Focus returns to the search box with its text
                // selected, ready for the next scan, and the clear-on-find check above relies on
                // this selection.
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        private void cmdSec_Click(object sender, EventArgs e)
        {
            // Picks a stock from a list instead of searching. The chosen row's fields are copied
            // into a clsAraBul, so the rest follows the same steps as cmdBul_Click.
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                Siniflar.clsSayim.clsDetay eklenecek = new Siniflar.clsSayim.clsDetay();
                try
                {
                    Siniflar.clsAraBul secilen = new Siniflar.clsAraBul();
                    secilen.stokID = frm.ID;
                    secilen.varyantli = frm.varyantli;
                    secilen.birim = frm.Birim;
                    secilen.TrackType = frm.Tracktype;
                    secilen.LocTracking = frm.Loctracking;
                    secilen.sira = frm.Sira;

                    // Varyant Seçimi
                    if (secilen.varyantli)
                        if (!General.clsFormUtils.VaryantSec(secilen))
                            throw new System.ApplicationException("Varyant Seçilmedi");

                    if (!General.clsFormUtils.MalzemeBilgisiAl(secilen, eklenecek, false, false, fis.girisAdet))        //Misafir ise lisans kontrolüne takıldığı için dökümanda anabirimde çalışmaya zorluyoruz. Stok sayfasınnda ise kullanıcıya bırakıyoruz.        
                        throw new System.ApplicationException("Malzeme çekilirken hata");

                    // lot-serialno-location
                    if (secilen.LocTracking == 1 || secilen.TrackType == 1 || secilen.TrackType == 2)
                    {
                        // On this path the dialog opens only for location tracking or TrackType 1
                        // or 2. cmdBul_Click opens it for any nonzero TrackType.
                        var fsl = new fItemSerialLotLoc(secilen, eklenecek, 5, fis.depoID, new BindingList<Siniflar.baseFicheDetail>(fis.detay.OfType<Siniflar.baseFicheDetail>().ToList()));
                        if (fsl.ShowDialog() != DialogResult.OK)
                        {
                            fsl.Dispose();
                            throw new System.ApplicationException("Stok Yeri veya Seri/Lot No seçilmedi");
                        }
                        fsl.Dispose();
                    }

                    // Ekleme/Artırma
                    if (!MalzemeArttir(secilen, eklenecek))
                    {
                        // Listeye ekle
                        fis.detay.Add(eklenecek);
                        guncelle(true, true);
                    }
                    else
                        guncelle(false, true);

                    Utils.Sound.ResourceSound(Properties.Resources.okey, true);
                }
                catch (Exception ee)
                {
                    Cursor.Current = Cursors.Default;
                    Utils.Sound.ResourceSound(Properties.Resources.error, true);
                    MessageBox.Show(ee.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            // The selection form is disposed whether or not a stock was chosen, and focus then
            // goes back to the search box.
            frm.Dispose();
            textAra.Focus();
            textAra.SelectAll();
        }
		
        private void cmdMiktar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With an empty grid, CurrentRowIndex is -1 and the handler does nothing.
                if (gridMalzeme.CurrentRowIndex < 0)
                    return;

                // Seçili Kayıt
                Siniflar.clsSayim.clsDetay secili = fis.detay.ElementAt(gridMalzeme.CurrentRowIndex);
                // The grid row index is used directly as an index into fis.detay, because the grid
                // is bound to that list. MalzemeArttir raises a tracked line's quantity together
                // with its entries, so a direct edit is refused for lines that have entries.
                if (secili.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }

                // Miktar alt
                fAmountInput frm = new fAmountInput(true, false, secili.DIVUNIT, secili.stokAdi, secili.birim, secili.miktar, 0);
                // The dialog starts from the current quantity and uses the line's DIVUNIT, name
                // and unit. Only OK writes the new value back, and guncelle then recomputes totals
                // while keeping the current row.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    secili.miktar = frm.miktar;
                    guncelle(false, true);
                }
                frm.Dispose();
            }
            catch { }
            finally
            {
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// Merges an item into an existing line with the same stock, unit and variant, and returns
        /// true. It returns false when there is no such line, so the caller appends malzeme as a
        /// new line. Only the first matching line is ever changed.
        /// </summary>
        public bool MalzemeArttir(Siniflar.clsAraBul bulunan, Siniflar.baseFicheDetail malzeme)
        {
            bool retVal = false;

            // Anabirime Ccevir
            if (General.clsGeneral.Ayarlar.anaBirimeCevir)
            {
                // With the base-unit setting on, the incoming line is switched to its base unit
                // and references, and bulunan.birim is changed too. The match below therefore
                // compares base units.
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }

            // Lines are matched on stokID, birim and varyantID taken from bulunan, not from
            // malzeme.
            var kontrol = fis.detay.Where(c => c.stokID == bulunan.stokID && c.birim == bulunan.birim && c.varyantID == bulunan.varyantID).ToList();
            if (kontrol.Count > 0)
            {
                // Tracked items: each incoming serial/lot/location entry is merged into the
                // entries of the first matching line.
                if (malzeme != null && malzeme.SL != null && malzeme.SL.Count > 0)
                {
                    #region Stok Yerli
                    foreach (Siniflar.baseSerialLot sl in malzeme.SL)
                    {
                        // All three branches use the same match: serial/lot number, location, both
                        // source references and, when isExpDate is on, expiry date. A match adds
                        // the amount to every matching entry but to the line quantity only once.
                        // No match appends the entry and adds its amount to the line. An entry on
                        // a line with TrackType 0 and LocTracking other than 1 takes no branch, so
                        // retVal stays false and the caller appends the whole line.
                        if (malzeme.TrackType != 0 && malzeme.LocTracking == 1)            //lot
                        {
                            List<Siniflar.baseSerialLot> bulundu = kontrol[0].SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (bulundu.Count > 0)
                            {
                                //Arttır
                                bulundu.ForEach(c => c.miktar += sl.miktar);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                            else
                            {
                                //Ekle
                                kontrol[0].SL.Add(sl);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                        }
                        else if (malzeme.TrackType != 0)                //sadece serial yada lot
                        {
                            List<Siniflar.baseSerialLot> bulundu = kontrol[0].SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (bulundu.Count > 0)
                            {
                                //Arttır
                                bulundu.ForEach(c => c.miktar += sl.miktar);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                            else
                            {
                                //Ekle
                                kontrol[0].SL.Add(sl);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                        }
                        else if (malzeme.LocTracking == 1)                  // sadece lok
                        {
                            List<Siniflar.baseSerialLot> bulundu = kontrol[0].SL.Where(c => c.SeriLotNo == sl.SeriLotNo && c.stokYeri == sl.stokYeri && c.sourceLineRef == sl.sourceLineRef && c.sourceSLRef == sl.sourceSLRef && (General.clsGeneral.Ayarlar.isExpDate ? c.expDate == sl.expDate : true)).ToList();
                            if (bulundu.Count > 0)
                            {
                                //Arttır
                                bulundu.ForEach(c => c.miktar += sl.miktar);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                            else
                            {
                                //Ekle
                                kontrol[0].SL.Add(sl);
                                kontrol[0].miktar += sl.miktar;
                                retVal = true;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Normal *kurgulanmadı
                    // Miktarı Arttır
                    kontrol[0].miktar = kontrol[0].miktar + (bulunan.birimliMiktar ? bulunan.miktar * fis.girisAdet : fis.girisAdet);
                    // The line above adds bulunan.miktar times girisAdet when birimliMiktar is
                    // set, and girisAdet alone otherwise. With girisAdet 3 and a unit quantity of
                    // 2 that adds 6, or 3 without birimliMiktar.
                    retVal = true;
                    #endregion
                }
            }
            // false also covers the case where no line matched at all.
            return retVal;
        }

        /// <summary>
        /// true adds the five bindings to fis and false removes them. Adding while they already
        /// exist fails, so the two calls have to alternate.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                dtTarih.DataBindings.Add("Value", fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama.DataBindings.Add("Text", fis, "aciklama", true, DataSourceUpdateMode.OnPropertyChanged);
                // The format "0" shows totals as whole numbers, so 12.4 is displayed as 12.
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "0");
                labelMalzemeSayisi.DataBindings.Add("Text", fis, "toplamMalzeme", true, DataSourceUpdateMode.OnPropertyChanged, 0, "0");
                // The format "Adet: 0" shows girisAdet 3 as "Adet: 3". This replaces the designer
                // text "Miktar: 1" as soon as the binding is added.
                cmdGirisAdet.DataBindings.Add("Text", fis, "girisAdet", true, DataSourceUpdateMode.OnPropertyChanged, 0, "Adet: 0");
            }
            else
            {
                dtTarih.DataBindings.Clear();
                textAciklama.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
                labelMalzemeSayisi.DataBindings.Clear();
                cmdGirisAdet.DataBindings.Clear();
            }
        }

        private void guncelle()
        {
            // Refresh that neither selects a new row nor unselects rows first; it is used at load
            // and after a delete.
            guncelle(false, false);
        }

        /// <summary>
        /// Recomputes totals and restores the grid selection. yeniKayit moves to the last row, the
        /// line just appended, and islem unselects every row first so only one stays highlighted.
        /// Otherwise the current row is kept, falling back to row 0 when the remembered index is
        /// past the end. For example, with four rows left and index 4 remembered, row 0 is
        /// selected.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int rI = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
                rI = gridMalzeme.CurrentRowIndex;
            if (yeniKayit)
                rI = fis.detay.Count - 1;
            // The bindings are dropped and re-added around TotalCal so the labels read the new
            // totals. Re-adding them without clearing would fail on duplicate bindings.
            binding(false);
            fis.TotalCal();
            binding(true);

            if (islem)
            {
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);
            }

            // An empty list has no row to make current, so the selection is left alone.
            if (fis.detay.Count > 0)
            {
                if (yeniKayit)
                    rI = fis.detay.Count - 1;

                if (rI < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = rI;
                    gridMalzeme.Select(rI);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }
        #endregion

        #region Genel

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // The default button is No, so an accidental Enter keeps the form open. Yes closes the
            // form with DialogResult.Cancel and nothing is written.
            if (MessageBox.Show("Sayım Fişini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                DialogResult = DialogResult.Cancel;
        }

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Kaydet
                if (MessageBox.Show("Sayım Fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir malzeme girilmedi", "Dikkat");
                    return;
                }

                // The combo is read again so the saved warehouse is the one shown on screen.
                General.clsCombo secilen = (General.clsCombo)cbDepo.SelectedItem;
                fis.depoID = secilen.id;

                // Kaydet
                Cursor.Current = Cursors.WaitCursor;
                // The creation time is stamped on every save, including when an existing slip is
                // saved again.
                fis.createTarih = DateTime.Now;
                
                SqlCeTransaction MySqlCeTransaction = General.clsGeneral.ceConn.BeginTransaction();
                SqlCeCommand ceCommand = new SqlCeCommand();
                ceCommand.Connection = General.clsGeneral.ceConn;

                SqlCeCommand ceCommand2 = new SqlCeCommand();
                ceCommand2.Connection = General.clsGeneral.ceConn;

                SqlCeCommand ceCommand3 = new SqlCeCommand();
                ceCommand3.Connection = General.clsGeneral.ceConn;

                try
                {
                    ceCommand.Transaction = MySqlCeTransaction;
                    ceCommand2.Transaction = MySqlCeTransaction;
                    ceCommand3.Transaction = MySqlCeTransaction;

                    // An existing slip is saved by deleting its header, its lines, and its Sltrans
                    // and Serilot rows, then inserting everything again, so it gets a new id.
                    // These deletes run inside the transaction and are undone if a later step
                    // fails.
                    if (fis.sayimID > 0)
                    {
                        //silme
                        ceCommand.Parameters.AddWithValue("@sayimID", fis.sayimID);

                        ceCommand.CommandText = "delete from sayimSub where sayimID=@sayimID";
                        ceCommand.ExecuteNonQuery();

                        ceCommand.CommandText = "delete from sayim where id=@sayimID";
                        ceCommand.ExecuteNonQuery();

                        ceCommand.CommandText = "delete from Sltrans where sayimId=@sayimID";
                        ceCommand.ExecuteNonQuery();

                        ceCommand.CommandText = "delete from Serilot where sayimid=@sayimID";
                        ceCommand.ExecuteNonQuery();

                        // Cleared so that @sayimID is not carried into the header insert.
                        ceCommand.Parameters.Clear();
                    }

                    //FIS
                    ceCommand.CommandText = "INSERT INTO sayim (tarih, createTarih, aciklama, depoID) values(@tarih, @createTarih, @aciklama, @depoiD)";
                    ceCommand.Parameters.AddWithValue("@tarih", fis.tarih);
                    ceCommand.Parameters.AddWithValue("@createTarih", fis.createTarih);
                    ceCommand.Parameters.AddWithValue("@aciklama", fis.aciklama);
                    ceCommand.Parameters.AddWithValue("@depoiD", fis.depoID);
                    ceCommand.ExecuteNonQuery();
                    ceCommand.Parameters.Clear();

                    ceCommand.CommandText = "select cast( @@identity as int)";
                    // @@identity gives the id of the header just inserted, so it has to be read
                    // before any other insert runs.
                    int sayimID = (int)ceCommand.ExecuteScalar();

                    //detay
                    foreach (Siniflar.clsSayim.clsDetay detay in fis.detay)
                    {
                        // Parameters are rebuilt for each line because the same command also runs
                        // the identity select below.
                        ceCommand.Parameters.Clear();
                        ceCommand.CommandText = "INSERT INTO sayimSub ( sayimID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birim)  values (@sayimiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birim)";
                        ceCommand.Parameters.AddWithValue("@sayimiD", sayimID);
                        ceCommand.Parameters.Add("@stokiD", SqlDbType.Int);
                        ceCommand.Parameters.Add("@varyantiD", SqlDbType.Int);
                        ceCommand.Parameters.Add("@USREF", SqlDbType.Int);
                        ceCommand.Parameters.Add("@UOMREF", SqlDbType.Int);
                        ceCommand.Parameters.Add("@CON1", SqlDbType.Int);
                        ceCommand.Parameters.Add("@CON2", SqlDbType.Int);
                        ceCommand.Parameters.Add("@miktar", SqlDbType.Float);
                        ceCommand.Parameters.Add("@birim", SqlDbType.NVarChar, 11);
                        ceCommand.Parameters["@stokiD"].Value = detay.stokID;
                        ceCommand.Parameters["@varyantiD"].Value = detay.varyantID;
                        ceCommand.Parameters["@USREF"].Value = detay.USREF;
                        ceCommand.Parameters["@UOMREF"].Value = detay.UOMREF;
                        ceCommand.Parameters["@CON1"].Value = detay.CON1;
                        ceCommand.Parameters["@CON2"].Value = detay.CON2;
                        ceCommand.Parameters["@miktar"].Value = detay.miktar;
                        ceCommand.Parameters["@birim"].Value = detay.birim;
                        ceCommand.ExecuteNonQuery();

                        ceCommand.CommandText = "select cast( @@identity as int)";
                        // The line id is read right after its insert; the Sltrans rows below refer
                        // to it.
                        int sayimSubID = (int)ceCommand.ExecuteScalar();

                        //LOT

                        ceCommand2.Parameters.Clear();
                        // Writes one Sltrans row per serial/lot/location entry. A serial/lot code
                        // is kept once per stock in Serilot: the lookup reuses an existing id, and
                        // a new Serilot row is inserted only when the id is still 0.
                        foreach (Siniflar.baseSerialLot sl in detay.SL)
                        {
                            int serilotid = 0;
                            ceCommand2.CommandText = "select * from Serilot where stokid=@stokid and slcode=@slcode ";
                            ceCommand2.Parameters.AddWithValue("@stokid", detay.stokID);
                            ceCommand2.Parameters.AddWithValue("@slcode", sl.SeriLotNo);
                            ceCommand2.Connection = General.clsGeneral.ceConn;

                            // This lookup runs on its own command inside the open save
                            // transaction. If several rows match, the last id read is the one
                            // used.
                            using (SqlCeCommand pc = new SqlCeCommand("select id from Serilot where stokid=@stokid and slcode=@slcode", General.clsGeneral.ceConn))
                            {
                                pc.Transaction = MySqlCeTransaction;
                                pc.Parameters.AddWithValue("@stokid", detay.stokID);
                                pc.Parameters.AddWithValue("@slcode", sl.SeriLotNo.ToString());
                                SqlCeDataReader pReader = pc.ExecuteReader();
                                while (pReader.Read())
                                {
                                    serilotid = pReader.GetInt32(0);
                                }
                            }

                            if (serilotid == 0)
                            {
                                ceCommand3.Parameters.Clear();
                                ceCommand3.CommandText = "INSERT INTO Serilot(stokid, slcode) values(@stokid, @slcode)";
                                ceCommand3.Parameters.AddWithValue("@stokid", detay.stokID);
                                ceCommand3.Parameters.AddWithValue("@slcode", sl.SeriLotNo);
                                ceCommand3.ExecuteNonQuery();

                                ceCommand3.CommandText = "select cast(@@identity as int)";
                                serilotid = (int)ceCommand3.ExecuteScalar();
                            }

                            ceCommand3.Parameters.Clear();
                            // Links the movement to the slip, its line and its Serilot row. It
                            // stores the location and amount, the line's UOMREF, and the entry's
                            // source references and expiry date.
                            ceCommand3.CommandText = "INSERT INTO Sltrans (sayimid, sayimlineid, slid, loccode, amount, unitlineref, stlineref, sltransref, expDate) values  (@sayimid,@sayimlineid,@slid,@loccode,@amount,@unitlineref,@stlineref,@sltransref,@expDate)";
                            ceCommand3.Parameters.AddWithValue("@sayimid", sayimID);
                            ceCommand3.Parameters.AddWithValue("@sayimlineid", sayimSubID);
                            ceCommand3.Parameters.AddWithValue("@slid", serilotid);
                            ceCommand3.Parameters.AddWithValue("@loccode", sl.stokYeri);
                            ceCommand3.Parameters.AddWithValue("@amount", sl.miktar);
                            ceCommand3.Parameters.AddWithValue("@unitlineref", detay.UOMREF);
                            ceCommand3.Parameters.AddWithValue("@stlineref", sl.sourceLineRef); //yoksa null
                            ceCommand3.Parameters.AddWithValue("@sltransref", sl.sourceSLRef); //yoksa null
                            ceCommand3.Parameters.AddWithValue("@expDate", sl.expDate);
                            ceCommand3.ExecuteNonQuery();
                            ceCommand3.CommandText = "select cast( @@identity as int)";
                            int sltransid = (int)ceCommand3.ExecuteScalar();
                        }
                    }

                    // The commit comes only after every line and entry is written, so a slip is
                    // stored whole or not at all.
                    MySqlCeTransaction.Commit();
                }
                catch (Exception EE)
                {
                    // Rollback also undoes the deletes of the earlier copy, so a failed resave
                    // leaves the old slip in place. The message is rethrown as ArgumentException
                    // for the outer catch.
                    MySqlCeTransaction.Rollback();
                    throw new System.ArgumentException(EE.Message);
                }

                Cursor.Current = Cursors.Default;
                // OK closes the modal form and tells the caller that the save succeeded.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void gridMalzeme_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Selecting the current row highlights the whole row whenever the current cell moves.
            if (gridMalzeme.CurrentRowIndex > -1)
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        private void tabSiparis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tab 0 focuses the description. Tab 1 focuses the search box and selects its text for
            // the next scan.
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textAciklama.Focus();
                    break;

                case 1:
                    textAra.Focus();
                    textAra.SelectAll();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Depo İşlemleri
        /// <summary>
        /// Fills the combo from the depo table, ordered by name. Each item carries depoNo as its id
        /// and shows it padded to three digits plus a space, then the name, so depoNo 7 reads "007
        /// " followed by the name. Selecting the item that matches depoID also raises
        /// cbDepo_SelectedIndexChanged. Errors are swallowed, leaving the combo as far as it got.
        /// </summary>
        private void DepoDoldur(int depoID)
        {
            try
            {
                SqlCeCommand ncCM = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", General.clsGeneral.ceConn);
                SqlCeDataReader ncDR = ncCM.ExecuteReader();
                cbDepo.Items.Clear();
                while (ncDR.Read())
                {
                    cbDepo.Items.Add(new General.clsCombo((int)ncDR[0], ((int)ncDR[0]).ToString("000 ") + ncDR[1]));
                    if (depoID == ((int)ncDR[0]))
                        cbDepo.SelectedIndex = cbDepo.Items.Count - 1;
                }
                ncDR.Close();
                ncDR.Dispose();
                ncCM.Dispose();
            }
            catch { }
        }

        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            // Lets the user pick a warehouse from a list. The chosen code is parsed as an int and
            // passed to DepoSec together with the combo; Cancel changes nothing.
            fResultSelect frm = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                General.clsFormUtils.DepoSec(cbDepo, int.Parse(frm.Kod));
                cbDepo.Focus();
            }
            frm.Dispose();
        }
        #endregion

        #region Sili
        /// <summary>
        /// Deletes the current line after a confirmation whose default is No. The grid row index
        /// maps straight to fis.detay because the grid is bound to that list. guncelle then
        /// recomputes totals and picks a valid row.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                // Seçili Kalemi Sil
                if (gridMalzeme.CurrentRowIndex < 0)
                    return;
                string malzemeAdi = fis.detay.ElementAt(gridMalzeme.CurrentRowIndex).stokAdi;

                // Sil
                if (MessageBox.Show(malzemeAdi + " adlı sayım satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    guncelle();
                }
            }
            catch { }
            finally
            {
                textAra.Focus();
                textAra.SelectAll();
            }
        }
        #endregion

        private void fFicheCounting_Closing(object sender, CancelEventArgs e)
        {
            // Saves the grid's column widths under the same key that Load restores them from.
            General.clsGeneral.KolonGenislik(true, gridMalzeme, Name + "malzeme");
        }

        private void tabGenel_Click(object sender, EventArgs e)
        {

        }

        #region Miktar
        /// <summary>
        /// Sets girisAdet, the quantity used per scan. MalzemeBilgisiAl receives it for new lines,
        /// and MalzemeArttir adds it when merging untracked lines. The button text follows the new
        /// value through its binding.
        /// </summary>
        private void cmdGirisAdet_Click(object sender, EventArgs e)
        {
            try
            {
                fAmountInput frm = new fAmountInput(true, false, 1, "Tek okumada girilecek adet sayısı", "", fis.girisAdet, 0);
                if (frm.ShowDialog() == DialogResult.OK)
                    fis.girisAdet = frm.miktar;
                frm.Dispose();
            }
            catch { }
            finally
            {
                textAra.Focus();
                textAra.SelectAll();
            }
        }
        #endregion
        private void cbDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps fis.depoID in step with the combo, including when DepoDoldur selects an item.
            // The item at the new index is cast to clsCombo to read its id.
            fis.depoID = ((General.clsCombo)cbDepo.Items[cbDepo.SelectedIndex]).id;
        }

        #endregion

		// Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent() {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.cmdDepoSec = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelMalzemeSayisi = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.cbDepo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.cmdSec = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdGirisAdet = new System.Windows.Forms.Button();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 20;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 19;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 18;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.cmdDepoSec);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Controls.Add(this.labelMalzemeSayisi);
            this.tabGenel.Controls.Add(this.label16);
            this.tabGenel.Controls.Add(this.labelMiktar);
            this.tabGenel.Controls.Add(this.textAciklama);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.cbDepo);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            this.tabGenel.Click += new System.EventHandler(this.tabGenel_Click);
            // 
            // cmdDepoSec
            // 
            this.cmdDepoSec.Location = new System.Drawing.Point(206, 114);
            this.cmdDepoSec.Name = "cmdDepoSec";
            this.cmdDepoSec.Size = new System.Drawing.Size(23, 23);
            this.cmdDepoSec.TabIndex = 16;
            this.cmdDepoSec.Text = "…";
            this.cmdDepoSec.Click += new System.EventHandler(this.cmdDepoSec_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 20);
            this.label1.Text = "Malzeme Satır Sayısı";
            // 
            // labelMalzemeSayisi
            // 
            this.labelMalzemeSayisi.Location = new System.Drawing.Point(101, 180);
            this.labelMalzemeSayisi.Name = "labelMalzemeSayisi";
            this.labelMalzemeSayisi.Size = new System.Drawing.Size(128, 20);
            this.labelMalzemeSayisi.Text = "0";
            this.labelMalzemeSayisi.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 206);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(127, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(101, 206);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(128, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAciklama
            // 
            this.textAciklama.Location = new System.Drawing.Point(3, 32);
            this.textAciklama.MaxLength = 16;
            this.textAciklama.Name = "textAciklama";
            this.textAciklama.Size = new System.Drawing.Size(226, 23);
            this.textAciklama.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(83, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.Text = "Açıklama";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 20);
            this.label4.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 72);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 9;
            // 
            // cbDepo
            // 
            this.cbDepo.Location = new System.Drawing.Point(65, 114);
            this.cbDepo.Name = "cbDepo";
            this.cbDepo.Size = new System.Drawing.Size(135, 23);
            this.cbDepo.TabIndex = 8;
            this.cbDepo.SelectedIndexChanged += new System.EventHandler(this.cbDepo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 20);
            this.label3.Text = "Depo";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.cmdSec);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // cmdSec
            // 
            this.cmdSec.Location = new System.Drawing.Point(192, 2);
            this.cmdSec.Name = "cmdSec";
            this.cmdSec.Size = new System.Drawing.Size(37, 23);
            this.cmdSec.TabIndex = 2;
            this.cmdSec.TabStop = false;
            this.cmdSec.Text = "Seç";
            this.cmdSec.Click += new System.EventHandler(this.cmdSec_Click);
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(153, 2);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(36, 23);
            this.cmdBul.TabIndex = 1;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(4, 2);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(144, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 207);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 5;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 207);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 4;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.Gray;
            this.gridMalzeme.Location = new System.Drawing.Point(3, 28);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(226, 173);
            this.gridMalzeme.TabIndex = 3;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantKod);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVaryantAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBirim);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kod";
            this.kolonKod.MappingName = "stokKod";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adı";
            this.kolonAdi.MappingName = "stokAdi";
            this.kolonAdi.Width = 180;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "varyantKod";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "varyantAdi";
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "miktar";
            this.kolonMiktar.Width = 60;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "birim";
            this.kolonBirim.Width = 60;
            // 
            // cmdGirisAdet
            // 
            this.cmdGirisAdet.Location = new System.Drawing.Point(81, 291);
            this.cmdGirisAdet.Name = "cmdGirisAdet";
            this.cmdGirisAdet.Size = new System.Drawing.Size(78, 26);
            this.cmdGirisAdet.TabIndex = 26;
            this.cmdGirisAdet.TabStop = false;
            this.cmdGirisAdet.Text = "Miktar: 1";
            this.cmdGirisAdet.Click += new System.EventHandler(this.cmdGirisAdet_Click);
            // 
            // fFicheCounting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdGirisAdet);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fFicheCounting";
            this.Text = "Sayım Fişi";
            this.Load += new System.EventHandler(this.fFicheCounting_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheCounting_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
