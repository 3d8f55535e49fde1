/*
 * Lists the picking orders for the configured terminal code whose lines have not been picked yet,
 * and opens a picking form for the chosen order. Loading the form, the Yenile button and a search
 * all go through RefreshListSelect. It opens the shared connection, runs one query, filters the
 * result by the search text and binds the table to the grid. Ürün Topla reads the hidden id and
 * sipId of the current row and shows fFicheToplama with them. Grid column widths are loaded on
 * Load and saved on Closing, both under the form name plus "Select".
 */
namespace GalneNor.Forms {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using GalneNor;
    using GalneNor.General;

    public class fListToplamaEmirleri : fResultBase {
        private Button cmdRefresh;
        private Button cmdTopla;
        private Button cmdKod;
        private Button cmdBul;
        private TextBox textAra;
        private Button cmdCancel;
        private DataGrid gridSelect;
        private DataGridTableStyle dataGridTableStyle1;
        private IContainer components;
        private DataGridTextBoxColumn kolonId;
        private DataGridTextBoxColumn kolonTarih;
        private DataGridTextBoxColumn kolonAracKod;
        private DataGridTextBoxColumn kolonSipNo;
        private DataGridTextBoxColumn kolonSipId;
        private TextBox textTermCode;
        private Label label2;
        private DataGridTextBoxColumn kolonSevkAdrKodu;
        private DataGridTextBoxColumn kolonSevkAdrAdi;

        public fListToplamaEmirleri() {
            InitializeComponent();
        }

        private void fListToplamaEmirleri_Load(object sender, EventArgs e) {
            // The read-only box shows the same setting that RefreshListSelect passes as @termCode,
            // so the user can see which terminal's orders are listed.
            this.textTermCode.Text = clsGeneral.Ayarlar.termCode;
            RefreshListSelect();
            // Widths are loaded after the first fill, under the same key the Closing handler saves
            // to.
            clsGeneral.KolonGenislik(false, this.gridSelect, this.Name + "Select");
            Cursor.Current = Cursors.Default;
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter arrives as '\r', so pressing it in the search box runs the same path as the
            // Bul button.
            if (e.KeyChar == '\r')
                this.cmdBul_Click(sender, e);
        }

