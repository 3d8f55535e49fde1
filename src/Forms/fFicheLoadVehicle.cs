/*
 * Shows one clsAracYuklemeFisi record, loaded by id, for scanning goods against its lines and then
 * sending it to two servers. The Load handler binds the record's header and total properties to
 * the controls and shows its detay list in gridMalzeme. Each scan in textAra is looked up, may
 * need a variant or a serial, lot or location dialog, and is then added to the first matching
 * detay row by KontrolluMalzemeArttir, but only while that row's remaining amount allows it. After
 * every change, guncelle recalculates totals and rebuilds the bindings. Saving runs BilgiGonder,
 * which sends through clsLogoObject first and through clsDatabase only if that step succeeded, and
 * the form returns OK only when both steps succeed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Controls;
using GalneNor.Utils;
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    public class fFicheLoadVehicle : fResultBase
    {
        /// <summary>
        /// The single record behind the form; the bindings, the grid, the scan logic and both send
        /// steps all read and change this same instance.
        /// </summary>
        clsAracYuklemeFisi fis;
        /// <summary>
        /// Only passed on to the fItemSerialLotLoc dialog during scanning.
        /// </summary>
        public int ambarFisId = 0;
        /// <summary>
        /// fis is loaded here, before the Load event, because the Load handler binds controls to
        /// it; id is not kept after this call.
        /// </summary>
        public fFicheLoadVehicle(int id, int ambarFisId)
        {
            InitializeComponent();
            this.ambarFisId = ambarFisId;
            fis = clsAracYuklemeFisi.Load(id);
        }

        private void fFicheLoadVehicle_Load(object sender, EventArgs e)
        {
            // Dock is cleared so that Top can be set by hand: 40 on wide screens, 20 otherwise.
            tabSiparis.Dock = DockStyle.None;
            tabSiparis.Top = clsFormUtils.wideScreen ? 40 : 20;
            binding(true);
            // The table style's MappingName must equal the runtime type name of the bound list, or
            // the DataGrid ignores the designed columns (stokKod, sipMiktar, kalanMiktar, miktar
            // and so on).
            gridMalzeme.TableStyles[0].MappingName = fis.detay.GetType().Name;
            gridMalzeme.DataSource = fis.detay;
            // Recalculates the totals and refreshes the bindings without changing the grid
            // selection.
            guncelle();
            // Called with false under the key Name + "Malzeme"; the Closing handler calls it with
            // true under the same key.
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
            clsFormUtils.SettingsApply(gridMalzeme);
            Cursor.Current = Cursors.Default;

            try
            {
                // Admins always keep the price panel. For other users it is hidden when their
                // siparisGenelFiyatGoremez flag is true.
                if (!clsGeneral.aktifKullanici.admin)
                {
                    panPrice.Visible = !clsGeneral.aktifKullanici.siparisGenelFiyatGoremez;
                }
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// true adds every binding and false clears every one. Binding the same control property
        /// twice throws, so guncelle always clears before it adds again. A new field must be added
        /// in both branches.
        /// </summary>
        private void binding(bool islem)
        {
            if (islem)
            {
                // OnPropertyChanged writes each edit back to fis right away, so a later TotalCal
                // or send sees the edit without any extra commit step.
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
                // Amounts use "n2", two decimals, and show 0 when the value is null.
                labelTutar.DataBindings.Add("Text", fis, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelIndirim.DataBindings.Add("Text", fis, "GenelIndirim", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                labelKdv.DataBindings.Add("Text", fis, "toplamKdv", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                // The total quantity uses "n0", so 2.5 is shown rounded to a whole number.
                labelMiktar.DataBindings.Add("Text", fis, "toplamMiktar", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n0");
                labelNET.DataBindings.Add("Text", fis, "Net", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
                textDepoAdi.DataBindings.Add("Text", fis, "depoAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                textAltIndTutar.DataBindings.Add("Text", fis, "genelIndirimToplami", true, DataSourceUpdateMode.OnPropertyChanged, 0, "n2");
            }
            else
            {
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
        /// Enter (char 13) runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            // If the whole text is selected, the box is cleared instead of searched. The finally
            // block below selects all after each scan, so pressing again on an old code clears it.
            // Empty text also lands here, because 0 == 0. This return comes before the try, so the
            // finally block does not run.
            if (textAra.Text.Length == textAra.SelectionLength)
            {
                textAra.Text = "";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                clsAraBul bulunan = new clsAraBul();
                bulunan.depoId = fis.depoID;
                // stokYeri is static, so this value is shared by every clsAraBul lookup made after
                // this point.
                clsAraBul.stokYeri = "MAIN";

                // Barcode lookup comes first and stock lookup second. If both fail, the exception
                // goes to the catch below, which plays the error sound and shows the message.
                if (!clsFormUtils.BarkodAra(textAra.Text, bulunan) && !clsFormUtils.StokAra(textAra.Text, bulunan, true))
                    throw new ApplicationException("Malzeme bulunamadı");
                if (bulunan.varyantli)
                    if (!clsFormUtils.VaryantSec(bulunan))
                        throw new ApplicationException("Varyant Seçilmedi");

                // md is a scratch line that collects the item details and SL entries, and is then
                // merged into a detay row of fis.
                clsToplamaFisi.clsDetay md = new clsToplamaFisi.clsDetay();
                if (!clsFormUtils.MalzemeBilgisiAl(bulunan, md, true, false))
                {
                    throw new ApplicationException("Malzeme çekilirken hata");
                }

                // Tracked items must pick location, serial or lot entries before they can be
                // merged. The dialog gets a new BindingList built from the current rows. It is
                // disposed on both the OK and the non-OK path.
                if (bulunan.LocTracking == 1 || bulunan.TrackType == 1 || bulunan.TrackType == 2)
                {
                    fItemSerialLotLoc form = new fItemSerialLotLoc(bulunan, md, true, false, 25, fis.depoID, fis.destDepoID, new BindingList<baseFicheDetail>(fis.detay.OfType<baseFicheDetail>().ToList()), this.ambarFisId);
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        form.Dispose();
                        throw new ApplicationException("Stok Yeri veya Lot No seçilmedi");
                    }
                    form.Dispose();
                }

                // Outcomes: true plays the success sound. false with isMevcut and isFazla shows
                // the line-full message. false with no matching row throws. false with isMevcut
                // set but isFazla not set (every matching row already has kalanMiktar <= 0) ends
                // with no message and no sound.
                bool isMevcut = false;
                bool isFazla = false;
                if (!KontrolluMalzemeArttir(bulunan, md, ref isMevcut, ref isFazla))
                {
                    if (isMevcut)
                    {
                        if (isFazla)
                        {
                            Sound.ResourceSound(Properties.Resources.finish, true);
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Malzeme Satırı doldu", "Dikkat");
                        }
                    }
                    else
                    {
                        throw new ApplicationException("Malzeme Sipariş içerisinde bulunamadı veya Fazla ürün seçtiniz..");
                    }
                }
                else
                {
                    Sound.ResourceSound(Properties.Resources.okey, true);
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box so the dialog does not appear with
                // the wait cursor.
                Cursor.Current = Cursors.Default;
                Sound.ResourceSound(Properties.Resources.error, true);
                MessageBox.Show(ex.Message, "Dikkat");
            }
            finally
            {
                // Focus returns to the search box with all text selected, so the next scan
                // overwrites it. This also sets up the clear-on-second-press check at the top.
                Cursor.Current = Cursors.Default;
                textAra.Focus();
                textAra.SelectAll();
            }
        }

        /// <summary>
        /// Walks the rows in order and looks for matching stokID and varyantID. Matching rows with
        /// kalanMiktar &lt;= 0 only set isMevcut, and the loop continues, so a later duplicate row
        /// of the same item can still take the scan. The first match with kalanMiktar &gt; 0
        /// decides the result. The two flags are only ever set to true, so the caller must pass
        /// them in as false.
        /// </summary>
        private bool KontrolluMalzemeArttir(clsAraBul bulunan, baseFicheDetail malzeme, ref bool isMevcut, ref bool isFazla)
        {
            bool result = false;
            for (int k = 0; k < fis.detay.Count; k++)
            {
                if (fis.detay[k].stokID == bulunan.stokID && fis.detay[k].varyantID == bulunan.varyantID)
                {
                    if (fis.detay[k].kalanMiktar > 0)
                    {
                        isMevcut = true;
                        // Sums the scanned SL amounts. If SL is empty the sum is 0, so the row
                        // takes the success branch and its miktar does not change.
                        double amount = 0;
                        foreach (baseSerialLot item in malzeme.SL)
                        {
                            amount = amount + item.miktar;
                        }
                        // Example: kalanMiktar 5 with SL amounts 2 and 4 gives 6 > 5, so nothing
                        // is added and isFazla is set. With amounts 2 and 3, both entries are
                        // added and miktar grows by 5.
                        if (fis.detay[k].kalanMiktar < amount)
                        {
                            result = false;
                            isFazla = true;
                            break;
                        }
                        else
                        {
                            foreach (baseSerialLot item in malzeme.SL)
                            {
                                fis.detay[k].SL.Add(item);
                                fis.detay[k].miktar = fis.detay[k].miktar + item.miktar;
                            }
                            // The current row is set before guncelle(true), because guncelle
                            // reselects whatever row is current.
                            gridMalzeme.CurrentRowIndex = k;
                            guncelle(true);
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        isMevcut = true;
                    }
                }
            }
            return result;
        }

        private void cmdMiktar_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRowIndex is -1 when the grid has no current row.
                if (gridMalzeme.CurrentRowIndex < 0) return;
                clsAracYuklemeFisi.clsDetay det = fis.detay[gridMalzeme.CurrentRowIndex];

                // Rows that already hold SL entries get their amount only from scans. Manual entry
                // is allowed only on rows without SL entries.
                if (det.SL.Count > 0) // Önce girildiyse Miktar değişimine İzin verilmiyor
                {
                    MessageBox.Show("Stok yerli üründe miktar değişimi kapalı", "Dikkat");
                    return;
                }

                fAmountInput f = new fAmountInput(true, false, det.DIVUNIT, det.stokAdi, det.birim, det.miktar, det.birimFiyat);
                f.zeroAmount = true;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The entered amount may not exceed sipMiktar - karMiktar. Example: sipMiktar
                    // 10 and karMiktar 4 allow up to 6; entering 7 gives -1 and is rejected,
                    // leaving miktar unchanged.
                    if ((det.sipMiktar - det.karMiktar - f.miktar) < 0)
                    {
                        MessageBox.Show("Kalan sipariş miktarından büyük bir değer girdiniz!", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        det.miktar = f.miktar;
                        guncelle(true);
                    }
                    textAra.Focus();
                    textAra.SelectAll();
                }
                f.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// The checks run in this order: confirm, refuse when nothing was entered, ask again
        /// (default No) when EksikOkutmaVarmi is true, then send. Setting DialogResult closes the
        /// modal form.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Araç Yükleme fişini kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                if (!fis.GirelenBilgiVarmi)
                {
                    MessageBox.Show("Hiç bir giriş yapılmadı", "Dikkat");
                    return;
                }

                if (fis.EksikOkutmaVarmi)
                {
                    if (MessageBox.Show("Araç Yükleme tamamlanmamış.\nDevam edilsin mi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                }

                if (BilgiGonder())
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works in two phases. The clsLogoObject phase must succeed before the SQL phase runs, and
        /// result is true only when both succeed. The progress form opened here is closed and
        /// disposed on every normal return.
        /// </summary>
        bool BilgiGonder()
        {
            bool result = false;
            fResultMessage fRm = new fResultMessage("Gönderim", true, 1);
            fRm.Show();
            try
            {
                // This inner catch discards every exception. A failure in the first phase
                // therefore leaves result false with no message other than the connection one
                // shown before the throw.
                try
                {
                    fRm.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                    if (!clsLogoObject.StartLObjectConnect())
                    {
                        MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                        throw (new ArgumentException("bağlantı hatası", "original"));
                    }

                    fRm.MesajGoster("Araç Yükleme için ambar fişi ve irsaliye gönderiliyor...");
                    if (!clsLogoObject.SendOneAracYuklemeIcinAmbarFisiIrsaliyeToServerObject(fis))
                    {
                        throw (new ArgumentException("Arac ambar irsaliye hatası", "original"));
                    }
                    fRm.MesajGoster("");
                    result = true;
                }
                catch { }
            }
            finally
            {
                // The object connection is closed only when the client exists and its socket still
                // reports Connected, on both the success and the failure path.
                if (clsGeneral.LObjectClient != null && clsGeneral.LObjectClient.Client.Connected)
                {
                    fRm.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                    clsLogoObject.StopLObjectConnect();
                }
            }

            if (result)
            {
                try
                {
                    try
                    {
                        fRm.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                        if (!clsDatabase.StartSqlConnect())
                        {
                            MessageBox.Show("Uzak server a bağlanılamadı!", "Dikkat");
                            throw (new ArgumentException("Bağlantı hatası", "original"));
                        }
                        fRm.MesajGoster("Araç Yükleme fişi gönderiliyor...");
                        // The three dates of fis itself are moved forward 3 minutes before
                        // sending. Each call that reaches this step, including a repeat Gönder
                        // after a failed SQL send, moves them another 3 minutes.
                        fis.fisTarih = fis.fisTarih.AddMinutes(3);
                        fis.tarih = fis.tarih.AddMinutes(3);
                        fis.createTarih = fis.createTarih.AddMinutes(3);
                        if (!clsDatabase.SendAracYuklemeFisiToServer(fis))
                        {
                            throw (new ArgumentException("Arac Yukleme fisi hatası", "original"));
                        }

                        if (clsGeneral.sqlConn != null)
                        {
                            fRm.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                            clsDatabase.StopSqlConnect();
                        }
                        fRm.MesajGoster("");

                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // Unlike the first phase, failures here show the exception message.
                        result = false;
                        MessageBox.Show(ex.Message, "Hata");
                    }
                }
                finally
                {
                    // Closes the SQL connection when sqlConn is still set, including after a
                    // failed connect or send.
                    if (clsGeneral.sqlConn != null)
                    {
                        fRm.MesajGoster("Uzak sunucu bağlantısı kapatılıyor...");
                        clsDatabase.StopSqlConnect();
                    }
                }
            }

            fRm.Close();
            fRm.Dispose();
            return result;
        }

        private void cmdKalemSil_Click(object sender, EventArgs e)
        {
        }

        private void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// Remembers the current row (0 when none). It then clears the bindings, runs TotalCal, and
        /// adds the bindings again so each control reads its property anew. With islem true, every
        /// row is unselected and row i is reselected. Example: with 3 rows and row 2 current, row 2
        /// is kept; if only 2 rows remain, index 2 is out of range and row 0 is selected.
        /// </summary>
        private void guncelle(bool islem)
        {
            int i = 0;
            if (gridMalzeme.CurrentRowIndex > -1) { i = gridMalzeme.CurrentRowIndex; }
            binding(false);
            fis.TotalCal();
            binding(true);
            if (islem)
            {
                for (int k = 0; k < fis.detay.Count; k++)
                {
                    gridMalzeme.UnSelect(k);
                }
            }
            if (islem)
                if (fis.detay.Count > 0)
                {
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

        /// <summary>
        /// Highlights the whole current row whenever the current cell moves.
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
            // Pages 0 to 2 are Genel, Malzeme and Toplam. The Sevk page (3) has no case, so focus
            // stays where it was.
            switch (tabSiparis.SelectedIndex)
            {
                case 0: textBelgeNo.Focus(); break;
                case 1: textAra.Focus(); textAra.SelectAll(); break;
                case 2: textAciklama1.Focus(); break;
            }
        }

        private void fFicheLoadVehicle_Closing(object sender, CancelEventArgs e)
        {
            // Called with true under the same key that the Load handler uses with false.
            clsGeneral.KolonGenislik(true, gridMalzeme, this.Name + "Malzeme");
        }

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            clsFormUtils.ReConnect();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // No is the default button. Setting Cancel closes the modal form without sending.
            if (MessageBox.Show("Araç yükleme fişinden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows Form Tasarımcısı tarafından oluşturulan kod
        /// <summary>
        /// Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdReConnect = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabSiparis = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.textFisNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.textDepoAdi = new System.Windows.Forms.TextBox();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBelgeNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSatir = new System.Windows.Forms.TabPage();
            this.customOption = new GalneNor.Controls.customInputOption();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantKod = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryantAdi = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonToplamaMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKalanMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBirim = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdBul = new System.Windows.Forms.Button();
            this.textAra = new System.Windows.Forms.TextBox();
            this.cmdMiktar = new System.Windows.Forms.Button();
            this.cmdKalemSil = new System.Windows.Forms.Button();
            this.tabToplam = new System.Windows.Forms.TabPage();
            this.panPrice = new System.Windows.Forms.Panel();
            this.labelTutar = new System.Windows.Forms.Label();
            this.textAltIndTutar = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelIndirim = new System.Windows.Forms.Label();
            this.labelKdv = new System.Windows.Forms.Label();
            this.labelNET = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelMiktar = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textAciklama4 = new System.Windows.Forms.TextBox();
            this.textAciklama3 = new System.Windows.Forms.TextBox();
            this.textAciklama2 = new System.Windows.Forms.TextBox();
            this.textAciklama1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabShip = new System.Windows.Forms.TabPage();
            this.textShipAdrName = new System.Windows.Forms.TextBox();
            this.textShipAdrCode = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textShipName = new System.Windows.Forms.TextBox();
            this.textShipCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonVaryant = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonKontrolMiktar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tabSiparis.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabSatir.SuspendLayout();
            this.tabToplam.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.tabShip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdReConnect
            // 
            this.cmdReConnect.Location = new System.Drawing.Point(67, 291);
            this.cmdReConnect.Name = "cmdReConnect";
            this.cmdReConnect.Size = new System.Drawing.Size(69, 26);
            this.cmdReConnect.TabIndex = 34;
            this.cmdReConnect.Text = "Y.. Bağlan";
            this.cmdReConnect.Click += new System.EventHandler(this.cmdReConnect_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 33;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(4, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 32;
            this.cmdSave.Text = "Gönder";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabSiparis
            // 
            this.tabSiparis.Controls.Add(this.tabGenel);
            this.tabSiparis.Controls.Add(this.tabSatir);
            this.tabSiparis.Controls.Add(this.tabToplam);
            this.tabSiparis.Controls.Add(this.tabShip);
            this.tabSiparis.Location = new System.Drawing.Point(0, 20);
            this.tabSiparis.Name = "tabSiparis";
            this.tabSiparis.SelectedIndex = 0;
            this.tabSiparis.Size = new System.Drawing.Size(240, 265);
            this.tabSiparis.TabIndex = 31;
            this.tabSiparis.SelectedIndexChanged += new System.EventHandler(this.tabSiparis_SelectedIndexChanged);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.textFisNo);
            this.tabGenel.Controls.Add(this.label7);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.textDepoAdi);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.textBelgeNo);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.label4);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.textCariAdi);
            this.tabGenel.Controls.Add(this.label2);
            this.tabGenel.Controls.Add(this.textCariKod);
            this.tabGenel.Controls.Add(this.label1);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(232, 236);
            this.tabGenel.Text = "Genel";
            // 
            // textFisNo
            // 
            this.textFisNo.Location = new System.Drawing.Point(65, 3);
            this.textFisNo.Name = "textFisNo";
            this.textFisNo.ReadOnly = true;
            this.textFisNo.Size = new System.Drawing.Size(164, 23);
            this.textFisNo.TabIndex = 65;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.Text = "Fiş No";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy       HH:mm";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 111);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 56;
            // 
            // textDepoAdi
            // 
            this.textDepoAdi.Location = new System.Drawing.Point(65, 83);
            this.textDepoAdi.Name = "textDepoAdi";
            this.textDepoAdi.ReadOnly = true;
            this.textDepoAdi.Size = new System.Drawing.Size(164, 23);
            this.textDepoAdi.TabIndex = 55;
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 208);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 47;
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
            this.textProjeKod.Size = new System.Drawing.Size(164, 23);
            this.textProjeKod.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textBelgeNo
            // 
            this.textBelgeNo.Location = new System.Drawing.Point(65, 145);
            this.textBelgeNo.MaxLength = 16;
            this.textBelgeNo.Name = "textBelgeNo";
            this.textBelgeNo.Size = new System.Drawing.Size(164, 23);
            this.textBelgeNo.TabIndex = 45;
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
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 20);
            this.label3.Text = "Depo";
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 56);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Cari Adı";
            // 
            // textCariKod
            // 
            this.textCariKod.Location = new System.Drawing.Point(65, 31);
            this.textCariKod.Name = "textCariKod";
            this.textCariKod.ReadOnly = true;
            this.textCariKod.Size = new System.Drawing.Size(164, 23);
            this.textCariKod.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabSatir
            // 
            this.tabSatir.Controls.Add(this.customOption);
            this.tabSatir.Controls.Add(this.gridMalzeme);
            this.tabSatir.Controls.Add(this.cmdBul);
            this.tabSatir.Controls.Add(this.textAra);
            this.tabSatir.Controls.Add(this.cmdMiktar);
            this.tabSatir.Controls.Add(this.cmdKalemSil);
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
            this.customOption.TabIndex = 13;
            this.customOption.Text = "customInputOption1";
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
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonToplamaMiktar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonKalanMiktar);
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
            this.kolonVaryantKod.Width = 0;
            // 
            // kolonVaryantAdi
            // 
            this.kolonVaryantAdi.Format = "";
            this.kolonVaryantAdi.HeaderText = "Varyant Adı";
            this.kolonVaryantAdi.MappingName = "varyantAdi";
            this.kolonVaryantAdi.Width = 0;
            // 
            // kolonToplamaMiktar
            // 
            this.kolonToplamaMiktar.Format = "";
            this.kolonToplamaMiktar.HeaderText = "Toplama";
            this.kolonToplamaMiktar.MappingName = "sipMiktar";
            this.kolonToplamaMiktar.Width = 70;
            // 
            // kolonKalanMiktar
            // 
            this.kolonKalanMiktar.Format = "";
            this.kolonKalanMiktar.HeaderText = "Kalan Miktar";
            this.kolonKalanMiktar.MappingName = "kalanMiktar";
            this.kolonKalanMiktar.Width = 70;
            // 
            // kolonMiktar
            // 
            this.kolonMiktar.Format = "";
            this.kolonMiktar.HeaderText = "Miktar";
            this.kolonMiktar.MappingName = "miktar";
            this.kolonMiktar.Width = 70;
            // 
            // kolonBirim
            // 
            this.kolonBirim.Format = "";
            this.kolonBirim.HeaderText = "Birim";
            this.kolonBirim.MappingName = "birim";
            this.kolonBirim.Width = 60;
            // 
            // cmdBul
            // 
            this.cmdBul.Location = new System.Drawing.Point(185, 3);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new System.Drawing.Size(44, 23);
            this.cmdBul.TabIndex = 8;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new System.EventHandler(this.cmdBul_Click);
            // 
            // textAra
            // 
            this.textAra.Location = new System.Drawing.Point(36, 3);
            this.textAra.Name = "textAra";
            this.textAra.Size = new System.Drawing.Size(143, 23);
            this.textAra.TabIndex = 7;
            this.textAra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textAra_KeyPress);
            // 
            // cmdMiktar
            // 
            this.cmdMiktar.Location = new System.Drawing.Point(172, 208);
            this.cmdMiktar.Name = "cmdMiktar";
            this.cmdMiktar.Size = new System.Drawing.Size(57, 26);
            this.cmdMiktar.TabIndex = 12;
            this.cmdMiktar.TabStop = false;
            this.cmdMiktar.Text = "Miktar";
            this.cmdMiktar.Click += new System.EventHandler(this.cmdMiktar_Click);
            // 
            // cmdKalemSil
            // 
            this.cmdKalemSil.Location = new System.Drawing.Point(3, 208);
            this.cmdKalemSil.Name = "cmdKalemSil";
            this.cmdKalemSil.Size = new System.Drawing.Size(57, 26);
            this.cmdKalemSil.TabIndex = 11;
            this.cmdKalemSil.TabStop = false;
            this.cmdKalemSil.Text = "Sil";
            this.cmdKalemSil.Visible = false;
            this.cmdKalemSil.Click += new System.EventHandler(this.cmdKalemSil_Click);
            // 
            // tabToplam
            // 
            this.tabToplam.Controls.Add(this.panPrice);
            this.tabToplam.Controls.Add(this.labelMiktar);
            this.tabToplam.Controls.Add(this.label16);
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
            this.panPrice.Controls.Add(this.label13);
            this.panPrice.Controls.Add(this.label14);
            this.panPrice.Controls.Add(this.labelIndirim);
            this.panPrice.Controls.Add(this.labelKdv);
            this.panPrice.Controls.Add(this.labelNET);
            this.panPrice.Controls.Add(this.label12);
            this.panPrice.Controls.Add(this.label11);
            this.panPrice.Controls.Add(this.label10);
            this.panPrice.Location = new System.Drawing.Point(3, 122);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(226, 110);
            // 
            // labelTutar
            // 
            this.labelTutar.Location = new System.Drawing.Point(93, 29);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new System.Drawing.Size(128, 20);
            this.labelTutar.Text = "0,00";
            this.labelTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textAltIndTutar
            // 
            this.textAltIndTutar.Location = new System.Drawing.Point(121, 6);
            this.textAltIndTutar.Name = "textAltIndTutar";
            this.textAltIndTutar.ReadOnly = true;
            this.textAltIndTutar.Size = new System.Drawing.Size(100, 23);
            this.textAltIndTutar.TabIndex = 71;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(7, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Alt İndirim Tutar";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(7, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.Text = "Toplam Tutar";
            // 
            // labelIndirim
            // 
            this.labelIndirim.Location = new System.Drawing.Point(93, 49);
            this.labelIndirim.Name = "labelIndirim";
            this.labelIndirim.Size = new System.Drawing.Size(128, 20);
            this.labelIndirim.Text = "0,00";
            this.labelIndirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelKdv
            // 
            this.labelKdv.Location = new System.Drawing.Point(93, 69);
            this.labelKdv.Name = "labelKdv";
            this.labelKdv.Size = new System.Drawing.Size(128, 20);
            this.labelKdv.Text = "0,00";
            this.labelKdv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNET
            // 
            this.labelNET.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelNET.Location = new System.Drawing.Point(93, 89);
            this.labelNET.Name = "labelNET";
            this.labelNET.Size = new System.Drawing.Size(128, 20);
            this.labelNET.Text = "0,00";
            this.labelNET.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(7, 89);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.Text = "NET";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(7, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.Text = "Toplam KDV";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Toplam İndirim";
            // 
            // labelMiktar
            // 
            this.labelMiktar.Location = new System.Drawing.Point(105, 99);
            this.labelMiktar.Name = "labelMiktar";
            this.labelMiktar.Size = new System.Drawing.Size(120, 20);
            this.labelMiktar.Text = "0";
            this.labelMiktar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(7, 99);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.Text = "Toplam Miktar";
            // 
            // textAciklama4
            // 
            this.textAciklama4.Location = new System.Drawing.Point(65, 69);
            this.textAciklama4.MaxLength = 50;
            this.textAciklama4.Name = "textAciklama4";
            this.textAciklama4.Size = new System.Drawing.Size(164, 23);
            this.textAciklama4.TabIndex = 32;
            // 
            // textAciklama3
            // 
            this.textAciklama3.Location = new System.Drawing.Point(65, 47);
            this.textAciklama3.MaxLength = 50;
            this.textAciklama3.Name = "textAciklama3";
            this.textAciklama3.Size = new System.Drawing.Size(164, 23);
            this.textAciklama3.TabIndex = 31;
            // 
            // textAciklama2
            // 
            this.textAciklama2.Location = new System.Drawing.Point(65, 25);
            this.textAciklama2.MaxLength = 50;
            this.textAciklama2.Name = "textAciklama2";
            this.textAciklama2.Size = new System.Drawing.Size(164, 23);
            this.textAciklama2.TabIndex = 30;
            // 
            // textAciklama1
            // 
            this.textAciklama1.Location = new System.Drawing.Point(65, 3);
            this.textAciklama1.MaxLength = 50;
            this.textAciklama1.Name = "textAciklama1";
            this.textAciklama1.Size = new System.Drawing.Size(164, 23);
            this.textAciklama1.TabIndex = 29;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.Text = "Açıklama";
            // 
            // tabShip
            // 
            this.tabShip.Controls.Add(this.textShipAdrName);
            this.tabShip.Controls.Add(this.textShipAdrCode);
            this.tabShip.Controls.Add(this.label18);
            this.tabShip.Controls.Add(this.textShipName);
            this.tabShip.Controls.Add(this.textShipCode);
            this.tabShip.Controls.Add(this.label15);
            this.tabShip.Location = new System.Drawing.Point(4, 25);
            this.tabShip.Name = "tabShip";
            this.tabShip.Size = new System.Drawing.Size(232, 236);
            this.tabShip.Text = "Sevk";
            // 
            // textShipAdrName
            // 
            this.textShipAdrName.Location = new System.Drawing.Point(3, 152);
            this.textShipAdrName.Multiline = true;
            this.textShipAdrName.Name = "textShipAdrName";
            this.textShipAdrName.ReadOnly = true;
            this.textShipAdrName.Size = new System.Drawing.Size(226, 79);
            this.textShipAdrName.TabIndex = 76;
            // 
            // textShipAdrCode
            // 
            this.textShipAdrCode.Location = new System.Drawing.Point(63, 127);
            this.textShipAdrCode.Name = "textShipAdrCode";
            this.textShipAdrCode.ReadOnly = true;
            this.textShipAdrCode.Size = new System.Drawing.Size(166, 23);
            this.textShipAdrCode.TabIndex = 73;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 129);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 20);
            this.label18.Text = "S. Adresi";
            // 
            // textShipName
            // 
            this.textShipName.Location = new System.Drawing.Point(3, 38);
            this.textShipName.Multiline = true;
            this.textShipName.Name = "textShipName";
            this.textShipName.ReadOnly = true;
            this.textShipName.Size = new System.Drawing.Size(226, 82);
            this.textShipName.TabIndex = 70;
            // 
            // textShipCode
            // 
            this.textShipCode.Location = new System.Drawing.Point(65, 13);
            this.textShipCode.Name = "textShipCode";
            this.textShipCode.ReadOnly = true;
            this.textShipCode.Size = new System.Drawing.Size(164, 23);
            this.textShipCode.TabIndex = 67;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 20);
            this.label15.Text = "S. Cari";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            // 
            // kolonVaryant
            // 
            this.kolonVaryant.Format = "";
            // 
            // kolonKontrolMiktar
            // 
            this.kolonKontrolMiktar.Format = "";
            this.kolonKontrolMiktar.HeaderText = "Toplama";
            this.kolonKontrolMiktar.MappingName = "sipMiktar";
            this.kolonKontrolMiktar.Width = 70;
            // 
            // fFicheLoadVehicle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdReConnect);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabSiparis);
            this.Name = "fFicheLoadVehicle";
            this.Text = "Araç Yükleme Fişi";
            this.Load += new System.EventHandler(this.fFicheLoadVehicle_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fFicheLoadVehicle_Closing);
            this.tabSiparis.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabSatir.ResumeLayout(false);
            this.tabToplam.ResumeLayout(false);
            this.panPrice.ResumeLayout(false);
            this.tabShip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button cmdReConnect;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabControl tabSiparis;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TextBox textFisNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.TextBox textDepoAdi;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Bound to belgeNo and limited to 16 characters by the designer; it is one of the few
        /// editable header fields.
        /// </summary>
        private System.Windows.Forms.TextBox textBelgeNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabSatir;
        private GalneNor.Controls.customInputOption customOption;
        /// <summary>
        /// The designed columns map to stokKod, stokAdi, varyantKod, varyantAdi, sipMiktar,
        /// kalanMiktar, miktar and birim. Both variant columns have width 0 and so are hidden.
        /// </summary>
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Button cmdBul;
        /// <summary>
        /// Scan and search input, served by textAra_KeyPress and cmdBul_Click.
        /// </summary>
        private System.Windows.Forms.TextBox textAra;
        private System.Windows.Forms.Button cmdMiktar;
        private System.Windows.Forms.Button cmdKalemSil;
        private System.Windows.Forms.TabPage tabToplam;
        private System.Windows.Forms.TextBox textAciklama4;
        private System.Windows.Forms.TextBox textAciklama3;
        private System.Windows.Forms.TextBox textAciklama2;
        private System.Windows.Forms.TextBox textAciklama1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKod;
        private System.Windows.Forms.DataGridTextBoxColumn kolonAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantKod;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryantAdi;
        private System.Windows.Forms.DataGridTextBoxColumn kolonToplamaMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKalanMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonMiktar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBirim;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVaryant;
        private System.Windows.Forms.TabPage tabShip;
        private System.Windows.Forms.TextBox textShipAdrName;
        private System.Windows.Forms.TextBox textShipAdrCode;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textShipName;
        private System.Windows.Forms.TextBox textShipCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelMiktar;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Holds the amount, discount, VAT and net labels. The Load handler hides it for non-admin
        /// users whose siparisGenelFiyatGoremez flag is true.
        /// </summary>
        private System.Windows.Forms.Panel panPrice;
        private System.Windows.Forms.Label labelTutar;
        private System.Windows.Forms.TextBox textAltIndTutar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelIndirim;
        private System.Windows.Forms.Label labelKdv;
        private System.Windows.Forms.Label labelNET;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridTextBoxColumn kolonKontrolMiktar;
        #endregion
    }
}
