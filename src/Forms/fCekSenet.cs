/*
 * A data-entry form for a batch of cheques or promissory notes for one client, backed by a
 * clsCekSenet object. Header fields are data-bound to the object, and its detail list is mirrored
 * into a DataTable that the grid shows. The add and delete buttons change the detail list first
 * and then call guncelle, which rebuilds the table, recalculates the total and restores the grid
 * selection. Saving checks that a client and at least one document exist. It then inserts one
 * cekSenet header row and one cekSenetSub row per detail inside a transaction on the shared
 * connection, and adjusts the client balance by the negated total.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor;
using GalneNor.General;


namespace GalneNor.Forms
{
    /// <summary>
    /// Modal entry form; callers read DialogResult, which is OK only after a successful save and
    /// Cancel only after a confirmed cancel.
    /// </summary>
    public class FormCekSenet : GalneNor.Forms.fResultBase
    {
        /// <summary>
        /// Stays null here; Dispose only releases it when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabCekSenet;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.TabPage tabBelgeler;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Label labelCariBakiye;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdCariSelect;
        private System.Windows.Forms.TextBox textCariAdi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCariKod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdEkle;
        private System.Windows.Forms.DataGrid gridCekSenet;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.TextBox textAciklama;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtTarih;
        private System.Windows.Forms.Button cmdProjeSec;
        private System.Windows.Forms.TextBox textProjeAdi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textProjeKod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridTextBoxColumn kolonVade;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTutar;
        private System.Windows.Forms.DataGridTextBoxColumn kolonBorclu;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOdemeYeri;
        private System.Windows.Forms.Button cmdSil;
        private System.Windows.Forms.Label labelToplamTutar;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Single source of truth for the document: header values arrive through bindings and the
        /// select dialogs, and detail rows through cmdEkle, which appends them to its detay list.
        /// </summary>
        private GalneNor.Classes.clsCekSenet ceksenet = new GalneNor.Classes.clsCekSenet();
        /// <summary>
        /// Display copy of ceksenet.detay, rebuilt by guncelle; row i always corresponds to
        /// detay[i], which cmdSil relies on when deleting by grid index.
        /// </summary>
        private System.Data.DataTable tablo = new System.Data.DataTable();

        /// <summary>
        /// type is stored on the document and later written to the header row; 1 and 2 set the
        /// caption, and any other value keeps the designer caption.
        /// </summary>
        public FormCekSenet(int type)
        {
            InitializeComponent();
            this.ceksenet.type = type;

            switch (this.ceksenet.type)
            {
                case 1: // CEK
                    this.Text = "Çek Girişi";
                    break;

                case 2: // SENET
                    this.Text = "Senet Girişi";
                    break;
            }
        }

        private void FormCekSenet_Load(object sender, EventArgs e)
        {
            // Bindings use OnPropertyChanged so the object is updated on every edit, not only when
            // focus leaves the control; the balance and total labels are formatted with n2.
            textCariKod.DataBindings.Add("Text", ceksenet, "ClientCode", true, DataSourceUpdateMode.OnPropertyChanged);
            textCariAdi.DataBindings.Add("Text", ceksenet, "ClientName", true, DataSourceUpdateMode.OnPropertyChanged);
            labelCariBakiye.DataBindings.Add("Text", ceksenet, "ClientBalance", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
            dtTarih.DataBindings.Add("Value", ceksenet, "Dates", true, DataSourceUpdateMode.OnPropertyChanged);
            textAciklama.DataBindings.Add("Text", ceksenet, "Explanation", true, DataSourceUpdateMode.OnPropertyChanged);
            textProjeKod.DataBindings.Add("Text", ceksenet, "ProjectCode", true, DataSourceUpdateMode.OnPropertyChanged);
            textProjeAdi.DataBindings.Add("Text", ceksenet, "ProjectName", true, DataSourceUpdateMode.OnPropertyChanged);
            labelToplamTutar.DataBindings.Add("Text", ceksenet, "toplamTutar", true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");

            // Docking is turned off so Top can be set; the tab control sits 40 pixels down on wide
            // screens and 20 otherwise.
            tabCekSenet.Dock = DockStyle.None;
            tabCekSenet.Top = clsFormUtils.wideScreen ? 40 : 20;

            // Columns must exist before the grid is bound, and their names must match the
            // MappingName values of the kolon* column styles, or those styles show nothing.
            this.TabloOlustur();
            this.gridCekSenet.DataSource = tablo;

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Runs once from Load; a second call would try to add columns that already exist, which
        /// DataTable rejects.
        /// </summary>
        private void TabloOlustur()
        {
            this.tablo.Columns.Add("vadeTarih", typeof(System.DateTime));
            this.tablo.Columns.Add("tutar", typeof(Double));
            this.tablo.Columns.Add("borclu", typeof(string));
            this.tablo.Columns.Add("odemeYeri", typeof(string));
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult dialogSonuc;
            // The default button is No, so an accidental Enter keeps the form open; only Yes sets
            // DialogResult, which closes the modal form.
            dialogSonuc = MessageBox.Show("Belgeyi işlemeden çıkmak istiyor musunuz?", "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (dialogSonuc == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SqlCeTransaction myTran = null;

            try
            {
                DialogResult dialogSonuc;
                // Validation happens after the confirmation, so a declined save shows no warnings.
                dialogSonuc = MessageBox.Show("Belgeyi kayıt etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (dialogSonuc != DialogResult.Yes)
                {
                    return;
                }

                // ClientRef 0 means no client has been picked through cmdCariSelect_Click.
                if (this.ceksenet.ClientRef == 0)
                {
                    MessageBox.Show("Cani boş  geçilemez !", "Dikkat");
                    return;
                }

                if (this.ceksenet.detay.Count < 1)
                {
                    MessageBox.Show("Hiç bir belge girilmedi", "Dikkat");               return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Creation time is stamped at save time, separately from the user-chosen Dates
                // value.
                this.ceksenet.Credate = DateTime.Now;

				SqlCeCommand myCmd = new SqlCeCommand();
                myCmd.Connection = clsGeneral.ceConn;
                // The transaction is begun on the shared clsGeneral connection; both inserts below
                // run under it so they commit or roll back together.
                myTran = clsGeneral.ceConn.BeginTransaction();
                myCmd.Transaction = myTran;

				myCmd.CommandText = "INSERT INTO cekSenet (cariID, tarih, createTarih, plasiyerID, toplamTutar, ortalamaYas, projeID, aciklama, belgeAdet, type) values( @cariiD, @Dates, @Credate, @plasiyeriD, @toplamTutar, @ortalamaYas, @projeiD, @Explanation, @belgeAdet, @type)";

                myCmd.Parameters.AddWithValue("@cariiD", this.ceksenet.ClientRef);
				myCmd.Parameters.AddWithValue("@Dates", this.ceksenet.Dates);
                myCmd.Parameters.AddWithValue("@Credate", this.ceksenet.Credate);
                myCmd.Parameters.AddWithValue("@plasiyeriD", clsGeneral.Ayarlar.plasiyerID);
				myCmd.Parameters.AddWithValue("@toplamTutar", this.ceksenet.toplamTutar);
                myCmd.Parameters.AddWithValue("@ortalamaYas", this.ceksenet.ortalamaYas);
                myCmd.Parameters.AddWithValue("@projeiD", this.ceksenet.ProjectRef);
                myCmd.Parameters.AddWithValue("@Explanation", this.ceksenet.Explanation);
                myCmd.Parameters.AddWithValue("@belgeAdet", this.ceksenet.detay.Count);
                myCmd.Parameters.AddWithValue("@type", this.ceksenet.type);
                myCmd.ExecuteNonQuery();

				// The identity query takes no parameters, so the header parameters are cleared
				// before the command is reused.
				myCmd.Parameters.Clear();
                
				// @@identity gives the id of the header row just inserted; the SQL cast makes the
				// result an int so the unboxing cast on the next line succeeds.
				myCmd.CommandText = "select cast( @@identity as int)";

				int icerikID = (int)myCmd.ExecuteScalar();

                // The detail parameters are declared once with explicit types, and only their
                // values change per detail; @cekSenetiD links every sub-row to the same header id.
                myCmd.CommandText = "INSERT INTO cekSenetSub ( cekSenetID, vade, tanzim, pul, tutar, seriNo, borclu, kefil, bankaAdi, odemeYeri, muhabirSube, subeKodu, hesapNo) values ( @cekSenetiD, @vade, @tanzim, @pul, @tutar, @seriNo, @borclu, @kefil, @bankaAdi, @odemeYeri, @muhabirSube, @subeKodu, @hesapNo)";

                myCmd.Parameters.AddWithValue("@cekSenetiD", icerikID);
                myCmd.Parameters.Add("@vade", SqlDbType.DateTime);
                myCmd.Parameters.Add("@tanzim", SqlDbType.DateTime);
                myCmd.Parameters.Add("@pul", SqlDbType.Float);
                myCmd.Parameters.Add("@tutar", SqlDbType.Float);
                myCmd.Parameters.Add("@seriNo", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@borclu", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@kefil", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@bankaAdi", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@odemeYeri", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@muhabirSube", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@subeKodu", SqlDbType.NVarChar);
                myCmd.Parameters.Add("@hesapNo", SqlDbType.NVarChar);
                
                foreach (GalneNor.Classes.clsCekSenet.clsDetay detay in this.ceksenet.detay)
                {
                    myCmd.Parameters["@vade"].Value = detay.vadeTarih;
                    myCmd.Parameters["@tanzim"].Value = detay.tanzimTarih;
                    myCmd.Parameters["@pul"].Value = detay.pul;
                    myCmd.Parameters["@tutar"].Value = detay.tutar;
                    myCmd.Parameters["@seriNo"].Value = detay.seriNo;
                    myCmd.Parameters["@borclu"].Value = detay.borclu;
                    myCmd.Parameters["@kefil"].Value = detay.kefil;
                    myCmd.Parameters["@bankaAdi"].Value = detay.bankAdi;
                    myCmd.Parameters["@odemeYeri"].Value = detay.odemeYeri;
                    myCmd.Parameters["@muhabirSube"].Value = detay.muhabirSube;
                    myCmd.Parameters["@subeKodu"].Value = detay.subeKodu;
                    myCmd.Parameters["@hesapNo"].Value = detay.hesapNo;

                    myCmd.ExecuteNonQuery();
                }

                // Cari bakiye isley
                clsDatabase.cariIslemBakiyeIsle( this.ceksenet.ClientRef, -this.ceksenet.toplamTutar);

                // myTran is cleared after Commit so the catch block cannot attempt a rollback on a
                // committed transaction.
                myTran.Commit();
                myTran = null;

                myCmd.Dispose();

                Cursor.Current = Cursors.Default;

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                // myTran is non-null only if a transaction was begun and not yet committed;
                // failures before BeginTransaction just show the message.
                if (myTran != null)
                {
                    myTran.Rollback();
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Hata: " + exp.Message, "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The selection dialog opens in client mode; on OK its ID, code, name and balance are
        /// copied into the document, and the bound text boxes and label update from it.
        /// </summary>
        private void cmdCariSelect_Click(object sender, EventArgs e)
        {
            GalneNor.Forms.fResultSelect frm = new GalneNor.Forms.fResultSelect(GalneNor.Forms.fResultSelect.enumSecimTipi.cari);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.ceksenet.ClientRef = frm.ID;
                this.ceksenet.ClientCode = frm.Kod;
                this.ceksenet.ClientName = frm.Adi;
                this.ceksenet.ClientBalance = frm.Bakiye;
            }

            frm.Dispose();

        }

        /// <summary>
        /// Same flow as client selection, in project mode; no balance is copied. The dialog is
        /// disposed whether or not OK was chosen.
        /// </summary>
        private void cmdProjeSec_Click(object sender, EventArgs e)
        {
            GalneNor.Forms.fResultSelect frm = new GalneNor.Forms.fResultSelect(GalneNor.Forms.fResultSelect.enumSecimTipi.proje);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.ceksenet.ProjectRef = frm.ID;
                this.ceksenet.ProjectCode = frm.Kod;
                this.ceksenet.ProjectName = frm.Adi;
            }

            frm.Dispose();
        }

        /// <summary>
        /// A client must be chosen first because the item dialog is opened with the client name as
        /// well as the document type.
        /// </summary>
        private void cmdEkle_Click(object sender, EventArgs e)
        {
            if (this.ceksenet.ClientRef == 0)
            {
                MessageBox.Show("Cari seçiniz", "Dikkat");
                return;
            }

            try
            {
                fCekSenetItem fitem = new fCekSenetItem(this.ceksenet.type, this.ceksenet.ClientName);
                if (fitem.ShowDialog() == DialogResult.OK)
                {
                    DateTime vade;
                    GalneNor.Classes.clsCekSenet.clsDetay detay;
                    string seriNo = fitem.item.seriNo;
                    // The item dialog returns one template plus a count, sayi, and one detail is
                    // cloned from the template per count. For example, vadeTarih 15.01 with sayi 3
                    // gives due dates 15.01, 15.02 and 15.03, since AddMonths clamps the day to
                    // the month's length (31.01 plus one month lands on the last day of February).
                    // The first clone keeps the entered seriNo, and each later clone gets the
                    // value IncBelgeNo derives from the previous one. With sayi 0, nothing is
                    // added, but the grid is still refreshed.
                    for (int i = 0; i < fitem.item.sayi; i++)
                    {
                        vade = fitem.item.vadeTarih.AddMonths(i);
                        detay = fitem.item.Clone;
                        detay.vadeTarih = vade;
                        detay.seriNo = seriNo;

                        this.ceksenet.detay.Add(detay);
                        seriNo = clsDatabase.IncBelgeNo(seriNo, false, true);
                    }

                    this.guncelle(true);
                }

                fitem.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Refresh that keeps the current grid row, used after deletion.
        /// </summary>
        private void guncelle()
        {
            guncelle(false);
        }

        /// <summary>
        /// Rebuilds the whole table from ceksenet.detay rather than patching it, so table order
        /// always matches list order. The current row is remembered before the clear. With
        /// yeniKayit, the last row is selected so newly added items are visible. If the remembered
        /// row no longer exists, row 0 is selected; for example, with three rows where row 2 is
        /// deleted, the count becomes 2, and 2 &lt; 2 fails, so row 0 is chosen.
        /// </summary>
        private void guncelle(bool yeniKayit)
        {
            int sonSatir = 0;
            if (gridCekSenet.CurrentRowIndex > -1)
            {
                sonSatir = this.gridCekSenet.CurrentRowIndex;
            }

            this.tablo.Rows.Clear();

            foreach (GalneNor.Classes.clsCekSenet.clsDetay detay in this.ceksenet.detay)
            {
                this.tablo.Rows.Add(new object[] { detay.vadeTarih, detay.tutar, detay.borclu, detay.odemeYeri });
            }

            // Recalculates the document total that the bound total label shows and that cmdSave
            // writes and books against the balance.
            this.ceksenet.ToplamTutarGuncelle();

            if (this.ceksenet.detay.Count > 0)
            {
                if (yeniKayit)
                {
                    sonSatir = this.ceksenet.detay.Count - 1;
                }

                if (sonSatir < this.ceksenet.detay.Count)
                {
                    this.gridCekSenet.CurrentRowIndex = sonSatir;
                    gridCekSenet.Select(sonSatir);
                }
                else
                {
                    this.gridCekSenet.CurrentRowIndex = 0;
                    gridCekSenet.Select(0);
                }
            }
        }

        /// <summary>
        /// Highlights the whole row whenever the current cell moves, so the row that cmdSil will
        /// delete is visible.
        /// </summary>
        private void gridCekSenet_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridCekSenet.CurrentRowIndex > -1)
            {
                gridCekSenet.Select(gridCekSenet.CurrentRowIndex);
            }
        }

        private void cmdSil_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridCekSenet.CurrentRowIndex < 0) return;

                DialogResult dialogSonuc;
                // Column 0 of the grid is the vadeTarih DateTime column, so the cast shows the due
                // date of the row about to be deleted.
                dialogSonuc = MessageBox.Show(((DateTime)gridCekSenet[gridCekSenet.CurrentRowIndex, 0]).ToString("dd.MM.yyyy") + " vade Datesli satırı silmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogSonuc != DialogResult.Yes) return;

                // The grid row index is used directly as the list index, which holds because
                // guncelle builds the table in list order.
                this.ceksenet.detay.RemoveAt(gridCekSenet.CurrentRowIndex);

                this.guncelle();
            }
            catch { }
        }

        /// <summary>
        /// Releases designer components, if any, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: two tabs, one for header fields and one for the document grid
        /// with its add and delete buttons, plus Save and Cancel below; it also wires every click
        /// handler and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCekSenet = new System.Windows.Forms.TabControl();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.cmdProjeSec = new System.Windows.Forms.Button();
            this.textProjeAdi = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textProjeKod = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textAciklama = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtTarih = new System.Windows.Forms.DateTimePicker();
            this.labelCariBakiye = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdCariSelect = new System.Windows.Forms.Button();
            this.textCariAdi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCariKod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabBelgeler = new System.Windows.Forms.TabPage();
            this.labelToplamTutar = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdSil = new System.Windows.Forms.Button();
            this.gridCekSenet = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonVade = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTutar = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonBorclu = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOdemeYeri = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cmdEkle = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.tabCekSenet.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.tabBelgeler.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCekSenet
            // 
            this.tabCekSenet.Controls.Add(this.tabGenel);
            this.tabCekSenet.Controls.Add(this.tabBelgeler);
            this.tabCekSenet.Location = new System.Drawing.Point(0, 20);
            this.tabCekSenet.Name = "tabCekSenet";
            this.tabCekSenet.SelectedIndex = 0;
            this.tabCekSenet.Size = new System.Drawing.Size(240, 265);
            this.tabCekSenet.TabIndex = 10;
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.cmdProjeSec);
            this.tabGenel.Controls.Add(this.textProjeAdi);
            this.tabGenel.Controls.Add(this.label8);
            this.tabGenel.Controls.Add(this.textProjeKod);
            this.tabGenel.Controls.Add(this.label9);
            this.tabGenel.Controls.Add(this.textAciklama);
            this.tabGenel.Controls.Add(this.label3);
            this.tabGenel.Controls.Add(this.label5);
            this.tabGenel.Controls.Add(this.dtTarih);
            this.tabGenel.Controls.Add(this.labelCariBakiye);
            this.tabGenel.Controls.Add(this.label7);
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
            // cmdProjeSec
            // 
            this.cmdProjeSec.Location = new System.Drawing.Point(163, 180);
            this.cmdProjeSec.Name = "cmdProjeSec";
            this.cmdProjeSec.Size = new System.Drawing.Size(66, 23);
            this.cmdProjeSec.TabIndex = 49;
            this.cmdProjeSec.Text = "Proje Seç";
            this.cmdProjeSec.Click += new System.EventHandler(this.cmdProjeSec_Click);
            // 
            // textProjeAdi
            // 
            this.textProjeAdi.Location = new System.Drawing.Point(65, 205);
            this.textProjeAdi.Name = "textProjeAdi";
            this.textProjeAdi.ReadOnly = true;
            this.textProjeAdi.Size = new System.Drawing.Size(164, 23);
            this.textProjeAdi.TabIndex = 48;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 205);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.Text = "Proje Adı";
            // 
            // textProjeKod
            // 
            this.textProjeKod.Location = new System.Drawing.Point(65, 180);
            this.textProjeKod.Name = "textProjeKod";
            this.textProjeKod.ReadOnly = true;
            this.textProjeKod.Size = new System.Drawing.Size(92, 23);
            this.textProjeKod.TabIndex = 47;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 180);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 20);
            this.label9.Text = "Proje Kod";
            // 
            // textAciklama
            // 
            this.textAciklama.Location = new System.Drawing.Point(65, 105);
            this.textAciklama.MaxLength = 50;
            this.textAciklama.Name = "textAciklama";
            this.textAciklama.Size = new System.Drawing.Size(164, 23);
            this.textAciklama.TabIndex = 42;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 20);
            this.label3.Text = "Açıklama";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 20);
            this.label5.Text = "Tarih";
            // 
            // dtTarih
            // 
            this.dtTarih.CustomFormat = "dd.MM.yyyy";
            this.dtTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTarih.Location = new System.Drawing.Point(65, 77);
            this.dtTarih.Name = "dtTarih";
            this.dtTarih.Size = new System.Drawing.Size(164, 24);
            this.dtTarih.TabIndex = 41;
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
            // cmdCariSelect
            // 
            this.cmdCariSelect.Location = new System.Drawing.Point(172, 3);
            this.cmdCariSelect.Name = "cmdCariSelect";
            this.cmdCariSelect.Size = new System.Drawing.Size(57, 23);
            this.cmdCariSelect.TabIndex = 12;
            this.cmdCariSelect.Text = "Cari Seç";
            this.cmdCariSelect.Click += new System.EventHandler(this.cmdCariSelect_Click);
            // 
            // textCariAdi
            // 
            this.textCariAdi.Location = new System.Drawing.Point(65, 28);
            this.textCariAdi.Name = "textCariAdi";
            this.textCariAdi.ReadOnly = true;
            this.textCariAdi.Size = new System.Drawing.Size(164, 23);
            this.textCariAdi.TabIndex = 11;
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
            this.textCariKod.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Cari Kod";
            // 
            // tabBelgeler
            // 
            this.tabBelgeler.Controls.Add(this.labelToplamTutar);
            this.tabBelgeler.Controls.Add(this.label6);
            this.tabBelgeler.Controls.Add(this.cmdSil);
            this.tabBelgeler.Controls.Add(this.gridCekSenet);
            this.tabBelgeler.Controls.Add(this.cmdEkle);
            this.tabBelgeler.Location = new System.Drawing.Point(4, 25);
            this.tabBelgeler.Name = "tabBelgeler";
            this.tabBelgeler.Size = new System.Drawing.Size(232, 236);
            this.tabBelgeler.Text = "Belgeler";
            // 
            // labelToplamTutar
            // 
            this.labelToplamTutar.Location = new System.Drawing.Point(93, 217);
            this.labelToplamTutar.Name = "labelToplamTutar";
            this.labelToplamTutar.Size = new System.Drawing.Size(136, 20);
            this.labelToplamTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 20);
            this.label6.Text = "Toplam Tutar";
            // 
            // cmdSil
            // 
            this.cmdSil.Location = new System.Drawing.Point(151, 3);
            this.cmdSil.Name = "cmdSil";
            this.cmdSil.Size = new System.Drawing.Size(78, 29);
            this.cmdSil.TabIndex = 45;
            this.cmdSil.Text = "Kalem Sil";
            this.cmdSil.Click += new System.EventHandler(this.cmdSil_Click);
            // 
            // gridCekSenet
            // 
            this.gridCekSenet.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridCekSenet.Location = new System.Drawing.Point(3, 38);
            this.gridCekSenet.Name = "gridCekSenet";
            this.gridCekSenet.RowHeadersVisible = false;
            this.gridCekSenet.Size = new System.Drawing.Size(226, 175);
            this.gridCekSenet.TabIndex = 44;
            this.gridCekSenet.TableStyles.Add(this.dataGridTableStyle1);
            this.gridCekSenet.CurrentCellChanged += new System.EventHandler(this.gridCekSenet_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonVade);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTutar);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonBorclu);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOdemeYeri);
            // 
            // kolonVade
            // 
            this.kolonVade.Format = "dd.MM.yyyy";
            this.kolonVade.HeaderText = "Vade Tarihi";
            this.kolonVade.MappingName = "vadeTarih";
            this.kolonVade.Width = 70;
            // 
            // kolonTutar
            // 
            this.kolonTutar.Format = "n2";
            this.kolonTutar.HeaderText = "Tutar";
            this.kolonTutar.MappingName = "tutar";
            this.kolonTutar.Width = 70;
            // 
            // kolonBorclu
            // 
            this.kolonBorclu.Format = "";
            this.kolonBorclu.HeaderText = "Borçlu";
            this.kolonBorclu.MappingName = "borclu";
            this.kolonBorclu.Width = 100;
            // 
            // kolonOdemeYeri
            // 
            this.kolonOdemeYeri.Format = "";
            this.kolonOdemeYeri.HeaderText = "Ödeme Yeri";
            this.kolonOdemeYeri.MappingName = "odemeYeri";
            this.kolonOdemeYeri.Width = 100;
            // 
            // cmdEkle
            // 
            this.cmdEkle.Location = new System.Drawing.Point(3, 3);
            this.cmdEkle.Name = "cmdEkle";
            this.cmdEkle.Size = new System.Drawing.Size(78, 29);
            this.cmdEkle.TabIndex = 43;
            this.cmdEkle.Text = "(+) Ekle";
            this.cmdEkle.Click += new System.EventHandler(this.cmdEkle_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(176, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(3, 291);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(57, 26);
            this.cmdSave.TabIndex = 11;
            this.cmdSave.Text = "Kaydet";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // FormCekSenet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.tabCekSenet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormCekSenet";
            this.Text = "Çek Senet Tahsilat";
            this.Load += new System.EventHandler(this.FormCekSenet_Load);
            this.tabCekSenet.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.tabBelgeler.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