        private void cmdBul_Click(object sender, EventArgs e) {
            // Bul reloads the list, keeps the rows that hold the search text and returns focus to
            // the box.
            try {
                Cursor.Current = Cursors.WaitCursor;
                this.RefreshListSelect();
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
            catch {
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void RefreshListSelect() {
            try {
                if (!clsDatabase.StartSqlConnect()) {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                }
                else {
                    SqlCommand sqlCommand = new SqlCommand();
                    sqlCommand.Connection = clsGeneral.sqlConn;
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);


                    DataTable dataTable = new DataTable();

                    // A line drops out of the list once its id appears in TOPLAMA_FISI_LINE. The
                    // GROUP BY lists every selected column, which merges rows that differ only
                    // through the TOPLAMA_FISI join, for example when an order has two slips.
                    // Table prefixes are setting strings joined into the SQL, and only the
                    // terminal code is passed as a parameter. Rows are sorted with the newest
                    // order date first.
                    sqlCommand.CommandText = "SELECT E.id, EL.sipId, E.tarih, A.code aracKod, A.name aracName, \r\nF.LOGICALREF, \r\nF.FICHENO, F.DATE_, C.CODE, C.DEFINITION_, \r\nD.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, \r\nH.CODE SHIPADRCODE, H.NAME SHIPADRNAME \r\nFROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI E INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL ON EL.toplamaId=E.id " + "INNER JOIN " + clsGeneral.Ayarlar.AsTamFirma + "TERMINALS T ON T.ID = E.terminalId " + "INNER JOIN " + clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A ON A.id = E.aracId " + "INNER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F on F.LOGICALREF= EL.sipId " + "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C on C.LOGICALREF=F.CLIENTREF " + "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF " + "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF " + "LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI TF ON TF.toplamaId = E.id " + "WHERE (T.TERMCODE=@termCode) " + "AND EL.id NOT IN (SELECT toplamaLineId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE)  GROUP BY E.id, EL.sipId, E.tarih, A.code, A.name,\r\nF.LOGICALREF, F.FICHENO, \r\nF.DATE_, C.CODE, C.DEFINITION_, \r\nD.CODE, D.DEFINITION_, \r\nH.CODE, H.NAME \r\nORDER BY E.tarih DESC";
                    sqlCommand.Parameters.AddWithValue("@termCode", clsGeneral.Ayarlar.termCode);
                    sqlDataAdapter.Fill(dataTable);
                    // This filter runs on every reload, so text left in the search box still
                    // applies after Yenile or after returning from a pick.
                    clsFormUtils.AramaSuz(dataTable, this.textAra.Text);
                    this.gridSelect.DataSource = dataTable;
                    clsDatabase.StopSqlConnect();
                }
            }
            catch(Exception ex) {
                // Any failure is only shown in a message box, and the grid keeps whatever table it
                // was last bound to.
                MessageBox.Show(ex.Message);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e) {
            RefreshListSelect();
        }

        private void cmdKod_Click(object sender, EventArgs e)
        {
        }

        private void cmdCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void gridSelect_CurrentCellChanged(object sender, EventArgs e) {
            // CurrentRowIndex is -1 when the grid has no current row, and then nothing is
            // selected.
            if (this.gridSelect.CurrentRowIndex <= -1)
                return;
            // Highlights the whole row of the clicked cell, so the row that Ürün Topla will use is
            // visible.
            this.gridSelect.Select(this.gridSelect.CurrentRowIndex);
        }

        private void cmdTopla_Click(object sender, EventArgs e) {
            try {
                if (this.gridSelect.CurrentRowIndex < 0) {
                    MessageBox.Show("Lütfen bir Toplama Emri seçiniz!", "Dikkat");
                }
                else {
                    // Indexes 0 and 1 follow the table style order, id then sipId, which are the
                    // zero-width columns. The int casts assume the query returns int values there;
                    // any other type throws and is reported by the catch below.
                    int rowId = (int)this.gridSelect[this.gridSelect.CurrentRowIndex, 0];
                    int sipId = (int)this.gridSelect[this.gridSelect.CurrentRowIndex, 1];
                    if (!clsDatabase.StartSqlConnect()) {
                        MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    }
                    else {
                        SqlCommand sqlCommand = new SqlCommand();
                        sqlCommand.Connection = clsGeneral.sqlConn;
                        fFicheToplama fficheToplama = new fFicheToplama(rowId, sipId);
                        Cursor.Current = Cursors.WaitCursor;
                        // The picking form is modal, and the list reloads only on OK, so a
                        // cancelled pick leaves the grid unchanged.
                        if (fficheToplama.ShowDialog() == DialogResult.OK)
                            this.RefreshListSelect();
                        fficheToplama.Dispose();
                        sqlCommand.Dispose();
                        clsDatabase.StopSqlConnect();
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void fListToplamaEmirleri_Closing(object sender, CancelEventArgs e) {
            // Saves the current widths so the next Load can restore them.
            clsGeneral.KolonGenislik(true, this.gridSelect, this.Name + "Select");
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in which columns are added to dataGridTableStyle1 sets the cell indexes read
        /// in cmdTopla_Click. A width of 0 hides id and sipId while keeping them readable.
        /// </summary>
        private void InitializeComponent() {
            this.cmdRefresh = new Button();
            this.cmdTopla = new Button();
            this.cmdKod = new Button();
            this.cmdBul = new Button();
            this.textAra = new TextBox();
            this.cmdCancel = new Button();
            this.gridSelect = new DataGrid();
            this.dataGridTableStyle1 = new DataGridTableStyle();
            this.kolonId = new DataGridTextBoxColumn();
            this.kolonSipId = new DataGridTextBoxColumn();
            this.kolonAracKod = new DataGridTextBoxColumn();
            this.kolonSipNo = new DataGridTextBoxColumn();
            this.kolonSevkAdrKodu = new DataGridTextBoxColumn();
            this.kolonSevkAdrAdi = new DataGridTextBoxColumn();
            this.kolonTarih = new DataGridTextBoxColumn();
            this.textTermCode = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();
            this.cmdRefresh.Location = new Point(89, 291);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new Size(62, 26);
            this.cmdRefresh.TabIndex = 35;
            this.cmdRefresh.Text = "Yenile";
            this.cmdRefresh.Click += new EventHandler(this.cmdRefresh_Click);
            this.cmdTopla.Location = new Point(3, 291);
            this.cmdTopla.Name = "cmdTopla";
            this.cmdTopla.Size = new Size(80, 26);
            this.cmdTopla.TabIndex = 34;
            this.cmdTopla.Text = "Ürün Topla";
            this.cmdTopla.Click += new EventHandler(this.cmdTopla_Click);
            this.cmdKod.Location = new Point(0, 23);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new Size(70, 20);
            this.cmdKod.TabIndex = 30;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            this.cmdKod.Click += new EventHandler(this.cmdKod_Click);
            this.cmdBul.Location = new Point(193, 21);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new Size(44, 23);
            this.cmdBul.TabIndex = 31;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new EventHandler(this.cmdBul_Click);
            this.textAra.Location = new Point(72, 22);
            this.textAra.Name = "textAra";
            this.textAra.Size = new Size(115, 23);
            this.textAra.TabIndex = 28;
            this.textAra.KeyPress += new KeyPressEventHandler(this.textAra_KeyPress);
            this.cmdCancel.Location = new Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(60, 26);
            this.cmdCancel.TabIndex = 33;
            this.cmdCancel.Text = "Kapat";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.gridSelect.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.gridSelect.Location = new Point(0, 79);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new Size(240, 204);
            this.gridSelect.TabIndex = 29;
            this.gridSelect.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelect.CurrentCellChanged += new EventHandler(this.gridSelect_CurrentCellChanged);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonId);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonSipId);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonAracKod);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonSipNo);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonSevkAdrKodu);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonSevkAdrAdi);
            this.dataGridTableStyle1.GridColumnStyles.Add((DataGridColumnStyle)this.kolonTarih);
            this.kolonId.Format = "";
            this.kolonId.HeaderText = "id";
            this.kolonId.MappingName = "id";
            this.kolonId.Width = 0;
            this.kolonSipId.Format = "";
            this.kolonSipId.HeaderText = "sip id";
            this.kolonSipId.MappingName = "sipId";
            this.kolonSipId.Width = 0;
            this.kolonAracKod.Format = "";
            this.kolonAracKod.HeaderText = "Araç Kod";
            this.kolonAracKod.MappingName = "aracKod";
            this.kolonAracKod.Width = 60;
            this.kolonSipNo.Format = "";
            this.kolonSipNo.HeaderText = "Sipariş No";
            this.kolonSipNo.MappingName = "FICHENO";
            this.kolonSipNo.Width = 80;
            this.kolonSevkAdrKodu.Format = "";
            this.kolonSevkAdrKodu.HeaderText = "Sevk Adr. Kodu";
            this.kolonSevkAdrKodu.MappingName = "SHIPADRCODE";
            this.kolonSevkAdrAdi.Format = "";
            this.kolonSevkAdrAdi.HeaderText = "Sevk Adr. Adı";
            this.kolonSevkAdrAdi.MappingName = "SHIPADRNAME";
            this.kolonSevkAdrAdi.Width = 100;
            this.kolonTarih.Format = "";
            this.kolonTarih.HeaderText = "Emir Tarihi";
            this.kolonTarih.MappingName = "tarih";
            this.kolonTarih.Width = 80;
            this.textTermCode.Location = new Point(89, 50);
            this.textTermCode.Name = "textTermCode";
            this.textTermCode.ReadOnly = true;
            this.textTermCode.Size = new Size(143, 23);
            this.textTermCode.TabIndex = 47;
            this.label2.Location = new Point(6, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(137, 20);
            this.label2.Text = "Terminal Kod";
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.textTermCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.cmdTopla);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.Name = "fListToplamaEmirleri";
            this.Text = "Toplama Emirleri";
            this.Load += new EventHandler(this.fListToplamaEmirleri_Load);
            this.Closing += new CancelEventHandler(this.fListToplamaEmirleri_Closing);
            this.ResumeLayout(false);
        }
    }
}
