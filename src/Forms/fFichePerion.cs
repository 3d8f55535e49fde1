/*
 * A WinForms entry form for a single transfer slip (clsDevirFisi): header fields on the first tab,
 * item lines on the second, totals and notes on the third. The slip object fis is shared state for
 * everything here: simple controls are data-bound to its properties, and the grid shows fis.detay.
 * Lines are added by barcode or stock-code search (cmdBul_Click) or by picking from a list
 * (cmdSec_Click), then merged or appended and redisplayed through guncelle. On save, a slip with
 * any lot, serial or location entries is sent to the remote server through BilgiGonder. Otherwise
 * it is written to the local SQL CE tables inside one transaction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Utils;
using GalneNor.Sistem;
using System.Collections.Generic;
using System.Linq;
 
   
namespace GalneNor.Forms
{
    public partial class fFichePerion : fResultBase
    {
        /// <summary>
        /// The one slip this form edits; bindings, grid rows and totals all read from and write to
        /// it.
        /// </summary>
        clsDevirFisi fis = new clsDevirFisi();

        public fFichePerion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the bindings and period date come before the grid is attached, and
        /// guncelle runs last so its rebind picks up the date that FirmaDonemTarih set.
        /// </summary>
        private void fFichePerion_Load(object sender, EventArgs e)
        {
            binding(true);
            FirmaDonemTarih();
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;  // Ekran boyutuna göre başlangıç yerini ayarlıyor
            DepoDoldur(0);
            // DataGrid applies a table style only when its MappingName equals the bound list's
            // type name, so without this line the designer's column setup would be ignored.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();
            // Called with false here and with true in the Closing handler, under the same key Name
            // + "malzeme", so the two calls work on the same stored grid settings.
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);  // Ayarlar dosyasından tercihleri uygula
            Cursor.Current = Cursors.Default;
            try
            {
                // Admins always keep the price panel; for other users it is hidden when their
                // siparisGenelFiyatGoremez flag is true.
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    panPrice.Visible = clsGeneral.aktifKullanici.siparisGenelFiyatGoremez == false;
                }
            }
            catch (Exception x)
            {
                
                clsError.Error(this, x);
            }

        }

        /// <summary>
        /// Passing true adds all eight bindings and false removes them. guncelle relies on this
        /// pair to rebind after recalculating, because adding a second binding to a property that
        /// is already bound throws.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                // OnPropertyChanged writes each edit back to fis immediately rather than on
                // validation, so fis is already current when save runs.
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                // Total labels are formatted with n2 and n0 and show 0 when the bound value is
                // null.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
            }
            else
            {
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
                textBelgeNo.DataBindings.Clear();
                dtTarih.DataBindings.Clear();
                textAciklama1.DataBindings.Clear();
                textAciklama2.DataBindings.Clear();
                labelTutar.DataBindings.Clear();
                labelMiktar.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Reloads the depot combo in depot-name order and selects the entry whose depoNo equals
        /// depoID. Passing 0 selects nothing unless a depot numbered 0 exists. Any error is
        /// swallowed, which can leave the combo empty.
        /// </summary>
        private void DepoDoldur(int depoID)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader rd = cmd.ExecuteReader();
                cbDepo.Items.Clear();
                while (rd.Read())
                {
                    // The display text is the number padded to three digits, then the name; depot
                    // 7 named "Merkez" shows as "007 Merkez".
                    cbDepo.Items.Add(new clsCombo((int)rd[0], ((int)rd[0]).ToString("000 ") + rd[1].ToString()));
                    if (depoID == (int)rd[0]) cbDepo.SelectedIndex = cbDepo.Items.Count - 1;
                }

                rd.Close();
                rd.Dispose();
                cmd.Dispose();
            }
            catch
            { }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The default button is No, so a stray Enter keeps the form open.
            if (MessageBox.Show("Devir Fişini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
            }

        }

        /// <summary>
        /// Saves the slip, after confirmation, either remotely or locally. On success DialogResult
        /// becomes OK. Any exception is shown as a message and leaves the form open.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tr = null;
            try
            {
                if (MessageBox.Show("Devir Fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                // An empty slip is never saved.
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir malzeme girilmedi", "Dikkat");
                    return;
                }
                // If no depot is selected, cc is null, and the exception thrown on the next line
                // lands in the catch below.
                clsCombo cc = (clsCombo)cbDepo.SelectedItem;
                fis.depoID = cc.id;
                Cursor.Current = Cursors.WaitCursor;
                fis.createTarih = DateTime.Now;
                bool LoteliUrun = false;
                // A single line with serial, lot or location entries sends the whole slip down the
                // remote path.
                foreach (clsDevirFisi.clsDetay item in fis.detay)
                {
                    if (item.SL.Count > 0)
                    {
                        LoteliUrun = true;
                        break;
                    }
                }
                if (LoteliUrun)
                {
                    // The form closes only if the remote send succeeded; a failed send leaves it
                    // open without writing anything locally.
                    if (BilgiGonder()) DialogResult = DialogResult.OK;
                    Cursor.Current = Cursors.Default;
                    return;
                }
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                tr = clsGeneral.ceConn.BeginTransaction();
                cmd.Transaction = tr;
                cmd.CommandText = "INSERT INTO devirFisi (tarih, createTarih, projeID, aciklama1, aciklama2, depoID, belgeNo, toplamTutar) values" +
                "( @tarih, @createTarih, @projeiD, @aciklama1, @aciklama2, @depoiD, @belgeNo, @toplamTutar)";
                cmd.Parameters.AddWithValue("@tarih", fis.tarih);
                cmd.Parameters.AddWithValue("@createTarih", fis.createTarih);
                cmd.Parameters.AddWithValue("@projeiD", fis.projeID);
                cmd.Parameters.AddWithValue("@aciklama1", fis.aciklama1);
                cmd.Parameters.AddWithValue("@aciklama2", fis.aciklama2);
                cmd.Parameters.AddWithValue("@depoiD", fis.depoID);
                cmd.Parameters.AddWithValue("@belgeNo", fis.belgeNo);
                cmd.Parameters.AddWithValue("@toplamTutar", fis.toplamTutar);
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // Reads the identity value just generated by the header insert on this connection
                // and transaction; each line row stores it as its foreign key.
                cmd.CommandText = "select cast( @@identity as int)";
                int enSon = (int)cmd.ExecuteScalar();
                cmd.CommandText = "INSERT INTO devirFisiSub ( devirFisiID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, birim) values " +
                "( @devirFisiiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birimFiyat, @birim)";
                cmd.Parameters.AddWithValue("@devirFisiiD", enSon);
                // The line parameters are declared once with fixed types, and only their values
                // change per row inside the loop.
                cmd.Parameters.Add("@stokiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@varyantiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@USREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@UOMREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@CON1", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@CON2", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@miktar", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birimFiyat", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birim", System.Data.SqlDbType.NVarChar, 11);

                foreach (clsDevirFisi.clsDetay item in fis.detay)
                {
                    cmd.Parameters["@stokiD"].Value = item.stokID;
                    cmd.Parameters["@varyantiD"].Value = item.varyantID;
                    cmd.Parameters["@USREF"].Value = item.USREF;
                    cmd.Parameters["@UOMREF"].Value = item.UOMREF;
                    cmd.Parameters["@CON1"].Value = item.CON1;
                    cmd.Parameters["@CON2"].Value = item.CON2;
                    cmd.Parameters["@miktar"].Value = item.miktar;
                    cmd.Parameters["@birimFiyat"].Value = item.birimFiyat;
                    cmd.Parameters["@birim"].Value = item.birim;
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
                // Cleared after commit so that a later exception, for example while disposing,
                // does not attempt a rollback of a committed transaction.
                tr = null;
                cmd.Dispose();
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
            }
            catch (Exception xx)
            {
                if (tr != null)
                {
                    // The rollback has its own try because a failed rollback must not hide the
                    // original error message shown next.
                    try { tr.Rollback(); }
                    catch { }
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + xx.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows a progress window, connects to the remote server, sends fis and returns true only
        /// if both steps succeed. Every exception is swallowed, so a failure shows up only as
        /// false. Only a failed connect shows a message box.
        /// </summary>
        private bool BilgiGonder()
        {

            bool sonuc = false;
            fResultMessage rs = new fResultMessage("Gönderim", true, 1);
            rs.Show();
            try
            {
                rs.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                if (!clsLogoObject.StartLObjectConnect())
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                rs.MesajGoster("Devir fişi gönderiliyor...");
                if (!clsLogoObject.SendDevirFisiToServerObject(fis))
                {
                    throw new ArgumentException("Devir Fişi hatası", "original");
                }
                rs.MesajGoster("");
                sonuc = true;
            }
            catch { }
            finally
            {
                // The finally block closes the connection only when a client object exists and its
                // socket is still connected, whether the send succeeded or not.
                if (clsGeneral.LObjectClient != null)
                {
                    if (clsGeneral.LObjectClient.Client.Connected)
                    {
                        rs.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsLogoObject.StopLObjectConnect();
                    }
                }
            }

            rs.Close();
            rs.Dispose();
            return sonuc;
        }

        /// <summary>
        /// The read-only project fields are updated through fis, and the bindings then push the new
        /// values onto the text boxes.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                fis.projeID = sf.ID;
                fis.projeKod = sf.Kod;
                fis.projeAdi = sf.Adi;
                cbDepo.Focus();
            }
            sf.Dispose();
        }

        /// <summary>
        /// Adds a stock line chosen from a list. First it picks a variant if the item has variants,
        /// then fills a new line via MalzemeBilgisiAl. It asks for lots or locations when the item
        /// tracks them, and finally merges the line into an existing one or appends it. Any failed
        /// step throws an ApplicationException, whose message is shown to the user.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDevirFisi.clsDetay siparisDetay = new clsDevirFisi.clsDetay();
                try
                {
                    clsAraBul bulunan = new clsAraBul();
                    bulunan.stokID = sf.ID;
                    bulunan.varyantli = sf.varyantli;
                    clsCombo ccd = (clsCombo)cbDepo.SelectedItem;
                    // Updates the slip's depot from the combo before the lookup, so stock data is
                    // read for the currently selected depot.
                    fis.depoID = ccd.id;
                    bulunan.depoId = fis.depoID;
                    if (bulunan.varyantli)
                    {
                        if (!clsFormUtils.VaryantSec(bulunan)) throw new ApplicationException("Varyant Seçilmedi");
                    }
                    if (!clsFormUtils.MalzemeBilgisiAl(bulunan, siparisDetay, true, false))
                    {
                        throw new ApplicationException("Malzeme çekilirken hata");
                    }
                    // Location tracking flagged 1, or track type 1 or 2, opens the lot/location
                    // dialog; cancelling it aborts the add.
                    if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)  // Stok yeri veya lot takipliyse
                    {
                        fItemSerialLotLoc fiLot = new fItemSerialLotLoc(bulunan, siparisDetay, false, true); // Seri ler gösterilsin
                        if (fiLot.ShowDialog() != DialogResult.OK)
                        {
                            fiLot.Dispose();
                            throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                        }
                        fiLot.Dispose();
                    }
                    // The helper receives a new BindingList built from the current lines; a false
                    // result means no line matched, so the new line is appended and selected.
                    if (!clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()), 1, siparisDetay))
                    {
                        fis.detay.Add(siparisDetay);
                        guncelle(true, true);
                    }
                    else
                    {
                        guncelle(false, true);
                    }
                }
                catch (Exception ax)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ax.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            sf.Dispose();
            textAra.Focus();
            textAra.SelectAll();
        }

        /// <summary>
        /// Searches for the text in textAra, first as a barcode and then as a stock code, and adds
        /// or merges the found item. A success sound or an error sound follows the outcome.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {

            // When the whole text is selected, as it is after every search through the SelectAll
            // calls, pressing Bul clears the box instead of searching again. Empty text matches
            // too (0 equals 0), so an empty search only clears.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul bulunan = new clsAraBul();
                clsCombo ccd = (clsCombo)cbDepo.SelectedItem;
                fis.depoID = ccd.id;
                bulunan.depoId = fis.depoID;
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan))
                {
                    if (!clsFormUtils.StokAra(textAra.Text, bulunan))
                    {
                        throw new ApplicationException("Malzeme bulunamadı");
                    }
                }
                if (bulunan.varyantli)                                                                                        // Varyantlıysa
                {
                    if (!clsFormUtils.VaryantSec(bulunan)) throw new ApplicationException("Varyant Seçilmedi");
                }
                //barkod değil stok kodlu ürün de olabilir
                clsDevirFisi.clsDetay siparisDetay = new clsDevirFisi.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, siparisDetay, true, false))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)  // Stok yeri veya lot takipliyse
                {
                    fItemSerialLotLoc fiLot = new fItemSerialLotLoc(bulunan, siparisDetay, false, true); // Seri ler gösterilsin
                    if (fiLot.ShowDialog() != DialogResult.OK)
                    {
                        fiLot.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fiLot.Dispose();
                }

                // Uses this form's own MalzemeArttir, which works on fis.detay directly.
                if (!MalzemeArttir(bulunan, siparisDetay))
                {
                    fis.detay.Add(siparisDetay);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }
                Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ax)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ax.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }
        /// <summary>
        /// Looks for a line with the same stock, variant and unit as bulunan and adds the new
        /// quantity to it. It returns true when a line was merged and false when the caller must
        /// append malzeme as a new line. The first match found ends the search.
        /// </summary>
        public bool MalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            bool sonuc = false;
            // With conversion to the main unit enabled, the new line and bulunan are both switched
            // to the main unit first, so scans in different units merge into one line.
            if (clsGeneral.Ayarlar.anaBirimeCevir == true)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].birim == bulunan.birim)
                {
                    // For lot or location entries, each incoming entry is matched on source line,
                    // source entry and location. A match gets the entry's quantity added;
                    // otherwise the entry is appended. Either way the line total rises by the
                    // entry's quantity.
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        double x = 0;
                        foreach (baseSerialLot item in malzeme.SL)
                        {
                            x += item.miktar;
                        }
                        foreach (baseSerialLot item in malzeme.SL)
                        {
                            List<baseSerialLot> x3 = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                            if (x3.Count > 0)
                            {
                                x3.ForEach(c => c.miktar += item.miktar);
                                fis.detay[i].miktar += item.miktar;
                            }
                            else
                            {
                                fis.detay[i].SL.Add(item);
                                fis.detay[i].miktar += item.miktar;
                            }
                        }
                    }
                    else
                    {
                        // Without lot entries, the line grows by the entered quantity when
                        // birimliMiktar is set, or else by 1: a line at 3 becomes 4 after another
                        // plain scan.
                        fis.detay[i].miktar += bulunan.birimliMiktar ? bulunan.miktar : 1;

                    }
                    // Moves the grid cursor to the merged line so the user sees which row changed.
                    gridMalzeme.CurrentRowIndex = i;
                    sonuc = true;
                    break;
                }
            }
            return sonuc;
        }
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing Enter in the search box runs the same search as
            // the Bul button.
            if (e.KeyChar == 13)
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0) return;
                clsDevirFisi.clsDetay _siparisDetay = fis.detay[gridMalzeme.CurrentRowIndex];
                // Lines carrying lot or location entries keep their quantity tied to those
                // entries, so direct quantity editing is refused.
                if (_siparisDetay.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                fAmountInput miktarForm = new fAmountInput(true, true, _siparisDetay.DIVUNIT, _siparisDetay.stokAdi, _siparisDetay.birim, _siparisDetay.miktar, _siparisDetay.birimFiyat
                );
                if (miktarForm.ShowDialog() == DialogResult.OK)
                {
                    // Both price and quantity come from the dialog, and guncelle then recalculates
                    // the totals.
                    _siparisDetay.birimFiyat = miktarForm.fiyat;
                    _siparisDetay.miktar = miktarForm.miktar;
                    guncelle();
                }
                miktarForm.Dispose();
            }
            catch
            {

            }
            finally
            {
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// The short form recalculates and keeps the current row, without jumping to the last row
        /// or clearing selections.
        /// </summary>
        private void guncelle()
        {
            guncelle(false, false);
        }

        /// <summary>
        /// Recalculates the slip totals and refreshes the display. yeniKayit moves the cursor to
        /// the last row (the line just added), and islem first unselects every row.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int indeks = 0;
            if (gridMalzeme.CurrentRowIndex > -1) indeks = gridMalzeme.CurrentRowIndex;
            if (yeniKayit) indeks = fis.detay.Count - 1;

            // Bindings are removed, fis.TotalCal runs, and then they are added again, so the total
            // labels re-read the freshly computed values.
            binding(false);
            fis.TotalCal();
            binding(true);
            if (islem)                                                      // Grid in Select durumlarının kapatılıyor
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);
            if (fis.detay.Count > 0)
            {
                if (yeniKayit) indeks = fis.detay.Count - 1;
                // If the remembered index is past the end, the cursor falls back to row 0. For
                // example, index 2 with only 2 lines left after a delete selects the first row.
                if (indeks < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = indeks;
                    gridMalzeme.Select(indeks);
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
                // Does nothing when the grid has no current row; otherwise it deletes the current
                // line after a confirmation that defaults to No.
                if (gridMalzeme.CurrentRowIndex < 0) return;
                string ad = fis.detay[gridMalzeme.CurrentRowIndex].stokAdi;
                if (MessageBox.Show(string.Format("{0} adlı fiş satırını silmek istiyor musunuz?", ad), "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    fis.detay.RemoveAt(gridMalzeme.CurrentRowIndex);
                    guncelle();
                }
            }
            catch
            {

            }
            finally
            {
                textAra.Focus();
                textAra.SelectAll();
            }
        }
        /// <summary>
        /// Highlights the whole current row whenever the current cell moves, so the selected line
        /// is always visible.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab index puts focus on that tab's first input: 0 is the document number, 1 is
            // the search box, 2 is the first description.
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
        /// <summary>
        /// Reads the first row of firmaDonem, shows its name and sets the slip date to one second
        /// after the period's begin date. Errors are swallowed, leaving the label and date
        /// unchanged.
        /// </summary>
        private void FirmaDonemTarih()
        {
            try
            {
                string q = "select name, begdate " +
                           "from firmaDonem";
                SqlCeCommand cmd = new SqlCeCommand(q, clsGeneral.ceConn);
                SqlCeDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    labelFirmaDonem.Text = rd["name"].ToString();
                    fis.tarih = ((DateTime)rd["begdate"]).AddSeconds(1);
                    cbDepo.Items.Add(new clsCombo((int)rd[0], rd[1].ToString()));
                }
                rd.Close();
                rd.Dispose();
                cmd.Dispose();
            }
            catch
            { }
        }

        private void fFichePerion_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "malzeme");
        }

        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(cbDepo, int.Parse(sf.Kod));
                cbDepo.Focus();
            }
            sf.Dispose();

        }
    }
}
