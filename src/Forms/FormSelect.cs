/*
 * Shows a borderless picker dialog that lists rows of one of six record kinds, filters them by
 * code or by name, and returns the chosen row through public fields. The constructor sets up the
 * chosen kind: a base SELECT without a WHERE, a title, and grid column styles whose order gives
 * the cell indices that cmdSec_Click reads. RefrehListSelect adds a LIKE filter and any caller
 * conditions to that SELECT. It runs raf queries on the SqlClient connection and every other kind
 * on the SqlServerCe connection, then stores rowCount. The Load handler can run the search at
 * once, then cancel on zero rows or select on exactly one. DialogResult becomes OK only after
 * every read in cmdSec_Click succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    public class FormSelect : FormBase
    {
        /// <summary>
        /// Width multiplier for the grid columns. It is 2 on a wide screen and 1 otherwise, so a
        /// 50-pixel code column becomes 100 on a wide screen.
        /// </summary>
        private int w = clsFormUtils.wideScreen ? 2 : 1;

        /// <summary>
        /// When false, FormSelect_Closed turns the wait cursor on as the form closes. The shorter
        /// constructors all pass true.
        /// </summary>
        private bool cursorNormal;

        /// <summary>
        /// Extra caller conditions that RefrehListSelect adds to the WHERE clause. Null means there
        /// are none.
        /// </summary>
        private List<clsParam> parametreler;
        /// <summary>
        /// Checked only in FormSelect_Load. rowCount is set only by a search, so without searchRun
        /// it is still 0 and this flag cancels the dialog at once.
        /// </summary>
        private bool emptyCancel;
        /// <summary>
        /// Checked only in FormSelect_Load. It selects the row automatically when the load-time
        /// search returns exactly one row.
        /// </summary>
        private bool oneSelect;
        /// <summary>
        /// When true, the search runs inside FormSelect_Load, before the emptyCancel and oneSelect
        /// checks read rowCount.
        /// </summary>
        private bool searchRun;

        /// <summary>
        /// Used only for the raf kind, where it is written straight into the INVENNR condition. The
        /// shorter constructors pass 0.
        /// </summary>
        private int depoId;

        private enumSecimTipi tip;

        /// <summary>
        /// The noun put into the "please select a ..." warning that cmdSec_Click shows when no row
        /// is current.
        /// </summary>
        private string SELECT_ISIM = "";
        /// <summary>
        /// The base query with no WHERE or ORDER BY. RefrehListSelect adds both on every search.
        /// </summary>
        private string SELECT_SQL = "";

        /// <summary>
        /// Row count of the last search, read by FormSelect_Load. It stays 0 until a search has
        /// run.
        /// </summary>
        private int rowCount;

        /// <summary>
        /// True filters and sorts on the code column, false on the name column. cmdKod_Click flips
        /// it.
        /// </summary>
        private bool kodAra = true;
        /// <summary>
        /// Result fields filled by cmdSec_Click. ID, Kod and Adi are set for every kind, Bakiye
        /// only for cari, and Birim through Tip and Fiyat only for stok.
        /// </summary>
        public int ID;
        public string Birim = "";
        public int Sira;
        public bool varyantli;
        public double Bakiye;
        public double Fiyat;
        public short Loctracking;
        public short Tracktype;
        public short Hane;
        public short Tip;
        public string Kod = "";
        public string Adi = "";

        private System.ComponentModel.IContainer components;
        private DataGrid gridSelect;
        private Button cmdCancel;
        private Button cmdSec;
        private TextBox textAra;
        private Button cmdBul;
        private Button cmdKod;

        /// <summary>
        /// Shorthand constructors: they use the normal cursor, no extra conditions, no auto-cancel
        /// and no auto-select.
        /// </summary>
        public FormSelect(enumSecimTipi tip)
            : this(tip, true, null, false, false, false, 0)
        {
        }

        public FormSelect(enumSecimTipi tip, bool searchRun)
            : this(tip, true, null, false, false, searchRun, 0)
        {

        }

        public FormSelect(enumSecimTipi tip, int depoId)
            : this(tip, true, null, false, false, false, depoId)
        {
        }

        /// <summary>
        /// Every constructor ends up here. InitializeComponent must run first because the switch
        /// below writes to cmdKod and gridSelect.
        /// </summary>
        public FormSelect(enumSecimTipi tip, bool cursorNormal, List<clsParam> parametreler, bool emptyCancel, bool oneSelect, bool searchRun, int depoId)
        {
            this.InitializeComponent();

            this.tip = tip;

            this.cursorNormal = cursorNormal;

            this.parametreler = parametreler;
            this.emptyCancel = emptyCancel;
            this.oneSelect = oneSelect;
            this.searchRun = searchRun;

            this.depoId = depoId;
		
            // A single table style is filled per kind. For each kind, the order of its Add calls
            // matches the cell indices read in cmdSec_Click, with 0 the id, 1 the code and 2 the
            // name.
            DataGridTableStyle ts = new DataGridTableStyle();
            DataGridTextBoxColumn col;

            switch (tip)
            {
                case enumSecimTipi.cari:
					
                    this.Text = "Cari Seçimi";
					
                    this.SELECT_ISIM = "cari";
                    this.SELECT_SQL = "select cariID, cariKod, cariAdi, cariBakiye + islemBakiye as bakiye from cari";
					
                    this.cmdKod.Text = "Cari Kod";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "cariID";
                    // Width 0 hides the id from the user but keeps it at index 0, where
                    // cmdSec_Click reads it.
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Cari Kod";
                    col.MappingName = "cariKod";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Ünvan";
                    col.MappingName = "cariAdi";
                    col.Width = 110 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Bakiye";
                    col.MappingName = "bakiye";
                    col.Width = 60 * this.w;
                    col.Format = "n2";
                    ts.GridColumnStyles.Add(col);

                    break;
                case enumSecimTipi.proje:
					
                    this.Text = "Proje Seçimi";
					
                    this.SELECT_ISIM = "proje";
                    this.SELECT_SQL = "select projeID, projeKod, projeAdi, specode from proje";
					
                    this.cmdKod.Text = "Proje Kod";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "projeID";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Proje Kod";
                    col.MappingName = "projeKod";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Proje Adı";
                    col.MappingName = "projeAdi";
                    col.Width = 110 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Özel Kod";
                    col.MappingName = "specode";
                    col.Width = 60 * this.w;
                    ts.GridColumnStyles.Add(col);

                    break;
                case enumSecimTipi.raf:

                    this.Text = "Raf Seçimi";
					
                    this.SELECT_ISIM = "raf";
                    // The table name starts with the LogoTamFirma setting. The filter in
                    // RefrehListSelect uses the source names CODE and NAME, because a SQL Server
                    // WHERE clause cannot use the locCode and locName aliases.
                    this.SELECT_SQL = "select LOGICALREF as locId, CODE as locCode, NAME as locName from " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION ";
					
                    this.cmdKod.Text = "Raf Kodu";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "locId";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Raf Kodu";
                    col.MappingName = "locCode";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Raf Adı";
                    col.MappingName = "locName";
                    col.Width = 110 * this.w;
                    ts.GridColumnStyles.Add(col);

                    break;
                case enumSecimTipi.stok:

                    this.Text = "Malzeme Seçimi";
					
                    this.SELECT_ISIM = "malzeme";
					
                    this.SELECT_SQL = "select s.stokID, s.varyantli, ";
                    // With isSubstring on, everything up to and including the first dot is
                    // dropped, so "AB.123" becomes "123". PATINDEX returns 0 when there is no dot,
                    // so "123" starts at position 1 and comes back unchanged.
                    this.SELECT_SQL += clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(s.stokKod,PATINDEX('%.%',s.stokKod)+1,LEN(s.stokKod)) stokKod, " : "stokKod, ";
                    this.SELECT_SQL += "s.stokAdi, b.birim, b.sira ";
                    // Price and VAT columns are added only for users allowed to see prices.
                    // cmdSec_Click checks the same flag before it reads index 10.
                    if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                    {
                        this.SELECT_SQL += ", s.fiyat, (case s.incvat when 1 then 'Dahil' else 'Hariç' end) as kdv ";
                    }
                    //Stok Bilgi Görmek İçin Eklendi
                    this.SELECT_SQL += " , s.TrackType, s.LocTracking, b.hane, b.tip ";
                    // Because of the left join, a stok with several barkod rows appears once per
                    // barkod. A stok with none gets null birim and sira, and the int cast in
                    // cmdSec_Click then fails.
                    this.SELECT_SQL += "from stok s left join barkod b on b.stokID=s.stokID ";

                    this.cmdKod.Text = "Stok Kod";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "stokID";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Kod";
                    col.MappingName = "stokKod";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Malzeme İsmi";
                    col.MappingName = "stokAdi";
                    col.Width = 110 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Birim";
                    col.MappingName = "birim";
                    col.Width = 120 * this.w;
                    ts.GridColumnStyles.Add(col);
					
                    // The hidden columns that follow keep sira, varyantli, TrackType, LocTracking,
                    // hane and tip at indices 4 to 9 for cmdSec_Click.
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Sıra";
                    col.MappingName = "sira";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "varyantli";
                    col.MappingName = "varyantli";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Izleme";
                    col.MappingName = "TrackType";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "StokYeri";
                    col.MappingName = "LocTracking";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Hane";
                    col.MappingName = "hane";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Tip";
                    col.MappingName = "tip";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                    {
                        // When present, fiyat is at index 10, straight after the ten stok columns
                        // above.
                        col = new DataGridTextBoxColumn();
                        col.HeaderText = "Fiyat";
                        col.MappingName = "fiyat";
                        col.Width = 60 * this.w;
                        col.Format = "n2";
                        // A null price shows as a blank cell instead of the grid's default null
                        // text.
                        col.NullText = "";
                        ts.GridColumnStyles.Add(col);

                        col = new DataGridTextBoxColumn();
                        col.HeaderText = "KDV";
                        col.MappingName = "kdv";
                        col.Width = 30 * this.w;
                        ts.GridColumnStyles.Add(col);
                    }

                    break;
                case enumSecimTipi.varyant:
					
                    this.Text = "Varyant Seçimi";
					
                    this.SELECT_ISIM = "varyant";
                    this.SELECT_SQL = "select varyantID, varyantKod, varyantAdi from varyant";

                    this.cmdKod.Text = "Varyant Kod";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "varyantID";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Kod";
                    col.MappingName = "varyantKod";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Varyant İsmi";
                    col.MappingName = "varyantAdi";
                    col.Width = 110 * this.w;
                    ts.GridColumnStyles.Add(col);

                    break;
                case enumSecimTipi.depo:
					
                    this.Text = "Depo Seçimi";

                    this.SELECT_ISIM = "depo";
                    this.SELECT_SQL = "select id, depoNo, depoAdi from depo";

                    this.cmdKod.Text = "Depo No";
					
                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "id";
                    col.MappingName = "id";
                    col.Width = 0;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Depo No";
                    col.MappingName = "depoNo";
                    col.Width = 50 * this.w;
                    ts.GridColumnStyles.Add(col);

                    col = new DataGridTextBoxColumn();
                    col.HeaderText = "Depo İsmi";
                    col.MappingName = "depoAdi";
                    col.Width = 160 * this.w;
                    ts.GridColumnStyles.Add(col);
                    break;
            }

            // The style is attached once. Later searches only swap the DataSource.
            this.gridSelect.TableStyles.Add(ts);
        }

        private void FormSelect_Load(object sender, EventArgs e)
        {
            // The search must run before the checks below, since they depend on the rowCount it
            // sets.
            if (this.searchRun)
            {
                this.cmdBul_Click(sender, e);
            }
			
            // Resets the cursor that the caller or the search left in a wait state.
            Cursor.Current = Cursors.Default;

            // Zero rows: the dialog sets Cancel and closes before the user sees an empty list.
            if (this.emptyCancel && this.rowCount == 0)
            {
                this.cmdCancel_Click(sender, e);
                this.Close();
                return;
            }

            // Exactly one row: cmdSec_Click reads the current row, which is the only one, and the
            // form closes whether or not that read succeeded.
            if (this.oneSelect && this.rowCount == 1)
            {
                this.cmdSec_Click(sender, e);
                this.Close();
            }
        }

        /// <summary>
        /// Reads the current grid row into the public fields by cell index. DialogResult is set to
        /// OK only if every read needed for the kind succeeds.
        /// </summary>
        private void cmdSec_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRowIndex is -1 when the grid has no rows or nothing is current.
                if (this.gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir " + this.SELECT_ISIM + " seçiniz!", "Dikkat");
                    return;
                }
                // An unboxing cast, so the id column must arrive as Int32 or the outer catch
                // reports the error.
                this.ID = (int)this.gridSelect[gridSelect.CurrentRowIndex, 0];
                this.Kod = gridSelect[gridSelect.CurrentRowIndex, 1].ToString();
                this.Adi = gridSelect[gridSelect.CurrentRowIndex, 2].ToString();
                switch (tip)
                {
                    case enumSecimTipi.cari:
                        // A failed bakiye read, for example a null value, is ignored. Bakiye keeps
                        // its earlier value and the selection still returns OK.
                        try { this.Bakiye = (double)this.gridSelect[gridSelect.CurrentRowIndex, 3]; }
                        catch { }
                        break;
                    case enumSecimTipi.stok:
                        try
                        {
                            this.Birim = gridSelect[gridSelect.CurrentRowIndex, 3].ToString();
                            this.Sira = (int)this.gridSelect[gridSelect.CurrentRowIndex, 4];
                            // These casts expect the stok columns to arrive as Int16 (and sira as
                            // Int32). Any mismatch or null is shown by the catch below, and the
                            // dialog stays open rather than returning a half-read row.
                            this.varyantli = (short)this.gridSelect[gridSelect.CurrentRowIndex, 5] == 1 ? true : false;
                            this.Tracktype = (short)this.gridSelect[gridSelect.CurrentRowIndex, 6];
                            this.Loctracking = (short)this.gridSelect[gridSelect.CurrentRowIndex, 7];
                            Hane = (short)this.gridSelect[gridSelect.CurrentRowIndex, 8];
                            Tip = (short)this.gridSelect[gridSelect.CurrentRowIndex, 9];
                            // Uses the same flag as the constructor, so index 10 is read only when
                            // the fiyat column exists.
                            if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                            {
                                this.Fiyat = (double)gridSelect[gridSelect.CurrentRowIndex, 10];
                            }
                        }
                        catch (Exception ex)
                        {
                            // Returns without setting DialogResult. ID, Kod and Adi have already
                            // been overwritten at this point.
                            clsError.Error(this, ex);
                            return;
                        }
                        break;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Flips between searching by code and by name and relabels the button to show the column
        /// the next search will use. It does not run the search again.
        /// </summary>
        private void cmdKod_Click(object sender, EventArgs e)
        {
            if (kodAra)
            {
                this.kodAra = !this.kodAra;
                switch (this.tip)
                {
                    case enumSecimTipi.cari:
                        this.cmdKod.Text = "Cari Adı";
                        break;
                    case enumSecimTipi.proje:
                        this.cmdKod.Text = "Proje Adı";
                        break;
                    case enumSecimTipi.raf:
                        this.cmdKod.Text = "Raf Adı";
                        break;
                    case enumSecimTipi.stok:
                        this.cmdKod.Text = "Stok Adı";
                        break;
                    case enumSecimTipi.varyant:
                        cmdKod.Text = "Varyant Adı";
                        break;
                    case enumSecimTipi.depo:
                        cmdKod.Text = "Depo Adı";
                        break;
                }
            }
            else
            {
                this.kodAra = !this.kodAra;
                switch (this.tip)
                {
                    case enumSecimTipi.cari:
                        this.cmdKod.Text = "Cari Kod";
                        break;
                    case enumSecimTipi.proje:
                        this.cmdKod.Text = "Proje Kod";
                        break;
                    case enumSecimTipi.raf:
                        this.cmdKod.Text = "Raf Kod";
                        break;
                    case enumSecimTipi.stok:
                        this.cmdKod.Text = "Stok Kod";
                        break;
                    case enumSecimTipi.varyant:
                        cmdKod.Text = "Varyant Kod";
                        break;
                    case enumSecimTipi.depo:
                        cmdKod.Text = "Depo No";
                        break;
                }
            }
            // Focus and select-all let the user type a new term over the old one right away.
            this.textAra.Focus();
            this.textAra.SelectAll();
        }

        /// <summary>
        /// Shows the wait cursor around a search and always restores the default in finally.
        /// RefrehListSelect reports its own errors, so the empty catch only covers the focus calls.
        /// </summary>
        private void cmdBul_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.RefrehListSelect();
                this.textAra.Focus();
                this.textAra.SelectAll();
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds and runs the search query and binds the result to the grid. Errors go to clsError
        /// and leave the previous DataSource in place.
        /// </summary>
        private void RefrehListSelect()
        {
            try
            {
                string kolon;

                // Picks the code column used for filtering and ordering. The default branch is not
                // reached by any value of enumSecimTipi.
                switch (tip)
                {
                    case enumSecimTipi.cari: kolon = "cariKod"; break;
                    case enumSecimTipi.proje: kolon = "projeKod"; break;
                    case enumSecimTipi.raf: kolon = "CODE"; break;
                    case enumSecimTipi.stok: kolon = "stokKod"; break;
                    case enumSecimTipi.varyant: kolon = "varyantKod"; break;
                    case enumSecimTipi.depo: kolon = "depoNo"; break;
                    default: kolon = "cariKod"; break;
                }

                // In name mode the column is replaced by the name column of the same kind.
                if (!this.kodAra)
                {
                    switch (tip)
                    {
                        case enumSecimTipi.cari: kolon = "cariAdi"; break;
                        case enumSecimTipi.proje: kolon = "projeAdi"; break;
                        case enumSecimTipi.raf: kolon = "NAME"; break;
                        case enumSecimTipi.stok: kolon = "stokAdi"; break;
                        case enumSecimTipi.varyant: kolon = "varyantAdi"; break;
                        case enumSecimTipi.depo: kolon = "depoAdi"; break;
                    }
                }

                // Every piece added starts with " and ", so it can follow the base condition
                // written in the WHERE below.
                string sqlWhile = "";
                // Both commands are built on every search, but only the one matching the kind
                // runs. Parameters go onto that same command.
                SqlCeCommand command = new SqlCeCommand();
                command.Connection = clsGeneral.ceConn;

                // The server connection is opened for every kind, including those that query only
                // the local CE database. On failure a message is shown and the grid keeps its old
                // rows.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = clsGeneral.sqlConn;
		
                // The term is trimmed and wrapped in %, so "12" matches "A123". Blank or
                // whitespace-only text adds no filter.
                if (this.textAra.Text.Trim() != "")
                {
                    sqlWhile += " and " + kolon + " like @ara";

                    if (this.tip == enumSecimTipi.raf)
                    {
                        sqlCommand.Parameters.AddWithValue("@ara", "%" + this.textAra.Text.Trim() + "%");
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@ara", "%" + this.textAra.Text.Trim() + "%");
                    }
                }
		
                if (parametreler != null)
                {
                    foreach (clsParam p in parametreler)
                    {
                        // The condition text and parameter name are joined as given. For example,
                        // sqlWhile "cariKod =" with Name "@k" gives " and cariKod = @k". Each Name
                        // is added as its own parameter, so names must differ from each other and
                        // from @ara.
                        sqlWhile += " and " + p.sqlWhile + " " + p.Name;

                        if (this.tip == enumSecimTipi.raf)
                        {
                            sqlCommand.Parameters.AddWithValue(p.Name, p.Value);
                        }
                        else
                        {
                            command.Parameters.AddWithValue(p.Name, p.Value);
                        }
                        
                    }
                }

                DataTable tbl = new DataTable();
                if (tip == enumSecimTipi.raf)
                {
                    // For raf, depoId 3 and text "ab" in code mode, the query becomes the LOCATION
                    // select plus " where INVENNR=3 and CODE like @ara order by CODE".
                    sqlCommand.CommandText = SELECT_SQL + " where INVENNR=" + depoId.ToString() + sqlWhile + " order by " + kolon;
                    SqlDataAdapter da = new SqlDataAdapter(sqlCommand);
                    da.Fill(tbl);
                }
                else 
                {
                    // Stok rows are limited to tip=0. Other kinds use 1=1, so the " and ..."
                    // pieces still form valid SQL. For example, a cari search with no text becomes
                    // "... from cari where  1=1  order by cariKod".
                    command.CommandText = SELECT_SQL + " where " + (tip == enumSecimTipi.stok ? " tip=0 " : " 1=1 ") + sqlWhile + " order by " + kolon;
                    SqlCeDataAdapter da = new SqlCeDataAdapter(command);
                    da.Fill(tbl);
                }               
                // Stored before binding so FormSelect_Load can decide on auto-cancel or
                // auto-select.
                rowCount = tbl.Rows.Count;
                gridSelect.DataSource = tbl;
		
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Highlights the whole row whenever the current cell moves, so the selection matches the
        /// row cmdSec_Click will read.
        /// </summary>
        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.gridSelect.CurrentRowIndex > -1)
            {
                this.gridSelect.Select(gridSelect.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Enter (character 13) in the search box runs the same search as the Bul button.
        /// </summary>
        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this.cmdBul_Click(sender, e);
            }
        }

        /// <summary>
        /// Setting DialogResult alone ends the modal dialog. The public fields keep whatever values
        /// they held before.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With cursorNormal false, the wait cursor is turned on as the form closes and stays on
        /// after it has closed.
        /// </summary>
        private void FormSelect_Closed(object sender, EventArgs e)
        {
            if (!cursorNormal)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog for a 240 by 320 client area with DPI scaling: the mode button and
        /// search box on top, the grid in the middle, and Seç and Vazgeç at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridSelect = new DataGrid();
            this.cmdCancel = new Button();
            this.cmdSec = new Button();
            this.textAra = new TextBox();
            this.cmdBul = new Button();
            this.cmdKod = new Button();
            this.SuspendLayout();

            this.gridSelect.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.gridSelect.Location = new Point(0, 46);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Size = new Size(240, 231);
            this.gridSelect.TabIndex = 0;
            this.gridSelect.CurrentCellChanged += new EventHandler(this.gridSelect_CurrentCellChanged);

            this.cmdCancel.Location = new Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(60, 26);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);

            this.cmdSec.Location = new Point(87, 291);
            this.cmdSec.Name = "cmdSec";
            this.cmdSec.Size = new Size(73, 26);
            this.cmdSec.TabIndex = 5;
            this.cmdSec.Text = "Seç";
            this.cmdSec.Click += new EventHandler(this.cmdSec_Click);

            this.textAra.Location = new Point(72, 22);
            this.textAra.Name = "textAra";
            this.textAra.Size = new Size(115, 23);
            this.textAra.TabIndex = 0;
            this.textAra.KeyPress += new KeyPressEventHandler(this.textAra_KeyPress);

            this.cmdBul.Location = new Point(193, 21);
            this.cmdBul.Name = "cmdBul";
            this.cmdBul.Size = new Size(44, 23);
            this.cmdBul.TabIndex = 2;
            this.cmdBul.TabStop = false;
            this.cmdBul.Text = "Bul";
            this.cmdBul.Click += new EventHandler(this.cmdBul_Click);

            this.cmdKod.Location = new Point(0, 23);
            this.cmdKod.Name = "cmdKod";
            this.cmdKod.Size = new Size(70, 20);
            this.cmdKod.TabIndex = 1;
            this.cmdKod.TabStop = false;
            this.cmdKod.Text = "... Kod";
            this.cmdKod.Click += new EventHandler(this.cmdKod_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.cmdKod);
            this.Controls.Add(this.cmdBul);
            this.Controls.Add(this.textAra);
            this.Controls.Add(this.cmdSec);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gridSelect);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSelect";
            this.Text = "... Seçimi";
            this.Closed += new EventHandler(this.FormSelect_Closed);
            this.Load += new EventHandler(this.FormSelect_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One extra caller condition. sqlWhile is raw SQL written before the parameter name, Name
        /// is that parameter, and Value is bound to it on the command that runs.
        /// </summary>
        public class clsParam
        {
            public string sqlWhile;
            public string Name;
            public object Value;

            public clsParam(string sqlWhile, string Name, object Value)
            {
                this.sqlWhile = sqlWhile;
                this.Name = Name;
                this.Value = Value;
            }
        }

        /// <summary>
        /// The record kinds the dialog can list. Each one chooses the query, the columns, the
        /// connection and the filter columns used in this class.
        /// </summary>
        public enum enumSecimTipi
        {
            cari,
            proje,
            stok,
            varyant,
            depo,
            raf
        }
    }
}
