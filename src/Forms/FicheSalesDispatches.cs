/*
 * Edits one sales dispatch document held in the field fis and saves it in one of two ways. The
 * header holds client, project, date, document code, source index, four explanation lines and a
 * footer discount, and the item lines live in fis.detay, which the grid shows. Items are added by
 * barcode or code search or from a picker, and a line with the same item, variant and unit is
 * increased instead of repeated. Every edit ends in guncelle, which recalculates totals through
 * fis.TotalCal and refreshes the bound labels. On save, a document with any serial, lot or
 * location (SL) entries goes through clsLogoObject. Any other document is written to the local SQL
 * CE tables SalesDispatches and SalesDispatchesSub in one transaction.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.General;
using GalneNor.Classes;
using GalneNor.Sistem;
using GalneNor.Utils;
using GalneNor.Properties;

namespace GalneNor.Forms
{
    /// <summary>
    /// Modal form. It closes with DialogResult.OK after a successful save and with
    /// DialogResult.Cancel after the user confirms leaving.
    /// </summary>
    public class FicheSalesDispatches : fResultBase
    {
        /// <summary>
        /// The document being edited. The int constructor replaces it with a loaded one, the grid
        /// binds to its detay list on Load, and every handler below reads or writes it.
        /// </summary>
        private ClassSalesDispatch fis = new ClassSalesDispatch();

        private IContainer components;

        private Button cmdCancel;
        private Button cmdSave;
        private TabControl tabSiparis;
        private TabPage tabGenel;
        private Button cmdProjeSec;
        private TextBox textProjeAdi;
        private Label label8;
        private TextBox textProjeKod;
        private Label label9;
        private Label labelCariBakiye;
        private Label label7;
        private TextBox textDoCode;
        private Label label5;
        private Label label4;
        private DateTimePicker dtTarih;
        private ComboBox cbDepo;
        private Label label3;
        private Button cmdCariSelect;
        private TextBox textCariAdi;
        private Label label2;
        private TextBox textCariKod;
        private Label label1;
        private TabPage tabSatir;
        private Button cmdSec;
        private Button cmdBul;
        private TextBox textAra;
        private Button cmdIndirim;
        private Button cmdMiktar;
        private Button cmdKalemSil;
        private DataGrid gridMalzeme;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn kolonKod;
        private DataGridTextBoxColumn kolonAdi;
        private DataGridTextBoxColumn kolonMiktar;
        private DataGridTextBoxColumn kolonBirim;
        private DataGridTextBoxColumn kolonFiyat;
        private DataGridTextBoxColumn kolonTutar;
        private DataGridTextBoxColumn kolonIndYuzde1;
        private DataGridTextBoxColumn kolonIndTutar1;
        private DataGridTextBoxColumn kolonIndYuzde2;
        private DataGridTextBoxColumn kolonIndTutar2;
        private DataGridTextBoxColumn kolonToplam;
        private DataGridTextBoxColumn kolonKdv;
        private DataGridTextBoxColumn kolonKdvTutar;
        private TabPage tabToplam;
        private Label label16;
        private Label labelMiktar;
        private TextBox textAciklama4;
        private TextBox textAciklama3;
        private TextBox textAciklama2;
        private TextBox textAciklama1;
        private Label label6;
        private DataGridTextBoxColumn kolonVaryantKod;
        private DataGridTextBoxColumn kolonVaryantAdi;
        private Button cmdDepoSec;
        private Controls.customInputOption customOption;
        private Panel panPrice;
        private Label labelTutar;
        private TextBox textAltIndTutar;
        private TextBox textAltIndYuzde;
        private Label label15;
        private Label label13;
        private Label label14;
        private Label labelIndirim;
        private Label labelKdv;
        private Label labelNET;
        private Label label12;
        private Label label11;
        private Label label10;

        /// <summary>
        /// Starts a new, empty document. The flag is set before Starting so the title can reflect
        /// it.
        /// </summary>
        public FicheSalesDispatches(bool iade)
            : base()
        {
            InitializeComponent();
            fis.iade = iade;
            Starting();
        }
        /// <summary>
        /// Opens a stored document. InitializeComponent runs before fis is replaced, which is
        /// harmless because bindings and the grid source are attached only in the Load handler,
        /// after this object is in place.
        /// </summary>
        public FicheSalesDispatches(int id)
            : base()
        {
            InitializeComponent();
            fis = ClassSalesDispatch.Load(id);
            Starting();
        }
        /// <summary>
        /// Only changes the title when fis.iade is true. Otherwise the designer title set in
        /// InitializeComponent stays.
        /// </summary>
        void Starting()
        {
            if (fis.iade)
            {
                this.Text = "Satış İade İrsaliyesi";
            }
        }
        /// <summary>
        /// Enter in the search box runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }
        /// <summary>
        /// Search flow: find the item, pick a variant if needed, read its line data, collect
        /// serial/lot/location entries if the item is tracked, then merge it into an existing line
        /// or append it. Any failure is raised as an exception and shown once in the catch block.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            // When the whole text is selected, as the finally block below leaves it after each
            // search, a second Enter clears the box instead of searching again. An empty box also
            // takes this path, since 0 equals 0.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul bulunan = new clsAraBul();
                // The text is tried as a barcode first and only then as a stock code. Both fill
                // the same bulunan object.
                if (clsFormUtils.BarkodAra(textAra.Text, bulunan) == false)
                {
                    if (clsFormUtils.StokAra(textAra.Text, bulunan) == false)
                    {
                        throw new ApplicationException("Malzeme bulunamadı");
                    }
                }
                if (bulunan.isVariant)
                    if (clsFormUtils.VaryantSec(bulunan) == false)
                    {
                        throw new ApplicationException("Varyant Seçilmedi");
                    }
                // malzeme becomes the candidate line. It is added to fis.detay only if
                // MalzemeArttir finds no matching line to increase.
                ClassSalesDispatch.clsDetay malzeme = new ClassSalesDispatch.clsDetay();
                if (clsFormUtils.GetItemInfo(bulunan, malzeme, true, true) == false)
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }

                // Only one of the two references receives fis.SourceIndex, depending on fis.iade.
                // The other keeps -2, and both are handed to the tracking dialog.
                int sourceLineRef = -2;
                int sourceSLRef = -2;
                if (fis.iade == true)
                {
                    sourceLineRef = fis.SourceIndex;
                    sourceSLRef = -2;
                }
                else
                {
                    sourceLineRef = -2;
                    sourceSLRef = fis.SourceIndex;
                }

                // Location tracking or either track type opens the dialog that fills malzeme.SL.
                // The number passed after fis.iade is chosen by that same flag.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                {
                    fItemSerialLotLoc frmSerialLotLoc = new fItemSerialLotLoc(bulunan, malzeme, fis.iade, fis.iade ? 29 : 14, sourceSLRef, sourceLineRef);
                    // The dialog is disposed on both the cancel path and the OK path, so no dialog
                    // object outlives this block.
                    if (frmSerialLotLoc.ShowDialog() != DialogResult.OK)
                    {
                        frmSerialLotLoc.Dispose();
                        throw new ApplicationException("Stok yeri veya Lot No seçilmedi");
                    }
                    frmSerialLotLoc.Dispose();
                }

                // A merged line is already at the current grid row, because MalzemeArttir moved it
                // there. A new line is last, so guncelle is told to select the final row.
                if (MalzemeArttir(bulunan, malzeme) == false)
                {
                    fis.detay.Add(malzeme);
                    guncelle(true, true);
                }
                else
                {
                    guncelle(false, true);
                }
                Sound.ResourceSound(Properties.Resources.okey, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                // The cursor is reset here as well as in finally so the wait cursor is gone before
                // the modal message box appears.
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }
        /// <summary>
        /// Returns true when an existing line matched and was increased, and false when the caller
        /// must add malzeme as a new line. A match needs equal ItemRef, VariantRef and UnitCode.
        /// </summary>
        public bool MalzemeArttir(clsAraBul bulunan, ClassFicheLines malzeme)
        {
            bool bulundu = false;
            // With the base-unit setting on, both the new line and the search key are switched to
            // the base unit first. A scan in a larger unit then merges with a base-unit line
            // already on the document, and a new line is stored in the base unit.
            if (clsGeneral.Ayarlar.anaBirimeCevir)
            {
                malzeme.UnitCode = malzeme.anaUnitCode;
                malzeme.Usref = malzeme.anaUsref;
                malzeme.Uomref = malzeme.anaUomref;
                bulunan.UnitCode = malzeme.anaUnitCode;
            }
            for (int i = 0; i < fis.detay.Count; i++)
            {
                if (fis.detay[i].ItemRef == bulunan.ItemRef
                            && fis.detay[i].VariantRef == bulunan.VariantRef
                            && fis.detay[i].UnitCode == bulunan.UnitCode)
                {
                    // Tracked lines merge entry by entry. For example, an existing line of 3 with
                    // one entry of 3 at location X, receiving entries X 2 and Y 1, ends as X 5
                    // plus a new Y 1, with the line Amount at 6. The line Amount grows by each
                    // incoming entry whether it merged or was appended.
                    if (malzeme != null && malzeme.SL.Count > 0)
                    {
                        var bulunenSLToplam = 0.0;
                        foreach (var a in malzeme.SL)
                        {
                            bulunenSLToplam += a.Amount;
                        }
                        foreach (var a in malzeme.SL)
                        {
                            // An entry counts as the same only when source line reference, source
                            // SL reference and location all match. Otherwise it is appended as a
                            // separate entry.
                            var newSLlist = fis.detay[i].SL.Where(c => c.sourceLineRef == a.sourceLineRef && c.sourceSLRef == a.sourceSLRef && c.stokYeri == a.stokYeri).ToList();
                            if (newSLlist.Count > 0)
                            {
                                newSLlist.ForEach(c => c.Amount = c.Amount + a.Amount);
                                fis.detay[i].Amount = fis.detay[i].Amount + a.Amount;
                            }
                            else
                            {
                                fis.detay[i].SL.Add(a);
                                fis.detay[i].Amount = fis.detay[i].Amount + a.Amount;
                            }
                        }
                    }
                    else
                    {
                        // Untracked lines grow by the scanned quantity when the search returned
                        // one, and otherwise by 1. For example, a line of 4 becomes 5 after a
                        // plain scan, or 10 when the found record carries a quantity of 6.
                        fis.detay[i].Amount = fis.detay[i].Amount + (bulunan.UnitCodeliMiktar == true ? bulunan.Amount : 1);
                    }
                    // The first match ends the loop, so at most one line is changed per call.
                    gridMalzeme.CurrentRowIndex = i;
                    bulundu = true;
                    break;
                }
            }
            return bulundu;
        }
        /// <summary>
        /// Save flow: confirmations, copying the selected source index, then either sending through
        /// BilgiGonder or writing locally. On any exception the transaction, if one was started, is
        /// rolled back and the message is shown.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction tran = null;
            try
            {
                if (MessageBox.Show("Satış " + (fis.iade == true ? "İade " : "") + "İrsaliyesini kayıt etmek istiyor musunuz?"
                    , "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }
                // ClientRef 0 means no client was picked. The confirmation defaults to No, so a
                // quick Enter does not save without a client.
                if (fis.ClientRef == 0)
                {
                    // cari seçilmedi
                    if (MessageBox.Show("Boş cari atılacak ?"
                        , "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                if (fis.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir satış girilmedi", "Dikkat");
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                // With nothing selected in the combo, SelectedItem is null and reading id throws,
                // which ends in the error message of the catch block.
                clsCombo tipCombo = (clsCombo)cbDepo.SelectedItem;
                fis.SourceIndex = tipCombo.id;

                // Credate is overwritten with the current time on every save, including when an
                // existing document is saved again.
                fis.Credate = DateTime.Now;

                //SL varmı
                bool SLvar = false;
                // One tracked line is enough to send the whole document through the remote path.
                foreach (var a in fis.detay)
                {
                    if (a.SL.Count > 0)
                    {
                        SLvar = true;
                        break;
                    }
                }

                // The remote path writes nothing to the local tables. On a failed send the form
                // stays open with the document unchanged, so the user can retry.
                if (SLvar)
                {
                    if (BilgiGonder() == true)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Satış " + (fis.iade == true ? "İade " : "") + "İrsaliyesi başarı ile kaydedildi.", "Dikkat");
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else
                {
                    // The local path runs every statement below on one transaction, so a failure
                    // anywhere leaves the previous stored copy in place.
                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = clsGeneral.ceConn;
                    tran = clsGeneral.ceConn.BeginTransaction();
                    cmd.Transaction = tran;

                    // An existing document is replaced rather than updated. Its lines are deleted
                    // before its header, and both are inserted again below under a new id.
                    if (fis.SalesDispatchId > 0)
                    {
                        cmd.CommandText = "delete from SalesDispatchesSub where satisIrsaliyeID=" + fis.SalesDispatchId.ToString();
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from SalesDispatches where id=" + fis.SalesDispatchId.ToString();
                        cmd.ExecuteNonQuery();
                    }

                    // Parameter names differ from column names. Values map by position in the
                    // VALUES list, so both lists must keep the same order.
                    cmd.CommandText = "INSERT INTO SalesDispatches (iade, ClientRef, Dates, Credate, SalesmanRef"
                            + ", altIndType, altIndYuzde, altIndTutar, ProjectRef, Explanation1, Explanation2, Explanation3"
                            + ", Explanation4, SourceIndex, DoCode, toplamTutar) "
                            + "values( @iade, @cariiD, @Dates, @Credate, @plasiyeriD"
                            + ", @altindType, @altindYuzde, @altindTutar, @projeiD, @Explanation1, @Explanation2, @Explanation3"
                            + ", @Explanation4, @depoiD, @DoCode, @toplamTutar)";

                    cmd.Parameters.AddWithValue("@iade", fis.iade);
                    cmd.Parameters.AddWithValue("@cariiD", fis.ClientRef);
                    cmd.Parameters.AddWithValue("@Dates", fis.Dates);
                    cmd.Parameters.AddWithValue("@Credate", fis.Credate);
                    cmd.Parameters.AddWithValue("@plasiyeriD", clsGeneral.Ayarlar.SalesmanRef);
                    cmd.Parameters.AddWithValue("@altindType", fis.altIndType);
                    cmd.Parameters.AddWithValue("@altindYuzde", fis.altIndYuzde);
                    cmd.Parameters.AddWithValue("@altindTutar", fis.altIndTutar);
                    cmd.Parameters.AddWithValue("@projeiD", fis.ProjectRef);
                    cmd.Parameters.AddWithValue("@Explanation1", fis.Explanation1);
                    cmd.Parameters.AddWithValue("@Explanation2", fis.Explanation2);
                    cmd.Parameters.AddWithValue("@Explanation3", fis.Explanation3);
                    cmd.Parameters.AddWithValue("@Explanation4", fis.Explanation4);
                    cmd.Parameters.AddWithValue("@depoiD", fis.SourceIndex);
                    cmd.Parameters.AddWithValue("@DoCode", fis.DoCode);
                    cmd.Parameters.AddWithValue("@toplamTutar", fis.toplamTutar);
                    cmd.ExecuteNonQuery();

                    // Clearing the parameters keeps the header values off the identity query and
                    // the line insert that reuse this command.
                    cmd.Parameters.Clear();

                    // @@identity on the same connection gives the id generated by the header
                    // insert just above. The cast makes ExecuteScalar return an int that can be
                    // unboxed directly.
                    cmd.CommandText = "select cast( @@identity as int)";
                    int id = (int)cmd.ExecuteScalar();

                    cmd.CommandText = "INSERT INTO SalesDispatchesSub ( satisIrsaliyeID, ItemRef, VariantRef, Usref, Uomref, Conv1, Conv2, Amount, Price, Vat"
                            + ", indType1, indYuzde1, indTutar1, indType2, indYuzde2, indTutar2, UnitCode) "
                            + "values ( @satisirsaliyeiD, @stokiD, @varyantiD, @Usref, @Uomref, @Conv1, @Conv2, @Amount, @Price, @Vat "
                            + ", @indType1, @indYuzde1, @indTutar1, @indType2, @indYuzde2, @indTutar2, @UnitCode)";
                    // The line parameters are declared once. Each loop pass only assigns new
                    // values and runs one insert per line, all linked to the new header id.
                    cmd.Parameters.AddWithValue("@satisirsaliyeiD", id);
                    cmd.Parameters.Add("@stokiD", SqlDbType.Int);
                    cmd.Parameters.Add("@varyantiD", SqlDbType.Int);
                    cmd.Parameters.Add("@Usref", SqlDbType.Int);
                    cmd.Parameters.Add("@Uomref", SqlDbType.Int);
                    cmd.Parameters.Add("@Conv1", SqlDbType.Int);
                    cmd.Parameters.Add("@Conv2", SqlDbType.Int);
                    cmd.Parameters.Add("@Amount", SqlDbType.Float);
                    cmd.Parameters.Add("@Price", SqlDbType.Float);
                    cmd.Parameters.Add("@Vat", SqlDbType.Float);
                    cmd.Parameters.Add("@indType1", SqlDbType.Int);
                    cmd.Parameters.Add("@indYuzde1", SqlDbType.Float);
                    cmd.Parameters.Add("@indTutar1", SqlDbType.Float);
                    cmd.Parameters.Add("@indType2", SqlDbType.Int);
                    cmd.Parameters.Add("@indYuzde2", SqlDbType.Float);
                    cmd.Parameters.Add("@indTutar2", SqlDbType.Float);
                    cmd.Parameters.Add("@UnitCode", SqlDbType.NVarChar, 11);
                    foreach (var row in fis.detay)
                    {
                        cmd.Parameters["@stokiD"].Value = row.ItemRef;
                        cmd.Parameters["@varyantiD"].Value = row.VariantRef;
                        cmd.Parameters["@Usref"].Value = row.Usref;
                        cmd.Parameters["@Uomref"].Value = row.Uomref;
                        cmd.Parameters["@Conv1"].Value = row.Conv1;
                        cmd.Parameters["@Conv2"].Value = row.Conv2;
                        cmd.Parameters["@Amount"].Value = row.Amount;
                        cmd.Parameters["@Price"].Value = row.Price;
                        cmd.Parameters["@Vat"].Value = row.Vat;
                        cmd.Parameters["@indType1"].Value = row.indType1;
                        cmd.Parameters["@indYuzde1"].Value = row.indYuzde1;
                        cmd.Parameters["@indTutar1"].Value = row.indTutar1;
                        cmd.Parameters["@indType2"].Value = row.indType2;
                        cmd.Parameters["@indYuzde2"].Value = row.indYuzde2;
                        cmd.Parameters["@indTutar2"].Value = row.indTutar2;
                        cmd.Parameters["@UnitCode"].Value = row.UnitCode;

                        cmd.ExecuteNonQuery();
                    }

                    // tran is cleared after Commit so the catch block never tries to roll back a
                    // transaction that was already committed.
                    tran.Commit();
                    tran = null;
                    cmd.Dispose();

                    Cursor.Current = Cursors.Default;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + ex.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Returns true only when the connection opened and the send reported success. Any
        /// exception inside, including the two thrown here, is absorbed and turns into a false
        /// result. A progress window stays open for the whole exchange and is closed after the
        /// finally block.
        /// </summary>
        private bool BilgiGonder()
        {
            bool bilgiGonderildi = false;
            fResultMessage frmMessage = new fResultMessage("Gönderim", true, 1);
            frmMessage.Show();
            try
            {
                frmMessage.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");

                if (clsLogoObject.StartLObjectConnect() == false)
                {
                    // Only a connection failure shows its own message. A failed send is reported
                    // to the caller just by the false result.
                    MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                    throw new ArgumentException("Bağlantı hatası", "original");
                }

                frmMessage.MesajGoster("Satış " + (fis.iade == true ? "İade " : "") + "İrsaliyesi gönderiliyor...");
                if (clsLogoObject.SendSatisIrsaliyeToServerObject(fis) == false)
                {
                    throw new ArgumentException("Satış " + (fis.iade == true ? "İade " : "") + "İrsaliyesi hatası", "original");
                }

                frmMessage.MesajGoster("");

                bilgiGonderildi = true;
            }
            catch
            {
            }
            finally
            {
                // The connection is closed only when a client object exists and its socket is
                // still connected, so a failed connect skips the close call.
                if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                {
                    frmMessage.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }
            frmMessage.Close();
            frmMessage.Dispose();
            return bilgiGonderildi;
        }
        /// <summary>
        /// Recalculates totals and restores the grid selection. yeniKayit selects the last row, for
        /// a line just appended, and islem clears every row highlight first. Without either, the
        /// current row is kept, or row 0 is used when the remembered index is past the end, for
        /// example index 2 after a delete leaves two lines.
        /// </summary>
        private void guncelle(bool yeniKayit = false, bool islem = false)
        {
            int gridSatiri = 0;
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridSatiri = gridMalzeme.CurrentRowIndex;
            }
            if (yeniKayit)
            {
                gridSatiri = fis.detay.Count - 1;
            }
            // Bindings are removed, totals recalculated and bindings added again so the labels
            // read fresh totals. Adding a binding for a property that is already bound would
            // throw, which is why the clear step comes first.
            binding(false);
            fis.TotalCal();
            binding(true);

            int i;
            // Footer discount type 0 means none and blanks both boxes. Otherwise the percent is
            // shown as stored and the amount with two decimals.
            if (fis.altIndType == 0)
            {
                textAltIndYuzde.Text = "";
                textAltIndTutar.Text = "";
            }
            else
            {
                textAltIndYuzde.Text = fis.altIndYuzde.ToString();
                textAltIndTutar.Text = fis.altIndTutar.ToString("n2");
            }
            if (islem)
            {
                for (i = 0; i < fis.detay.Count; i++)
                {
                    gridMalzeme.UnSelect(i);
                }
            }
            if (fis.detay.Count > 0)
            {
                if (yeniKayit)
                {
                    gridSatiri = fis.detay.Count - 1;
                }
                if (gridSatiri < fis.detay.Count)
                {
                    gridMalzeme.CurrentRowIndex = gridSatiri;
                    gridMalzeme.Select(gridSatiri);
                }
                else
                {
                    gridMalzeme.CurrentRowIndex = 0;
                    gridMalzeme.Select(0);
                }
            }
        }
        /// <summary>
        /// Returns the katsayi of the first campaign row for the item whose date range covers the
        /// current time. It returns 0 when none matches or when the query fails.
        /// </summary>
        private int KampanyaBul(int ItemRef)
        {
            int katsayi = 0;
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select katsayi from Campaings where ItemRef=@stokiD and @Dates between beginDate and endDate", clsGeneral.ceConn);
                cmd.Parameters.AddWithValue("@stokiD", ItemRef);
                cmd.Parameters.AddWithValue("@Dates", DateTime.Now);
                SqlCeDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    // The direct int cast requires the column to hold an int. Any other stored
                    // type ends in the catch and yields 0.
                    katsayi = (int)rdr[0];
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
            }
            return katsayi;
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Defaults to No, so an accidental Enter keeps the form open.
            if (MessageBox.Show("Satış " + (fis.iade == true ? "iade " : "") + "İrsaliyesini işlemeden çıkmak istiyor musunuz?"
                            , "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Copies the picked project's id, code and name into the document. The form's text boxes
        /// show these values through the bindings.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            fResultSelect frmSelect = new fResultSelect(fResultSelect.enumSecimTipi.proje);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                fis.ProjectRef = frmSelect.ID;
                fis.ProjectCode = frmSelect.kod;
                fis.ProjectName = frmSelect.adi;

                cbDepo.Focus();
            }
            frmSelect.Dispose();
        }
        /// <summary>
        /// Also stores the client's balance, which is displayed with two decimals through its
        /// binding.
        /// </summary>
        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            fResultSelect frmSelect = new fResultSelect(fResultSelect.enumSecimTipi.cari);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                fis.ClientRef = frmSelect.ID;
                fis.ClientCode = frmSelect.kod;
                fis.ClientName = frmSelect.adi;
                fis.ClientBalance = frmSelect.Bakiye;
                cbDepo.Focus();
            }
            frmSelect.Dispose();
        }
        /// <summary>
        /// Fills the combo with entries whose text is the number padded to three digits, then the
        /// name, for example "007 " followed by the name for number 7. The entry whose number
        /// equals id is selected. With no match nothing is selected and the save step at cbDepo
        /// fails.
        /// </summary>
        private void DepoDoldur(int id)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("select depoNo, SourceName from depo order by SourceName", clsGeneral.ceConn);
                SqlCeDataReader rdr = cmd.ExecuteReader();
                cbDepo.Items.Clear();
                while (rdr.Read())
                {
                    cbDepo.Items.Add(new clsCombo((int)rdr[0], ((int)rdr[0]).ToString("000 ") + rdr[1].ToString()));
                    if (id == (int)rdr[0])
                    {
                        // Setting SelectedIndex raises cbDepo_SelectedIndexChanged, which writes
                        // the same number back into fis.SourceIndex.
                        cbDepo.SelectedIndex = cbDepo.Items.Count - 1;
                    }
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Adds an item from the picker. Unlike the search path, it opens no serial/lot/location
        /// dialog and does not switch to the base unit.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            fResultSelect frmSelect = new fResultSelect(fResultSelect.enumSecimTipi.stok);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                ClassSalesDispatch.clsDetay malzeme = new ClassSalesDispatch.clsDetay();
                try
                {
                    clsAraBul bulunan = new clsAraBul();
                    bulunan.ItemRef = frmSelect.ID;
                    bulunan.isVariant = frmSelect.isVariant;
                    if (bulunan.isVariant)
                        if (clsFormUtils.VaryantSec(bulunan) == false)
                        {
                            throw new ApplicationException("Varyant Seçilmedi");
                        }
                    if (clsFormUtils.GetItemInfo(bulunan, malzeme, true, true) == false)
                    {
                        throw new ApplicationException("Malzeme çekilirken hata");
                    }

                    // The helper receives a new list holding the same line objects as fis.detay.
                    // Only changes to those objects reach the document, and the new line is
                    // appended here when it reports no match.
                    if (clsFormUtils.MalzemeArttir(bulunan, gridMalzeme, new BindingList<ClassFicheLines>(fis.detay.OfType<ClassFicheLines>().ToList())) == false)
                    {
                        fis.detay.Add(malzeme);
                        guncelle(true, true);
                    }
                    else
                    {
                        guncelle(false, true);
                    }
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
            frmSelect.Dispose();
            textAra.Focus();
            textAra.SelectAll();
        }
        /// <summary>
        /// Copies both discount steps of the current line into the dialog and, on OK, back to the
        /// line. guncelle without arguments keeps the same row selected.
        /// </summary>
        private void cmdIndirim_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }
                ClassSalesDispatch.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];
                fKalemIndirim frmInd = new fKalemIndirim(malzeme.ItemName, malzeme.UnitCode, malzeme.tutar);
                frmInd.indType1 = malzeme.indType1;
                frmInd.indType2 = malzeme.indType2;
                frmInd.indYuzde1 = malzeme.indYuzde1;
                frmInd.indYuzde2 = malzeme.indYuzde2;
                frmInd.indTutar1 = malzeme.indTutar1;
                frmInd.indTutar2 = malzeme.indTutar2;
                if (frmInd.ShowDialog() == DialogResult.OK)
                {
                    malzeme.indType1 = frmInd.indType1;
                    malzeme.indType2 = frmInd.indType2;
                    malzeme.indYuzde1 = frmInd.indYuzde1;
                    malzeme.indYuzde2 = frmInd.indYuzde2;
                    malzeme.indTutar1 = frmInd.indTutar1;
                    malzeme.indTutar2 = frmInd.indTutar2;

                    guncelle();
                }
                frmInd.Dispose();
            }
            catch
            {
            }
        }
        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }
                ClassSalesDispatch.clsDetay malzeme = fis.detay[gridMalzeme.CurrentRowIndex];
                // A tracked line's Amount is the sum of its SL entries, as built in MalzemeArttir,
                // so editing it here would break that link. Such lines are refused.
                if (malzeme.SL.Count > 0)
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }
                // The dialog returns both price and quantity, and both are written back before
                // totals are recalculated.
                fAmountInput frmInd = new fAmountInput(true, true, malzeme.DivUnit, malzeme.ItemName, malzeme.UnitCode, malzeme.Amount, malzeme.Price);
                if (frmInd.ShowDialog() == DialogResult.OK)
                {
                    malzeme.Price = frmInd.fiyat;
                    malzeme.Amount = frmInd.Amount;

                    guncelle();
                    textAra.Focus();
                    textAra.SelectAll();
                }
                frmInd.Dispose();
            }
            catch
            {
            }
        }
        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridMalzeme.CurrentRowIndex < 0)
                {
                    return;
                }
                // The name is read before removal so the confirmation can show which line will be
                // deleted.
                string stokAdi = fis.detay[gridMalzeme.CurrentRowIndex].ItemName;
                if (MessageBox.Show(stokAdi + " adlı satış " + (fis.iade == true ? "iade " : "") + "irsaliye satırını silmek istiyor musunuz?"
                    , "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // After RemoveAt, guncelle picks a valid row again, falling back to row 0 when
                    // the old index no longer exists.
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
        /// Keeps the whole row highlighted whenever the current cell moves, so the line targeted by
        /// Sil, Miktar and İndirim stays visible.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
        }
        /// <summary>
        /// Typing in the amount box switches the footer discount to type 2, by amount. The percent
        /// box switches it to type 1.
        /// </summary>
        private void textAltIndTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 2)
            {
                fis.altIndType = 2;
            }
        }
        /// <summary>
        /// The value is applied only if this box set the type, so leaving the box without typing
        /// changes nothing. The amount is rounded to two decimals. Non-numeric input zeroes amount
        /// and percent but leaves the type at 2.
        /// </summary>
        private void textAltIndTutar_LostFocus(object sender, EventArgs e)
        {
            if (fis.altIndType != 2)
            {
                return;
            }
            if (clsGeneral.IsNumeric(textAltIndTutar.Text))
            {
                fis.altIndTutar = Math.Round(double.Parse(textAltIndTutar.Text), 2);
            }
            else
            {
                fis.altIndTutar = 0;
                fis.altIndYuzde = 0;
            }
            guncelle();
        }
        private void textAltIndYuzde_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (fis.altIndType != 1)
            {
                fis.altIndType = 1;
            }
        }
        /// <summary>
        /// Non-numeric input here resets the type to 0 as well, so guncelle then blanks both boxes.
        /// </summary>
        private void textAltIndYuzde_LostFocus(object sender, EventArgs e)
        {
            if (fis.altIndType != 1)
            {
                return;
            }
            if (clsGeneral.IsNumeric(textAltIndYuzde.Text))
            {
                fis.altIndYuzde = double.Parse(textAltIndYuzde.Text);
            }
            else
            {
                fis.altIndYuzde = 0;
                fis.altIndType = 0;
            }
            guncelle();
        }
        /// <summary>
        /// Moves focus to the first input of each tab: index 0 is the header, 1 the item lines, 2
        /// the totals.
        /// </summary>
        private void tabSiparis_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabSiparis.SelectedIndex)
            {
                case 0:
                    textDoCode.Focus();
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
        /// Order matters: bindings are attached, the combo is filled and the grid is bound before
        /// the first guncelle reads the current row and totals.
        /// </summary>
        private void FormSatisIrsaliye_Load(object sender, EventArgs e)
        {
            binding(true);
            tabSiparis.Dock = DockStyle.None;
            // The top offset is 40 on wide screens and 20 otherwise.
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            DepoDoldur(fis.SourceIndex);

            // The grid applies a table style only when its mapping name equals the bound list's
            // type name, so the style is renamed at runtime instead of relying on the name set by
            // the designer.
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            guncelle();

            // Restores the column widths saved under the form name plus "malzeme". The Closing
            // handler writes them back under the same key.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);

            Cursor.Current = Cursors.Default;
            try
            {
                // Admins always see prices. Other users lose the price panel when their flag
                // forbids it, and errors while reading the flag are reported without stopping the
                // form.
                if (clsGeneral.aktifKullanici.admin == false)
                {
                    this.panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// true attaches all header and total bindings and false removes them, so the two branches
        /// must list the same controls. A control added to one branch only would throw or stay
        /// stale in guncelle.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                this.textCariKod.DataBindings.Add("Text", fis, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textCariAdi.DataBindings.Add("Text", fis, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);
                this.labelCariBakiye.DataBindings.Add("Text", fis, "ClientBalance", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
                this.textProjeKod.DataBindings.Add("Text", fis, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textProjeAdi.DataBindings.Add("Text", fis, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textDoCode.DataBindings.Add("Text", fis, "DoCode", true, DataSourceUpdateMode.OnPropertyChanged);

                this.dtTarih.DataBindings.Add("Value", fis, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);

                this.textAciklama1.DataBindings.Add("Text", fis, "Explanation1", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama2.DataBindings.Add("Text", fis, "Explanation2", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama3.DataBindings.Add("Text", fis, "Explanation3", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textAciklama4.DataBindings.Add("Text", fis, "Explanation4", true, DataSourceUpdateMode.OnPropertyChanged);

                // Total labels show 0 for a null value and use two decimals, except the quantity
                // total, which uses none.
                this.labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                this.labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                this.labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
                this.textCariKod.DataBindings.Clear();
                this.textCariAdi.DataBindings.Clear();
                this.labelCariBakiye.DataBindings.Clear();
                this.textProjeKod.DataBindings.Clear();
                this.textProjeAdi.DataBindings.Clear();
                this.textDoCode.DataBindings.Clear();

                this.dtTarih.DataBindings.Clear();

                this.textAciklama1.DataBindings.Clear();
                this.textAciklama2.DataBindings.Clear();
                this.textAciklama3.DataBindings.Clear();
                this.textAciklama4.DataBindings.Clear();

                this.labelTutar.DataBindings.Clear();
                this.labelIndirim.DataBindings.Clear();
                this.labelKdv.DataBindings.Clear();
                this.labelMiktar.DataBindings.Clear();
                this.labelNET.DataBindings.Clear();
            }
        }
        /// <summary>
        /// Saves the grid column widths on close, under the same key used when they were restored
        /// on Load.
        /// </summary>
        private void FormSatisIrsaliye_Closing(object sender, CancelEventArgs e)
        {
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "malzeme");
        }
        /// <summary>
        /// The picker returns the number as text in kod. It is parsed and passed to the helper that
        /// selects the matching combo entry.
        /// </summary>
        private void cmdDepoSec_Click(object sender, EventArgs e)
        {
            fResultSelect fr = new fResultSelect(fResultSelect.enumSecimTipi.depo, true);
            if (fr.ShowDialog() == DialogResult.OK)
            {
                clsFormUtils.DepoSec(cbDepo, int.Parse(fr.kod));
                cbDepo.Focus();
            }
            fr.Dispose();
        }
        private void cbDepo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps fis.SourceIndex equal to the selected combo entry's number. The save step
            // copies it again from SelectedItem anyway.
            fis.SourceIndex = ((clsCombo)cbDepo.Items[cbDepo.SelectedIndex]).id;
        }
        /// <summary>
        /// Releases designer components when present, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs, the line grid with its column styles and the price panel, and
        /// connects every event handler used above. The form Name set here is part of the key for
        /// the saved column widths.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.cmdDepoSec = new System.Windows.Forms.Button();
            this.cmdProjeSec = new System.Windows.Forms.Button();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelCariBakiye = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textDoCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.cbDepo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdCariSelect = new System.Windows.Forms.Button();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.customOption = new GalneNor.Controls.customInputOption();
            this.cmdSec = new System.Windows.Forms.Button();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdIndirim = new System.Windows.Forms.Button();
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
            this.kolonFiyat = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndYuzde1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndTutar1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndYuzde2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonIndTutar2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonToplam = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdv = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKdvTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textAltIndTutar = new System.Windows.Forms.TextBox();
            this.textAltIndYuzde = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelIndirim = new System.Windows.Forms.Label();
            this.labelKdv = new System.Windows.Forms.Label();
            this.labelNET = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 17;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 16;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 15;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.cmdDepoSec);
            this.tabGenel.Controls.Add(this.cmdProjeSec);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.labelCariBakiye);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.textDoCode);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.cbDepo);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.cmdCariSelect);
            this.tabGenel.Controls.Add(this.textCariAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textCariKod);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // cmdDepoSec
            // 
            this.cmdDepoSec.Location = new System.Drawing.Point(206, 86);
            this.cmdDepoSec.Name = "cmdDepoSec";
            this.cmdDepoSec.Size = new System.Drawing.Size(23, 23);
            this.cmdDepoSec.TabIndex = 9;
            this.cmdDepoSec.Text = "…";
            this.cmdDepoSec.Click += new System.EventHandler(this.cmdDepoSec_Click);
            // 
            // cmdProjeSec
            // 
            this.cmdProjeSec.Location = new System.Drawing.Point(163, 183);
            this.cmdProjeSec.Name = "cmdProjeSec";
            this.cmdProjeSec.Size = new System.Drawing.Size(66, 23);
            this.cmdProjeSec.TabIndex = 30;
            this.cmdProjeSec.Text = "Proje Seç";
            this.cmdProjeSec.Click += new System.EventHandler(this.cmdProjeSec_Click);
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 208);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 183);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(92, 23);
            this.textProjeKod.TabIndex = 28;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // labelCariBakiye
            // 
            this.labelCariBakiye.Location = new System.Drawing.Point(93, 54);
            this.labelCariBakiye.Name = "labelCariBakiye";
            this.labelCariBakiye.Size = new System.Drawing.Size(136, 20);
            this.labelCariBakiye.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.Text = "Cari Bakiye";
            // 
            // textDoCode
            // 
            this.textDoCode.Location = new System.Drawing.Point(65, 145);
            this.textDoCode.MaxLength = 16;
            this.textDoCode.Name = "textDoCode";
            this.textDoCode.Size = new System.Drawing.Size(164, 23);
            this.textDoCode.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 20);
            this.label5.Text = "Belge No";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 20);
            this.label4.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 115);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 9;
            // 
            // cbDepo
            // 
            this.cbDepo.Location = new System.Drawing.Point(65, 86);
            this.cbDepo.Name = "cbDepo";
            this.cbDepo.Size = new System.Drawing.Size(135, 23);
            this.cbDepo.TabIndex = 8;
            this.cbDepo.SelectedIndexChanged += new System.EventHandler(this.cbDepo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 20);
            this.label3.Text = "Depo";
            // 
            // cmdCariSelect
            // 
            this.cmdCariSelect.Location = new System.Drawing.Point(172, 3);
            this.cmdCariSelect.Name = "cmdCariSelect";
            this.cmdCariSelect.Size = new System.Drawing.Size(57, 23);
            this.cmdCariSelect.TabIndex = 5;
            this.cmdCariSelect.Text = "Cari Seç";
            this.cmdCariSelect.Click += new System.EventHandler(this.cmdCariSelect_Click);
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 28);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 3);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(100, 23);
            this.textCariKod.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.customOption);
            this.tabSatir.Controls.Add(this.cmdSec);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdIndirim);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Location = new System.Drawing.Point(4, 25);
            this.tabSatir.Name = "tabSatir";
            this.tabSatir.Size = new System.Drawing.Size(232, 236);
            this.tabSatir.Text = "Malzeme";
            // 
            // customOption
            // 
            this.customOption.Location = new System.Drawing.Point(3, 3);
            this.customOption.Name = "customOption";
            this.customOption.Size = new System.Drawing.Size(32, 23);
            this.customOption.TabIndex = 15;
            this.customOption.Text = "customInputOption1";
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
            this.cmdBul.Location = new System.Drawing.Point(154, 2);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(36, 23);
            this.cmdBul.TabIndex = 1;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(36, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(115, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdIndirim
            // 
            this.cmdIndirim.Location = new System.Drawing.Point(172, 207);
            this.cmdIndirim.Name = "cmdIndirim";
            this.cmdIndirim.Size = new System.Drawing.Size(57, 26);
            this.cmdIndirim.TabIndex = 6;
            this.cmdIndirim.TabStop = false;
            this.cmdIndirim.Text = "İndirim";
            this.cmdIndirim.Click += new System.EventHandler(this.cmdIndirim_Click);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(109, 207);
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
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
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
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonFiyat);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndYuzde1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndTutar1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndYuzde2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonIndTutar2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonToplam);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdv);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKdvTutar);
            // 
            // kolonKod
            // 
            this.kolonKod.Format = "";
            this.kolonKod.HeaderText = "Stok Kod";
            this.kolonKod.MappingName = "ItemCode";
            this.kolonKod.Width = 80;
            // 
            // kolonAdi
            // 
            this.kolonAdi.Format = "";
            this.kolonAdi.HeaderText = "Stok Adı";
            this.kolonAdi.MappingName = "ItemName";
            this.kolonAdi.Width = 180;
            // 
            // kolonVaryantKod
            // 
            this.kolonVaryantKod.Format = "";
            this.kolonVaryantKod.HeaderText = "Varyant Kod";
            this.kolonVaryantKod.MappingName = "VariantCode";
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "VariantName";
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "Amount";
            this.kolonMiktar.Width = 60;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "UnitCode";
            this.kolonBirim.Width = 60;
            // 
            // kolonFiyat
            // 
            this.kolonFiyat.Format = "";
            this.kolonFiyat.HeaderText = "Birim Fiyat";
            this.kolonFiyat.MappingName = "Price";
            this.kolonFiyat.Width = 70;
            // 
            // kolonTutar
            // 
            this.kolonTutar.Format = "n2";
            this.kolonTutar.HeaderText = "Tutar";
            this.kolonTutar.MappingName = "tutar";
            this.kolonTutar.Width = 70;
            // 
            // kolonIndYuzde1
            // 
            this.kolonIndYuzde1.Format = "";
            this.kolonIndYuzde1.HeaderText = "İnd.1(%)";
            this.kolonIndYuzde1.MappingName = "indYuzde1";
            this.kolonIndYuzde1.Width = 60;
            // 
            // kolonIndTutar1
            // 
            this.kolonIndTutar1.Format = "n2";
            this.kolonIndTutar1.HeaderText = "İnd.1(Tutar)";
            this.kolonIndTutar1.MappingName = "indTutar1";
            this.kolonIndTutar1.Width = 70;
            // 
            // kolonIndYuzde2
            // 
            this.kolonIndYuzde2.Format = "";
            this.kolonIndYuzde2.HeaderText = "İnd.2(%)";
            this.kolonIndYuzde2.MappingName = "indYuzde2";
            this.kolonIndYuzde2.Width = 60;
            // 
            // kolonIndTutar2
            // 
            this.kolonIndTutar2.Format = "n2";
            this.kolonIndTutar2.HeaderText = "İnd.2(Tutar)";
            this.kolonIndTutar2.MappingName = "indTutar2";
            this.kolonIndTutar2.Width = 70;
            // 
            // kolonToplam
            // 
            this.kolonToplam.Format = "n2";
            this.kolonToplam.HeaderText = "Toplam";
            this.kolonToplam.MappingName = "toplam";
            this.kolonToplam.Width = 70;
            // 
            // kolonKdv
            // 
            this.kolonKdv.Format = "";
            this.kolonKdv.HeaderText = "Kdv(%)";
            this.kolonKdv.MappingName = "Vat";
            this.kolonKdv.Width = 60;
            // 
            // kolonKdvTutar
            // 
            this.kolonKdvTutar.Format = "n2";
            this.kolonKdvTutar.HeaderText = "Kdv Tutar";
            this.kolonKdvTutar.MappingName = "VatAmnt";
            this.kolonKdvTutar.Width = 70;
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.label16);
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.textAciklama4);
            this.tabToplam.Controls.Add(this.textAciklama3);
            this.tabToplam.Controls.Add(this.textAciklama2);
            this.tabToplam.Controls.Add(this.textAciklama1);
            this.tabToplam.Controls.Add(this.label6);
            this.tabToplam.Location = new System.Drawing.Point(4, 25);
            this.tabToplam.Name = "tabToplam";
            this.tabToplam.Size = new System.Drawing.Size(232, 236);
            this.tabToplam.Text = "Toplam";
            // 
            // panPrice
            // 
            this.panPrice.Controls.Add(this.labelTutar);
            this.panPrice.Controls.Add(this.textAltIndTutar);
            this.panPrice.Controls.Add(this.textAltIndYuzde);
            this.panPrice.Controls.Add(this.label15);
            this.panPrice.Controls.Add(this.label13);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Controls.Add(this.labelIndirim);
            this.panPrice.Controls.Add(this.labelKdv);
            this.panPrice.Controls.Add(this.labelNET);
            this.panPrice.Controls.Add(this.label12);
            this.panPrice.Controls.Add(this.label11);
            this.panPrice.Controls.Add(this.label10);
            this.panPrice.Location = new System.Drawing.Point(3, 110);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(229, 123);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(97, 49);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(125, 26);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 59;
            this.textAltIndTutar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndTutar_KeyPress);
            this.textAltIndTutar.LostFocus += new System.EventHandler(this.textAltIndTutar_LostFocus);
            // 
            // textAltIndYuzde
            // 
            this.textAltIndYuzde.Location = new System.Drawing.Point(125, 4);
            this.textAltIndYuzde.Name = "textAltIndYuzde";
            this.textAltIndYuzde.Size = new System.Drawing.Size(100, 23);
            this.textAltIndYuzde.TabIndex = 58;
            this.textAltIndYuzde.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAltIndYuzde_KeyPress);
            this.textAltIndYuzde.LostFocus += new System.EventHandler(this.textAltIndYuzde_LostFocus);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(117, 20);
            this.label15.Text = "Alt İndirim Yüzde";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(97, 69);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(97, 89);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(97, 106);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 18);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 106);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 18);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 89);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 91);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(101, 91);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(128, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAciklama4
            // 
            this.textAciklama4.Location = new System.Drawing.Point(65, 67);
            this.textAciklama4.MaxLength = 50;
            this.textAciklama4.Name = "textAciklama4";
            this.textAciklama4.Size = new System.Drawing.Size(164, 23);
            this.textAciklama4.TabIndex = 27;
            // 
            // textAciklama3
            // 
            this.textAciklama3.Location = new System.Drawing.Point(65, 45);
            this.textAciklama3.MaxLength = 50;
            this.textAciklama3.Name = "textAciklama3";
            this.textAciklama3.Size = new System.Drawing.Size(164, 23);
            this.textAciklama3.TabIndex = 25;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 23);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 24;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 1);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // FormSatisIrsaliye
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSatisIrsaliye";
            this.Text = "Satış İrsaliyesi";
            this.Load += new System.EventHandler(this.FormSatisIrsaliye_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSatisIrsaliye_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
