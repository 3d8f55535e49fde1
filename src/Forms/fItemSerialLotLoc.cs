/*
 * Runs a modal dialog in which the user picks or types the stock location, the serial or lot
 * number and the per-read amount for one document line, then appends a baseSerialLot built from
 * that choice to malzeme.SL and sets malzeme.miktar. The constructors only store flags. Load binds
 * the item fields, restores the last location and lot from static clsAraBul fields, works out the
 * remaining amount from detay, and fills either gridMalzeme with existing stock (RefreshListOut,
 * RefreshListSayim) or dgRafDurumu with assigned locations and their spare capacity
 * (RefreshListIn), depending on girismi and fisTipi. Pressing Enter in the location or lot box
 * repeats that lookup with the new text. Each query opens the shared clsGeneral.sqlConn through
 * clsDatabase and stops it after filling. The amount button checks a new amount against the
 * capacity held in dtRafDurumu, and the OK button reads the selected grid row by position, so the
 * matching list has to be loaded before either is used.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel;

namespace GalneNor.Forms
{
    public partial class fItemSerialLotLoc : fResultBase
    {
        /// <summary>
        /// Amount taken per read, shown on cmdGirisAdet and changed only through
        /// cmdGirisAdet_Click. cmdTamam_Click multiplies it by CON2/CON1 when anaBirimeCevir is
        /// set, so with CON1 1, CON2 12 and girisAdet 2 the line gets 24.
        /// </summary>
        double girisAdet = 1;
        /// <summary>
        /// bulunan supplies the tracking flags LocTracking and TrackType and the stokID and
        /// varyantID used to find the matching detay line. malzeme is the line being edited: it is
        /// bound to the two read-only boxes and receives miktar and a new SL entry on OK.
        /// </summary>
        clsAraBul bulunan; public baseFicheDetail malzeme;
        bool cursorNormal;
        /// <summary>
        /// Set on any cell change in gridMalzeme and cleared by cmdUnselect. For fisTipi 5 it
        /// decides whether cmdTamam_Click takes the source row from the grid or builds the entry
        /// from the text boxes and the date picker.
        /// </summary>
        bool isSelectRow;
        string LocCode = "";
        bool ortakDepo;
        /// <summary>
        /// When true, RefreshListOut adds neither the location filter nor the lot filter, so every
        /// location and lot that still has stock is listed.
        /// </summary>
        bool stokYeriGor;
        /// <summary>
        /// Document type code. The shown code branches on 5, 7, 28 and several other values to
        /// choose the list, the depot parameter and how the result is filled. It stays 0 when the
        /// constructor used does not take it.
        /// </summary>
        int fisTipi = 0;
        /// <summary>
        /// When above 0, the stock queries keep only rows whose STFICHEREF equals it.
        /// </summary>
        int ambarFisId = 0;
        int depoOut = -2;
        int depoIn = -2;
        /// <summary>
        /// Filled by the unit lookup in OkutulacakMiktar and OkutulacakMiktarUretimFisi and used
        /// only there to format textRealAmount. A lookup that returns no row keeps the previous
        /// values.
        /// </summary>
        string Unit1 = "";
        string Unit2 = "";
        double Conv1 = 0;
        double Conv2 = 0;
        int Unit1Amount = 0;
        int Unit2Amount = 0;
        double kalanMiktar = 1;
        /// <summary>
        /// Apart from fisTipi 5 and 7, true selects the path that lists assigned locations with
        /// their capacity and builds the result from the text boxes. False lists existing stock
        /// rows and builds the result from the selected row.
        /// </summary>
        bool girismi;

        /// <summary>
        /// Box that gets focus back after the amount dialog: the lot box when lots are tracked,
        /// otherwise the location box.
        /// </summary>
        TextBox focusText;

        /// <summary>
        /// Latest RefreshListIn result, shared with the capacity check in cmdGirisAdet_Click. It
        /// starts empty, so before any RefreshListIn that check finds no row and refuses every
        /// amount above 0.
        /// </summary>
        DataTable dtRafDurumu=new DataTable ();
        /// <summary>
        /// Taken from the matched detay line. When it is above 0, the stock queries keep only the
        /// row with that LOGICALREF.
        /// </summary>
        int sltransId = 0;
        /// <summary>
        /// Every constructor chains to the two-argument one, which builds the controls, and then
        /// only copies its arguments into fields. Any field a constructor does not take keeps its
        /// default, such as fisTipi 0 and depoOut and depoIn -2.
        /// </summary>
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi)
            : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
        }
        /// <summary>
        /// Always opens on the entry path and sends the same depot as both depoOut and depoIn.
        /// </summary>
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, int fisTipi,int depoId, BindingList<baseFicheDetail> detay)
            : this(bulunan, malzeme)
        {
            this.girismi = true;
            this.detay = detay;
            this.fisTipi = fisTipi;
            this.depoOut = depoId;
            this.depoIn = depoId;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool girismi, int fisTipi, int depoOut, int depoIn)
        :this (bulunan,malzeme)
        {
            this.girismi = girismi;
            this.fisTipi = fisTipi;
            this.depoIn = depoIn;
            this.depoOut = depoOut;
        }
        BindingList<baseFicheDetail> detay;
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, BindingList<baseFicheDetail> detay)
            : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.detay = detay;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, int fisTipi, int depoOut, BindingList<baseFicheDetail> detay)
            : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.detay = detay;
            this.fisTipi = fisTipi;
            this.depoOut = depoOut;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo)
            : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, int ambarFisId)
            : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.ambarFisId = ambarFisId;
        }
        /// <summary>
        /// The only constructor that sets LocCode.
        /// </summary>
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, string locCode, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay) : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.LocCode = locCode;
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.depoIn = depoIn;
            this.fisTipi = fisTipi;
            this.detay = detay;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay) : this(bulunan, malzeme)
        {
            this.ortakDepo = ortakDepo;
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.depoIn = depoIn;
            this.fisTipi = fisTipi;
            this.detay = detay;
        }
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool ortakDepo, bool girismi, int fisTipi, int depoOut, int depoIn, BindingList<baseFicheDetail> detay, int ambarFisId) : this(bulunan, malzeme)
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
        /// The only constructor that sets stokYeriGor. It leaves depoIn at -2.
        /// </summary>
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme, bool girismi, int fisTipi, int depoOut, BindingList<baseFicheDetail> detay, bool stokYeriGor) : this(bulunan, malzeme)
        {
            this.girismi = girismi;
            this.depoOut = depoOut;
            this.fisTipi = fisTipi;
            this.detay = detay;
            this.stokYeriGor = stokYeriGor;
        }

        /// <summary>
        /// Every other constructor runs this one first, so the controls exist before their own
        /// assignments run.
        /// </summary>
        public fItemSerialLotLoc(clsAraBul bulunan, baseFicheDetail malzeme)
        {
            InitializeComponent();
            this.bulunan = bulunan;
            this.malzeme = malzeme;
        }

        private void FormStokYeriSeriLot_Load(object sender, EventArgs e)
        {
            try
            {
                // OnPropertyChanged binding keeps the two read-only boxes in step with malzeme's
                // stokKod and stokAdi.
                textStokKod.DataBindings.Add("Text", malzeme, "stokKod", true, DataSourceUpdateMode.OnPropertyChanged);
                textStokAdi.DataBindings.Add("Text", malzeme, "stokAdi", true, DataSourceUpdateMode.OnPropertyChanged);
                // The static clsAraBul values are the location and lot saved by the last OK in
                // cmdTamam_Click, so a new dialog starts with them.
                textStokYeri.Text = clsAraBul.stokYeri;
                textLotNo.Text = clsAraBul.lotNo;
                cmdGirisAdet.Text = "Miktar: " + girisAdet.ToString();
                clsGeneral.KolonGenislik(false, gridMalzeme, this.Name + "Malzeme");
                // Without location tracking, the location box is cleared and disabled. A disabled
                // box removes the location filter from the RefreshListOut and RefreshListIn
                // queries and can no longer raise its Enter handler.
                if (bulunan.LocTracking == 0)
                {
                    textStokYeri.Enabled = false;
                    textStokYeri.Text = "";
                    textStokYeri.ReadOnly = true;
                }
                else
                {
                    textStokYeri.Focus();
                    textStokYeri.SelectAll();
                }
                // Without lot tracking, the lot box is cleared and disabled. This drops the CODE
                // filter from RefreshListOut and makes Enter in the location box reload the lists
                // at once instead of moving to the lot box.
                if (bulunan.TrackType == 0)
                {
                    textLotNo.Enabled = false;
                    textLotNo.Text = "";
                    textLotNo.ReadOnly = true;
                    focusText = textStokYeri;
                }
                else
                {
                    focusText = textLotNo;
                    // When only lots are tracked, the lot box takes the first focus, because the
                    // location box is disabled.
                    if (bulunan.LocTracking == 0)
                    {
                        textLotNo.Focus();
                        textLotNo.SelectAll();
                    }
                }
                // fisTipi 28 matches detay lines without comparing locations. fisTipi 5 skips this
                // lookup here, so kalanMiktar stays 1 and sltransId stays 0 until Enter is pressed
                // in the location box.
                if (fisTipi == 28)
                {
                    OkutulacakMiktarUretimFisi(detay);
                }
                else if(fisTipi!=5) 
                {
                    OkutulacakMiktar(detay);
                }
                // For fisTipi 5 no list is loaded when the dialog opens; its list is loaded only
                // after Enter is pressed.
                if (fisTipi != 5)
                {
                    if (girismi)
                    {
                        // Both grids sit at the same place with the same size, so visibility picks
                        // the one shown. fisTipi 7 shows both, each 74 high, with dgRafDurumu
                        // moved to 215, just below gridMalzeme's bottom at 139 + 74 = 213, so
                        // source stock and target capacity appear together.
                        if (fisTipi == 7)
                        {
                            gridMalzeme.Visible = true;
                            gridMalzeme.BringToFront();
                            gridMalzeme.Height = 74;

                            dgRafDurumu.Visible = true;
                            dgRafDurumu.BringToFront();
                            dgRafDurumu.Height = 74;
                            dgRafDurumu.Top = 215;

                            // No expiry date is typed here; the OK path takes it from the selected
                            // grid row.
                            dtSonTarih.Visible = false;

                            RefreshListOut();
                            RefreshListIn();
                        }
                        else if (fisTipi == 5)
                        {
                            gridMalzeme.Visible = true;
                            gridMalzeme.BringToFront();
                            dgRafDurumu.Visible = false;
                            RefreshListSayim();
                        }
                        else
                        {
                            // Entry outside fisTipi 7 shows only the capacity list.
                            gridMalzeme.Visible = false;
                            dgRafDurumu.Visible = true;
                            gridMalzeme.BringToFront();
                            RefreshListIn();
                        }
                    }
                    else
                    {
                        // Output shows only the stock rows and hides the date picker, because the
                        // expiry date comes from the chosen row.
                        gridMalzeme.Visible = true;
                        dgRafDurumu.Visible = false;
                        gridMalzeme.BringToFront();
                        RefreshListOut();
                        dtSonTarih.Visible = false;
                    }
                }
                // Resets the cursor, which the Closed handler sets to the wait cursor.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.1: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Finds the first detay line for bulunan's stokID and varyantID that still has kalanMiktar
        /// above 0, stores its kalanMiktar and sltransId, and shows that amount split over two
        /// units in textRealAmount. A line with LocTracking 1 must also carry exactly the text of
        /// the location box, so the result changes when another location is typed. With no match,
        /// the earlier values stay.
        /// </summary>
        private void OkutulacakMiktar(BindingList<baseFicheDetail> detay)
        {
            try
            {
                // Every caller passes the detay field itself, so checking the parameter guards the
                // loop over this.detay.
                if (detay!=null)
                {
                    for (int i = 0; i < this.detay.Count; i++)
                    {
                        if (this.detay[i].LocTracking == 1)
                        {
                            if (this.detay[i].stokID == bulunan.stokID && this.detay[i].varyantID == bulunan.varyantID && this.detay[i].locCode == textStokYeri.Text && this.detay[i].kalanMiktar > 0)
                            {
                                kalanMiktar = this.detay[i].kalanMiktar;
                                sltransId = this.detay[i].sltransId;
                                string sqlSTKUNITSETF = @"SELECT M.CONVFACT1, U.CODE ALTUNIT, M.CONVFACT2, Y.CODE ANAUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 WHERE M.LINENR IN (1,2) AND (M.ITEMREF=@stokiD) AND (U.CODE=@unitCode)";
                                // Opens the shared connection only if none exists. The reader is
                                // closed before that connection can run another command.
                                if (clsGeneral.sqlConn == null) clsDatabase.StartSqlConnect();
                                SqlCommand sqlSTKUNITSETF_Command = new SqlCommand(sqlSTKUNITSETF, clsGeneral.sqlConn);
                                sqlSTKUNITSETF_Command.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                                sqlSTKUNITSETF_Command.Parameters.AddWithValue("@unitCode", malzeme.birim);
                                SqlDataReader reader2 = sqlSTKUNITSETF_Command.ExecuteReader();
                                if (reader2.Read())
                                {
                                    Unit1 = reader2["ALTUNIT"].ToString();
                                    Unit2 = reader2["ANAUNIT"].ToString();
                                    Conv1 = (double)reader2["CONVFACT1"];
                                    Conv2 = (double)reader2["CONVFACT2"];
                                }
                                reader2.Close();

                                // Whole Unit1 amounts and the rest. With kalanMiktar 25 and Conv2
                                // 12, Unit1Amount is 2 and Unit2Amount is 25 - 24 = 1, shown as 2
                                // Unit1 , 1 Unit2. When Conv1 equals Conv2, only the first part is
                                // shown.
                                Unit1Amount = (int)(this.detay[i].kalanMiktar / Conv2);
                                Unit2Amount = (int)(this.detay[i].kalanMiktar - Unit1Amount * Conv2);

                                if (Conv1 != Conv2)
                                {
                                    this.textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1 + " , " + Unit2Amount.ToString() + " " + Unit2;
                                }
                                else
                                {
                                    textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1;
                                }
                                // Stops at the first match, so a later line of the same item is
                                // only reached once this line's kalanMiktar is no longer above 0.
                                break;
                            }
                        }
                        else if (this.detay[i].stokID == bulunan.stokID && this.detay[i].varyantID == bulunan.varyantID && this.detay[i].kalanMiktar > 0)
                        {
                            // Lines whose LocTracking is not 1 match on item and variant alone,
                            // whatever the location box holds.
                            kalanMiktar = this.detay[i].kalanMiktar;
                            sltransId = this.detay[i].sltransId;
                            string sqlSTKUNITSETF = @"SELECT M.CONVFACT1, U.CODE ALTUNIT, M.CONVFACT2, Y.CODE ANAUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 WHERE M.LINENR IN (1,2) AND (M.ITEMREF=@stokiD) AND (U.CODE=@unitCode)";
                            if (clsGeneral.sqlConn == null) clsDatabase.StartSqlConnect();
                            SqlCommand sqlSTKUNITSETF_Command = new SqlCommand(sqlSTKUNITSETF, clsGeneral.sqlConn);
                            sqlSTKUNITSETF_Command.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                            sqlSTKUNITSETF_Command.Parameters.AddWithValue("@unitCode", malzeme.birim);
                            SqlDataReader reader2 = sqlSTKUNITSETF_Command.ExecuteReader();
                            if (reader2.Read())
                            {
                                Unit1 = reader2["ALTUNIT"].ToString();
                                Unit2 = reader2["ANAUNIT"].ToString();
                                Conv1 = (double)reader2["CONVFACT1"];
                                Conv2 = (double)reader2["CONVFACT2"];
                            }
                            reader2.Close();

                            Unit1Amount = (int)(this.detay[i].kalanMiktar / Conv2);
                            Unit2Amount = (int)(this.detay[i].kalanMiktar - Unit1Amount * Conv2);

                            if (Conv1 != Conv2)
                            {
                                this.textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1 + " , " + Unit2Amount.ToString() + " " + Unit2;
                            }
                            else
                            {
                                textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.2: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// The same lookup and unit split as OkutulacakMiktar, used for fisTipi 28, except that no
        /// line is compared with the location box.
        /// </summary>
        private void OkutulacakMiktarUretimFisi(BindingList<baseFicheDetail> detay)
        {
            try
            {
                if (detay != null)
                {
                    for (int i = 0; i < this.detay.Count; i++)
                    {
                       if (this.detay[i].stokID == bulunan.stokID && this.detay[i].varyantID == bulunan.varyantID && this.detay[i].kalanMiktar > 0)
                       {
                           kalanMiktar = this.detay[i].kalanMiktar;
                           sltransId = this.detay[i].sltransId;
                           string sqlSTKUNITSETF =
                                     @"SELECT M.CONVFACT1, U.CODE ALTUNIT, M.CONVFACT2, Y.CODE ANAUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA M WITH(NOLOCK) LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=M.ITEMREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON U.LOGICALREF=M.UNITLINEREF LEFT JOIN " +
                                               clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL Y WITH(NOLOCK) ON Y.UNITSETREF=I.UNITSETREF AND Y.MAINUNIT=1 WHERE M.LINENR IN (1,2) AND (M.ITEMREF=@stokiD) AND (U.CODE=@unitCode)";
                            if (clsGeneral.sqlConn == null) clsDatabase.StartSqlConnect();
                            SqlCommand sqlSTKUNITSETF_Command = new SqlCommand(sqlSTKUNITSETF, clsGeneral.sqlConn);
                            sqlSTKUNITSETF_Command.Parameters.AddWithValue("@stokiD", malzeme.stokID);
                            sqlSTKUNITSETF_Command.Parameters.AddWithValue("@unitCode", malzeme.birim);
                            SqlDataReader reader2 = sqlSTKUNITSETF_Command.ExecuteReader();
                            if (reader2.Read())
                            {
                                Unit1 = reader2["ALTUNIT"].ToString();
                                Unit2 = reader2["ANAUNIT"].ToString();
                                Conv1 = (double)reader2["CONVFACT1"];
                                Conv2 = (double)reader2["CONVFACT2"];
                            }
                            reader2.Close();

                            Unit1Amount = (int)(this.detay[i].kalanMiktar / Conv2);
                            Unit2Amount = (int)(this.detay[i].kalanMiktar - Unit1Amount * Conv2);

                            if (Conv1 != Conv2)
                            {
                                this.textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1 + " , " + Unit2Amount.ToString() + " " + Unit2;
                            }
                            else
                            {
                                textRealAmount.Text = Unit1Amount.ToString() + " " + Unit1;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.3: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Only Enter is handled. It recalculates the remaining amount for the new location, checks
        /// the shelf assignment on the entry path when isControlLoadShelf is set, and then either
        /// moves to the lot box or reloads the lists.
        /// </summary>
        private void textStokYeri_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (fisTipi == 28)
                    {
                        OkutulacakMiktarUretimFisi(detay);
                    }
                    else
                    {
                        OkutulacakMiktar(detay);
                    }
                    // On the entry path, the typed location must be listed for the item in
                    // ITEMSLOCASSIGN. StartSqlConnect reports a failed connection by returning
                    // false.
                    if (clsGeneral.Ayarlar.isControlLoadShelf && girismi)
                    {
                        if (!clsDatabase.StartSqlConnect())
                        {
                            MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                            return;
                        }
                        SqlCommand cm = new SqlCommand();
                        cm.Connection = clsGeneral.sqlConn;
                        SqlDataAdapter adap = new SqlDataAdapter(cm);
                        DataTable dsItemSLoc = new DataTable();
                        cm.CommandText = "SELECT CODE FROM " + clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma
                            + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=A.locId WHERE CODE=@code AND itemId=@itemId";
                        cm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                        cm.Parameters.AddWithValue("@code", textStokYeri.Text.Trim());
                        adap.Fill(dsItemSLoc);
                        int count = dsItemSLoc.Rows.Count;
                        // With no assignment, the same table, still empty, is refilled with every
                        // location assigned to the item, and the message lists them, each followed
                        // by a comma and a space. Returning here leaves focus and lists unchanged.
                        if (count < 1)
                        {
                            cm.CommandText = "SELECT CODE FROM " + clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma
                            + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=A.locId WHERE itemId=@itemId";
                            adap.Fill(dsItemSLoc);
                            string itemSLoc = "";
                            foreach (DataRow dr in dsItemSLoc.Rows)
                            {
                                itemSLoc += dr[0].ToString()+", ";
                            }
                            MessageBox.Show("Yönetici ile görüşünüz!\n" + textStokYeri.Text.Trim() + " Rafına yükleyemezsiniz. \nYüklenebilecek Raflar : \n"+itemSLoc);
                            return;
                        }
                    }
                }
                catch (Exception er)
                {
                    // A failure in this block is only reported; the code below still moves focus
                    // or reloads the lists.
                    MessageBox.Show("E#2.4: " + er.Message.ToString(), "Hata");
                }
                // With lots tracked, Enter in the location box hands over to the lot box and loads
                // nothing here.
                if (textLotNo.Enabled) { textLotNo.Focus(); textLotNo.SelectAll(); return; }

                // Reloads the lists for this girismi and fisTipi, now with the typed location.
                if (girismi)
                {
                    if (fisTipi == 7)
                    {
                        RefreshListOut();
                        RefreshListIn();
                    }
                    else if (fisTipi == 5)
                    {
                        RefreshListSayim();
                    }
                    else
                    {
                        RefreshListIn();
                    }
                }
                else
                {
                    RefreshListOut();
                }
                textStokYeri.SelectAll();
            }
        }

        /// <summary>
        /// Enter reloads the stock rows on the output path and the count list for fisTipi 5; when
        /// both apply, both run. On the entry path outside fisTipi 5, it only selects the text.
        /// </summary>
        private void textLotNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!girismi)
                {
                    RefreshListOut();

                }
                if (fisTipi == 5)
                {
                    RefreshListSayim();
                }
                textLotNo.SelectAll();
            }
        }

        /// <summary>
        /// Loads the open stock rows of the item in one depot into gridMalzeme, earliest EXPDATE
        /// first. Amounts are converted to malzeme's unit, and rows are filtered by the boxes,
        /// fisTipi and the matched detay line.
        /// </summary>
        private void RefreshListOut()
        {
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cm = new SqlCommand();
                cm.Connection = clsGeneral.sqlConn;
                SqlDataAdapter adap = new SqlDataAdapter(cm);
                DataTable dsMalzeme = new DataTable();
                // TRANSAMOUNT is the remaining amount in the unit @unitCode, rounded down:
                // REMAMOUNT 30 with TRANSCONV1 1 and TRANSCONV2 12 gives FLOOR(2.5) = 2.
                // ITEMAMOUNT converts it back as 2 * 12 / 1 = 24, and rows under one whole unit
                // are dropped.
                string sqlQuery = @"SELECT LOCCODE, TRANSAMOUNT, TRANSUNIT, TRANSAMOUNT*TRANSCONV2/TRANSCONV1 ITEMAMOUNT, ITEMUNIT, EXPDATE, CODE, NAME, LOGICALREF, STTRANSREF, LOCREF, STFICHEREF, LINENR, @kalanMiktar/TRANSCONV2/TRANSCONV1 OKUTMIKTAR, TRANSUNIT OKUTBIRIM FROM (
                                   SELECT X.ITEMREF, INVENNO, X.LOCREF, X.LOGICALREF, X.STTRANSREF, X.STFICHEREF, LOCCODE, X.SLTRANSCONV1, X.SLTRANSCONV2, X.SLTRANSAMOUNT, X.SLTRANSUNIT, X.REMAMOUNT, Y.MAINUNIT,
                                   FLOOR(CAST((X.REMAMOUNT*Z.TRANSCONV1/Z.TRANSCONV2)AS VARCHAR))TRANSAMOUNT, Z.TRANSUNIT, Z.ITEMUNIT, LOCVOLUME, LOADEDVOLUME, TRANSUNITVOLUME, FULLVOLUME, X.DIVUNIT, EXPDATE, CODE, NAME, ITEMCODE, ITEMNAME, 
                                   TRANSCONV1, TRANSCONV2, LINENR FROM (
      SELECT T.LOGICALREF, T.ITEMREF, T.INVENNO, T.LOCREF, L.CODE LOCCODE, S.CODE, S.NAME, M.CONVFACT1 SLTRANSCONV1, M.CONVFACT2 SLTRANSCONV2, U.DIVUNIT, T.REMAMOUNT, T.AMOUNT SLTRANSAMOUNT, U.CODE SLTRANSUNIT,T.EXPDATE, 
      (L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, (T.UINFO7*T.AMOUNT)LOADEDVOLUME, ISNULL(T.UINFO7*T.AMOUNT,0) FULLVOLUME, I.CODE ITEMCODE,I.NAME ITEMNAME, T.STTRANSREF, T.STFICHEREF
      FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"LOCATION L WITH(NOLOCK) ON (L.LOGICALREF=T.LOCREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"SERILOTN S WITH(NOLOCK) ON (S.LOGICALREF=T.SLREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"STFICHE F WITH(NOLOCK) ON (F.LOGICALREF=T.STFICHEREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) ON (I.LOGICALREF=T.ITEMREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=T.UOMREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF AND M.UNITLINEREF=U.LOGICALREF)
       WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2)) AND (T.DATE_<=GETDATE()) AND (T.INVENNO=@depoNo) AND (T.ITEMREF=@itemId)
      ) X LEFT JOIN  (SELECT N.ITEMREF, U.CODE MAINUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (U.MAINUNIT=1) AND (N.ITEMREF=@itemId) ) Y ON Y.ITEMREF=X.ITEMREF LEFT JOIN (SELECT N.ITEMREF, U.CODE TRANSUNIT, V.CODE ITEMUNIT, N.CONVFACT1 TRANSCONV1, N.CONVFACT2 TRANSCONV2, N.VOLUME_ TRANSUNITVOLUME, N.LINENR  FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N" + 
                  " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=N.ITEMREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL V ON V.UNITSETREF=I.UNITSETREF AND V.MAINUNIT=1 LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (N.ITEMREF=@itemId) AND (U.CODE=@unitCode) ) Z ON Z.ITEMREF=X.ITEMREF ) M
WHERE TRANSAMOUNT>=1 " +
                   (textStokYeri.Enabled && !stokYeriGor && (!string.IsNullOrEmpty(LocCode) || !string.IsNullOrEmpty(textStokYeri.Text)) ? " AND LOCCODE=@locCode " : "") +
                   (textLotNo.Enabled && !stokYeriGor ? " AND CODE=@lotNo " : "") +
                   (ambarFisId > 0 ? " AND STFICHEREF=@fisId " : "") +
                   (sltransId > 0 ? " AND LOGICALREF=@sltransId " : "") +
                   "ORDER BY EXPDATE";
                // Each optional clause was appended only under its own condition. The location
                // clause needs an enabled location box, stokYeriGor false, and either LocCode or
                // the box text non-empty.
                cm.CommandText = sqlQuery;
                // Parameters are added even when their clause was left out of the text, where the
                // statement does not refer to them.
                cm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                cm.Parameters.AddWithValue("@kalanMiktar", kalanMiktar);
                // @depoNo follows fisTipi: 7 uses depoOut, 16 and 29 use depoIn, 14, 30, 25 and 6
                // use depoOut, and all others use the ambarNo setting. For fisTipi 7 on the entry
                // path, a non-empty LocCode replaces the box text as @locCode.
                if (fisTipi == 7)
                {
                    cm.Parameters.AddWithValue("@depoNo", depoOut);
                    if (girismi && !string.IsNullOrEmpty(LocCode)) cm.Parameters.AddWithValue("@locCode", LocCode);
                    else if (!stokYeriGor) cm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                }
                else
                {
                    if (fisTipi == 16 || fisTipi == 29)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoIn);
                    }
                    else if (fisTipi == 14 || fisTipi == 30)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoOut);
                    }
                    else if (fisTipi == 25 || fisTipi == 6)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoOut);
                    }
                    else
                    {
                        cm.Parameters.AddWithValue("@depoNo", Convert.ToInt32(clsGeneral.Ayarlar.ambarNo));
                    }

                    if (!stokYeriGor) cm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                }
                if (ambarFisId > 0)
                {
                    cm.Parameters.AddWithValue("@fisId", ambarFisId);
                }
                if (sltransId > 0)
                {
                    cm.Parameters.AddWithValue("@sltransId", sltransId);
                }
                if (!stokYeriGor)
                {
                    cm.Parameters.AddWithValue("@lotNo", textLotNo.Text.Trim());
                }
                // @unitCode picks the ITMUNITA line whose factors convert the amounts. With no
                // such line, TRANSCONV1 and TRANSCONV2 are NULL, so TRANSAMOUNT is NULL and the
                // TRANSAMOUNT>=1 filter drops every row.
                cm.Parameters.AddWithValue("@unitCode", malzeme.birim);
                adap.Fill(dsMalzeme);
                // cmdTamam_Click reads cells by position, matching the column order added to
                // dataGridTableStyle1: 0 LOCCODE, 3 EXPDATE, 6 LOGICALREF, 7 STTRANSREF, 11
                // ITEMAMOUNT.
                gridMalzeme.DataSource = dsMalzeme;
                clsDatabase.StopSqlConnect();
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.5: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Lists each location assigned to the item in ITEMSLOCASSIGN within the depot. For each
        /// one it gives the location volume, the stock already there in malzeme's unit, and
        /// LOADAMOUNT, the number of further units the location can take. The result goes to
        /// dtRafDurumu and dgRafDurumu.
        /// </summary>
        private void RefreshListIn()
        {
            string sqlQuery="";
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cm = new SqlCommand();
                cm.Connection = clsGeneral.sqlConn;
                SqlDataAdapter adap = new SqlDataAdapter(cm);
                DataTable dsMalzeme = new DataTable();
                // LOCVOLUME is WIDTH*LENGTH*HEIGHT. K sums the stock per location and computes
                // KALAN = FLOOR((LOCVOLUME - loaded volume) / unit volume). A location volume of 2
                // with unit volume 0.5 and loaded volume 1 gives LOADAMOUNT 2; with no stock rows,
                // it gives 2 / 0.5 = 4.
                sqlQuery = @"
                SELECT 
                L.LOCREF, 
                L.LOCCODE, 
                L.LOCVOLUME, 
                L.UNITVOLUME, 
                ISNULL(K.TRANSAMOUNT,0)TRANSAMOUNT, 
                L.TRANSUNIT, 
                CASE WHEN K.KALAN IS NULL THEN L.LOCVOLUME/L.UNITVOLUME ELSE K.KALAN END LOADAMOUNT
                FROM (
                SELECT 
                L.LOGICALREF LOCREF, 
                L.CODE LOCCODE, 
                (L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, 
                M.VOLUME_ UNITVOLUME,
                U.CODE TRANSUNIT 
                FROM " + clsGeneral.Ayarlar.AsTamFirma + "ITEMSLOCASSIGN A WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L WITH(NOLOCK) ON L.LOGICALREF=A.locId LEFT JOIN " +
                clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON I.LOGICALREF=A.itemId LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON 
       (U.LOGICALREF=M.UNITLINEREF) WHERE (I.LOGICALREF=@itemId) AND (U.CODE=@unitCode) " +
       (textStokYeri.Enabled ? textStokYeri.Text.Trim()!="" ? " AND L.CODE=@locCode " : "" : "") +
       @"AND L.INVENNR=@depoNo ) L LEFT JOIN (SELECT LOCCODE, TRANSUNIT, SUM(TRANSAMOUNT) TRANSAMOUNT, FLOOR(CAST(((MAX(LOCVOLUME)-SUM(LOADEDVOLUME))/MAX(TRANSUNITVOLUME))AS VARCHAR)) KALAN FROM (SELECT LOCCODE, FLOOR(CAST((X.REMAMOUNT*Z.TRANSCONV1/Z.TRANSCONV2)AS VARCHAR))TRANSAMOUNT, Z.TRANSUNIT, LOCVOLUME, LOADEDVOLUME, TRANSUNITVOLUME FROM (
      SELECT T.ITEMREF, T.INVENNO, T.LOCREF SLTLOCREF, L.CODE LOCCODE, M.CONVFACT1 SLTRANSCONV1, M.CONVFACT2 SLTRANSCONV2, U.DIVUNIT, T.REMAMOUNT, T.AMOUNT SLTRANSAMOUNT, U.CODE SLTRANSUNIT, (L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, (T.UINFO7*T.AMOUNT)LOADEDVOLUME
      FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"LOCATION L WITH(NOLOCK) ON (L.LOGICALREF=T.LOCREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"SERILOTN S WITH(NOLOCK) ON (S.LOGICALREF=T.SLREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"STFICHE F WITH(NOLOCK) ON (F.LOGICALREF=T.STFICHEREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) ON (I.LOGICALREF=T.ITEMREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=T.UOMREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF AND M.UNITLINEREF=U.LOGICALREF)
       WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2)) AND (T.DATE_<=GETDATE()) AND (T.INVENNO=@depoNo) AND (T.ITEMREF=@itemId)
      ) X LEFT JOIN (SELECT N.ITEMREF, U.CODE MAINUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (U.MAINUNIT=1) AND (N.ITEMREF=@itemId) ) Y ON Y.ITEMREF=X.ITEMREF LEFT JOIN (SELECT N.ITEMREF, U.CODE TRANSUNIT, N.CONVFACT1 TRANSCONV1, N.CONVFACT2 TRANSCONV2, N.VOLUME_ TRANSUNITVOLUME FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N" +
          " LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (N.ITEMREF=@itemId) AND (U.CODE=@unitCode) ) Z ON Z.ITEMREF=X.ITEMREF ) M WHERE TRANSAMOUNT>=1 GROUP BY LOCCODE, TRANSUNIT
       ) K ON K.LOCCODE=L.LOCCODE AND K.TRANSUNIT=L.TRANSUNIT WHERE 1=1 " +
       (textStokYeri.Enabled ? textStokYeri.Text.Trim()!="" ? " AND L.LOCCODE=@locCode " : "" : "");
                cm.CommandText = sqlQuery;
                cm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                cm.Parameters.AddWithValue("@unitCode", malzeme.birim);
                // @depoNo: fisTipi 7, 16, 29 and 5 use depoIn, 14 and 30 use depoOut, and all
                // others use the ambarNo setting. fisTipi 7 always binds @locCode, from the box on
                // the entry path and from LocCode otherwise.
                if (fisTipi == 7)
                {
                    cm.Parameters.AddWithValue("@depoNo", depoIn);
                    if(girismi)cm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                    else cm.Parameters.AddWithValue("@locCode", LocCode);
                }
                else
                {
                    if (fisTipi == 16 || fisTipi == 29)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoIn);
                    }
                    else if (fisTipi == 14 || fisTipi == 30)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoOut);
                    }
                    else if (fisTipi == 5)
                    {
                        cm.Parameters.AddWithValue("@depoNo", depoIn);
                    }
                    else
                    {
                        cm.Parameters.AddWithValue("@depoNo", Convert.ToInt32(clsGeneral.Ayarlar.ambarNo));
                    }
                    if (textStokYeri.Enabled && textStokYeri.Text.Trim() != "") cm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                }
                // The capacity query has no lot clause, so the statement does not refer to @lotNo.
                if (textLotNo.Enabled)
                {
                    cm.Parameters.AddWithValue("@lotNo", textLotNo.Text.Trim());
                }
                // A failure in filling the shelf grid is reported, and the grid shows the new,
                // empty dtRafDurumu. The capacity check will then refuse every amount.
                try
                {
                    dtRafDurumu = new DataTable();
                    adap.Fill(dtRafDurumu);
                    dgRafDurumu.DataSource = dtRafDurumu;
                }
                catch (Exception er)
                {
                    dgRafDurumu.DataSource = dtRafDurumu;
                    MessageBox.Show("Hata: " + er.Message, "RefreshListIn");
                }
                clsDatabase.StopSqlConnect();
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.6: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Loads the same stock rows as RefreshListOut, for fisTipi 5. The location and lot filters
        /// follow malzeme's LocTracking and TrackType instead of the boxes' enabled state, the
        /// query always sends depoOut, and dgRafDurumu is hidden.
        /// </summary>
        private void RefreshListSayim()
        {
            try
            {
                if (!clsDatabase.StartSqlConnect())
                {
                    MessageBox.Show("Bağlantı sağlamadı !", "Dikkat");
                    return;
                }
                SqlCommand cm = new SqlCommand();
                cm.Connection = clsGeneral.sqlConn;
                SqlDataAdapter adap = new SqlDataAdapter(cm);
                DataTable dsMalzeme = new DataTable();
                string sqlQuery = @"SELECT LOCCODE, TRANSAMOUNT, TRANSUNIT, TRANSAMOUNT*TRANSCONV2/TRANSCONV1 ITEMAMOUNT, ITEMUNIT, EXPDATE, CODE, NAME, LOGICALREF, STTRANSREF, LOCREF, STFICHEREF, LINENR, @kalanMiktar/TRANSCONV2/TRANSCONV1 OKUTMIKTAR, TRANSUNIT OKUTBIRIM FROM (
                                   SELECT X.ITEMREF, INVENNO, X.LOCREF, X.LOGICALREF, X.STTRANSREF, X.STFICHEREF, LOCCODE, X.SLTRANSCONV1, X.SLTRANSCONV2, X.SLTRANSAMOUNT, X.SLTRANSUNIT, X.REMAMOUNT, Y.MAINUNIT,
                                   FLOOR(CAST((X.REMAMOUNT*Z.TRANSCONV1/Z.TRANSCONV2)AS VARCHAR))TRANSAMOUNT, Z.TRANSUNIT, Z.ITEMUNIT, LOCVOLUME, LOADEDVOLUME, TRANSUNITVOLUME, FULLVOLUME, X.DIVUNIT, EXPDATE, CODE, NAME, ITEMCODE, ITEMNAME, 
                                   TRANSCONV1, TRANSCONV2, LINENR FROM (
      SELECT T.LOGICALREF, T.ITEMREF, T.INVENNO, T.LOCREF, L.CODE LOCCODE, S.CODE, S.NAME, M.CONVFACT1 SLTRANSCONV1, M.CONVFACT2 SLTRANSCONV2, U.DIVUNIT, T.REMAMOUNT, T.AMOUNT SLTRANSAMOUNT, U.CODE SLTRANSUNIT,T.EXPDATE, 
      (L.WIDTH*L.LENGTH*L.HEIGHT) LOCVOLUME, (T.UINFO7*T.AMOUNT)LOADEDVOLUME, ISNULL(T.UINFO7*T.AMOUNT,0) FULLVOLUME, I.CODE ITEMCODE,I.NAME ITEMNAME, T.STTRANSREF, T.STFICHEREF
      FROM " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS T WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"LOCATION L WITH(NOLOCK) ON (L.LOGICALREF=T.LOCREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"SERILOTN S WITH(NOLOCK) ON (S.LOGICALREF=T.SLREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + @"STFICHE F WITH(NOLOCK) ON (F.LOGICALREF=T.STFICHEREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITEMS I WITH(NOLOCK) ON (I.LOGICALREF=T.ITEMREF) 
       LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=T.UOMREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"ITMUNITA M WITH(NOLOCK) ON (M.ITEMREF=I.LOGICALREF AND M.UNITLINEREF=U.LOGICALREF)
       WHERE (T.CANCELLED=0) AND (T.LPRODSTAT=0) AND (T.EXIMFCTYPE IN (0,4,7)) AND (T.STATUS=0) AND (T.REMAMOUNT>0) AND (T.IOCODE IN(1,2)) AND (T.DATE_<=GETDATE()) AND (T.INVENNO=@depoNo) AND (T.ITEMREF=@itemId)
      ) X LEFT JOIN (SELECT N.ITEMREF, U.CODE MAINUNIT FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (U.MAINUNIT=1) AND (N.ITEMREF=@itemId) ) Y ON Y.ITEMREF=X.ITEMREF LEFT JOIN (SELECT N.ITEMREF, U.CODE TRANSUNIT, V.CODE ITEMUNIT, N.CONVFACT1 TRANSCONV1, N.CONVFACT2 TRANSCONV2, N.VOLUME_ TRANSUNITVOLUME, N.LINENR  FROM " + clsGeneral.Ayarlar.LogoTamFirma + "ITMUNITA N" +
          " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=N.ITEMREF LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL V ON V.UNITSETREF=I.UNITSETREF AND V.MAINUNIT=1 LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + @"UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=N.UNITLINEREF) 
       WHERE (N.ITEMREF=@itemId) AND (U.CODE=@unitCode) ) Z ON Z.ITEMREF=X.ITEMREF ) M WHERE TRANSAMOUNT>=1 " +
                   (malzeme.LocTracking != 0 ? " AND LOCCODE=@locCode " : "") +
                   (malzeme.TrackType != 0 ? " AND CODE=@lotNo " : "") +
                   (ambarFisId > 0 ? " AND STFICHEREF=@fisId " : "") +
                   (sltransId > 0 ? " AND LOGICALREF=@sltransId " : "") +
                   "ORDER BY EXPDATE";
                cm.CommandText = sqlQuery;
                cm.Parameters.AddWithValue("@itemId", malzeme.stokID);
                cm.Parameters.AddWithValue("@kalanMiktar", kalanMiktar);
                cm.Parameters.AddWithValue("@depoNo", depoOut);
                if (malzeme.LocTracking != 0)
                {
                    cm.Parameters.AddWithValue("@locCode", textStokYeri.Text.Trim());
                }
                if (ambarFisId > 0)
                {
                    cm.Parameters.AddWithValue("@fisId", ambarFisId);
                }
                if (sltransId > 0)
                {
                    cm.Parameters.AddWithValue("@sltransId", sltransId);
                }
                if (malzeme.TrackType != 0)
                {
                    cm.Parameters.AddWithValue("@lotNo", textLotNo.Text.Trim());
                }
                cm.Parameters.AddWithValue("@unitCode", malzeme.birim);
                adap.Fill(dsMalzeme);
                gridMalzeme.DataSource = dsMalzeme;
                dgRafDurumu.Visible = false;
                clsDatabase.StopSqlConnect();
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.7: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Asks for a new per-read amount, starting from girisAdet. On the entry path outside
        /// fisTipi 5, with isControlLoadShelf set, the amount is refused if it exceeds the typed
        /// location's LOADAMOUNT in dtRafDurumu.
        /// </summary>
        private void cmdGirisAdet_Click(object sender, EventArgs e)
        {
            try
            {
                fAmountInput f = new fAmountInput(true, false, 1, "Tek okumada girilecek adet sayısı", "", girisAdet, 0);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (girismi && fisTipi!=5)
                    {
                        if (clsGeneral.Ayarlar.isControlLoadShelf)
                        {
                            double rafDolulukKontrol = 0;
                            // Single quotes are doubled so the location code can sit inside the
                            // DataTable filter literal. A location missing from dtRafDurumu leaves
                            // the limit at 0.
                            DataRow[] drList = dtRafDurumu.Select("LOCCODE='" + textStokYeri.Text.Trim().Replace("'", "''") + "'");
                            if (drList.Length > 0)
                            {
                                // Both sides are scaled by the same factor. LOADAMOUNT 4 with CON1
                                // 1 and CON2 12 allows 48, so entering 5 (60) is refused and 4
                                // (48) is accepted.
                                rafDolulukKontrol = ((double)drList[0]["LOADAMOUNT"]) * (clsGeneral.Ayarlar.anaBirimeCevir ?
                                               (malzeme.CON2 / malzeme.CON1) : 1);
                            }
                            if ((f.miktar * (clsGeneral.Ayarlar.anaBirimeCevir ?
                                               (malzeme.CON2 / malzeme.CON1) : 1)) > rafDolulukKontrol)
                            {
                                MessageBox.Show("Rafa, fazla yükleme yapılamaz!..\nYüklenebilecek miktar : " + rafDolulukKontrol.ToString());
                                return;
                            }
                        }
                        girisAdet = f.miktar;
                    }
                    else
                    {
                        girisAdet = f.miktar;
                    }
                    cmdGirisAdet.Text = "Miktar: " + girisAdet.ToString();
                }
                f.Dispose();
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.8: " + er.Message.ToString(), "Hata");
            }
            finally
            {
                // Runs on every exit, including the refusal above, and gives focus back to the box
                // chosen in Load.
                focusText.Focus();
                focusText.SelectAll();
            }
        }

        /// <summary>
        /// Validates the choice, remembers both boxes for the next dialog, and builds one
        /// baseSerialLot from the selected row or from the boxes, depending on girismi and fisTipi.
        /// It then sets malzeme.miktar, appends the entry to malzeme.SL and closes with OK.
        /// </summary>
        private void cmdTamam_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the output path requires a selected row; entry and fisTipi 5 can go on
                // without one.
                if (fisTipi != 5 && gridMalzeme.CurrentRowIndex < 0 && !girismi)
                {
                    MessageBox.Show("Lütfen bir Stok yeri/Seri/Lot seçiniz!", "Dikkat");
                    return;
                }
                // Saved before the stock check, so these values are kept even when that check
                // refuses.
                clsAraBul.stokYeri = textStokYeri.Text;
                clsAraBul.lotNo = textLotNo.Text;
                if (fisTipi != 5 && !girismi)
                {
                    // Position 11 is ITEMAMOUNT, the row's stock in the item unit. With ITEMAMOUNT
                    // 24, girisAdet 3 and factor 12, the request is 36 and is refused.
                    double stok = (double)gridMalzeme[gridMalzeme.CurrentRowIndex, 11];
                    if (stok < girisAdet * (clsGeneral.Ayarlar.anaBirimeCevir ? (malzeme.CON2 / malzeme.CON1) : 1))
                    {
                        MessageBox.Show("Seçtiğiniz girişten fazla Miktar girdiniz", "Dikkat");
                        return;
                    }
                }
                baseSerialLot seriLotNo = new baseSerialLot();
                if (girismi)
                {
                    // fisTipi 7 entry reads the source row only when LocCode is set. With LocCode
                    // empty, the entry keeps whatever baseSerialLot's constructor set, apart from
                    // miktar below.
                    if (fisTipi == 7)
                    {
                        if (!string.IsNullOrEmpty(LocCode))
                        {
                            seriLotNo.sourceSLRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 6];
                            seriLotNo.sourceLineRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 7];
                            seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                            seriLotNo.stokYeri = bulunan.LocTracking != 0 ? gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString() : "";
                            seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? textStokYeri.Text : "";
                            seriLotNo.expDate = (DateTime)gridMalzeme[gridMalzeme.CurrentRowIndex, 3];
                            seriLotNo.readDate = DateTime.Now;
                        }
                    }
                    else if (fisTipi == 5)
                    {
                        // A row counts only while isSelectRow is true. After cmdUnselect, the
                        // entry is built from the boxes and dtSonTarih with zero source
                        // references.
                        if (gridMalzeme.CurrentRowIndex >= 0 && isSelectRow)
                        {
                            seriLotNo.sourceSLRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 6];
                            seriLotNo.sourceLineRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 7];
                            seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                            seriLotNo.stokYeri = bulunan.LocTracking != 0 ? gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString() : "";
                            seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? textStokYeri.Text : "";
                            seriLotNo.expDate = (DateTime)gridMalzeme[gridMalzeme.CurrentRowIndex, 3];
                            seriLotNo.readDate = DateTime.Now;
                        }
                        else
                        {
                            seriLotNo.sourceSLRef = 0;
                            seriLotNo.sourceLineRef = 0;
                            seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                            seriLotNo.stokYeri = bulunan.LocTracking != 0 ? this.textStokYeri.Text : "";
                            seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? textStokYeri.Text : "";
                            seriLotNo.expDate = dtSonTarih.Value.Date;
                            seriLotNo.readDate = DateTime.Now;
                        }
                    }
                    else
                    {
                        // Other entry types take lot and location from the boxes and the date from
                        // dtSonTarih. Source references and readDate keep baseSerialLot's own
                        // values.
                        seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                        seriLotNo.stokYeri = bulunan.LocTracking != 0 ? this.textStokYeri.Text : "";
                        seriLotNo.destStokYeri = "";
                        seriLotNo.expDate = dtSonTarih.Value.Date;
                    }
                }
                else
                {
                    // Output takes the source references and location from the chosen row. The
                    // branches below set the lot, SeriLotType and destination, and fisTipi 16, 29,
                    // 14 and 30 also replace the location with the box text.
                    seriLotNo.sourceSLRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 6];//sl ref
                    seriLotNo.sourceLineRef = (int)gridMalzeme[gridMalzeme.CurrentRowIndex, 7];//satır linenr
                    seriLotNo.stokYeri = bulunan.LocTracking != 0 ? gridMalzeme[gridMalzeme.CurrentRowIndex, 0].ToString() : "";
                    seriLotNo.readDate = DateTime.Now;
                    if (fisTipi == 7)
                    {
                        seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                        seriLotNo.SeriLotType = bulunan.TrackType;
                        seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? LocCode : "";
                    }
                    else if (fisTipi == 16 || fisTipi == 29 || fisTipi == 14 || fisTipi == 30)
                    {
                        seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                        seriLotNo.SeriLotType = bulunan.TrackType;
                        seriLotNo.stokYeri = bulunan.LocTracking != 0 ? textStokYeri.Text : "";
                        seriLotNo.destStokYeri = "";
                    }
                    else if (fisTipi == 24 || fisTipi == 27 || fisTipi == 25)
                    {
                        // fisTipi 24, 27 and 25, like every remaining output type, send the goods
                        // to the stokyeriCode setting.
                        seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                        seriLotNo.SeriLotType = bulunan.TrackType;
                        seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? clsGeneral.Ayarlar.stokyeriCode : "";
                    }
                    else
                    {
                        seriLotNo.SeriLotNo = bulunan.TrackType != 0 ? textLotNo.Text : "";
                        seriLotNo.SeriLotType = bulunan.TrackType;
                        seriLotNo.destStokYeri = bulunan.LocTracking != 0 ? clsGeneral.Ayarlar.stokyeriCode : "";
                    }
                    seriLotNo.expDate = (DateTime)gridMalzeme[gridMalzeme.CurrentRowIndex, 3];
                }
                // miktar is assigned, not added, so each OK replaces malzeme.miktar with this
                // entry's amount while SL gains one more entry.
                seriLotNo.miktar = girisAdet * (clsGeneral.Ayarlar.anaBirimeCevir ?
                                               (malzeme.CON2 / malzeme.CON1) : 1);
                malzeme.miktar = girisAdet * (clsGeneral.Ayarlar.anaBirimeCevir ?
                                               (malzeme.CON2 / malzeme.CON1) : 1);
                malzeme.SL.Add(seriLotNo);
                // Setting DialogResult closes the modal dialog. After an exception it is not set,
                // and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception er)
            {
                MessageBox.Show("E#2.9: " + er.Message.ToString(), "Hata");
            }
        }

        /// <summary>
        /// Highlights the whole current row. isSelectRow is set even when no row is current.
        /// </summary>
        private void gridMalzeme_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMalzeme.CurrentRowIndex > -1)
            {
                gridMalzeme.Select(gridMalzeme.CurrentRowIndex);
            }
            isSelectRow = true;
        }

        private void FormStokYeriSeriLot_Closed(object sender, EventArgs e)
        {
            // While cursorNormal is false, its default, closing leaves the wait cursor on for the
            // caller.
            if (cursorNormal == false) { Cursor.Current = Cursors.WaitCursor; }
        }

        private void cmdReConnect_Click(object sender, EventArgs e)
        {
            // Delegates to clsFormUtils.ReConnect; the lists are not reloaded here.
            clsFormUtils.ReConnect();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without changing malzeme.
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmdUnselect_Click(object sender, EventArgs e)
        {
            // Clears isSelectRow so that fisTipi 5 builds the entry from the boxes, and removes
            // the row highlight.
            isSelectRow = false;
            gridMalzeme.UnSelect(gridMalzeme.CurrentRowIndex);
        }
    }

}
