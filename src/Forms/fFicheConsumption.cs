/*
 * Builds a stock consumption slip for one depot and saves it. The header fields are two-way bound
 * to one clsSarfFisi instance. Each item found by barcode or stock search is either merged into a
 * matching line or appended as a new one. guncelle recalculates totals by unbinding, calling
 * TotalCal and rebinding, then restores the grid selection. On save, the slip either goes out
 * through BilgiGonder or is written in one SQL CE transaction: the header row first, then its
 * identity, then one sarfFisiSub row per line through a single reused command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Utils;
using GalneNor.Sistem;
using System.Collections.Generic;
using System.Linq;

namespace GalneNor.Forms
{
    /// <summary>
    /// Consumption slip of one depot. Saved into sarfFisi/sarfFisiSub, or sent to the object
    /// server at once when a line carries serial/lot/location entries.
    /// </summary>
    public partial class fFicheConsumption : fResultBase
    {
        /// <summary>
        /// The one slip this form edits; the bindings, the grid data source, the merge logic and
        /// both save paths all read this same instance.
        /// </summary>
        clsSarfFisi fis = new clsSarfFisi();

        public fFicheConsumption()
        {
            InitializeComponent();
        }

        private void fFicheConsumption_Load(object sender, EventArgs e)
        {
            // Bindings must exist before guncelle runs, because guncelle clears them and adds them
            // again around the totals recalculation.
            binding(true);
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;  // Ekran boyutuna göre başlangıç yerini ayarlıyor
            DepoDoldur(0);
            // The table style applies only when its MappingName equals the type name of the bound
            // list, so it is set from the detail collection's own type.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // On open the detail list is empty, so this only computes zero totals and selects no
            // row.
            guncelle();
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);  // Ayarlar dosyasından tercihleri uygula
            Cursor.Current = Cursors.Default;
            try
            {
                // For admins the price panel keeps its designer state; other users see it only
                // while their siparisGenelFiyatGoremez flag is false.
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
        /// true adds the header and total bindings, false removes them all; the same controls are
        /// listed in both branches so a remove-then-add cycle leaves exactly one binding per
        /// control.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                // The "n2" format shows the amount with two decimals, and the "n0" on the next
                // line shows the quantity with none; for example 1234.5 is shown as 1,234.50 and
                // 12.0 as 12 (separators follow the device culture).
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
        /// Refills the depot combo from the local depo table ordered by name and selects the row
        /// whose depot number equals depoID; Load passes 0, so nothing is preselected unless a
        /// depot numbered 0 exists. Any exception is swallowed, leaving the items added so far.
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
                    // Each item keeps the depot number as its id, and its text is that number
                    // zero-padded to three digits plus a space and the name; for example depot 7
                    // named Ana appears as "007 Ana".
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
            // The default button is No, so only an explicit Yes closes the form with Cancel and
            // discards the slip.
            if (MessageBox.Show("Sarf Fişini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tr = null;
            try
            {
                if (MessageBox.Show("Sarf Fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                // An empty slip is rejected here, before the depot is read or the database is
                // touched.
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir malzeme girilmedi", "Dikkat");
                    return;
                }
                // The depot is taken from the combo at save time, so the slip records whichever
                // depot is shown now.
                clsCombo cc = (clsCombo)cbDepo.SelectedItem;
                fis.depoID = cc.id;
                Cursor.Current = Cursors.WaitCursor;
                fis.createTarih = DateTime.Now;
                bool LoteliUrun = false;
                // A single line with any SL entry is enough to route the whole slip through
                // BilgiGonder.
                foreach (clsSarfFisi.clsDetay item in fis.detay)
                {
                    if (item.SL.Count > 0)
                    {
                        LoteliUrun = true;
                        break;
                    }
                }
                // Lines with lot, serial or location entries go to the object server only.
                if (LoteliUrun)
                {
                    // If sending fails the form stays open with the slip intact, so the user can
                    // retry or cancel.
                    if (BilgiGonder()) DialogResult = DialogResult.OK;
                    Cursor.Current = Cursors.Default;
                    return;
                }
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                // The header and all line inserts share this transaction, so a failure on any line
                // also rolls back the header.
                tr = clsGeneral.ceConn.BeginTransaction();
                cmd.Transaction = tr;
                cmd.CommandText = "INSERT INTO sarfFisi (tarih, createTarih, projeID, aciklama1, aciklama2, depoID, belgeNo, toplamTutar) values" +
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
                // The header parameters are cleared so that the identity query and the line insert
                // start with an empty parameter list.
                cmd.Parameters.Clear();
                // Reads the identity created by the header insert on this connection; every line
                // row below stores it as sarfFisiiD.
                cmd.CommandText = "select cast( @@identity as int)";
                int enSon = (int)cmd.ExecuteScalar();
                cmd.CommandText = "INSERT INTO sarfFisiSub ( sarfFisiID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, birim) values " +
                "( @sarfFisiiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birimFiyat, @birim)";
                // The slip id is fixed for the whole loop; the typed parameters after it are
                // declared once, and only their values change per line.
                cmd.Parameters.AddWithValue("@sarfFisiiD", enSon);
                cmd.Parameters.Add("@stokiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@varyantiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@USREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@UOMREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@CON1", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@CON2", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@miktar", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birimFiyat", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birim", System.Data.SqlDbType.NVarChar, 11);

                foreach (clsSarfFisi.clsDetay item in fis.detay)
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
                // tr is nulled right after commit so that a later exception, such as one from
                // Dispose, does not try to roll back a committed transaction.
                tr.Commit();
                tr = null;
                cmd.Dispose();
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
            }
            catch (Exception xx)
            {
                if (tr != null)
                {
                    // A failing rollback is ignored so the user still sees the message of the
                    // original error.
                    try { tr.Rollback(); }
                    catch { }
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + xx.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns true only when both the connection and the send succeed; any exception,
        /// including the ones thrown below on failure, is swallowed and yields false. The progress
        /// window is closed in every case, and the remote connection is stopped only when the
        /// client exists and is still connected.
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
                    // Throwing here skips the send step and still passes through the finally
                    // block.
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                rs.MesajGoster("Sarf fişi gönderiliyor...");
                if (!clsLogoObject.SendSarfFisiToServerObject(fis))
                {
                    throw new ArgumentException("Sarf Fişi hatası", "original");
                }
                rs.MesajGoster("");
                sonuc = true;
            }
            catch { }
            finally
            {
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

        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            // On OK the project id, code and name are written into the slip, and the bound text
            // boxes show the new values; on cancel the slip is unchanged.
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

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // After a search the finally block selects all of the text, so pressing the button
            // again without typing clears the box instead of repeating the search; an empty box
            // also matches this test, since 0 equals 0.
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
                // The selected depot is copied into both the slip and the search object, so stock
                // lookup and lot selection work against that depot.
                fis.depoID = ccd.id;
                bulunan.depoId = fis.depoID;
                // Barcode lookup is tried first and stock search only when it fails; if neither
                // finds the item the catch block reports it.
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
                clsSarfFisi.clsDetay siparisDetay = new clsSarfFisi.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, siparisDetay, true, false))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }
                // Items with location tracking, or with TrackType 1 or 2, must go through the
                // serial/lot/location dialog; cancelling it aborts the scan, so no line is added
                // or changed.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)  // Stok yeri veya lot takipliyse
                {
                    fItemSerialLotLoc fiLot = new fItemSerialLotLoc(bulunan, siparisDetay, true, false, "", 7, fis.depoID, fis.depoID, null); // Depodaki stoktan seçilsin
                    if (fiLot.ShowDialog() != DialogResult.OK)
                    {
                        fiLot.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fiLot.Dispose();
                }

                // When no existing line matches, the new line is appended and guncelle(true, true)
                // selects the last row; after a merge, MalzemeArttir has already moved the grid to
                // the merged row, so guncelle keeps that row selected.
                if (!MalzemeArttir(bulunan, siparisDetay))
                {
                    fis.detay.Add(siparisDetay);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }
                // The success sound plays only when no step above has thrown.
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
        /// Merges a scanned item into the line with the same stock, variant and unit; false when
        /// the caller must add it as a new line.
        /// </summary>
        public bool MalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            bool sonuc = false;
            // With anaBirimeCevir set, both the new detail and the search result switch to the
            // main unit before matching, so a scan in another unit merges into a main-unit line of
            // the same stock and variant.
            if (clsGeneral.Ayarlar.anaBirimeCevir == true)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }
            for (int i = 0; i < fis.detay.Count; i++)
            {
                // A line matches only when stock, variant and unit all agree; the first match wins
                // and the loop stops.
                if (fis.detay[i].stokID == bulunan.stokID && fis.detay[i].varyantID == bulunan.varyantID && fis.detay[i].birim == bulunan.birim)
                {
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        foreach (baseSerialLot item in malzeme.SL)
                        {
                            // Entries are grouped by source line reference, source serial/lot
                            // reference and stock location. For example, a line of 5 holding entry
                            // A with 5, scanned again with A of 2, becomes A with 7 and a line of
                            // 7; a new entry B would be appended instead.
                            List<baseSerialLot> x3 = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                            if (x3.Count > 0)
                            {
                                // Every matching entry gets the scanned quantity, but the line
                                // total grows by it only once.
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
                        // With no SL entries, the line grows by the scanned quantity when
                        // birimliMiktar is set, otherwise by one piece.
                        fis.detay[i].miktar += bulunan.birimliMiktar ? bulunan.miktar : 1;
                    }
                    // Pointing the grid at the merged row lets guncelle keep that row selected.
                    gridMalzeme.CurrentRowIndex = i;
                    sonuc = true;
                    break;
                }
            }
            return sonuc;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) runs the same search as the button.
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
                clsSarfFisi.clsDetay _siparisDetay = fis.detay[gridMalzeme.CurrentRowIndex];
                // MalzemeArttir keeps a line's quantity equal to the sum of its SL entries, so
                // manual editing is refused for such lines.
                if (_siparisDetay.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                fAmountInput miktarForm = new fAmountInput(true, true, _siparisDetay.DIVUNIT, _siparisDetay.stokAdi, _siparisDetay.birim, _siparisDetay.miktar, _siparisDetay.birimFiyat);
                if (miktarForm.ShowDialog() == DialogResult.OK)
                {
                    // Price and quantity are taken from the dialog only on OK; guncelle then
                    // recomputes the totals.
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

        private void guncelle()
        {
            // Keeps the current row and leaves existing grid highlights as they are.
            guncelle(false, false);
        }

        private void guncelle(bool yeniKayit, bool islem)
        {
            // The current row is remembered before the rebind. If it now lies past the end of the
            // list (for example index 2 after one of three lines was removed), row 0 is selected
            // instead; yeniKayit forces the last row.
            int indeks = 0;
            if (gridMalzeme.CurrentRowIndex > -1) indeks = gridMalzeme.CurrentRowIndex;
            if (yeniKayit) indeks = fis.detay.Count - 1;

            // The bindings are removed before TotalCal and added again after it, so the labels
            // read the recalculated totals afresh.
            binding(false);
            fis.TotalCal();
            binding(true);
            // When islem is true, every row's highlight is cleared first, so only the chosen row
            // remains selected.
            if (islem)                                                      // Grid in Select durumlarının kapatılıyor
                for (int i = 0; i < fis.detay.Count; i++)
                    gridMalzeme.UnSelect(i);
            if (fis.detay.Count > 0)
            {
                if (yeniKayit) indeks = fis.detay.Count - 1;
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
                if (gridMalzeme.CurrentRowIndex < 0) return;
                string ad = fis.detay[gridMalzeme.CurrentRowIndex].stokAdi;
                if (MessageBox.Show(string.Format("{0} adlı fiş satırını silmek istiyor musunuz?", ad), "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The default button is No, so only an explicit Yes removes the line; guncelle
                    // then refreshes the totals and the selection.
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

        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            // Keeps the whole current row highlighted whenever the current cell moves.
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }

        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves focus to the main input of each tab; the search tab also selects its text so a
            // new scan replaces it.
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

        private void fFicheConsumption_Closing(object sender, CancelEventArgs e)
        {
            // Saves the column widths under the same key that Load used to read them.
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "malzeme");
        }

        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // The selected depot code is parsed as a depot number and passed with the combo to
                // DepoSec.
                clsFormUtils.DepoSec(cbDepo, int.Parse(sf.Kod));
                cbDepo.Focus();
            }
            sf.Dispose();
        }
    }
}
