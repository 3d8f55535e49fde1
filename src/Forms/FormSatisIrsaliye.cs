/*
 * Builds and saves a sales waybill, or a sales return waybill when the iade flag is set, on a
 * handheld form with three tabs: header, item lines and totals. The form owns one clsSatisIrsaliye
 * in the fis field; the header controls are data-bound to it, and the grid shows its detay list.
 * Items come from a barcode or stock-code search or from a picker, and may go through variant and
 * serial, lot or location dialogs. Each change to a line or a discount runs guncelle, which
 * recalculates totals, rebinds the controls and restores the grid selection. On save, a document
 * that has any serial or lot entries is sent to a remote server; otherwise it is written to the
 * local SQL CE database in one transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Siniflar;
using GalneNor.General;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using GalneNor.Utils;
using GalneNor.Properties;
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    public partial class FormSatisIrsaliye : fResultBase
    {
        /// <summary>
        /// The document being edited. Every handler reads and writes this one instance, and the
        /// bindings and the grid DataSource point at it, so it must be fully set before the form's
        /// Load event runs.
        /// </summary>
        clsSatisIrsaliye fis = new clsSatisIrsaliye();
      
        
        /// <summary>
        /// Starts a new, empty document. iade true makes it a return waybill, which changes
        /// captions, prompts and which side of the stock movement the chosen depot is on.
        /// </summary>
        public FormSatisIrsaliye(bool iade)
        {
            InitializeComponent();
            fis.iade = iade;
            // Starting must run after iade is set, because it reads it to choose the form caption.
            Starting();
        }
        /// <summary>
        /// Opens a stored document for editing. The loaded instance replaces the empty one from the
        /// field initializer before anything binds to it.
        /// </summary>
        public FormSatisIrsaliye(int id)
        {
            InitializeComponent();
            // Because the loaded document keeps its satisIrsaliyeID, a later save removes the old
            // header and lines first and then writes them again.
            fis = clsSatisIrsaliye.Load(id);
            Starting();
        }

        /// <summary>
        /// Sets the form title for a return document. A normal sales document keeps the designer
        /// title.
        /// </summary>
        private void Starting()
        {
            if (fis.iade == true)
            {
                this.Text = "Satış İade İrsaliyesi";
            }
        }
        #region ARAMA
        /// <summary>
        /// Pressing Enter in the search box runs the same search as the Bul button, so a barcode
        /// scanner that sends Enter after the code adds the item right away.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Enter Key's value
            if (e.KeyChar == (char)13)
            {
                cmdBul_Click(sender, e);
            }
        }

        /// <summary>
        /// Searches for the typed code and adds the item to the lines, or raises the quantity of a
        /// matching line. Any failure along the way is thrown as an ApplicationException, and the
        /// catch block turns it into an error sound and a message box.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, pressing search again only clears the box. After
            // each search the finally block selects all the text, so a second Enter on an
            // unchanged code clears it and does not add the item twice. An empty box also matches
            // here (0 equals 0), so an empty search never runs.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul bulunan = new clsAraBul();
                // The text is tried first as a barcode and then as a stock code. The item is
                // reported as not found only when both lookups fail.
                if (clsFormUtils.BarkodAra(textAra.Text, bulunan) == false)
                {
                    if (clsFormUtils.StokAra(textAra.Text, bulunan) == false)
                    {
                        throw new ApplicationException("Malzeme bulunamadı");
                    }
                }

                // varyant seçim
                if (bulunan.varyantli)
                {
                    // varyant seçilmedi ise çık
                    if (clsFormUtils.VaryantSec(bulunan) == false)
                    {
                        throw new ApplicationException("Varyant Seçilmedi");
                    }
                }

                // Fills a new line from the found item. The two true flags are passed through to
                // MalzemeBilgisiAl unchanged.
                clsSatisIrsaliye.clsDetay malzeme = new clsSatisIrsaliye.clsDetay();
                if (clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true) == false)
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }

                // The chosen depot is the source of the movement for a return and the target for a
                // sale. The other side stays -2. For a sale with depot 5, the source is -2 and the
                // target is 5.
                int s_depo_or_shelf = -2;
                int t_depo_or_shelf = -2;
                if (this.fis.iade == true)
                {
                    s_depo_or_shelf = this.fis.depoID;
                    t_depo_or_shelf = -2;
                }
                else
                {
                    s_depo_or_shelf = -2;
                    t_depo_or_shelf = this.fis.depoID;
                }

                // The serial, lot and location dialog opens only for location-tracked items or for
                // TrackType 1 or 2. It fills the line's SL entries, and the document type code it
                // is given differs for returns.
                if (bulunan.LocTracking == 1 || (bulunan.TrackType == 1 || bulunan.TrackType == 2))
                {
                    fItemSerialLotLoc fisl = new fItemSerialLotLoc(bulunan, malzeme, this.fis.iade, (fis.iade) ? 29 : 14
                                                                            , t_depo_or_shelf, s_depo_or_shelf);
                    // Cancelling this dialog stops the whole addition. The dialog is disposed on
                    // both paths before the code continues or throws.
                    if (fisl.ShowDialog() != DialogResult.OK)
                    {
                        fisl.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    fisl.Dispose();
                }


                // A new line is appended only when no existing line matches. guncelle(true, true)
                // then moves the selection to the new last row; otherwise the matched row stays
                // selected.
                if (MalzemeArttir(bulunan, malzeme) == false)
                {
                    // Malzeme tipi toplama işlemi ile eklenecek liste ye ekle
                    this.fis.detay.Add(malzeme);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }

                // The success sound plays only when the whole add path completes without an
                // exception.
                Utils.Sound.ResourceSound(Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Utils.Sound.ResourceSound(Resources.error, true);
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
        /// Returns true when the item was merged into an existing line with the same stock, variant
        /// and unit, and leaves that row current in the grid. Returns false so the caller appends
        /// the new line instead.
        /// </summary>
        public bool MalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            bool sonuc = false;
            // With the main-unit setting on, the line and the search result are switched to the
            // item's main unit before matching. Scanning the same item in a different unit then
            // still merges into one main-unit line.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.birim = malzeme.anabirim;
                malzeme.USREF = malzeme.anaUSREF;
                malzeme.UOMREF = malzeme.anaUOMREF;
                bulunan.birim = malzeme.anabirim;
            }

            for (int i = 0; i < this.fis.detay.Count; i++)
            {
                if ((fis.detay[i].stokID == bulunan.stokID) && (fis.detay[i].varyantID == bulunan.varyantID) && (fis.detay[i].birim == bulunan.birim))
                {
                    // For serial or lot items, each new SL entry is merged by source line, source
                    // SL reference and stock location. A matching entry gets its amount added; an
                    // entry with no match is appended. In both cases the line quantity grows by
                    // the entry amount. For example, a line of 5 with an existing lot entry
                    // receives new entries of 2 (matching) and 3 (new), and ends with quantity 10.
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        double toplamMiktar = 0;
                        foreach (var item in malzeme.SL)
                        {
                            toplamMiktar += item.miktar;
                        }

                        foreach (var item in malzeme.SL)
                        {
                            var lot = fis.detay[i].SL.Where(c => c.sourceLineRef == item.sourceLineRef && c.sourceSLRef == item.sourceSLRef && c.stokYeri == item.stokYeri).ToList();
                            if (lot.Count > 0)
                            {
                                lot.ForEach(c => c.miktar = c.miktar + item.miktar);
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
                        // Without SL entries, the quantity grows by the scanned quantity when the
                        // barcode carries one; otherwise it grows by 1.
                        fis.detay[i].miktar += (bulunan.birimliMiktar) ? bulunan.miktar : 1;
                    }
                    
                    gridMalzeme.CurrentRowIndex = i;
                    sonuc = true;
                    break;
                }
            }

            return sonuc;
        }
        #endregion

        /// <summary>
        /// Asks for confirmation, checks the input and then saves the document. Documents with
        /// serial or lot data go to the remote server through BilgiGonder; all others are written
        /// locally. DialogResult is set to OK only when the save succeeds, which closes the modal
        /// form.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tran = null;
            try
            {
                if (MessageBox.Show("Satış " + ((fis.iade == true) ? "İade " : "") + "İrsaliyesini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }
                // A document with no customer is allowed, but it needs a second confirmation, and
                // that prompt defaults to No.
                if (fis.cariID == 0 && MessageBox.Show("Boş cari atılacak ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
              
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir satış girilmedi", "Dikkat");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                
                // The depot is read again from the combo box just before saving, so fis.depoID
                // matches what is shown even if the change event did not run.
                clsCombo c = (clsCombo)cbDepo.SelectedItem;
                fis.depoID = c.id;

                this.fis.createTarih = DateTime.Now;
                bool serialLotContains = false;
                #region SerialLot kontrol

                // Finding even one line with SL entries is enough to send the whole document
                // through the remote path and not through the local database.
                foreach (var item in fis.detay)
                {
                    if (item.SL.Count > 0)
                    {
                        serialLotContains = true;
                        break;
                    }
                }
                if (serialLotContains)
                {
                    // If sending fails, the form stays open with the document unchanged, so the
                    // user can try again.
                    if (this.BilgiGonder())
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Satış " + ((fis.iade == true) ? "İade " : "") + "İrsaliyesi başarı ile kaydedildi.", "Dikkat");
                        this.DialogResult = DialogResult.OK;
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    #endregion


                    SqlCeCommand komut = new SqlCeCommand();
                    komut.Connection = clsGeneral.ceConn;
                    // The header and all lines are written in one transaction. Any exception rolls
                    // back all of them in the catch block.
                    tran = clsGeneral.ceConn.BeginTransaction();
                    komut.Transaction = tran;

                    // satış iadesi güncelleme olsa, detay siliniyor
                    if (fis.satisIrsaliyeID > 0)
                    {
                        // For a document that is being edited, the old lines are deleted before
                        // the old header, using the same @id parameter. The parameters are cleared
                        // afterwards so the header INSERT can add its own set with no leftovers.
                        komut.CommandText = "delete from satisIrsaliyeSub where satisIrsaliyeID=@id";
                        komut.Parameters.AddWithValue("@id", fis.satisIrsaliyeID);
                        komut.ExecuteNonQuery();
                        komut.CommandText = "delete from satisIrsaliye where id=@id";
                        komut.ExecuteNonQuery();
                        komut.Parameters.Clear();
                    }

                    // Başlığı ekle
                    komut.CommandText = "INSERT INTO satisIrsaliye (iade, cariID, tarih, createTarih, plasiyerID, altIndType, altIndYuzde, altIndTutar, projeID, aciklama1, aciklama2, aciklama3, aciklama4, depoID, belgeNo, toplamTutar) values"
                                        + "( @iade, @cariiD, @tarih, @createTarih, @plasiyeriD, @altindType, @altindYuzde, @altindTutar, @projeiD, @aciklama1, @aciklama2, @aciklama3, @aciklama4, @depoiD, @belgeNo, @toplamTutar)";
                    komut.Parameters.AddWithValue("@iade", fis.iade);
                    komut.Parameters.AddWithValue("@cariiD", fis.cariID);
                    komut.Parameters.AddWithValue("@tarih", fis.tarih);
                    komut.Parameters.AddWithValue("@createTarih", fis.createTarih);
                    komut.Parameters.AddWithValue("@plasiyeriD", clsGeneral.Ayarlar.plasiyerID);
                    komut.Parameters.AddWithValue("@altindType", fis.altIndType);
                    komut.Parameters.AddWithValue("@altindYuzde", fis.altIndYuzde);
                    komut.Parameters.AddWithValue("@altindTutar", fis.altIndTutar);
                    komut.Parameters.AddWithValue("@projeiD", fis.projeID);
                    komut.Parameters.AddWithValue("@aciklama1", fis.aciklama1);
                    komut.Parameters.AddWithValue("@aciklama2", fis.aciklama2);
                    komut.Parameters.AddWithValue("@aciklama3", fis.aciklama3);
                    komut.Parameters.AddWithValue("@aciklama4", fis.aciklama4);
                    komut.Parameters.AddWithValue("@depoiD", fis.depoID);
                    komut.Parameters.AddWithValue("@belgeNo", fis.belgeNo);
                    komut.Parameters.AddWithValue("@toplamTutar", fis.toplamTutar);
                    komut.ExecuteNonQuery();
                    komut.Parameters.Clear();

                    // @@identity is read on the same connection and transaction right after the
                    // header insert, so it returns the new header's id. That id is used as the
                    // foreign key on every line. An edited document gets a new id this way.
                    komut.CommandText = "select cast( @@identity as int)";
                    int id = (int)komut.ExecuteScalar();


                    // Detayları ekle
                    komut.CommandText = "INSERT INTO satisIrsaliyeSub ( satisIrsaliyeID, stokID, varyantID, USREF, UOMREF, CON1, CON2, miktar, birimFiyat, kdv, indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, birim) values ( @satisirsaliyeiD, @stokiD, @varyantiD, @USREF, @UOMREF, @CON1, @CON2, @miktar, @birimFiyat, @kdv, @indType1, @indYuzde1, @indTutar1, @indType2, @indYuzde2, @indTutar2, @birim)";
                    // The line parameters are created once with fixed types, and only their values
                    // change for each line. @birim is limited to 11 characters.
                    komut.Parameters.AddWithValue("@satisirsaliyeiD", id);
                    komut.Parameters.Add("@stokiD", SqlDbType.Int);
                    komut.Parameters.Add("@varyantiD", SqlDbType.Int);
                    komut.Parameters.Add("@USREF", SqlDbType.Int);
                    komut.Parameters.Add("@UOMREF", SqlDbType.Int);
                    komut.Parameters.Add("@CON1", SqlDbType.Int);
                    komut.Parameters.Add("@CON2", SqlDbType.Int);
                    komut.Parameters.Add("@miktar", SqlDbType.Float);
                    komut.Parameters.Add("@birimFiyat", SqlDbType.Float);
                    komut.Parameters.Add("@kdv", SqlDbType.Float);
                    komut.Parameters.Add("@indType1", SqlDbType.Int);
                    komut.Parameters.Add("@indYuzde1", SqlDbType.Float);
                    komut.Parameters.Add("@indTutar1", SqlDbType.Float);
                    komut.Parameters.Add("@indType2", SqlDbType.Int);
                    komut.Parameters.Add("@indYuzde2", SqlDbType.Float);
                    komut.Parameters.Add("@indTutar2", SqlDbType.Float);
                    komut.Parameters.Add("@birim", SqlDbType.NVarChar, 11);

                    foreach (clsSatisIrsaliye.clsDetay item in fis.detay)
                    {
                        komut.Parameters["@stokiD"].Value = item.stokID;
                        komut.Parameters["@varyantiD"].Value = item.varyantID;
                        komut.Parameters["@USREF"].Value = item.USREF;
                        komut.Parameters["@UOMREF"].Value = item.UOMREF;
                        komut.Parameters["@CON1"].Value = item.CON1;
                        komut.Parameters["@CON2"].Value = item.CON2;
                        komut.Parameters["@miktar"].Value = item.miktar;
                        komut.Parameters["@birimFiyat"].Value = item.birimFiyat;
                        komut.Parameters["@kdv"].Value = item.kdv;
                        komut.Parameters["@indType1"].Value = item.indType1;
                        komut.Parameters["@indYuzde1"].Value = item.indYuzde1;
                        komut.Parameters["@indTutar1"].Value = item.indTutar1;
                        komut.Parameters["@indType2"].Value = item.indType2;
                        komut.Parameters["@indYuzde2"].Value = item.indYuzde2;
                        komut.Parameters["@indTutar2"].Value = item.indTutar2;
                        komut.Parameters["@birim"].Value = item.birim;
                        komut.ExecuteNonQuery();
                    }

                    // tran is set to null after the commit, so a later exception in this block
                    // does not try to roll back a committed transaction.
                    tran.Commit();
                    tran.Dispose();
                    tran = null;
                    komut.Dispose();

                    Cursor.Current = Cursors.Default;

                    this.DialogResult = DialogResult.OK;

                    #region SerialLot kontrol
                } 
                #endregion
            }
            catch (Exception ex)
            {
                // tran is null when the failure happens before BeginTransaction or on the remote
                // path, and then there is nothing to roll back.
                if (tran != null)
                {
                    tran.Rollback();
                    tran.Dispose();
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sends the document to the remote server while a progress window is shown. Returns true
        /// only if both the connection and the send succeed. Every exception is caught and ends up
        /// as false.
        /// </summary>
        private bool BilgiGonder()
        {
            bool sonuc = false;
            fResultMessage msg = new fResultMessage("Gönderim", true, 1);
            msg.Show();

            try
            {
                msg.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                // A failed connection gets its own message box before the throw; a failed send
                // shows no extra message here.
                if (clsLogoObject.StartLObjectConnect() == false)
                {
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("Bağlantı hatası", "original");
                }

                msg.MesajGoster("Satış " + ((fis.iade == true) ? "İade " : "") + "İrsaliyesi gönderiliyor...");
                if (clsLogoObject.SendSatisIrsaliyeToServerObject(fis) == false)
                {
                    throw new ArgumentException("Satış " + ((fis.iade == true) ? "İade " : "") + "İrsaliyesi hatası", "original");
                }
                msg.MesajGoster("");
                sonuc = true;
            }
            catch
            {
            }
            finally
            {
                // The remote connection is closed only if the client exists and is still
                // connected, on both success and failure. The progress window is closed after
                // that.
                if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected == true)
                {
                    msg.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }

            msg.Close();
            msg.Dispose();

            return sonuc;
        }

        #region DIPSATIR
        /// <summary>
        /// Grid yenileme yok
        /// </summary>
        private void guncelle()
        {
            // Recalculates and rebinds without forcing a new selection or clearing the old one.
            // The current row, if any, stays selected.
            guncelle(false, false);
        }

        /// <summary>
        /// Grid yenileme var
        /// </summary>
        private void guncelle(bool yeniKayit, bool islem)
        {
            // Keeps the row to select again: the grid's current row, or 0 when there is none. When
            // a line was just added, it becomes the last index.
            int i = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                i = gridMalzeme.CurrentRowIndex;
            }
            if (yeniKayit == true)
            {
                i = fis.detay.Count - 1;
            }


            // The bindings are removed before the totals are recalculated and added again
            // afterwards, so every bound label and text box reads the new totals and header values
            // when it is bound again.
            binding(false);
            this.fis.TotalCal();
            binding(true);


            #region Altindirim
            // A discount type of 0 means no document-level discount, and both discount boxes are
            // then emptied. Otherwise the percent is shown as is and the amount with two decimals.
            if (this.fis.altIndType == 0)
            {
                textAltIndYuzde.Text = "";
                textAltIndTutar.Text = "";
            }
            else
            {
                textAltIndYuzde.Text = this.fis.altIndYuzde.ToString();
                textAltIndTutar.Text = this.fis.altIndTutar.ToString("n2");
            }
            #endregion

            // With islem true, every row is deselected first, so only the row chosen below stays
            // highlighted.
            if (islem == true)
            {
                // tüm kalemlerin seçimini kaldır
                for (int j = 0; j < fis.detay.Count; j++)
                {
                    gridMalzeme.UnSelect(j);
                }
            }


            // kayır varsa
            if (fis.detay.Count > 0)
            {
                if (yeniKayit == true)
                {
                    i = fis.detay.Count - 1;
                }
                // After a delete, the saved index can be past the end. For example, if row 2 of 3
                // was current and is deleted, the count is 2, so 2 is not less than 2 and row 0 is
                // selected.
                if (i < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = i;
                    gridMalzeme.Select(i);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the katsayi of the first kampanya row for the stock whose date range contains
        /// the current time. It returns 0 when no row matches or when the query fails, because
        /// every exception is swallowed.
        /// </summary>
        private int KampanyaBul(int stokID)
        {
            int katsayi = 0;
            try
            {
                SqlCeCommand c = new SqlCeCommand("select katsayi from kampanya where stokID=@stokiD and @tarih between beginDate and endDate", clsGeneral.ceConn);
                c.Parameters.AddWithValue("@stokiD", stokID);
                c.Parameters.AddWithValue("@tarih", DateTime.Now);
                SqlCeDataReader rd = c.ExecuteReader();
                if (rd.Read())
                {
                    katsayi = (int)rd[0];
                }
                rd.Close();
                rd.Dispose();
                c.Dispose();
            }
            catch
            {
            }
            return katsayi;
        }



        /// <summary>
        /// Closes with Cancel only after confirmation, and that prompt defaults to No. Nothing is
        /// saved or undone, because the document exists only in memory until save.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Satış " + ((fis.iade == true) ? "iade " : "") + "İrsaliyesini işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Copies the chosen project's id, code and name into the document and moves focus to the
        /// depot box. On cancel the document is not changed.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (f.ShowDialog() == DialogResult.OK)
            {
                fis.projeID = f.ID;
                fis.projeKod = f.Kod;
                fis.projeAdi = f.Adi;
                this.cbDepo.Focus();
            }
            f.Dispose();
        }

        /// <summary>
        /// Copies the chosen customer's id, code, name and balance into the document. A cariID
        /// still at 0 triggers the empty-customer prompt on save.
        /// </summary>
        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.cari);
            if (f.ShowDialog() == DialogResult.OK)
            {
                fis.cariID = f.ID;
                fis.cariKod = f.Kod;
                fis.cariAdi = f.Adi;
                fis.cariBakiye = f.Bakiye;
                this.cbDepo.Focus();
            }
            f.Dispose();
        }

        /// <summary>
        /// Fills the depot combo box from the local depo table in name order. Each item is shown as
        /// the depot number padded to three digits and a space, then the name; for example, number
        /// 7 gives "007 " followed by the name.
        /// </summary>
        private void DepoDoldur(int id)
        {
            try
            {
                SqlCeCommand komut = new SqlCeCommand("select depoNo, depoAdi from depo order by depoAdi", clsGeneral.ceConn);
                SqlCeDataReader rd = komut.ExecuteReader();
                cbDepo.Items.Clear();
                while (rd.Read())
                {
                    this.cbDepo.Items.Add(new clsCombo((int)rd[0], ((int)rd[0]).ToString("000 ") + rd[1].ToString()));
                    // The item whose number equals the given id becomes selected, which through
                    // the change handler writes it into fis.depoID. If no number matches, nothing
                    // is selected.
                    if (id == (int)rd[0])
                    {
                        cbDepo.SelectedIndex = cbDepo.Items.Count - 1;
                    }
                }
                rd.Close();
                rd.Dispose();
                komut.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds an item chosen from the stock picker, without any barcode lookup. It then takes the
        /// same variant and item-detail steps as the search, and appends or merges the line the
        /// same way.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                clsSatisIrsaliye.clsDetay malzeme = new clsSatisIrsaliye.clsDetay();
                try
                {
                    clsAraBul bulunan = new clsAraBul();
                    bulunan.stokID = f.ID;
                    bulunan.varyantli = f.varyantli;


                    // varyant seçim
                    if (bulunan.varyantli)
                    {
                        // varyant seçilmedi ise çık
                        if (clsFormUtils.VaryantSec(bulunan) == false)
                        {
                            throw new ApplicationException("Varyant Seçilmedi");
                        }
                    }

                    if (clsFormUtils.MalzemeBilgisiAl(bulunan, malzeme, true, true) == false)
                    {
                        throw new ApplicationException("Malzeme çekilirken hata");
                    }

                    // The helper gets a new BindingList built from the current lines, typed as the
                    // base detail class, and its result decides between appending a line and only
                    // refreshing.
                    if (clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<baseFicheDetail>(this.fis.detay.OfType<baseFicheDetail>().ToList())) == false)
                    {
                        // Liste ye ekle
                        this.fis.detay.Add(malzeme);
                        guncelle(true, true);
                    }
                    else
                    {
                        guncelle(false, true);
                    }
                }
                catch (Exception err)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(err.Message, "Dikkat");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            // The picker is disposed and focus goes back to the search box whether or not an item
            // was chosen.
            f.Dispose();
            this.textAra.Focus();
            this.textAra.SelectAll();
        }


        /// <summary>
        /// Edits the two line discounts of the selected row. The current types, percents and
        /// amounts are loaded into the dialog and copied back only on OK. guncelle then
        /// recalculates the line and document totals.
        /// </summary>
        private void cmdIndirim_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }

                clsSatisIrsaliye.clsDetay malzeme = this.fis.detay[this.gridMalzeme.CurrentRowIndex];
                fKalemIndirim f = new fKalemIndirim(malzeme.stokAdi, malzeme.birim, malzeme.tutar);
                f.indType1 = malzeme.indType1;
                f.indType2 = malzeme.indType2;
                f.indYuzde1 = malzeme.indYuzde1;
                f.indYuzde2 = malzeme.indYuzde2;
                f.indTutar1 = malzeme.indTutar1;
                f.indTutar2 = malzeme.indTutar2;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    malzeme.indType1 = f.indType1;
                    malzeme.indType2 = f.indType2;
                    malzeme.indYuzde1 = f.indYuzde1;
                    malzeme.indYuzde2 = f.indYuzde2;
                    malzeme.indTutar1 = f.indTutar1;
                    malzeme.indTutar2 = f.indTutar2;
                    this.guncelle();
                }
                f.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Edits the quantity and unit price of the selected row and then recalculates.
        /// </summary>
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }

                clsSatisIrsaliye.clsDetay malzeme = this.fis.detay[this.gridMalzeme.CurrentRowIndex];
                // Lines with serial, lot or location entries get their quantity from those
                // entries, so direct quantity editing is refused for them.
                if (malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                // DIVUNIT is passed so the quantity dialog can apply the unit's rules for that
                // item.
                fAmountInput f = new fAmountInput(true, true, malzeme.DIVUNIT, malzeme.stokAdi, malzeme.birim, malzeme.miktar, malzeme.birimFiyat);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    malzeme.birimFiyat = f.fiyat;
                    malzeme.miktar = f.miktar;
                    this.guncelle();
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                }
                f.Dispose();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Deletes the selected line after confirmation, which defaults to No. The totals are
        /// recalculated, and guncelle picks a valid row to select after the removal.
        /// </summary>
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }

                string stokAdi = this.fis.detay[this.gridMalzeme.CurrentRowIndex].stokAdi;
                if (MessageBox.Show(stokAdi + " adlı satış " + ((fis.iade == true) ? "iade " : "") + "irsaliye satırını silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.fis.detay.RemoveAt(this.gridMalzeme.CurrentRowIndex);
                    this.fis.TotalCal();
                    this.textAra.Focus();
                    this.textAra.SelectAll();
                    this.guncelle();
                }
            }
            catch
            {
            }

        }

        #region seçili satırın yenilenmesi
        /// <summary>
        /// Selects the whole current row whenever the current cell moves, so the highlighted row
        /// always matches the row that the Sil, Miktar and İndirim buttons work on.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }
        #endregion

        /// <summary>
        /// Typing in the discount amount box makes the document-level discount amount-based (type
        /// 2). This is what lets the matching LostFocus handler apply the value.
        /// </summary>
        private void textAltIndTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.fis.altIndType != 2)
            {
                this.fis.altIndType = 2;
            }
        }

        /// <summary>
        /// Acts only when the amount box set the discount type. The value is rounded to two
        /// decimals, so 12.345 becomes 12.35 (away from zero it would also be 12.35). Non-numeric
        /// text resets both the amount and the percent to 0.
        /// </summary>
        private void textAltIndTutar_LostFocus(object sender, EventArgs e)
        {
            if (this.fis.altIndType != 2)
            {
                return;
            }
            if (clsGeneral.IsNumeric(this.textAltIndTutar.Text) == true)
            {
                this.fis.altIndTutar = Math.Round(Convert.ToDouble(this.textAltIndTutar.Text), 2);

            }
            else
            {
                this.fis.altIndTutar = 0;
                this.fis.altIndYuzde = 0;
            }
            guncelle();
        }

        /// <summary>
        /// Typing in the percent box makes the document-level discount percent-based (type 1). The
        /// amount box then shows the result that TotalCal calculates.
        /// </summary>
        private void textAltIndYuzde_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.fis.altIndType != 1)
            {
                this.fis.altIndType = 1;
            }
        }

        /// <summary>
        /// Acts only when the percent box set the discount type. Text that is not a number sets the
        /// type back to 0, and guncelle then empties both discount boxes.
        /// </summary>
        private void textAltIndYuzde_LostFocus(object sender, EventArgs e)
        {
            if (this.fis.altIndType != 1)
            {
                return;
            }
            if (clsGeneral.IsNumeric(this.textAltIndYuzde.Text) == true)
            {
                this.fis.altIndYuzde = Convert.ToDouble(this.textAltIndYuzde.Text);

            }
            else
            {
                this.fis.altIndYuzde = 0;
                this.fis.altIndType = 0;
            }
            guncelle();
        }

        /// <summary>
        /// Moves focus to the first useful field of whichever tab was just selected.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Genel tab
            if (this.tabSiparis.SelectedIndex == 0)
            {
                textBelgeNo.Focus();
            }
            // Satır tab
            else if (this.tabSiparis.SelectedIndex == 1)
            {
                textAra.Focus();
                textAra.SelectAll();
            }
            // Toplam tab
            else if (this.tabSiparis.SelectedIndex == 2)
            {
                this.textAciklama1.Focus();
            }
        }

        /// <summary>
        /// Binds the header controls and then fills the depots. The grid's table style is mapped to
        /// the list type's name before DataSource is set, because the style applies only when its
        /// MappingName matches the bound list's name.
        /// </summary>
        private void FormSatisIrsaliye_Load(object sender, EventArgs e)
        {

            binding(true);

            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = (clsFormUtils.wideScreen == true) ? 40 : 20;
            this.DepoDoldur(fis.depoID);
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            this.gridMalzeme.DataSource = fis.detay;
            guncelle();
            // The grid's column widths are handled under a key made from the form name plus
            // "malzeme". Closing calls the same routine with true and the same key.
            clsGeneral.KolonGenislik(false, this.gridMalzeme, this.Name + "malzeme");
            clsFormUtils.SettingsApply(this.gridMalzeme);
            Cursor.Current = Cursors.Default;
            try
            {
                // For non-admin users, the price panel is hidden when the user is not allowed to
                // see general prices. Admins always see it.
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    this.panPrice.Visible = !(clsGeneral.aktifKullanici.siparisGenelFiyatGoremez == true);
                }
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Adds all header and total bindings when islem is true, and removes them all when it is
        /// false. Bindings must be cleared before being added again, because WinForms throws if a
        /// second binding is added for the same control property.
        /// </summary>
        private void binding(bool islem)
        {
            #region binding true
            if (islem == true)
            {
                #region binding add
                // OnPropertyChanged writes each edit into fis as soon as it is typed, so fis
                // already holds the current values when save runs.
                textCariKod.DataBindings.Add("Text", fis, "cariKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textCariAdi.DataBindings.Add("Text", fis, "cariAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                labelCariBakiye.DataBindings.Add("Text", fis, "cariBakiye", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
                textProjeKod.DataBindings.Add("Text", fis, "projeKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textProjeAdi.DataBindings.Add("Text", fis, "projeAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textBelgeNo.DataBindings.Add("Text", fis, "belgeNo", true, DataSourceUpdateMode.OnPropertyChanged);
                dtTarih.DataBindings.Add("Value", fis, "tarih", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama1.DataBindings.Add("Text", fis, "aciklama1", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama2.DataBindings.Add("Text", fis, "aciklama2", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama3.DataBindings.Add("Text", fis, "aciklama3", true, DataSourceUpdateMode.OnPropertyChanged);
                textAciklama4.DataBindings.Add("Text", fis, "aciklama4", true, DataSourceUpdateMode.OnPropertyChanged);
                // The total labels use 0 when the value is null and show amounts with two decimals
                // and the quantity with none.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                #endregion
            }
            #endregion
            #region binding false
            else
            {
                #region binding clear
                textCariKod.DataBindings.Clear();
                textCariAdi.DataBindings.Clear();
                labelCariBakiye.DataBindings.Clear();
                textProjeKod.DataBindings.Clear();
                textProjeAdi.DataBindings.Clear();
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
                #endregion

            }
            #endregion

        }

        /// <summary>
        /// Saves the current column widths under the same key used on Load, so the layout is kept
        /// between sessions.
        /// </summary>
        private void FormSatisIrsaliye_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, this.gridMalzeme, this.Name + "malzeme");
        }

        /// <summary>
        /// Picks a depot from the selection list and selects it in the combo box by its number,
        /// which is parsed from the picker's code as an integer.
        /// </summary>
        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect f = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(this.cbDepo, int.Parse(f.Kod));
                this.cbDepo.Focus();
            }
            f.Dispose();
        }

        /// <summary>
        /// Keeps fis.depoID in step with the combo box, so the depot side used by the serial and
        /// lot dialog during a search matches the one shown.
        /// </summary>
        private void cbDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fis.depoID = ((clsCombo)cbDepo.Items[cbDepo.SelectedIndex]).id;
        }

    }
}
