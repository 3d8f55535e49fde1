/*
 * Shows a borderless dialog for picking one record of six kinds, filtered by code or by name, and
 * hands the chosen row back through public fields. The constructor fixes the base SELECT, the grid
 * column styles and the labels for each enumSecimTipi. RefrehListSelect then adds a WHERE clause
 * built from a fixed per-type condition, the search text and any clsParam filters. It runs the
 * query on the SqlCe connection, or on the SqlClient connection for raf only, and binds the result
 * to the grid. cmdSec_Click reads the current row by grid column index into ID, Kod, Adi and
 * type-specific fields, then sets DialogResult OK. Load can run the search at once and then cancel
 * or pick on its own when the result has zero or one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.General;
using GalneNor.Sistem;
using System.Data.SqlClient;

namespace GalneNor.Forms
{
    public partial class fResultSelect : fResultBase
    {
        /// <summary>
        /// Width multiplier for the visible grid columns. For example, the cari name column is 110
        /// wide, or 220 when clsFormUtils.wideScreen is true.
        /// </summary>
        int w = clsFormUtils.wideScreen ? 2 : 1;

        /// <summary>
        /// Outputs the caller reads after DialogResult.OK. ID, Kod and Adi come from columns 0 to 2
        /// for every type; the fields below are filled only for cari (Bakiye) or stok.
        /// </summary>
        public int ID;
        /// <summary>
        /// Word put into the "no row selected" message; set per type in the constructor.
        /// </summary>
        string SELECT_ISIM = "";
        /// <summary>
        /// Base query without WHERE. RefrehListSelect appends " where ", the filters and " order by
        /// " plus the search column.
        /// </summary>
        string SELECT_SQL = "";
        /// <summary>
        /// True filters and orders by the code column, false by the name column. cmdKod_Click flips
        /// it.
        /// </summary>
        bool kodAra = true;
        public string Birim = "";
        public int Sira = 0;
        public bool varyantli = false;
        public double Bakiye = 0;
        public double Fiyat = 0;
        public string Kod = "";
        public string Adi = "";
        public short Loctracking = 0;
        public short Tracktype = 0;
        public short Hane = 0;
        public short Tip = 0;
        /// <summary>
        /// When false, closing the form leaves the wait cursor showing.
        /// </summary>
        bool cursorNormal;
        /// <summary>
        /// Extra WHERE terms, each added as " and " + sqlWhile + " " + Name with Value bound to
        /// Name. Null means no extra terms.
        /// </summary>
        List<clsParam> parametreler;
        /// <summary>
        /// With emptyCancel set, Load cancels the dialog when rowCount is 0.
        /// </summary>
        bool emptyCancel;
        /// <summary>
        /// With oneSelect set, Load picks the row itself when rowCount is 1.
        /// </summary>
        bool oneSelect;
        /// <summary>
        /// When true, Load runs the search once before the user types anything.
        /// </summary>
        bool searchRun;
        /// <summary>
        /// Used only by the raf query, as the INVENNR value.
        /// </summary>
        int depoId;
        /// <summary>
        /// Row count of the last search. It stays 0 until a search has run.
        /// </summary>
        int rowCount;
        //Gelen Tipe Göre Select Geri Dönme işlemi
        enumSecimTipi tip;
        /// <summary>
        /// Each member has its own case in the constructor, cmdKod_Click and RefrehListSelect. Only
        /// cari and stok get extra fields in cmdSec_Click.
        /// </summary>
        public enum enumSecimTipi { cari, proje, stok, varyant, depo,raf };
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
        /// The shorter constructors chain to the full one with cursorNormal true, no parameters,
        /// and no emptyCancel or oneSelect. depoId is 0 unless given.
        /// </summary>
        public fResultSelect(enumSecimTipi tip)
            : this(tip, true, null, false, false, false, 0)
        {

        }

        public fResultSelect(enumSecimTipi tip, bool searchRun)
            : this(tip, true, null, false, false, searchRun, 0)
        {

        }
        public fResultSelect(enumSecimTipi tip, int depoId)
            : this(tip, true, null, false, false, false, depoId)
        {

        }

        /// <summary>
        /// Only stores the options and builds the grid layout. No query runs until Load or a
        /// search.
        /// </summary>
        public fResultSelect(enumSecimTipi tip, bool cursorNormal, List<clsParam> parametreler, bool emptyCancel, bool oneSelect, bool searchRun, int depoId)
        {
            InitializeComponent();
            this.tip = tip;
            this.cursorNormal = cursorNormal;
            this.parametreler = parametreler;
            this.emptyCancel = emptyCancel;
            this.oneSelect = oneSelect;
            this.searchRun = searchRun;
            this.depoId = depoId;

            // One table style holds the column styles for the chosen type. Their order sets the
            // column indexes that cmdSec_Click reads.
            DataGridTableStyle tables = new DataGridTableStyle();
            DataGridTextBoxColumn cols;

            switch (tip)
            {
                case enumSecimTipi.cari:
                    this.Text = "Cari Seçimi";
                    SELECT_ISIM = "cari";
                    // The balance shown, and later returned as Bakiye, is the sum of the two
                    // stored balances.
                    SELECT_SQL = "select cariID, cariKod, cariAdi, cariBakiye + islemBakiye as bakiye from cari";
                    this.cmdKod.Text = "Cari Kod";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "cariID";
                    // Width 0 hides the id but keeps it at index 0, where cmdSec_Click reads ID.
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Cari Kod";
                    cols.MappingName = "cariKod";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Ünvan";
                    cols.MappingName = "cariAdi";
                    cols.Width = 110 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Bakiye";
                    cols.MappingName = "bakiye";
                    cols.Width = 60 * w;
                    cols.Format = "n2";
                    tables.GridColumnStyles.Add(cols);

                    break;
                case enumSecimTipi.proje:
                    this.Text = "Proje Seçimi";
                    SELECT_ISIM = "proje";
                    SELECT_SQL = "select projeID, projeKod, projeAdi, specode from proje";
                    this.cmdKod.Text = "Proje Kod";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "projeID";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Proje Kod";
                    cols.MappingName = "projeKod";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Proje Adı";
                    cols.MappingName = "projeAdi";
                    cols.Width = 110 * w;
                    tables.GridColumnStyles.Add(cols);


                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Özel Kod";
                    cols.MappingName = "specode";
                    cols.Width = 60 * w;
                    tables.GridColumnStyles.Add(cols);
                    break;
                case enumSecimTipi.raf:
                    this.Text = "Raf Seçimi";
                    SELECT_ISIM = "raf";
                    // The shelf query runs on the SQL Server connection, with
                    // clsGeneral.Ayarlar.LogoTamFirma put before the table name.
                    SELECT_SQL = "select LOGICALREF locId, CODE locCode, NAME locName from " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION ";
                    this.cmdKod.Text = "Raf Kodu";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "locId";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Raf Kodu";
                    cols.MappingName = "locCode";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Raf Adı";
                    cols.MappingName = "locName";
                    cols.Width = 110 * w;
                    tables.GridColumnStyles.Add(cols);
                    break;
                case enumSecimTipi.stok:
                    this.Text = "Malzeme Seçimi";
                    SELECT_ISIM = "malzeme";
                    SELECT_SQL = "select s.stokID, s.varyantli, ";
                    // With isSubstring set, the code shown is the part after the first '.', so
                    // "AB.123" gives "123". With no dot, PATINDEX returns 0, the start is 1, and
                    // the whole code stays.
                    SELECT_SQL += clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(s.stokKod,PATINDEX('%.%',s.stokKod)+1,LEN(s.stokKod)) stokKod, " : "stokKod, ";
                    SELECT_SQL += "s.stokAdi, b.birim, b.sira ";
                    // Price and VAT are selected only for users allowed to see prices. The same
                    // flag gates the two grid columns below and the Fiyat read in cmdSec_Click, so
                    // all three must stay in step.
                    if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                    {
                        SELECT_SQL += ", s.fiyat, (case s.incvat when 1 then 'Dahil' else 'Hariç' end) as kdv ";
                    }
                    SELECT_SQL += " , s.TrackType, s.LocTracking, b.hane, b.tip ";
                    // The left join gives one row per barkod row of an item. The "tip=0" condition
                    // added in RefrehListSelect keeps only those, so an item with no barkod row is
                    // not listed.
                    SELECT_SQL += "from stok s left join barkod b on b.stokID=s.stokID ";

                    this.cmdKod.Text = "Stok Kod";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "stokID";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Kod";
                    cols.MappingName = "stokKod";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Malzeme İsmi";
                    cols.MappingName = "stokAdi";
                    cols.Width = 110 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Birim";
                    cols.MappingName = "birim";
                    cols.Width = 120 * w;
                    tables.GridColumnStyles.Add(cols);

                    // Hidden, yet read at index 4 into Sira. The hidden columns 5 to 9 are read
                    // the same way.
                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Sıra";
                    cols.MappingName = "sira";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "varyantli";
                    cols.MappingName = "varyantli";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Izleme";
                    cols.MappingName = "TrackType";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);
                    
                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "StokYeri";
                    cols.MappingName = "LocTracking";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Hane";
                    cols.MappingName = "hane";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Tip";
                    cols.MappingName = "tip";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    // When present, Fiyat takes index 10 and KDV index 11, after the hidden
                    // columns.
                    if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                    {
                        cols = new DataGridTextBoxColumn();
                        cols.HeaderText = "Fiyat";
                        cols.MappingName = "fiyat";
                        cols.Width = 60 * w;
                        cols.Format = "n2";
                        // A null price shows as an empty cell.
                        cols.NullText = "";
                        tables.GridColumnStyles.Add(cols);

                        cols = new DataGridTextBoxColumn();
                        cols.HeaderText = "KDV";
                        cols.MappingName = "kdv";
                        cols.Width = 30 * w;
                        tables.GridColumnStyles.Add(cols);
                    }
                    
                    break;
                case enumSecimTipi.varyant:
                    this.Text = "Varyant Seçimi";
                    SELECT_ISIM = "varyant";
                    SELECT_SQL = "select varyantID, varyantKod, varyantAdi from varyant";
                    this.cmdKod.Text = "Varyant Kod";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "varyantID";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Kod";
                    cols.MappingName = "varyantKod";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Varyant İsmi";
                    cols.MappingName = "varyantAdi";
                    cols.Width = 110 * w;
                    tables.GridColumnStyles.Add(cols);
                    break;
                case enumSecimTipi.depo:
                    this.Text = "Depo Seçimi";
                    SELECT_ISIM = "depo";
                    SELECT_SQL = "select id, depoNo, depoAdi from depo";
                    this.cmdKod.Text = "Depo No";

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "id";
                    cols.MappingName = "id";
                    cols.Width = 0;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Depo No";
                    cols.MappingName = "depoNo";
                    cols.Width = 50 * w;
                    tables.GridColumnStyles.Add(cols);

                    cols = new DataGridTextBoxColumn();
                    cols.HeaderText = "Depo İsmi";
                    cols.MappingName = "depoAdi";
                    cols.Width = 160 * w;
                    tables.GridColumnStyles.Add(cols);
                    break;
            }
            gridSelect.TableStyles.Add(tables);

        }

        /// <summary>
        /// Order matters: the optional search sets rowCount before the zero-row and one-row checks
        /// use it.
        /// </summary>
        private void fResultSelect_Load(object sender, EventArgs e)
        {
            if (searchRun)
            {
                cmdBul_Click(sender, e);
            }
            
            // Resets the cursor that a caller may have set before opening the dialog.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // rowCount is set only by a search. With emptyCancel but no searchRun it is still 0
            // here, so the dialog closes as cancelled.
            if (emptyCancel && rowCount == 0)
            {
                cmdCancel_Click(sender, e);
                this.Close();
            }
            if (oneSelect && rowCount == 1)
            {
                // Runs the same code as the Select button, then closes.
                cmdSec_Click(sender, e);
                this.Close();
            }
        }

        private void cmdSec_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRowIndex is -1 when no row is current, for example after an empty result.
                if (gridSelect.CurrentRowIndex < 0)
                {
                    MessageBox.Show("Lütfen bir " + SELECT_ISIM + " seçiniz!", "Dikkat");
                    return;
                }
                // These are direct casts. A value of another type throws, the outer catch reports
                // it, and DialogResult stays unset, so the dialog stays open.
                ID = (int)gridSelect[gridSelect.CurrentRowIndex, 0];
                Kod = gridSelect[gridSelect.CurrentRowIndex, 1].ToString();
                Adi = gridSelect[gridSelect.CurrentRowIndex, 2].ToString();
                switch (tip)
                {
                    // A failed balance cast is ignored, and Bakiye keeps its earlier value (0
                    // unless set before).
                    case enumSecimTipi.cari: try { Bakiye = (double)gridSelect[gridSelect.CurrentRowIndex, 3]; }
                        catch { }; break;
                    case enumSecimTipi.stok:
                        // The indexes 3 to 9 match the stok column-style order: birim, sira,
                        // varyantli, TrackType, LocTracking, hane, tip. A failing cast is shown,
                        // and the dialog stays open rather than returning a half-read row.
                        try { 
                            Birim = gridSelect[gridSelect.CurrentRowIndex, 3].ToString();
                            Sira = (int)gridSelect[gridSelect.CurrentRowIndex, 4];
                            // A stored 1 gives true; any other short value gives false.
                            varyantli = ((short)gridSelect[gridSelect.CurrentRowIndex, 5] == 1) ? true : false;
                            Tracktype = (short)gridSelect[gridSelect.CurrentRowIndex, 6]; 
                            Loctracking = (short)gridSelect[gridSelect.CurrentRowIndex, 7];
                            Hane = (short)gridSelect[gridSelect.CurrentRowIndex, 8];
                            Tip = (short)gridSelect[gridSelect.CurrentRowIndex, 9];
                            if (!clsGeneral.aktifKullanici.siparisGenelFiyatGoremez)
                            {
                                // Index 10 exists only under the same price permission that added
                                // the Fiyat column.
                                Fiyat = (double)gridSelect[gridSelect.CurrentRowIndex, 10];
                            }
                        }
                        catch (Exception ex) { clsError.Error(this, ex); return; }; break;
                }
                // Reached only when all reads above succeeded; the caller reads the public fields
                // after this result.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        /// <summary>
        /// Switches between code and name search and relabels the button. The list is not reloaded,
        /// so the new mode applies from the next search.
        /// </summary>
        private void cmdKod_Click(object sender, EventArgs e)
        {
            if (kodAra)
            {
                kodAra = !kodAra;
                switch (tip)
                {
                    case enumSecimTipi.cari: this.cmdKod.Text = "Cari Adı"; break;
                    case enumSecimTipi.proje: this.cmdKod.Text = "Proje Adı"; break;
                    case enumSecimTipi.raf: this.cmdKod.Text = "Raf Adı"; break;
                    case enumSecimTipi.stok: this.cmdKod.Text = "Stok Adı"; break;
                    case enumSecimTipi.varyant: this.cmdKod.Text = "Varyant Adı"; break;
                    case enumSecimTipi.depo: this.cmdKod.Text = "Depo Adı"; break;
                }
            }
            else
            {
                kodAra = !kodAra;
                switch (tip)
                {
                    case enumSecimTipi.cari: this.cmdKod.Text = "Cari Kod"; break;
                    case enumSecimTipi.proje: this.cmdKod.Text = "Proje Kod"; break;
                    case enumSecimTipi.raf: this.cmdKod.Text = "Raf Kod"; break;
                    case enumSecimTipi.stok: this.cmdKod.Text = "Stok Kod"; break;
                    case enumSecimTipi.varyant: this.cmdKod.Text = "Varyant Kod"; break;
                    case enumSecimTipi.depo: this.cmdKod.Text = "Depo No"; break;
                }
            }
            // Puts focus back in the search box with its text selected, so typing replaces it and
            // Enter searches again.
            this.textAra.Focus();
            this.textAra.SelectAll();
        }

        private void cmdBul_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the search are swallowed here, since RefrehListSelect reports its
                // own. The finally block always restores the cursor.
                Cursor.Current = Cursors.WaitCursor;
                RefrehListSelect();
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

        private void RefrehListSelect()
        {
            try
            {
                // str is both the LIKE column and the ORDER BY column. The cari code column is
                // also the fallback.
                string str = "cariKod";
                switch (tip)
                {
                    case enumSecimTipi.cari: str = "cariKod"; break;
                    case enumSecimTipi.proje: str = "projeKod"; break;
                    case enumSecimTipi.raf: str = "CODE"; break;
                    case enumSecimTipi.stok: str = "stokKod"; break;
                    case enumSecimTipi.varyant: str = "varyantKod"; break;
                    case enumSecimTipi.depo: str = "depoNo"; break;
                }
                if (!kodAra)
                {
                    switch (tip)
                    {
                        case enumSecimTipi.cari: str = "cariAdi"; break;
                        case enumSecimTipi.proje: str = "projeAdi"; break;
                        case enumSecimTipi.raf: str = "NAME"; break;
                        case enumSecimTipi.stok: str = "stokAdi"; break;
                        case enumSecimTipi.varyant: str = "varyantAdi"; break;
                        case enumSecimTipi.depo: str = "depoAdi"; break;
                    }
                }
                string whileStr = "";

                // Two commands are prepared, but only the one for the current type runs. Every
                // parameter must go to that same command.
                SqlCeCommand myCommand = new SqlCeCommand();
                myCommand.Connection = clsGeneral.ceConn;

                // The SQL Server connection is checked for every type. Without it no list loads,
                // even for types read through SqlCe.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand mySqlCommand = new SqlCommand();
                mySqlCommand.Connection = clsGeneral.sqlConn;

                // The text may match anywhere in the column: "abc" is bound as "%abc%". Empty or
                // spaces-only text adds no filter, and every row is listed.
                if (textAra.Text.Trim() != "")
                {
                    
                    whileStr += " and " + str + " like @ara";

                    if(tip == enumSecimTipi.raf)
                    {
                        mySqlCommand.Parameters.AddWithValue("@ara", "%" + textAra.Text.Trim() + "%");
                    }
                    else{
                        myCommand.Parameters.AddWithValue("@ara", "%" + textAra.Text.Trim() + "%");
                    }
                    
                }
                // Each clsParam adds one term and one parameter. Its Name must be the parameter
                // name as written in the SQL.
                if (parametreler != null)
                    foreach (clsParam cl in parametreler)
                    {
                        whileStr += " and " + cl.sqlWhile + " " + cl.Name;
                        if (tip == enumSecimTipi.raf)
                        {
                            mySqlCommand.Parameters.AddWithValue(cl.Name, cl.Value);
                        }
                        else
                        {
                            myCommand.Parameters.AddWithValue(cl.Name, cl.Value);
                        }
                        
                    }

                // Stock rows are limited to barkod rows with tip=0, and shelves to the given
                // warehouse. The "1=1" for the other types lets every further filter start with
                // " and".
                String stib = (tip == enumSecimTipi.stok) ? " tip=0 " : (tip == enumSecimTipi.raf) ? " INVENNR=" + depoId.ToString() + " " : " 1=1 ";
                // Trace: stok, code mode, text "abc" gives "... where  tip=0  and stokKod like
                // @ara order by stokKod". For raf with depoId 5 the condition is " INVENNR=5 ".
                if(tip == enumSecimTipi.raf)
                {
                    
                    mySqlCommand.CommandText = SELECT_SQL + " where " + stib + whileStr + " order by " + str;
                    DataTable kayitlar = new DataTable();
                    SqlDataAdapter kayitAdap = new SqlDataAdapter(mySqlCommand);
                    kayitAdap.Fill(kayitlar);
                    // rowCount feeds the zero-row and one-row checks in Load.
                    rowCount = kayitlar.Rows.Count;
                    gridSelect.DataSource = kayitlar;
                }
                else{
                    myCommand.CommandText = SELECT_SQL + " where " + stib + whileStr + " order by " + str;
                    DataTable kayitlar = new DataTable();
                    SqlCeDataAdapter kayitAdap = new SqlCeDataAdapter(myCommand);
                    kayitAdap.Fill(kayitlar);
                    rowCount = kayitlar.Rows.Count;
                    gridSelect.DataSource = kayitlar;
                }
                
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
        }

        private void gridSelect_CurrentCellChanged(object sender, EventArgs e)
        {
            // Selects the whole current row, so the highlighted row is the one cmdSec_Click reads.
            if (gridSelect.CurrentRowIndex > -1)
                gridSelect.Select(gridSelect.CurrentRowIndex);
        }

        private void textAra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the same search as the Bul button.
            if (e.KeyChar == '\r')
            {
                cmdBul_Click(sender, e);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Load also calls this when an empty result must cancel the dialog.
            this.DialogResult = DialogResult.Cancel;
        }

        private void fResultSelect_Closed(object sender, EventArgs e)
        {
            // With cursorNormal false, the wait cursor stays on after the form closes.
            if (!cursorNormal)
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }
    }
}
