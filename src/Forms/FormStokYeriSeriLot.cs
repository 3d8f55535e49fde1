/*
 * Dialog that picks the stock location (shelf), serial/lot and quantity for one document line, and
 * records the choice as a baseSerialLot on that line. Constructors store the mode fields (girismi,
 * fisTipi, warehouse numbers, document lines). Load then uses the lookup result to enable the
 * location and lot boxes, finds the remaining amount for the item in detay, and fills the
 * open-stock grid (RefreshListOut), the shelf-capacity grid (RefreshListIn), or both. Enter in the
 * location or lot box re-runs the lookups, and the quantity button sets the amount per read,
 * checked against shelf capacity when loading is controlled. Tamam builds the record, adds it to
 * malzeme.SL and closes with OK, while the list queries share clsGeneral.sqlConn and stop it after
 * each successful fill.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using GalneNor.Siniflar;
using GalneNor.General;

namespace GalneNor.Forms
{
    public class FormStokYeriSeriLot : FormBase
    {
        /// <summary>
        /// Lookup result for the scanned item. Its locTracking and trackType decide which input
        /// boxes stay enabled, and its stokID and varyantID pick the matching line in detay.
        /// </summary>
        clsAraBul bulunan;
        /// <summary>
        /// Document line being edited. Its stokID and birim feed every query, CON1 and CON2 scale
        /// quantities, and cmdTamam_Click appends the new serial/lot record to its SL list and
        /// overwrites its miktar.
        /// </summary>
        public baseFicheDetail malzeme;
        /// <summary>
        /// Checked only on close; while false, the form leaves a wait cursor behind when it closes.
        /// </summary>
        bool cursorNormal = false;
        bool ortakDepo = false;
        /// <summary>
        /// When true, RefreshListOut drops both the location and lot filters, so every open lot of
        /// the item in the warehouse is listed.
        /// </summary>
        bool stokYeriGor = false;
        int fisTipi = 0;
        /// <summary>
        /// When above zero, RefreshListOut lists only transactions whose STFICHEREF equals this id.
        /// </summary>
        int ambarFisId = 0;

        // Konstruktörler
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi) : this(bulunan, malzeme)
        {
            // girismi set here chooses between the shelf-capacity grid and the open-stock grid in
            // Load. fisTipi stays 0, so the configured ambarNo is the warehouse for both queries.
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
        }
        /// <summary>
        /// No detay list is passed, so the remaining-amount search is skipped, kalanMiktar keeps
        /// its default of 1 and sltransId stays 0.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool girismi, int fisTipi, int depoOut, int depoIn) : this(bulunan, malzeme)
        {
            this.girismi = girismi;
            this.fisTipi = fisTipi;
            this.depoIn = depoIn;
            this.depoOut = depoOut;
        }
        /// <summary>
        /// LocCode stays empty and fisTipi stays 0 here, so both list queries use the configured
        /// ambarNo as warehouse.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme,
                bool ortakDepo, bool girismi, BindingList<baseFicheDetail> detay) : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.detay = detay;
        }
        /// <summary>
        /// With girismi left false, the form always opens on the issue path against the configured
        /// ambarNo.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo) : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
        }
        /// <summary>
        /// Same issue path as the overload above, narrowed by ambarFisId to the transactions of one
        /// document.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, int ambarFisId) : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.ambarFisId = ambarFisId;
        }
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, string locCode, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay)
                                : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.LocCode = locCode;
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.depoIn = depoIn;
            this.fisTipi = fisTipi;
            this.detay = detay;
        }

        /// <summary>
        /// LocCode stays empty here, so on fisTipi 7 any far-side location filter compares against
        /// an empty code.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay)
                                : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.depoIn = depoIn;
            this.fisTipi = fisTipi;
            this.detay = detay;
        }
        /// <summary>
        /// Adds ambarFisId to the previous overload so the issue list is limited to one document's
        /// transactions.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay, int ambarFisId)
                                : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.depoIn = depoIn;
            this.fisTipi = fisTipi;
            this.detay = detay;
            this.ambarFisId = ambarFisId;
        }
        /// <summary>
        /// Only overload taking stokYeriGor. ortakDepo and depoIn keep their defaults, so a fisTipi
        /// that reads depoIn gets -2.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme, bool girismi, int fisTipi, int depoOut, BindingList<baseFicheDetail> detay, bool stokYeriGor) : this(bulunan, malzeme)
        {
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.fisTipi = fisTipi;
            this.detay = detay;
            this.stokYeriGor = stokYeriGor;
        }

        /// <summary>
        /// Quantity entered per read, in the line's unit; every use scales it by CON2/CON1 before
        /// comparing or storing. Starts at 1, matching the designer's button text.
        /// </summary>
        double girisAdet = 1;
        /// <summary>
        /// Location code handed in by a caller; empty unless the overload that takes locCode is
        /// used.
        /// </summary>
        string LocCode = "";
        int depoOut = -2;
        int depoIn = -2;
        /// <summary>
        /// Unit codes and conversion factors from the last unit lookup in OkutulacakMiktar. They
        /// keep earlier values when the lookup returns no row.
        /// </summary>
        string Unit1 = "";
        string Unit2 = "";
        double Conv1 = 0.0;
        double Conv2 = 0.0;
        /// <summary>
        /// Remaining amount split into whole Conv2-sized units and the leftover, shown in
        /// textRealAmount.
        /// </summary>
        int Unit1Amount;
        int Unit2Amount;
        double kalanMiktar = 1;
        /// <summary>
        /// True on the entry (giriş) path, which lists shelf capacity via RefreshListIn. False on
        /// the issue (çıkış) path, which lists open lots via RefreshListOut and needs a selected
        /// row.
        /// </summary>
        private bool girismi = false;
        /// <summary>
        /// Box that gets focus back after the quantity dialog: the lot box when lots are tracked,
        /// else the location box.
        /// </summary>
        TextBox focusText;
        /// <summary>
        /// Shelf-capacity table from the last RefreshListIn; cmdGirisAdet_Click looks up the typed
        /// location's LOADAMOUNT in it. Null until RefreshListIn reaches its fill.
        /// </summary>
        DataTable dtRafDurumu;
        /// <summary>
        /// Every other overload chains here first, so InitializeComponent has built the controls
        /// before they assign mode fields. Load reads those fields later, when the form is shown.
        /// </summary>
        public FormStokYeriSeriLot(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            InitializeComponent();
            this.bulunan = bulunan;
            this.malzeme = malzeme;
        }

        /// <summary>
        /// LOGICALREF of the source transaction from the matching detay line; above zero,
        /// RefreshListOut lists only that row.
        /// </summary>
        int sltransId = 0;
        /// <summary>
        /// Document lines searched for the remaining amount; null in overloads that do not pass it.
        /// </summary>
        private BindingList<baseFicheDetail> detay;

        /// <summary>
        /// Runs when the form is first shown, after the chosen constructor has set every mode
        /// field.
        /// </summary>
        private void FormStokYeriSeriLot_Load(object sender, EventArgs e)
        {
            // Bound with updates on property change, so a change in either box would write
            // straight back to malzeme; both boxes are read-only in the designer.
            textStokKod.DataBindings.Add("Text", malzeme, "stokKod", true, DataSourceUpdateMode.OnPropertyChanged);
            textStokAdi.DataBindings.Add("Text", malzeme, "stokAdi", true, DataSourceUpdateMode.OnPropertyChanged);
            // Reuses the location and lot saved statically by the last confirmed cmdTamam_Click,
            // so repeated reads at the same place need no retyping.
            textStokYeri.Text = clsAraBul.stokYeri;
            textLotNo.Text = clsAraBul.lotNo;
            cmdGirisAdet.Text = "Miktar: " + girisAdet.ToString();
            clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
            // A disabled location box also turns off the LOCCODE filters in both list queries,
            // since they test textStokYeri.Enabled.
            if (bulunan.locTracking == 0)
            {
                textStokYeri.Enabled = false;
                textStokYeri.ReadOnly = true;
            }
            else
            {
                textStokYeri.Focus();
                textStokYeri.SelectAll();
            }
            // Only trackType 1 keeps the lot box, and when location is not tracked the lot box
            // gets first focus. Disabling it removes the lot filter from RefreshListOut.
            if (bulunan.trackType == 1)
            {
                focusText = textLotNo;
                if (bulunan.locTracking == 0)
                {
                    textLotNo.Focus();
                    textLotNo.SelectAll();
                }
            }
            else
            {
                textLotNo.Enabled = false;
                textLotNo.ReadOnly = true;
                focusText = textStokYeri;
            }

            // Must run before the grid refresh, because it sets kalanMiktar and sltransId, which
            // RefreshListOut turns into OKUTMIKTAR and the LOGICALREF filter. At this point
            // textStokYeri holds the prefilled location.
            if (fisTipi == 28)
                OkutulacakMiktarUretimFisi(detay);
            else
                OkutulacakMiktar(detay);

            if (girismi)
            {
                // Entry on fisTipi 7 needs both grids: source lots above at height 74 and target
                // shelves moved to top 215 below. The expiry picker is hidden because
                // cmdTamam_Click takes the expiry from the source row.
                if (fisTipi == 7)
                {
                    gridMalzeme.Visible = true;
                    gridMalzeme.BringToFront();
                    gridMalzeme.Height = 74;
                    dgRafDurumu.Visible = true;
                    dgRafDurumu.BringToFront();
                    dgRafDurumu.Height = 74;
                    dgRafDurumu.Top = 215;
                    dtSonTarih.Visible = false;
                    RefreshListOut();
                    RefreshListIn();
                }
                else
                {
                    // Other entries show only the shelf grid; the expiry picker stays visible
                    // because it supplies expDate.
                    gridMalzeme.Visible = false;
                    dgRafDurumu.Visible = true;
                    gridMalzeme.BringToFront();
                    RefreshListIn();
                }
            }
            else
            {
                // Issue path: the user picks a source lot from the open-stock grid, whose row also
                // supplies the expiry date.
                gridMalzeme.Visible = true;
                dgRafDurumu.Visible = false;
                gridMalzeme.BringToFront();
                RefreshListOut();
                dtSonTarih.Visible = false;
            }
            // Resets to the default cursor once the loading queries are done.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Finds the first detay line with the same stock and variant at the typed location that
        /// still has a remaining amount. It then shows that amount split into units in
        /// textRealAmount. kalanMiktar, sltransId and the text stay unchanged when no line matches.
        /// </summary>
        void OkutulacakMiktar(BindingList<baseFicheDetail> detay)
        {
            if (detay != null)
            {
                for (int i = 0; i < this.detay.Count; i++)
                {
                    if (this.detay[i].stokID == bulunan.stokID && this.detay[i].varyantID == bulunan.varyantID
                     && this.detay[i].locCode == textStokYeri.Text && this.detay[i].kalanMiktar > 0)
                    {
                        kalanMiktar = this.detay[i].kalanMiktar;
                        sltransId = this.detay[i].sltransId;

                        string sql_cmd = "SELECT M.CONVFACT1, U.CODE ALTUNIT, M.CONVFACT2, Y.CODE ANAUNIT " +
                                         "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 " +
                                         "WHERE M.LINENR IN (1,2) AND (M.ITEMREF=@stokiD) AND (U.CODE=@unitCode)";
                        // Opens the shared connection only if none exists; it is not stopped here.
                        if (clsGeneral.sqlConn == null)
                            clsDatabase.StartSqlConnect();

                        using (var sc = new SqlCommand(sql_cmd, clsGeneral.sqlConn))
                        {
                            sc.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                            sc.Parameters.AddWithValue("@unitCode", malzeme.birim);
                            using (var reader = sc.ExecuteReader())
                            {
                                // Only the first row is read.
                                if (reader.Read())
                                {
                                    Unit1 = reader["ALTUNIT"].ToString();
                                    Unit2 = reader["ANAUNIT"].ToString();
                                    Conv1 = (double)reader["CONVFACT1"];
                                    Conv2 = (double)reader["CONVFACT2"];
                                }
                            }
                        }
                        // Whole Conv2-sized units and the leftover. With kalanMiktar 25 and Conv2
                        // 12, 25/12 is 2.08, so Unit1Amount is 2; 25 - 2*12 = 1, so Unit2Amount is
                        // 1.
                        Unit1Amount = (int)(this.detay[i].kalanMiktar / Conv2);
                        Unit2Amount = (int)(this.detay[i].kalanMiktar - Unit1Amount * Conv2);
                        // Equal factors mean there is no split, so only the Unit1 count is shown.
                        if (Conv1 != Conv2)
                        {
                            textRealAmount.Text =
                                Unit1Amount.ToString() + " " + Unit1 + " , " + Unit2Amount.ToString() + " " + Unit2;
                        }
                        else
                        {
                            textRealAmount.Text =
                                Unit1Amount.ToString() + " " + Unit1;
                        }
                        // Stops at the first match, so later lines for the same item are not
                        // considered.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup and display as OkutulacakMiktar, used for fisTipi 28. It matches on stock
        /// and variant alone, so the typed location does not affect which line is picked.
        /// </summary>
        void OkutulacakMiktarUretimFisi(BindingList<baseFicheDetail> detay)
        {
            if (detay != null)
            {
                for (int i = 0; i < this.detay.Count; i++)
                {
                    if (this.detay[i].stokID == bulunan.stokID && this.detay[i].varyantID == bulunan.varyantID && this.detay[i].kalanMiktar > 0)
                    {
                        kalanMiktar = this.detay[i].kalanMiktar;
                        sltransId = this.detay[i].sltransId;

                        string sql_cmd = "SELECT M.CONVFACT1, U.CODE ALTUNIT, M.CONVFACT2, Y.CODE ANAUNIT " +
                                         "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF " +
                                         "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 " +
                                         "WHERE M.LINENR IN (1,2) AND (M.ITEMREF=@stokiD) AND (U.CODE=@unitCode)";
                        if (clsGeneral.sqlConn == null)
                            clsDatabase.StartSqlConnect();

                        using (var sc = new SqlCommand(sql_cmd, clsGeneral.sqlConn))
                        {
                            sc.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                            sc.Parameters.AddWithValue("@unitCode", malzeme.birim);
                            using (var reader = sc.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    Unit1 = reader["ALTUNIT"].ToString();
                                    Unit2 = reader["ANAUNIT"].ToString();
                                    Conv1 = (double)reader["CONVFACT1"];
                                    Conv2 = (double)reader["CONVFACT2"];
                                }
                            }
                        }
                        // Same split as above: kalanMiktar 30 with Conv2 12 gives 2 and 6.
                        Unit1Amount = (int)(this.detay[i].kalanMiktar / Conv2);
                        Unit2Amount = (int)(this.detay[i].kalanMiktar - Unit1Amount * Conv2);
                        if (Conv1 != Conv2)
                        {
                            textRealAmount.Text =
                                Unit1Amount.ToString() + " " + Unit1 + " , " + Unit2Amount.ToString() + " " + Unit2;
                        }
                        else
                        {
                            textRealAmount.Text =
                                Unit1Amount.ToString() + " " + Unit1;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the location box re-reads the remaining amount for the new location and, when
        /// required, checks that the shelf is assigned to the item. It then either hands focus to
        /// the lot box or refreshes the lists.
        /// </summary>
        private void textStokYeri_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is carriage return, the Enter key.
            if (e.KeyChar == Convert.ToChar(13))
            {
                try
                {
                    if (fisTipi == 28)
                        OkutulacakMiktarUretimFisi(detay);
                    else
                        OkutulacakMiktar(detay);

                    // With controlled shelf loading on the entry path, only shelves listed for the
                    // item in ITEMSLOCASSIGN are accepted.
                    if (clsGeneral.Ayarlar.rafYuklemeKontrollu && girismi)
                    {
                        if (!clsDatabase.StartSqlConnect())
                        {
                            MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                            return;
                        }

                        using (var sqlComm = new SqlCommand())
                        {
                            sqlComm.Connection = clsGeneral.sqlConn;
                            using (var da = new SqlDataAdapter(sqlComm))
                            {
                                DataTable Table = new DataTable();
                                sqlComm.CommandText = "SELECT CODE FROM " + clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A WITH(NOLOCK) " +
                                    "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=A.locId WHERE itemId=@itemId";
                                sqlComm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                                da.Fill(Table);
                                bool bulundu = false;
                                string rafKodlari = "";
                                foreach (DataRow dr in Table.Rows)
                                {
                                    rafKodlari += dr[0].ToString() + ", ";
                                    // An ordinal comparison on the trimmed text, so letter case
                                    // and inner spaces must match the stored code.
                                    if (dr[0].ToString() == textStokYeri.Text.Trim())
                                    {
                                        bulundu = true;
                                    }
                                }
                                // A refused shelf returns before any refresh, leaving focus in the
                                // location box. The message lists the allowed codes, each followed
                                // by a comma.
                                if (!bulundu)
                                {
                                    MessageBox.Show("Yönetici ile görüşünüz!" + "\n"
                                        + textStokYeri.Text.Trim() + " Rafına yükleyemezsiniz. " + "\n" + "Yüklenebilecek Raflar : "
                                        + "\n" + rafKodlari);
                                    return;
                                }
                            }
                        }
                    }
                }
                catch (Exception hata)
                {
                    // Errors are only shown; the focus and refresh steps below still run.
                    MessageBox.Show(hata.Message, "Dikkat");
                }

                // When lots are tracked, the refresh waits for Enter in the lot box, and focus
                // moves there.
                if (textLotNo.Enabled)
                {
                    textLotNo.Focus();
                    textLotNo.SelectAll();
                    return;
                }
                else if (girismi)
                {
                    // Entry on fisTipi 7 refreshes both the source list and the target shelves.
                    if (fisTipi == 7)
                    {
                        RefreshListOut();
                        RefreshListIn();
                    }
                    else
                        RefreshListIn();
                }
                else
                {
                    RefreshListOut();
                }
                // Selecting the text lets the next scan replace it.
                textStokYeri.SelectAll();
            }
        }

        /// <summary>
        /// Fills gridMalzeme with the item's open serial/lot transactions in the chosen warehouse,
        /// earliest expiry first.
        /// </summary>
        private void RefreshListOut()
        {
            try
            {
                // Every refresh opens the connection; it is stopped only after a successful fill.
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                using (var sqlComm = new SqlCommand())
                {
                    sqlComm.Connection = clsGeneral.sqlConn;
                    using (var da = new SqlDataAdapter(sqlComm))
                    {
                        DataTable Table = new DataTable();
                        // The inner query takes uncancelled SLTRANS rows dated up to now with a
                        // remaining amount. It converts REMAMOUNT to the line unit: TRANSAMOUNT =
                        // floor(REMAMOUNT * TRANSCONV1 / TRANSCONV2), so 120 with factors 1 and 12
                        // gives 10, and rows under one whole unit are dropped. ITEMAMOUNT converts
                        // back (10 * 12 / 1 = 120), and OKUTMIKTAR is @kalanMiktar / TRANSCONV2 /
                        // TRANSCONV1. Each optional filter is appended only under its condition,
                        // and its parameter is added below whenever the filter is present.
                        string sqlCmd =
"SELECT LOCCODE, TRANSAMOUNT, TRANSUNIT, TRANSAMOUNT*TRANSCONV2/TRANSCONV1 ITEMAMOUNT, ITEMUNIT, " +
"EXPDATE, CODE, NAME, LOGICALREF, STTRANSREF, LOCREF, STFICHEREF, LINENR, " +
"@kalanMiktar/TRANSCONV2/TRANSCONV1 OKUTMIKTAR, TRANSUNIT OKUTBIRIM " +
"FROM (SELECT X.ITEMREF, INVENNR, X.LOCREF, X.LOGICALREF, X.STTRANSREF, X.STFICHEREF, LOCCODE, X.SLTRANSCONV1, " +
"X.SLTRANSCONV2, X.SLTRANSAMOUNT, X.SLTRANSUNIT, X.REMAMOUNT, Y.MAINUNIT, FLOOR(CAST((X.REMAMOUNT*Z.TRANSCONV1/Z.TRANSCONV2)AS VARCHAR))TRANSAMOUNT, " +
"Z.TRANSUNIT, Z.ITEMUNIT, LOCVOLUME, LOADEDVOLUME, TRANSUNITVOLUME, FULLVOLUME, X.DIVUNIT, EXPDATE, CODE, NAME, ITEMCODE, ITEMNAME, TRANSCONV1, TRANSCONV2, LINENR " +
"FROM (SELECT T.LOGICALREF, T.ITEMREF, L.INVENNR, T.LOCREF, L.CODE LOCCODE, S.CODE, S.NAME, M.CONVFACT1 SLTRANSCONV1, M.CONVFACT2 SLTRANSCONV2, " +
"U.DIVUNIT, T.REMAMOUNT, T.AMOUNT SLTRANSAMOUNT, U.CODE SLTRANSUNIT, T.EXPDATE, (L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, " +
"(T.UINFO7*T.AMOUNT)LOADEDVOLUME, ISNULL(T.UINFO7*T.AMOUNT,0) FULLVOLUME, I.CODE ITEMCODE, I.NAME ITEMNAME, T.STTRANSREF, T.STFICHEREF " +
"FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON (L.LOGICALREF=T.LOCREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON (S.LOGICALREF=T.SLREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "STFICHE F WITH(NOLOCK) ON (F.LOGICALREF=T.STFICHEREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON (I.LOGICALREF=T.ITEMREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=T.UOMREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF AND M.UNITLINEREF=U.LOGICALREF) " +
"WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) " +
"AND (T.IOCODE IN(1,2)) AND (T.DATE_<=GETDATE()) AND (T.INVENNO=@depoNo) " +
"AND (T.ITEMREF=@itemId) ) X " +
"LEFT JOIN (SELECT N.ITEMREF, U.CODE MAINUNIT FROM " +
"" + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N WITH(NOLOCK) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) WHERE (U.MAINUNIT=1) AND (N.ITEMREF=@itemId) ) Y ON Y.ITEMREF=X.ITEMREF " +
"LEFT JOIN (SELECT N.ITEMREF, U.CODE TRANSUNIT, V.CODE ITEMUNIT, N.CONVFACT1 TRANSCONV1, N.CONVFACT2 TRANSCONV2, N.VOLUME_ TRANSUNITVOLUME, N.LINENR " +
" FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=N.ITEMREF " +
"LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL V ON V.UNITSETREF=I.UNITSETREF AND V.MAINUNIT=1 " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) WHERE (N.ITEMREF=@itemId) AND (U.CODE=@unitCode) ) Z ON Z.ITEMREF=X.ITEMREF " +
") M WHERE TRANSAMOUNT>=1 " +
(textStokYeri.Enabled && !stokYeriGor ? " AND LOCCODE=@locCode " : "") +
(textLotNo.Enabled && !stokYeriGor ? " AND CODE=@lotNo " : "") +
(ambarFisId > 0 ? " AND STFICHEREF=@fisId " : "") +
(sltransId > 0 ? " AND LOGICALREF=@sltransId " : "") +
"ORDER BY EXPDATE";
                        sqlComm.CommandText = sqlCmd;
                        sqlComm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                        // Sent even when kalanMiktar still holds its default of 1.
                        sqlComm.Parameters.AddWithValue("@kalanMiktar", kalanMiktar);
                        // fisTipi 7 lists from the source warehouse depoOut. On entry the location
                        // filter is the caller's LocCode; on issue it is the typed box.
                        if (fisTipi == 7)
                        {
                            sqlComm.Parameters.AddWithValue("@depoNo", depoOut);
                            if (girismi)
                                sqlComm.Parameters.AddWithValue("@locCode", LocCode);
                            else if (!stokYeriGor)
                                sqlComm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                        }
                        else
                        {
                            // Other types choose the warehouse: depoIn for 16 and 29, depoOut for
                            // 14, 30 and 25, else the configured ambarNo.
                            if (fisTipi == 16 || fisTipi == 29)
                                sqlComm.Parameters.AddWithValue("@depoNo", depoIn);
                            else if (fisTipi == 14 || fisTipi == 30)
                                sqlComm.Parameters.AddWithValue("@depoNo", depoOut);
                            else if (fisTipi == 25)
                                sqlComm.Parameters.AddWithValue("@depoNo", depoOut);
                            else
                                sqlComm.Parameters.AddWithValue("@depoNo", Convert.ToInt32(clsGeneral.Ayarlar.ambarNo));
                            if (!stokYeriGor)
                            {
                                sqlComm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                            }
                        }
                        if (ambarFisId > 0)
                        {
                            sqlComm.Parameters.AddWithValue("@fisId", ambarFisId);
                        }
                        if (sltransId > 0)
                        {
                            sqlComm.Parameters.AddWithValue("@sltransId", sltransId);
                        }
                        if (!stokYeriGor)
                        {
                            sqlComm.Parameters.AddWithValue("@lotNo", textLotNo.Text.Trim());
                        }
                        // Unit code for the Z subquery that supplies TRANSCONV1 and TRANSCONV2.
                        sqlComm.Parameters.AddWithValue("@unitCode", malzeme.birim);
                        da.Fill(Table);
                        // Rebinding replaces the previous rows; cmdTamam_Click reads the selected
                        // row by fixed column index.
                        gridMalzeme.DataSource = Table;
                        clsDatabase.StopSqlConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "RefreshListOut");
            }
        }

        /// <summary>
        /// Fills dtRafDurumu and dgRafDurumu with the item's assigned shelves in the chosen
        /// warehouse and how many more line units each can take.
        /// </summary>
        private void RefreshListIn()
        {
            string Query_Cmd = "";
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }

                using (var sqlComm = new SqlCommand())
                {
                    sqlComm.Connection = clsGeneral.sqlConn;
                    using (var da = new SqlDataAdapter(sqlComm))
                    {
                        DataTable Table = new DataTable();
                        // Lists the shelves assigned to the item in the target warehouse, with how
                        // many line units still fit. LOADAMOUNT is free volume divided by unit
                        // volume, floored. When a shelf has no open stock, KALAN is null, so
                        // LOADAMOUNT falls back to the whole shelf volume over the unit volume.
                        // For example, 2000 over 50 gives 40.
                        Query_Cmd = "SELECT L.LOCREF, L.LOCCODE, L.LOCVOLUME, L.UNITVOLUME, ISNULL(K.TRANSAMOUNT,0)TRANSAMOUNT, " +
"L.TRANSUNIT, CASE WHEN K.KALAN IS NULL THEN L.LOCVOLUME/L.UNITVOLUME ELSE K.KALAN END LOADAMOUNT " +
"FROM (SELECT L.LOGICALREF LOCREF, L.CODE LOCCODE, (L.WIDTH * L.LENGTH * L.HEIGHT) LOCVOLUME, M.VOLUME_ UNITVOLUME, U.CODE TRANSUNIT " +
"FROM " + clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=A.locId " +
"LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=A.itemId " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=M.UNITLINEREF) " +
"WHERE (I.LOGICALREF=@itemId) AND (U.CODE=@unitCode) " +
(textStokYeri.Enabled ? textStokYeri.Text.Trim() != "" ? " AND L.CODE=@locCode " : "" : "") +
"AND L.INVENNR=@depoNo ) L " +
"LEFT JOIN ( SELECT LOCCODE, TRANSUNIT, SUM(TRANSAMOUNT) TRANSAMOUNT, FLOOR(CAST(((MAX(LOCVOLUME)-SUM(LOADEDVOLUME))/MAX(TRANSUNITVOLUME))AS VARCHAR)) KALAN " +
"FROM (SELECT LOCCODE, FLOOR(CAST((X.REMAMOUNT*Z.TRANSCONV1/Z.TRANSCONV2)AS VARCHAR))TRANSAMOUNT, Z.TRANSUNIT, " +
"LOCVOLUME, LOADEDVOLUME, TRANSUNITVOLUME FROM (SELECT T.ITEMREF, L.INVENNR, T.LOCREF SLTLOCREF, L.CODE LOCCODE, M.CONVFACT1 SLTRANSCONV1, M.CONVFACT2 SLTRANSCONV2, U.DIVUNIT, T.REMAMOUNT, T.AMOUNT SLTRANSAMOUNT, U.CODE SLTRANSUNIT, " +
"(L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, (T.UINFO7*T.AMOUNT)LOADEDVOLUME FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON (L.LOGICALREF=T.LOCREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SERILOTN S WITH(NOLOCK) ON (S.LOGICALREF=T.SLREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "STFICHE F WITH(NOLOCK) ON (F.LOGICALREF=T.STFICHEREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON (I.LOGICALREF=T.ITEMREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=T.UOMREF) " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF AND M.UNITLINEREF=U.LOGICALREF) " +
"WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) " +
"AND (T.IOCODE IN(1,2)) AND (T.DATE_<=GETDATE()) AND (T.INVENNO=@depoNo) " +
"AND (T.ITEMREF=@itemId) ) X " +
"LEFT JOIN (SELECT N.ITEMREF, U.CODE MAINUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N " +
"LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) WHERE (U.MAINUNIT=1) AND (N.ITEMREF=@itemId) ) Y ON Y.ITEMREF=X.ITEMREF " +
"LEFT JOIN (SELECT N.ITEMREF, U.CODE TRANSUNIT, N.CONVFACT1 TRANSCONV1, N.CONVFACT2 TRANSCONV2, N.VOLUME_ TRANSUNITVOLUME " +
"FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) WHERE (N.ITEMREF=@itemId) AND (U.CODE=@unitCode) ) Z ON Z.ITEMREF=X.ITEMREF " +
") M WHERE TRANSAMOUNT>=1 GROUP BY LOCCODE, TRANSUNIT " + "" +
") K ON K.LOCCODE=L.LOCCODE AND K.TRANSUNIT=L.TRANSUNIT WHERE 1=1 " +
(textStokYeri.Enabled ? textStokYeri.Text.Trim() != "" ? " AND L.LOCCODE=@locCode " : "" : "");
                        // KALAN is (shelf volume minus summed UINFO7 * AMOUNT of open
                        // transactions) over unit volume, floored. A 2000 shelf with 1500 loaded
                        // and unit volume 50 gives 10.
                        sqlComm.CommandText = Query_Cmd;
                        sqlComm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                        sqlComm.Parameters.AddWithValue("@unitCode", malzeme.birim);
                        // fisTipi 7 targets depoIn, and the roles flip relative to RefreshListOut:
                        // entry filters by the typed box, issue by LocCode.
                        if (fisTipi == 7)
                        {
                            sqlComm.Parameters.AddWithValue("@depoNo", depoIn);
                            if (girismi)
                                sqlComm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                            else
                                sqlComm.Parameters.AddWithValue("@locCode", LocCode);
                        }
                        else
                        {
                            // Unlike RefreshListOut, type 25 is not mapped here and falls back to
                            // the configured ambarNo.
                            if (fisTipi == 16 || fisTipi == 29)
                                sqlComm.Parameters.AddWithValue("@depoNo", depoIn);
                            else if (fisTipi == 14 || fisTipi == 30)
                                sqlComm.Parameters.AddWithValue("@depoNo", depoOut);
                            else
                                sqlComm.Parameters.AddWithValue("@depoNo", Convert.ToInt32(clsGeneral.Ayarlar.ambarNo));
                            // Same condition as the appended LOCCODE filters, so the parameter
                            // exists whenever the query needs it.
                            if (textStokYeri.Enabled && textStokYeri.Text.Trim() != "")
                            {
                                sqlComm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                            }
                        }
                        if (textLotNo.Enabled)
                        {
                            sqlComm.Parameters.AddWithValue("@lotNo", textLotNo.Text.Trim());
                        }
                        // A failed fill here is reported, and the grid shows the new table.
                        // The count check then works on the new, empty dtRafDurumu.
                        try
                        {
                            dtRafDurumu = new DataTable();
                            da.Fill(dtRafDurumu);
                            dgRafDurumu.DataSource = dtRafDurumu;
                        }
                        catch (Exception ex)
                        {
                            dgRafDurumu.DataSource = dtRafDurumu;
                            MessageBox.Show("Hata: " + ex.Message, "RefreshListIn");
                        }
                        // Stopped even after a failed fill, because the inner catch handles that
                        // case.
                        clsDatabase.StopSqlConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "RefreshListIn");
            }
        }

        /// <summary>
        /// Asks for the per-read quantity and stores it in girisAdet, after a shelf-capacity check
        /// on controlled entry.
        /// </summary>
        private void cmdGirisAdet_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is seeded with the current girisAdet.
                FormAdetGirisi f1 = new FormAdetGirisi(true, false, 1, "Tek okumada girilecek adet sayısı", "", girisAdet, 0);
                if (f1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (girismi)
                    {
                        if (clsGeneral.Ayarlar.rafYuklemeKontrollu)
                        {
                            double maxMiktar = 0;
                            // Matches the trimmed location text against LOCCODE in the last shelf
                            // table.
                            DataRow[] locRow = dtRafDurumu.Select("LOCCODE='" + textStokYeri.Text.Trim() + "'");
                            if (locRow.Length > 0)
                            {
                                // Capacity on the same scale as the stored amount: LOADAMOUNT 10
                                // with CON2/CON1 = 12 gives 120. With no matching shelf row the
                                // limit stays 0, so any positive amount is refused.
                                maxMiktar = (double)locRow[0]["LOADAMOUNT"] * (malzeme.CON2 / malzeme.CON1);
                            }
                            // With that scale, entering 11 gives 132, which is over 120. It is
                            // refused and girisAdet keeps its old value.
                            if (f1.miktar * (malzeme.CON2 / malzeme.CON1) > maxMiktar)
                            {
                                MessageBox.Show("Rafa, fazla yükleme yapılamaz!.." + "\n" + "Yüklenebilecek miktar : " + maxMiktar.ToString());
                                return;
                            }
                            else
                            {
                                girisAdet = f1.miktar;
                            }
                        }
                        else
                        {
                            girisAdet = f1.miktar;
                        }
                    }
                    else
                        girisAdet = f1.miktar;
                    cmdGirisAdet.Text = "Miktar: " + girisAdet.ToString();
                }
                f1.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are dropped without a message; focus is still restored below.
                ex.Message.ToString();
            }
            finally
            {
                // Puts the cursor back in the box the next scan goes to.
                focusText.Focus();
                focusText.SelectAll();
            }
        }

        /// <summary>
        /// Builds one baseSerialLot from the current choices, appends it to malzeme.SL and closes
        /// the dialog with OK.
        /// </summary>
        private void cmdTamam_Click(object sender, EventArgs e)
        {
            try
            {
                // Issue needs a selected source row; entry does not check for one here.
                if (gridMalzeme.CurrentRowIndex < 0 && !girismi)
                {
                    MessageBox.Show("Lütfen bir stok yeri/seri/lot seçiniz!", "Dikkat");
                    return;
                }
                // Saved statically so the next dialog opens with the same location and lot.
                clsAraBul.stokYeri = textStokYeri.Text;
                clsAraBul.lotNo = textLotNo.Text;
                if (!girismi)
                {
                    // Reads the selected row's column 11 as a double and refuses an amount above
                    // it, on the same CON2/CON1 scale as the stored quantity.
                    double atanacak = (double)gridMalzeme[gridMalzeme.CurrentRowIndex, 11];
                    if (atanacak < girisAdet * (malzeme.CON2 / malzeme.CON1))
                    {
                        MessageBox.Show("Seçtiğiniz girişten fazla miktar girdiniz", "Dikkat");
                        return;
                    }
                }
                baseSerialLot serialLot = new baseSerialLot();

                // On entry, fisTipi 7 takes source refs, location and expiry from the selected
                // source row and the destination from the typed box. Other types take the typed
                // location and the picker date.
                if (girismi)
                {
                    // Giriş işlemi
                    if (fisTipi == 7)
                    {
                        if (LocCode != null)
                        {
                            // These fixed column indexes read the selected row, so reordering the
                            // grid's columns changes what they read.
                            serialLot.sourceSLRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 6]; // LOGICALREF
                            serialLot.sourceLineRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 7]; // STTRANSREF
                            serialLot.stokYeri = gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString(); // LOCCODE
                            serialLot.expDate = (DateTime)gridMalzeme[gridMalzeme.CurrentRowIndex, 3]; // EXPDATE
                            serialLot.readDate = DateTime.Now;
                            serialLot.destStokYeri = textStokYeri.Text;
                        }
                    }
                    else
                    {
                        serialLot.stokYeri = textStokYeri.Text;
                        serialLot.expDate = dtSonTarih.Value;
                    }
                }
                else
                {
                    // Çıkış işlemi
                    serialLot.sourceSLRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 6]; // LOGICALREF
                    serialLot.sourceLineRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 7]; // STTRANSREF
                    serialLot.stokYeri = gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString(); // LOCCODE
                    serialLot.readDate = DateTime.Now;

                    // Issue destination by type: fisTipi 7 goes to the caller's LocCode, and 16,
                    // 29, 14 and 30 replace the source location with the typed one. All others use
                    // the configured stokyeriCode.
                    if (fisTipi == 7)
                    {
                        serialLot.destStokYeri = LocCode;
                    }
                    else if (fisTipi == 16 || fisTipi == 29 || fisTipi == 14 || fisTipi == 30)
                    {
                        serialLot.stokYeri = textStokYeri.Text;
                    }
                    else
                    {
                        serialLot.destStokYeri = clsGeneral.Ayarlar.stokyeriCode;
                    }
                    serialLot.expDate = (DateTime)gridMalzeme[gridMalzeme.CurrentRowIndex, 3]; // EXPDATE
                }
                // Converts the per-read quantity with CON2/CON1: girisAdet 2 with CON1 1 and CON2
                // 12 stores 24.
                serialLot.miktar = girisAdet * (malzeme.CON2 / malzeme.CON1);
                // The line's miktar is overwritten with this read, not added to.
                malzeme.miktar = girisAdet * (malzeme.CON2 / malzeme.CON1);
                malzeme.SL.Add(serialLot);
                // Setting DialogResult closes the modal dialog and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message, "Hata");
            }
        }

        /// <summary>
        /// Enter in the lot box refreshes only on the issue path, because only RefreshListOut
        /// filters by lot.
        /// </summary>
        private void textLotNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13))
            {
                if (!girismi)
                    RefreshListOut();
                textLotNo.SelectAll();
            }
        }

        /// <summary>
        /// Selects the whole row of the current cell so the chosen lot is highlighted.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
        }

        private void FormStokYeriSeriLot_Closed(object sender, EventArgs e)
        {
            if (!cursorNormal)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Delegates to clsFormUtils.ReConnect.
        /// </summary>
        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            clsFormUtils.ReConnect();
        }

        /// <summary>
        /// Closes with Cancel, so no serial/lot record is added to malzeme.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Disposes the designer container if one was created, then the base form.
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
        /// Both grids share the same position and size, so Load chooses which one shows through
        /// Visible and BringToFront. Zero-width columns carry reference values that cmdTamam_Click
        /// reads by index without displaying them.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdTamam = new System.Windows.Forms.Button();
            this.cmdReConnect = new System.Windows.Forms.Button();
            this.gridMalzeme = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.kolonLOCCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTRANSAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTRANSUNIT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonEXPDATE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonNAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLOGICALREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonSTTRANSREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLOCREF = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMCODE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMNAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMAMOUNT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonITEMUNIT = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonLINENR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOKUTMIKTAR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonOKUTBIRIM = new System.Windows.Forms.DataGridTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textStokKod = new System.Windows.Forms.TextBox();
            this.textStokAdi = new System.Windows.Forms.TextBox();
            this.textLotNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textStokYeri = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdGirisAdet = new System.Windows.Forms.Button();
            this.kolonId = new System.Windows.Forms.DataGridTextBoxColumn();
            this.kolonTransRef = new System.Windows.Forms.DataGridTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.dtSonTarih = new System.Windows.Forms.DateTimePicker();
            this.dgRafDurumu = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn19 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn20 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.textRealAmount = new System.Windows.Forms.TextBox();
            this.dataGridTextBoxColumn18 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn17 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn16 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn15 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 291);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 26);
            this.cmdCancel.TabIndex = 41;
            this.cmdCancel.Text = "Vazgeç";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdTamam
            // 
            this.cmdTamam.Location = new System.Drawing.Point(3, 291);
            this.cmdTamam.Name = "cmdTamam";
            this.cmdTamam.Size = new System.Drawing.Size(78, 26);
            this.cmdTamam.TabIndex = 42;
            this.cmdTamam.Text = "Tamam";
            this.cmdTamam.Click += new System.EventHandler(this.cmdTamam_Click);
            // 
            // cmdReConnect
            // 
            this.cmdReConnect.Location = new System.Drawing.Point(87, 291);
            this.cmdReConnect.Name = "cmdReConnect";
            this.cmdReConnect.Size = new System.Drawing.Size(69, 26);
            this.cmdReConnect.TabIndex = 43;
            this.cmdReConnect.Text = "Y.. Bağlan";
            this.cmdReConnect.Click += new System.EventHandler(this.cmdReConnect_Click);
            // 
            // gridMalzeme
            // 
            this.gridMalzeme.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridMalzeme.Location = new System.Drawing.Point(3, 139);
            this.gridMalzeme.Name = "gridMalzeme";
            this.gridMalzeme.RowHeadersVisible = false;
            this.gridMalzeme.Size = new System.Drawing.Size(234, 150);
            this.gridMalzeme.TabIndex = 44;
            this.gridMalzeme.TableStyles.Add(this.dataGridTableStyle1);
            this.gridMalzeme.CurrentCellChanged += new System.EventHandler(this.gridMalzeme_CurrentCellChanged);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOCCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTRANSAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonTRANSUNIT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonEXPDATE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonNAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOGICALREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonSTTRANSREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLOCREF);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMCODE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMNAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMAMOUNT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonITEMUNIT);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonLINENR);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOKUTMIKTAR);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.kolonOKUTBIRIM);
            // 
            // kolonLOCCODE
            // 
            this.kolonLOCCODE.Format = "";
            this.kolonLOCCODE.HeaderText = "S.Yeri";
            this.kolonLOCCODE.MappingName = "LOCCODE";
            this.kolonLOCCODE.Width = 35;
            // 
            // kolonTRANSAMOUNT
            // 
            this.kolonTRANSAMOUNT.Format = "";
            this.kolonTRANSAMOUNT.HeaderText = "Miktar";
            this.kolonTRANSAMOUNT.MappingName = "TRANSAMOUNT";
            // 
            // kolonTRANSUNIT
            // 
            this.kolonTRANSUNIT.Format = "";
            this.kolonTRANSUNIT.HeaderText = "Birim";
            this.kolonTRANSUNIT.MappingName = "TRANSUNIT";
            this.kolonTRANSUNIT.Width = 35;
            // 
            // kolonEXPDATE
            // 
            this.kolonEXPDATE.Format = "";
            this.kolonEXPDATE.HeaderText = "S.K.T.";
            this.kolonEXPDATE.MappingName = "EXPDATE";
            this.kolonEXPDATE.Width = 60;
            // 
            // kolonCODE
            // 
            this.kolonCODE.Format = "";
            this.kolonCODE.HeaderText = "S/L No";
            this.kolonCODE.MappingName = "CODE";
            // 
            // kolonNAME
            // 
            this.kolonNAME.Format = "";
            this.kolonNAME.HeaderText = "S/L Adı";
            this.kolonNAME.MappingName = "NAME";
            // 
            // kolonLOGICALREF
            // 
            this.kolonLOGICALREF.Format = "";
            this.kolonLOGICALREF.HeaderText = "LOGICALREF";
            this.kolonLOGICALREF.MappingName = "LOGICALREF";
            this.kolonLOGICALREF.Width = 0;
            // 
            // kolonSTTRANSREF
            // 
            this.kolonSTTRANSREF.Format = "";
            this.kolonSTTRANSREF.HeaderText = "STTRANSREF";
            this.kolonSTTRANSREF.MappingName = "STTRANSREF";
            this.kolonSTTRANSREF.Width = 0;
            // 
            // kolonLOCREF
            // 
            this.kolonLOCREF.Format = "";
            this.kolonLOCREF.HeaderText = "LOCREF";
            this.kolonLOCREF.MappingName = "LOCREF";
            this.kolonLOCREF.Width = 0;
            // 
            // kolonITEMCODE
            // 
            this.kolonITEMCODE.Format = "";
            this.kolonITEMCODE.HeaderText = "M.Kodu";
            this.kolonITEMCODE.MappingName = "ITEMCODE";
            this.kolonITEMCODE.Width = 0;
            // 
            // kolonITEMNAME
            // 
            this.kolonITEMNAME.Format = "";
            this.kolonITEMNAME.HeaderText = "M.Adı";
            this.kolonITEMNAME.MappingName = "ITEMNAME";
            this.kolonITEMNAME.Width = 0;
            // 
            // kolonITEMAMOUNT
            // 
            this.kolonITEMAMOUNT.Format = "";
            this.kolonITEMAMOUNT.HeaderText = "Malzeme Miktarı";
            this.kolonITEMAMOUNT.MappingName = "ITEMAMOUNT";
            this.kolonITEMAMOUNT.Width = 0;
            // 
            // kolonITEMUNIT
            // 
            this.kolonITEMUNIT.Format = "";
            this.kolonITEMUNIT.HeaderText = "Malzeme Birimi";
            this.kolonITEMUNIT.MappingName = "ITEMUNIT";
            this.kolonITEMUNIT.Width = 0;
            // 
            // kolonLINENR
            // 
            this.kolonLINENR.Format = "";
            this.kolonLINENR.HeaderText = "Linenr";
            this.kolonLINENR.MappingName = "LINENR";
            this.kolonLINENR.Width = 0;
            // 
            // kolonOKUTMIKTAR
            // 
            this.kolonOKUTMIKTAR.Format = "";
            this.kolonOKUTMIKTAR.HeaderText = "Okut.Miktar";
            this.kolonOKUTMIKTAR.MappingName = "OKUTMIKTAR";
            // 
            // kolonOKUTBIRIM
            // 
            this.kolonOKUTBIRIM.Format = "";
            this.kolonOKUTBIRIM.HeaderText = "Birim";
            this.kolonOKUTBIRIM.MappingName = "OKUTBIRIM";
            this.kolonOKUTBIRIM.Width = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 20);
            this.label1.Text = "M.K.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 20);
            this.label2.Text = "M.A.";
            // 
            // textStokKod
            // 
            this.textStokKod.Location = new System.Drawing.Point(42, 20);
            this.textStokKod.Name = "textStokKod";
            this.textStokKod.ReadOnly = true;
            this.textStokKod.Size = new System.Drawing.Size(195, 23);
            this.textStokKod.TabIndex = 48;
            // 
            // textStokAdi
            // 
            this.textStokAdi.Location = new System.Drawing.Point(42, 43);
            this.textStokAdi.Name = "textStokAdi";
            this.textStokAdi.ReadOnly = true;
            this.textStokAdi.Size = new System.Drawing.Size(195, 23);
            this.textStokAdi.TabIndex = 49;
            // 
            // textLotNo
            // 
            this.textLotNo.Location = new System.Drawing.Point(42, 89);
            this.textLotNo.Name = "textLotNo";
            this.textLotNo.Size = new System.Drawing.Size(195, 23);
            this.textLotNo.TabIndex = 51;
            this.textLotNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textLotNo_KeyPress);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 20);
            this.label5.Text = "Lot No";
            // 
            // textStokYeri
            // 
            this.textStokYeri.Location = new System.Drawing.Point(42, 66);
            this.textStokYeri.Name = "textStokYeri";
            this.textStokYeri.Size = new System.Drawing.Size(112, 23);
            this.textStokYeri.TabIndex = 54;
            this.textStokYeri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textStokYeri_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 20);
            this.label3.Text = "S.Yeri";
            // 
            // cmdGirisAdet
            // 
            this.cmdGirisAdet.Location = new System.Drawing.Point(159, 66);
            this.cmdGirisAdet.Name = "cmdGirisAdet";
            this.cmdGirisAdet.Size = new System.Drawing.Size(78, 22);
            this.cmdGirisAdet.TabIndex = 57;
            this.cmdGirisAdet.TabStop = false;
            this.cmdGirisAdet.Text = "Miktar: 1";
            this.cmdGirisAdet.Click += new System.EventHandler(this.cmdGirisAdet_Click);
            // 
            // kolonId
            // 
            this.kolonId.Format = "";
            this.kolonId.HeaderText = "id";
            this.kolonId.MappingName = "LOCREF";
            this.kolonId.Width = 0;
            // 
            // kolonTransRef
            // 
            this.kolonTransRef.Format = "";
            this.kolonTransRef.HeaderText = "transref";
            this.kolonTransRef.MappingName = "STTRANSREF";
            this.kolonTransRef.Width = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 20);
            this.label4.Text = "S.K.T:";
            // 
            // dtSonTarih
            // 
            this.dtSonTarih.CustomFormat = "dd.MM.yyyy";
            this.dtSonTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSonTarih.Location = new System.Drawing.Point(42, 112);
            this.dtSonTarih.Name = "dtSonTarih";
            this.dtSonTarih.Size = new System.Drawing.Size(86, 24);
            this.dtSonTarih.TabIndex = 63;
            // 
            // dgRafDurumu
            // 
            this.dgRafDurumu.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dgRafDurumu.Location = new System.Drawing.Point(3, 139);
            this.dgRafDurumu.Name = "dgRafDurumu";
            this.dgRafDurumu.RowHeadersVisible = false;
            this.dgRafDurumu.Size = new System.Drawing.Size(234, 150);
            this.dgRafDurumu.TabIndex = 70;
            this.dgRafDurumu.TableStyles.Add(this.dataGridTableStyle2);
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn19);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn20);
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "Stok Yeri Ref";
            this.dataGridTextBoxColumn1.MappingName = "LOCREF";
            this.dataGridTextBoxColumn1.Width = 75;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Stok Yeri";
            this.dataGridTextBoxColumn3.MappingName = "LOCCODE";
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Birim";
            this.dataGridTextBoxColumn4.MappingName = "TRANSUNIT";
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.HeaderText = "S.Y.Hacmi";
            this.dataGridTextBoxColumn5.MappingName = "LOCVOLUME";
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.HeaderText = "Br. Hacim";
            this.dataGridTextBoxColumn6.MappingName = "UNITVOLUME";
            // 
            // dataGridTextBoxColumn19
            // 
            this.dataGridTextBoxColumn19.Format = "";
            this.dataGridTextBoxColumn19.HeaderText = "İşlem Mik.";
            this.dataGridTextBoxColumn19.MappingName = "TRANSAMOUNT";
            // 
            // dataGridTextBoxColumn20
            // 
            this.dataGridTextBoxColumn20.Format = "";
            this.dataGridTextBoxColumn20.HeaderText = "Yük. Miktar";
            this.dataGridTextBoxColumn20.MappingName = "LOADAMOUNT";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Stok Yeri";
            this.dataGridTextBoxColumn2.MappingName = "LOCCODE";
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.HeaderText = "Yük.Miktar";
            this.dataGridTextBoxColumn7.MappingName = "LOADAMOUNT";
            // 
            // textRealAmount
            // 
            this.textRealAmount.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.textRealAmount.Location = new System.Drawing.Point(130, 112);
            this.textRealAmount.Name = "textRealAmount";
            this.textRealAmount.ReadOnly = true;
            this.textRealAmount.Size = new System.Drawing.Size(107, 23);
            this.textRealAmount.TabIndex = 77;
            // 
            // dataGridTextBoxColumn18
            // 
            this.dataGridTextBoxColumn18.Format = "";
            this.dataGridTextBoxColumn18.HeaderText = "M.Adı";
            this.dataGridTextBoxColumn18.MappingName = "ITEMNAME";
            this.dataGridTextBoxColumn18.Width = 0;
            // 
            // dataGridTextBoxColumn17
            // 
            this.dataGridTextBoxColumn17.Format = "";
            this.dataGridTextBoxColumn17.HeaderText = "M.Kodu";
            this.dataGridTextBoxColumn17.MappingName = "ITEMCODE";
            this.dataGridTextBoxColumn17.Width = 0;
            // 
            // dataGridTextBoxColumn16
            // 
            this.dataGridTextBoxColumn16.Format = "";
            this.dataGridTextBoxColumn16.HeaderText = "LOCREF";
            this.dataGridTextBoxColumn16.MappingName = "LOCREF";
            this.dataGridTextBoxColumn16.Width = 0;
            // 
            // dataGridTextBoxColumn15
            // 
            this.dataGridTextBoxColumn15.Format = "";
            this.dataGridTextBoxColumn15.HeaderText = "STTRANSREF";
            this.dataGridTextBoxColumn15.MappingName = "STTRANSREF";
            this.dataGridTextBoxColumn15.Width = 0;
            // 
            // dataGridTextBoxColumn14
            // 
            this.dataGridTextBoxColumn14.Format = "";
            this.dataGridTextBoxColumn14.HeaderText = "LOGICALREF";
            this.dataGridTextBoxColumn14.MappingName = "LOGICALREF";
            this.dataGridTextBoxColumn14.Width = 0;
            // 
            // dataGridTextBoxColumn13
            // 
            this.dataGridTextBoxColumn13.Format = "";
            this.dataGridTextBoxColumn13.HeaderText = "S/L Adı";
            this.dataGridTextBoxColumn13.MappingName = "NAME";
            // 
            // dataGridTextBoxColumn12
            // 
            this.dataGridTextBoxColumn12.Format = "";
            this.dataGridTextBoxColumn12.HeaderText = "S/L No";
            this.dataGridTextBoxColumn12.MappingName = "CODE";
            // 
            // dataGridTextBoxColumn11
            // 
            this.dataGridTextBoxColumn11.Format = "";
            this.dataGridTextBoxColumn11.HeaderText = "S.K.T.";
            this.dataGridTextBoxColumn11.MappingName = "EXPDATE";
            this.dataGridTextBoxColumn11.Width = 60;
            // 
            // dataGridTextBoxColumn10
            // 
            this.dataGridTextBoxColumn10.Format = "";
            this.dataGridTextBoxColumn10.HeaderText = "Birim";
            this.dataGridTextBoxColumn10.MappingName = "TRANSUNIT";
            this.dataGridTextBoxColumn10.Width = 35;
            // 
            // dataGridTextBoxColumn9
            // 
            this.dataGridTextBoxColumn9.Format = "";
            this.dataGridTextBoxColumn9.HeaderText = "Miktar";
            this.dataGridTextBoxColumn9.MappingName = "TRANSAMOUNT";
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.HeaderText = "S.Yeri";
            this.dataGridTextBoxColumn8.MappingName = "LOCCODE";
            this.dataGridTextBoxColumn8.Width = 35;
            // 
            // FormStokYeriSeriLot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.textRealAmount);
            this.Controls.Add(this.dgRafDurumu);
            this.Controls.Add(this.dtSonTarih);
            this.Controls.Add(this.cmdGirisAdet);
            this.Controls.Add(this.textStokYeri);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textLotNo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textStokAdi);
            this.Controls.Add(this.textStokKod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridMalzeme);
            this.Controls.Add(this.cmdTamam);
            this.Controls.Add(this.cmdReConnect);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.label4);
            this.Name = "FormStokYeriSeriLot";
            this.Text = "Stok Yeri / Seri / Lot";
            this.Closed += new System.EventHandler(this.FormStokYeriSeriLot_Closed);
            this.Load += new System.EventHandler(this.FormStokYeriSeriLot_Load);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdTamam;
        private System.Windows.Forms.Button cmdReConnect;
        /// <summary>
        /// Open-stock list filled by RefreshListOut; its selected row feeds cmdTamam_Click.
        /// </summary>
        private System.Windows.Forms.DataGrid gridMalzeme;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textStokKod;
        private System.Windows.Forms.TextBox textStokAdi;
        private System.Windows.Forms.TextBox textLotNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textStokYeri;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdGirisAdet;
        private System.Windows.Forms.DataGridTextBoxColumn kolonId;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTransRef;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtSonTarih;
        /// <summary>
        /// Shelf-capacity list filled by RefreshListIn from dtRafDurumu.
        /// </summary>
        private System.Windows.Forms.DataGrid dgRafDurumu;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOCCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTRANSAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonTRANSUNIT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonEXPDATE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonNAME;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOGICALREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonSTTRANSREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLOCREF;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMCODE;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMNAME;
        private System.Windows.Forms.TextBox textRealAmount;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn19;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn20;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMAMOUNT;
        private System.Windows.Forms.DataGridTextBoxColumn kolonITEMUNIT;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn18;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn17;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn16;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn15;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn14;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
        private System.Windows.Forms.DataGridTextBoxColumn kolonLINENR;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOKUTMIKTAR;
        private System.Windows.Forms.DataGridTextBoxColumn kolonOKUTBIRIM;
    }
}
