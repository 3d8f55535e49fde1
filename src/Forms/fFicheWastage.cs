/*
 * Edits one wastage slip. The form binds its header fields and totals to a ClassWastageFiche and
 * binds its grid to that slip's detay list. Typing or scanning a code in the search box resolves
 * it as a barcode, then as a stock code. It then picks a variant and any serial/lot/location
 * entries, and merges the result into a matching line or appends a new one. Every change to the
 * lines goes through guncelle, which recomputes totals and reselects a grid row. Saving either
 * hands the whole slip to the remote object server or writes a header row plus one row per line
 * locally in one transaction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.Classes;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Utils;
using GalneNor.Sistem;
using System.Collections.Generic;
using System.Linq;

namespace GalneNor.Forms
{
    /// <summary>
    /// Wastage slip of one depot. Saved into fireFisi/fireFisiSub, or sent to the object server
    /// at once when a line carries serial/lot/location entries.
    /// </summary>
    public partial class fFicheWastage : fResultBase
    {
        /// <summary>
        /// The slip being edited. All control bindings point at it, its detay list is the grid's
        /// data source, and save reads every header and line value from it.
        /// </summary>
        ClassWastageFiche fis = new ClassWastageFiche();

        public fFicheWastage()
        {
            InitializeComponent();
        }

        private void fFicheWastage_Load(object sender, EventArgs e)
        {
            // Bindings must exist before guncelle runs below, because guncelle drops and re-adds
            // them around the total calculation.
            binding(true);
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;  // Ekran boyutuna göre başlangıç yerini ayarlıyor
            // Passing 0 selects no depot unless a depot numbered 0 exists, so the user must pick
            // one before searching or saving.
            DepoDoldur(0);
            // The table style only applies when its MappingName equals the type name of the bound
            // list, so it is taken from detay itself rather than written as a literal.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();
            // Column widths are kept under the form name plus "malzeme". The same key is used with
            // false here and with true in the Closing handler.
            clsGeneral.KolonGenislik(false, gridMalzeme, Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);  // Ayarlar dosyasından tercihleri uygula
            Cursor.Current = Cursors.Default;
            try
            {
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    // Only non-admin users are checked. The total-amount panel is hidden when the
                    // user's siparisGenelFiyatGoremez flag is set, and admins always see it.
                    panPrice.Visible = clsGeneral.aktifKullanici.siparisGenelFiyatGoremez == false;
                }
            }
            catch (Exception x)
            {
                clsError.Error(this, x);
            }
        }

        /// <summary>
        /// Passing true attaches one binding per header/total control, and false removes them all.
        /// Calling it with true twice in a row would add a second binding for the same property, so
        /// calls must alternate.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                textProjeKod.DataBindings.Add("Text", fis, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "DoCode", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "Explanation2", true, DataSourceUpdateMode.OnPropertyChanged);
                // Totals are shown with fixed formats: amount with two decimals ("n2") and
                // quantity with none ("n0").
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
        /// Refills the depot combo from the local depo table, ordered by name, and selects the
        /// entry whose number equals depoID. Each item text is the number padded to three digits
        /// plus a space and the name, e.g. depot 7 named "Merkez" shows as "007 Merkez".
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
                    cbDepo.Items.Add(new clsCombo((int)rd[0], ((int)rd[0]).ToString("000 ") + rd[1].ToString()));
                    // Because the selection is set while items are still being added, it ends on
                    // the last row whose number matches; depoNo values are read as int.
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
            // The default button is the second one (No), so an accidental Enter keeps the form
            // open. Only Yes sets Cancel and closes it.
            if (MessageBox.Show("Fire Fişini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Saves the slip after confirmation. With no lines nothing is written. With any
        /// serial/lot/location entry the slip goes to the object server instead of the local
        /// tables. Otherwise a header row and its lines are inserted in a single transaction,
        /// rolled back on any exception.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tr = null;
            try
            {
                if (MessageBox.Show("Fire Fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir malzeme girilmedi", "Dikkat");
                    return;
                }
                // If no depot is selected the cast gives null and reading id throws. The catch
                // below then shows the message, and tr is still null, so no rollback is attempted.
                clsCombo cc = (clsCombo)cbDepo.SelectedItem;
                fis.SourceIndex = cc.id;
                Cursor.Current = Cursors.WaitCursor;
                fis.Credate = DateTime.Now;
                bool LoteliUrun = false;
                // One line with at least one SL entry is enough to route the whole slip to the
                // server path.
                foreach (ClassWastageFiche.clsDetay item in fis.detay)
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
                    // On failure the form stays open and nothing is written to the local tables,
                    // so the user can retry.
                    if (BilgiGonder()) DialogResult = DialogResult.OK;
                    Cursor.Current = Cursors.Default;
                    return;
                }
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                tr = clsGeneral.ceConn.BeginTransaction();
                cmd.Transaction = tr;
                cmd.CommandText = "INSERT INTO fireFisi (tarih, createTarih, projeID, aciklama1, aciklama2, depoID, belgeNo, toplamTutar) values" +
                "( @tarih, @createTarih, @projeiD, @aciklama1, @aciklama2, @depoiD, @belgeNo, @toplamTutar)";
                cmd.Parameters.AddWithValue("@tarih", fis.Dates);
                cmd.Parameters.AddWithValue("@createTarih", fis.Credate);
                cmd.Parameters.AddWithValue("@projeiD", fis.ProjectRef);
                cmd.Parameters.AddWithValue("@aciklama1", fis.Explanation1);
                cmd.Parameters.AddWithValue("@aciklama2", fis.Explanation2);
                cmd.Parameters.AddWithValue("@depoiD", fis.SourceIndex);
                cmd.Parameters.AddWithValue("@belgeNo", fis.DoCode);
                cmd.Parameters.AddWithValue("@toplamTutar", fis.toplamTutar);
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // @@identity runs on the same connection and transaction right after the header
                // insert, so it returns that header's new ID. Every line row below is linked to
                // it.
                cmd.CommandText = "select cast( @@identity as int)";
                int enSon = (int)cmd.ExecuteScalar();
                cmd.CommandText = "INSERT INTO fireFisiSub ( fireFisiID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, birim) values " +
                "( @fireFisiiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birimFiyat, @birim)";
                cmd.Parameters.AddWithValue("@fireFisiiD", enSon);
                // Line parameters are declared once with fixed types; the loop only swaps their
                // values for each line. @birim is limited to 11 characters.
                cmd.Parameters.Add("@stokiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@varyantiD", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@USREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@UOMREF", System.Data.SqlDbType.Int);
                cmd.Parameters.Add("@CON1", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@CON2", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@miktar", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birimFiyat", System.Data.SqlDbType.Float);
                cmd.Parameters.Add("@birim", System.Data.SqlDbType.NVarChar, 11);

                foreach (ClassWastageFiche.clsDetay item in fis.detay)
                {
                    cmd.Parameters["@stokiD"].Value = item.ItemRef;
                    cmd.Parameters["@varyantiD"].Value = item.VariantRef;
                    cmd.Parameters["@USREF"].Value = item.Usref;
                    cmd.Parameters["@UOMREF"].Value = item.Uomref;
                    cmd.Parameters["@CON1"].Value = item.Conv1;
                    cmd.Parameters["@CON2"].Value = item.Conv2;
                    cmd.Parameters["@miktar"].Value = item.Amount;
                    cmd.Parameters["@birimFiyat"].Value = item.Price;
                    cmd.Parameters["@birim"].Value = item.UnitCode;
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
                // Clearing tr after commit keeps the catch block from trying to roll back a
                // committed transaction if a later step throws.
                tr = null;
                cmd.Dispose();
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
            }
            catch (Exception xx)
            {
                if (tr != null)
                {
                    try { tr.Rollback(); }
                    catch { }
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + xx.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Connects to the remote object server, sends the slip and disconnects, showing progress
        /// in a non-modal message form. Both failure paths throw only to reach the catch, which
        /// swallows the exception, so the return value is the only failure signal. It is true only
        /// when connect and send both succeed.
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
                    // Only the connection failure is reported to the user here; a failed send
                    // returns false without a message from this method.
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("bağlantı hatası", "original");
                }

                rs.MesajGoster("Fire fişi gönderiliyor...");
                if (!clsLogoObject.SendFireFisiToServerObject(fis))
                {
                    throw new ArgumentException("Fire Fişi hatası", "original");
                }
                rs.MesajGoster("");
                sonuc = true;
            }
            catch { }
            finally
            {
                // The connection is closed in finally whether or not the send succeeded, but only
                // when the client exists and its socket is still connected.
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
            // On OK the chosen project's ID, code and name are copied into the slip. ProjectRef is
            // the value saved as projeID.
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                fis.ProjectRef = sf.ID;
                fis.ProjectCode = sf.Kod;
                fis.ProjectName = sf.Adi;
                cbDepo.Focus();
            }
            sf.Dispose();
        }

        /// <summary>
        /// Handles both the Bul button and Enter in the search box. Lookup order is barcode first,
        /// then stock code, then variant choice, then item details, then serial/lot/location entry
        /// when the item is tracked. Any failed step throws ApplicationException, whose message is
        /// shown with an error sound and no line added.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected the box is cleared instead of searched. After each
            // search the finally block selects all, so pressing Bul again on the same text clears
            // it, and an empty box (0 == 0) also just returns.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GalneNor.Siniflar.clsAraBul bulunan = new GalneNor.Siniflar.clsAraBul();
                clsCombo ccd = (clsCombo)cbDepo.SelectedItem;
                // The depot is read from the combo on every search, so stock is looked up in the
                // depot currently shown.
                fis.SourceIndex = ccd.id;
                bulunan.depoId = fis.SourceIndex;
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
                baseFicheDetail siparisDetay = new baseFicheDetail();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, siparisDetay, true, false))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }
                // Entries are required when location tracking is 1 or the track type is 1 or 2.
                // The depot is passed as both source and destination, and cancelling the dialog
                // aborts the whole add.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)  // Stok yeri veya lot takipliyse
                {
                    fItemSerialLotLoc fiLot = new fItemSerialLotLoc(bulunan, siparisDetay, true, false, "", 7, fis.SourceIndex, fis.SourceIndex, null); // Depodaki stoktan seçilsin
                    if (fiLot.ShowDialog() != DialogResult.OK)
                    {
                        fiLot.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fiLot.Dispose();
                }

                // MalzemeArttir may rewrite the new line's unit before matching. When it finds no
                // match, the possibly rewritten line is added and guncelle(true, true) moves the
                // selection to the new last row.
                ClassWastageFiche.clsDetay satir = Satir(siparisDetay);
                if (!MalzemeArttir(bulunan, satir))
                {
                    fis.detay.Add(satir);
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
        /// The wastage line for an item read through the common kit, with its serial/lot/location
        /// entries.
        /// </summary>
        private ClassWastageFiche.clsDetay Satir(baseFicheDetail malzeme)
        {
            ClassWastageFiche.clsDetay satir = new ClassWastageFiche.clsDetay();
            satir.ItemRef = malzeme.stokID;
            satir.ItemCode = malzeme.stokKod;
            satir.ItemName = malzeme.stokAdi;
            satir.VariantRef = malzeme.varyantID;
            satir.VariantCode = malzeme.varyantKod;
            satir.VariantName = malzeme.varyantAdi;
            satir.TrackType = malzeme.TrackType;
            satir.LocTracking = malzeme.LocTracking;
            satir.UnitCode = malzeme.birim;
            satir.Usref = malzeme.USREF;
            satir.Uomref = malzeme.UOMREF;
            satir.Conv1 = malzeme.CON1;
            satir.Conv2 = malzeme.CON2;
            satir.DivUnit = malzeme.DIVUNIT;
            satir.anaUnitCode = malzeme.anabirim;
            satir.anaUsref = malzeme.anaUSREF;
            satir.anaUomref = malzeme.anaUOMREF;
            satir.Vat = malzeme.kdv;
            satir.Price = malzeme.birimFiyat;
            satir.Amount = malzeme.miktar;
            foreach (baseSerialLot item in malzeme.SL)
            {
                ClassSerialLot sl = new ClassSerialLot();
                sl.sourceLineRef = item.sourceLineRef;
                sl.sourceSLRef = item.sourceSLRef;
                sl.SeriLotType = item.SeriLotType;
                sl.SeriLotNo = item.SeriLotNo;
                sl.stokYeri = item.stokYeri;
                sl.destStokYeri = item.destStokYeri;
                sl.Amount = item.miktar;
                sl.expDate = item.expDate;
                sl.readDate = item.readDate;
                satir.SL.Add(sl);
            }
            return satir;
        }

        /// <summary>
        /// Merges a scanned item into the line with the same stock, variant and unit; false when
        /// the caller must add it as a new line.
        /// </summary>
        public bool MalzemeArttir(GalneNor.Siniflar.clsAraBul bulunan, ClassWastageFiche.clsDetay malzeme)
        {
            bool sonuc = false;
            if (clsGeneral.Ayarlar.anaBirimeCevir == true)
            {
                malzeme.UnitCode = malzeme.anaUnitCode;
                malzeme.Usref = malzeme.anaUsref;
                malzeme.Uomref = malzeme.anaUomref;
                bulunan.birim = malzeme.anaUnitCode;
            }
            // Only the first line with the same stock ID, variant ID and unit is updated; the loop
            // stops there and marks that row current.
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].ItemRef == bulunan.stokID && fis.detay[i].VariantRef == bulunan.varyantID && fis.detay[i].UnitCode == bulunan.birim)
                {
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        foreach (ClassSerialLot item in malzeme.SL)
                        {
                            // An entry merges into existing entries with the same source line ref,
                            // source SL ref and stock location. Each such match gets the amount
                            // added, and the line amount grows once per incoming entry. Unmatched
                            // entries are appended.
                            List<ClassSerialLot> x3 = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                            if (x3.Count > 0)
                            {
                                x3.ForEach(c => c.Amount += item.Amount);
                                fis.detay[i].Amount += item.Amount;
                            }
                            else
                            {
                                fis.detay[i].SL.Add(item);
                                fis.detay[i].Amount += item.Amount;
                            }
                        }
                    }
                    else
                    {
                        // Without entries the new line's Amount is ignored. The quantity from the
                        // search is added when birimliMiktar is set, else 1; e.g. a line at 3
                        // becomes 4 after one plain scan.
                        fis.detay[i].Amount += bulunan.birimliMiktar ? bulunan.miktar : 1;
                    }
                    gridMalzeme.CurrentRowIndex = i;
                    sonuc = true;
                    break;
                }
            }
            return sonuc;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter, which runs the same search as the Bul button.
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
                ClassWastageFiche.clsDetay _siparisDetay = fis.detay[gridMalzeme.CurrentRowIndex];
                // A line with entries keeps its amount as the sum of those entries' amounts, so
                // editing it directly is refused.
                if (_siparisDetay.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                // The dialog edits both quantity and unit price of the current line. Only OK
                // writes them back and recomputes totals; any exception is swallowed, and focus
                // returns to the search box.
                fAmountInput miktarForm = new fAmountInput(true, true, _siparisDetay.DivUnit, _siparisDetay.ItemName, _siparisDetay.UnitCode, _siparisDetay.Amount, _siparisDetay.Price);
                if (miktarForm.ShowDialog() == DialogResult.OK)
                {
                    _siparisDetay.Price = miktarForm.fiyat;
                    _siparisDetay.Amount = miktarForm.miktar;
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
            guncelle(false, false);
        }

        /// <summary>
        /// yeniKayit selects the last row (a just-added line); otherwise the current row is kept.
        /// islem clears every row's selection highlight first. If the kept index is past the end,
        /// row 0 is chosen, e.g. 2 lines left with remembered index 2 gives row 0.
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            int indeks = 0;
            if (gridMalzeme.CurrentRowIndex > -1) indeks = gridMalzeme.CurrentRowIndex;
            if (yeniKayit) indeks = fis.detay.Count - 1;

            // Removing and re-adding the bindings around TotalCal makes the bound controls read
            // the recomputed totals.
            binding(false);
            fis.TotalCal();
            binding(true);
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
                string ad = fis.detay[gridMalzeme.CurrentRowIndex].ItemName;
                if (MessageBox.Show(string.Format("{0} adlı fiş satırını silmek istiyor musunuz?", ad), "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The line is removed by the grid's current row index, and guncelle then
                    // recomputes totals and reselects a row, falling back to row 0 when needed.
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
        /// Moving to any cell highlights that cell's whole row, so the row that Sil and Miktar act
        /// on is visible.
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
            // Each tab puts focus on its first input: document number, search box (text selected
            // for the next scan), or first description.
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

        private void fFicheWastage_Closing(object sender, CancelEventArgs e)
        {
            // Column widths are handed back under the same key used at load, so the next opening
            // can restore them.
            clsGeneral.KolonGenislik(true, gridMalzeme, Name + "malzeme");
        }

        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect sf = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // The selector returns the depot number as text in Kod. It is parsed to int and
                // passed to DepoSec together with the combo.
                clsFormUtils.DepoSec(cbDepo, int.Parse(sf.Kod));
                cbDepo.Focus();
            }
            sf.Dispose();
        }
    }
}
