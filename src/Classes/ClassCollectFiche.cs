/*
 * Models an order fiche whose lines are being picked. Load reads the header with one query and the
 * item and discount rows with a second, then TotalCal derives amounts, discounts and VAT. Item
 * rows become clsDetay entries in detay. Each line discount is attached to the item row read just
 * before it, and general discounts go to genelIndirim. Totals are stored rather than computed on
 * read, so TotalCal must run again after an Amount, Price or discount amount changes. The string,
 * date and total setters raise PropertyChanged for bound controls.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using System.Data.SqlClient;
using System.ComponentModel;

namespace GalneNor.Classes
{
    /// <summary>
    /// Explanation1 to Explanation4 and OnPropertyChanged are not declared here and come from the
    /// base class.
    /// </summary>
    public class ClassCollectFiche : ClassFiche
    {
        public DateTime Credate;

        /// <summary>
        /// Load sets OrficheRef to the order id passed in, and sets toplamaEmriID from the
        /// toplamaId column of the first query.
        /// </summary>
        public int OrficheRef { get; set; }
        public int Rid { get; set; }
        public int toplamaFisiID { get; set; }
        public int toplamaEmriID { get; set; }
        public int SourceIndex { get; set; }
        /// <summary>
        /// Load takes destDepoID from the ambarNo setting, not from the order row.
        /// </summary>
        public int destDepoID { get; set; }

        /// <summary>
        /// Both dates default to the moment the object is constructed, because their backing fields
        /// are initialised with DateTime.Now.
        /// </summary>
        public DateTime FicheDate { get { return _FicheDate; } set { _FicheDate = value; OnPropertyChanged("FicheDate"); } }
        public DateTime Dates { get { return _Dates; } set { _Dates = value; OnPropertyChanged("Dates"); } }
        public string FicheNo { get { return _FicheNo; } set { _FicheNo = value; OnPropertyChanged("FicheNo"); } }
        public string DoCode { get { return _DoCode; } set { _DoCode = value; OnPropertyChanged("DoCode"); } }
        public string SpeCode { get { return _SpeCode; } set { _SpeCode = value; OnPropertyChanged("SpeCode"); } }

        public string SourceName { get { return _SourceName; } set { _SourceName = value; OnPropertyChanged("SourceName"); } }
        public int ClientRef { get; set; }
        public string ClientCode { get { return _ClientCode; } set { _ClientCode = value; OnPropertyChanged("ClientCode"); } }
        public string ClientName { get { return _ClientName; } set { _ClientName = value; OnPropertyChanged("ClientName"); } }
        public string ShipCode { get { return _ShipCode; } set { _ShipCode = value; OnPropertyChanged("ShipCode"); } }
        public string ShipName { get { return _ShipName; } set { _ShipName = value; OnPropertyChanged("ShipName"); } }
        public string ShipAdrCode { get { return _ShipAdrCode; } set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); } }
        public string ShipAdrName { get { return _ShipAdrName; } set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); } }
        public int ProjectRef { get; set; }
        public string ProjectCode { get { return _ProjectCode; } set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); } }
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; OnPropertyChanged("ProjectName"); } }
        /// <summary>
        /// SalesmanRef is a public field rather than a property, so property-based data binding
        /// does not see it.
        /// </summary>
        public int SalesmanRef;
        public string SalesmanCode { get { return _SalesmanCode; } set { _SalesmanCode = value; OnPropertyChanged("SalesmanCode"); } }
        public string SalesmanName { get { return _SalesmanName; } set { _SalesmanName = value; OnPropertyChanged("SalesmanName"); } }


        public double ClientBalance { get { return _ClientBalance; } set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); } }

        /// <summary>
        /// Load fills these three from GENEXCTYP, LINEEXCTYP and TRCURR as shorts. CurrselTotal
        /// defaults to 1 until Load overwrites it.
        /// </summary>
        public short CurrselTotal { get { return _CurrselTotal; } set { _CurrselTotal = value; OnPropertyChanged("CurrselTotal"); } }
        public short CurrselDetails { get { return _CurrselDetails; } set { _CurrselDetails = value; OnPropertyChanged("CurrselDetails"); } }
        public short CurrTransaction { get { return _CurrTransaction; } set { _CurrTransaction = value; OnPropertyChanged("CurrTransaction"); } }
        public double TcRate { get { return _TcRate; } set { _TcRate = value; OnPropertyChanged("TcRate"); } }

        public double toplamMiktar { get { return _toplamMiktar; } set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); } }
        /// <summary>
        /// Net is derived from this value, so the setter announces Net as well.
        /// </summary>
        public double toplamTutar { get { return _toplamTutar; } set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); } }
        /// <summary>
        /// GenelIndirim reads the same backing field, so both GenelIndirim and Net are announced
        /// here.
        /// </summary>
        public double toplamIndirim { get { return _toplamIndirim; } set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }
        public double toplamKdv { get { return _toplamKdv; } set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); } }

        /// <summary>
        /// Returns the same value as toplamIndirim. After TotalCal that value holds line and
        /// general discounts together; genelIndirimToplami is the general-only sum.
        /// </summary>
        public double GenelIndirim { get { return _toplamIndirim; } }
        /// <summary>
        /// With the TotalCal example (totals 50 and 7.7, VAT 7.61), Net is 50 - 7.7 + 7.61 = 49.91,
        /// which equals the line toplam values plus VAT: 24.3 + 18 + 7.61.
        /// </summary>
        public double Net { get { return toplamTutar - toplamIndirim + toplamKdv; } }

        /// <summary>
        /// Recomputed on every read and 0 when genelIndirim is empty. Nothing sets it, so TotalCal
        /// raises its change notification by hand.
        /// </summary>
        public double genelIndirimToplami
        {
            get
            {
                double toplam = 0;
                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    toplam += genelIndirim[i].tutar;
                }

                return toplam;
            }
        }


        /// <summary>
        /// Two items, 10 x 3 with a 3.00 line discount and 20 x 1 with none, plus a 4.70 general
        /// discount and 18% VAT, give a line total of 50 and discounts of 3 + 4.7 = 7.7. The
        /// general share is 4.7 / 47 = 0.1, so the line nets are 24.3 and 18 and the VAT is 4.37 +
        /// 3.24 = 7.61.
        /// </summary>
        public void TotalCal()
        {
            double mtr = 0;

            try
            {
                // Resetting first keeps repeated calls from accumulating. Each assignment and each
                // += below goes through the setters and raises PropertyChanged.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                for (int i = 0; i < detay.Count; i++)
                {
                    // The line amount is rounded to cents, so 3.333 x 3 gives 10.00, not 9.999.
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    mtr = detay[i].tutar;
                    for (int a = 0; a < detay[i].indirim.Count; a++)
                    {
                        // Discounts are chained. Each one records as matrah the base left after
                        // the discounts before it, and sira is renumbered from 1 in list order.
                        // The stored tutar is subtracted as-is; yuzde is not applied here.
                        detay[i].indirim[a].matrah = mtr;
                        detay[i].indirim[a].sira = a + 1;
                        mtr -= detay[i].indirim[a].tutar;
                        toplamIndirim += detay[i].indirim[a].tutar;
                    }

                    toplamMiktar += detay[i].Amount;
                    toplamTutar += detay[i].tutar;
                }

                // dipMtr is the sum of all line amounts after line discounts. It is the base that
                // general discounts apply to and the denominator of the share below.
                double dipMtr = toplamTutar - toplamIndirim;
                mtr = toplamTutar - toplamIndirim;
                for (int a = 0; a < genelIndirim.Count; a++)
                {
                    genelIndirim[a].matrah = mtr;
                    genelIndirim[a].sira = a + 1;
                    mtr -= genelIndirim[a].tutar;
                    // General discounts are added to the same toplamIndirim that already holds the
                    // line discounts.
                    toplamIndirim += genelIndirim[a].tutar;
                }

                OnPropertyChanged("genelIndirimToplami");

                double indirimToplami = genelIndirimToplami;
                // cnt is the fraction of the post-line-discount total taken by general discounts.
                // A zero base yields 0 instead of a division by zero.
                double cnt = dipMtr == 0 ? 0 : indirimToplami / dipMtr;

                for (int i = 0; i < detay.Count; i++)
                {
                    // Each line's net is its amount after line discounts minus its rounded
                    // proportional share of the general discounts. Because each share is rounded
                    // per line, the shares can differ from genelIndirimToplami by a few cents.
                    detay[i].toplam = detay[i].tutar - detay[i].indirimToplami - Math.Round((detay[i].tutar - detay[i].indirimToplami) * cnt, 2);
                    // VAT is computed per line on the net after both kinds of discount, rounded to
                    // cents, then summed. For example, 24.3 x 18 / 100 = 4.374 becomes 4.37.
                    detay[i].VatAmnt = Math.Round(detay[i].toplam * detay[i].Vat / 100, 2);
                    toplamKdv += detay[i].VatAmnt;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Becomes true as soon as any line has a positive Amount. It is false for an empty detay
        /// or when every line is still 0.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].Amount > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Becomes true if any line still has a positive WaitAmount, and false for an empty detay.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].WaitAmount > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

      

        /// <summary>
        /// One discount entry, used both for line discounts in clsDetay.indirim and for general
        /// discounts in genelIndirim. TotalCal overwrites matrah and sira, while tutar keeps the
        /// amount read from the order.
        /// </summary>
        public class clsIndirim : BusinessObjectBase
        {
            /// <summary>
            /// Defaults to 1, and TotalCal renumbers it by position.
            /// </summary>
            private int _sira = 1;
            private int _type;
            private double _yuzde;
            private double _tutar;
            private double _matrah;


            public int sira { get { return _sira; } set { _sira = value; OnPropertyChanged("sira"); } }

            /// <summary>
            /// Each of these setters only raises change notifications through hesapla. Setting type
            /// or yuzde does not recompute tutar.
            /// </summary>
            public int type { get { return _type; } set { _type = value; hesapla(); } }
            public double yuzde { get { return _yuzde; } set { _yuzde = value; hesapla(); } }
            public double tutar { get { return _tutar; } set { _tutar = value; hesapla(); } }
            public double matrah { get { return _matrah; } set { _matrah = value; hesapla(); } }

            /// <summary>
            /// Raises matrah, tutar and yuzde together whichever value changed, and never raises
            /// type. No calculation takes place here.
            /// </summary>
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }

        /// <summary>
        /// An item line that also carries its own chained line discounts.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();

            /// <summary>
            /// OnMiktarChange is declared in the base class. The handler makes bound controls
            /// re-read WaitAmount whenever the quantity event fires.
            /// </summary>
            public clsDetay() : base()
            {
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("WaitAmount");
            }

            public int toplamaFisiLineID { get; set; }
            public int toplamaEmriLineID { get; set; }
            public int orderID { get; set; }
           
            /// <summary>
            /// Sum of this line's discount amounts, 0 when there are none. TotalCal subtracts it
            /// from tutar before applying the general share.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double toplam = 0;
                    for (int i = 0; i < indirim.Count; i++)
                    {
                        toplam += indirim[i].tutar;
                    }

                    return toplam;
                }
            }
        }
        /// <summary>
        /// The backing fields are declared after the nested classes. _DoCode starts as an empty
        /// string, while the other strings start as null until Load or a setter assigns them.
        /// </summary>
        DateTime _FicheDate = DateTime.Now;
        DateTime _Dates = DateTime.Now;
        string _FicheNo, _DoCode = "", _SpeCode;
        string _SourceName;
        string _ClientCode, _ClientName;
        string _ShipCode, _ShipName, _ShipAdrCode, _ShipAdrName;
        string _ProjectCode, _ProjectName;

        string _SalesmanCode, _SalesmanName;

        double _ClientBalance;
        short _CurrselTotal = 1, _CurrselDetails, _CurrTransaction;
        double _TcRate = 0;


        double _toplamMiktar = 0;
        double _toplamTutar = 0;
        double _toplamIndirim = 0;
        double _toplamKdv = 0;

        /// <summary>
        /// detay and genelIndirim are public BindingLists so screens can bind to them directly.
        /// Load appends to both and TotalCal walks both.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();

        /// <summary>
        /// Returns a populated fiche for picking id and order id sipId, or null after showing an
        /// error box. If the header query finds no row, it returns an empty fiche with zero totals
        /// instead of null.
        /// </summary>
        public static ClassCollectFiche Load(int id, int sipId)
        {
            ClassCollectFiche fis = new ClassCollectFiche();
            SqlDataReader OrfRdr = null;
            try
            {
                //Ana Bilgiler
                SqlCommand OrfCom = new SqlCommand();
                OrfCom.Connection = clsGeneral.sqlConn;
                // TOP 1 takes just one picking line of the order for the header fields. The INNER
                // JOINs mean there is no row unless the order exists and a warehouse matches
                // SOURCEINDEX for the configured firm.
                OrfCom.CommandText = "SELECT TOP 1 E.toplamaId, "

                + "F.FICHENO, F.DOCODE, F.SPECODE, F.CLIENTREF, F.SALESMANREF, F.PROJECTREF "
                + ",F.GENEXP1, F.GENEXP2, F.GENEXP3, F.GENEXP4 "
                + ",C.CODE ClientCode, C.DEFINITION_ ClientName "
                + ",P.CODE ProjectCode, P.NAME ProjectName "
                + ",S.CODE SalesmanCode, S.DEFINITION_ SalesmanName "
                + ",W.NAME SourceName, F.SOURCEINDEX "
                + ",F.GENEXCTYP, F.LINEEXCTYP "
                + ",F.TRCURR, F.TRRATE "
                + ",D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, H.CODE SHIPADRCODE, H.NAME SHIPADRNAME "

                + " FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E "
                + " INNER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F ON F.LOGICALREF=E.sipId "
                + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF "
                + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF "
                + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF "
                + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF "
                + " LEFT JOIN LG_SLSMAN S ON S.LOGICALREF =F.SALESMANREF "
                + " INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString()

                + " WHERE E.toplamaId=" + id.ToString() + " AND E.sipId=" + sipId.ToString();

                OrfRdr = OrfCom.ExecuteReader();

                // When no header row exists, the line query is skipped and detay and genelIndirim
                // stay empty.
                if (OrfRdr.Read())
                {
                    fis.toplamaEmriID = (int)OrfRdr["toplamaId"];
                    fis.OrficheRef = sipId;
                    // These are unboxing casts, so the column must have exactly that type. A NULL
                    // or differently typed column throws, and the catch turns that into a message
                    // and a null result.
                    fis.SourceIndex = (short)OrfRdr["SOURCEINDEX"];

                    fis.destDepoID = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);

                    fis.SourceName = OrfRdr["SourceName"].ToString();
                    fis.FicheNo = OrfRdr["FICHENO"].ToString();
                    fis.DoCode = OrfRdr["DOCODE"].ToString();
                    fis.SpeCode = OrfRdr["SPECODE"].ToString();

                    fis.ClientRef = (int)OrfRdr["CLIENTREF"];
                    fis.ClientCode = OrfRdr["ClientCode"].ToString();
                    fis.ClientName = OrfRdr["ClientName"].ToString();

                    fis.SalesmanRef = (int)OrfRdr["SALESMANREF"];
                    fis.ProjectRef = (int)OrfRdr["PROJECTREF"];
                    fis.ProjectCode = OrfRdr["ProjectCode"].ToString();
                    fis.ProjectName = OrfRdr["ProjectName"].ToString();

                    fis.ShipCode = OrfRdr["SHIPCODE"].ToString();
                    fis.ShipName = OrfRdr["SHIPNAME"].ToString();
                    fis.ShipAdrCode = OrfRdr["SHIPADRCODE"].ToString();
                    fis.ShipAdrName = OrfRdr["SHIPADRNAME"].ToString();


                    fis.SalesmanCode = OrfRdr["SalesmanCode"].ToString();
                    fis.SalesmanName = OrfRdr["SalesmanName"].ToString();

                    fis.Explanation1 = OrfRdr["GENEXP1"].ToString();
                    fis.Explanation2 = OrfRdr["GENEXP2"].ToString();
                    fis.Explanation3 = OrfRdr["GENEXP3"].ToString();
                    fis.Explanation4 = OrfRdr["GENEXP4"].ToString();

                    fis.CurrselTotal = (short)OrfRdr["GENEXCTYP"];
                    fis.CurrselDetails = (short)OrfRdr["LINEEXCTYP"];
                    fis.CurrTransaction = (short)OrfRdr["TRCURR"];
                    fis.TcRate = (double)OrfRdr["TRRATE"];


                    // The RIGHT JOIN keeps every order line, including discount lines (LINETYPE 2)
                    // that have no picking line of their own. The filter L.CODE IS NOT NULL drops
                    // item rows without a picking location; general discounts and the line discounts
                    // of picked lines are kept.
                    OrfCom.CommandText = "SELECT "
                        + "E.id emirLineId, E.amount emirMiktar, E.stId, L.LOGICALREF locId, L.CODE locCode "
                        + "," + (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) ItemCode, " : "I.CODE ItemCode, ")

                        + "I.NAME as ItemName, "
                        + "U.CODE AS UnitCode "
                        + " ,S.LOGICALREF, S.STOCKREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_ "
                        + ", S.AMOUNT, S.PRICE, S.TOTAL, S.SHIPPEDAMOUNT "
                        + ", S.DISCPER, S.VAT, S.Uomref, S.Usref, U.DIVUNIT "
                        + " FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E "
                        + " RIGHT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S ON S.ORDFICHEREF=E.sipId AND S.LOGICALREF=E.sipLineID and E.toplamaId=" + id.ToString()
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF = S.STOCKREF "
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF = S.Uomref "
                        + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF = E.locId "
                        + " WHERE S.ORDFICHEREF = " + sipId.ToString() + " AND (L.CODE IS NOT NULL OR (S.LINETYPE = 2 AND (S.GLOBTRANS = 1 OR S.PARENTLNREF IN (SELECT sipLineID FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE WHERE toplamaId=" + id.ToString() + ")))) "
                        + " ORDER BY S.LINENO_ ";

                    // The same command and connection are reused, so the first reader is closed
                    // before the second ExecuteReader. A connection normally allows only one open
                    // reader.
                    OrfRdr.Close();
                    OrfRdr = OrfCom.ExecuteReader();
                    // tmpDetay holds the most recent item line. It is null until the first
                    // LINETYPE 0 row arrives.
                    clsDetay tmpDetay = null;
                    while (OrfRdr.Read())
                    {
                        // Only LINETYPE 0 (items) and 2 (discounts) are handled, and any other
                        // line type is skipped.
                        switch ((short)OrfRdr["LINETYPE"])
                        {
                            case 0:
                                tmpDetay = new clsDetay();
                                fis.detay.Add(tmpDetay);

                                // Item rows pass the WHERE filter only when they have a picking
                                // location, so locId and locCode come from that location.
                                tmpDetay.locId = (int)OrfRdr["locId"];
                                tmpDetay.locCode = OrfRdr["locCode"].ToString();

                                tmpDetay.toplamaEmriLineID = (int)OrfRdr["emirLineId"];

                                tmpDetay.orderID = (int)OrfRdr["LOGICALREF"];
                                tmpDetay.ItemRef = (int)OrfRdr["STOCKREF"];
                                tmpDetay.ItemCode = OrfRdr["ItemCode"].ToString();
                                tmpDetay.ItemName = OrfRdr["ItemName"].ToString();

                                tmpDetay.LineNo = (short)OrfRdr["LINENO_"];
                                // The picked quantity starts at 0. OrderAmount is taken from the
                                // picking line's amount, not the order line's AMOUNT.
                                tmpDetay.Amount = 0;
                                tmpDetay.OrderAmount = (double)OrfRdr["emirMiktar"];
                                tmpDetay.ShippedAmount = 0;
                                tmpDetay.Price = (double)OrfRdr["PRICE"];

                                tmpDetay.Vat = (double)OrfRdr["VAT"];
                                tmpDetay.UnitCode = OrfRdr["UnitCode"].ToString();
                                tmpDetay.Uomref = (int)OrfRdr["Uomref"];
                                tmpDetay.Usref = (int)OrfRdr["Usref"];
                                tmpDetay.DivUnit = (short)OrfRdr["DIVUNIT"];
                                tmpDetay.sltransId = (int)OrfRdr["stId"];
                                break;
                            case 2:
                                switch ((short)OrfRdr["GLOBTRANS"])
                                {
                                    // This relies on ORDER BY LINENO_ placing each line discount
                                    // after the item it belongs to, so the discount lands on
                                    // tmpDetay.
                                    case 0: //hat indirimi
                                        clsIndirim ind = new clsIndirim();
                                        tmpDetay.indirim.Add(ind);

                                        // CALCTYPE is read as a short and widened to int for type.
                                        ind.type = (short)OrfRdr["CALCTYPE"];
                                        ind.yuzde = (double)OrfRdr["DISCPER"];
                                        ind.tutar = (double)OrfRdr["TOTAL"];
                                        break;
                                    case 1: //genel indirim
                                        ind = new clsIndirim();
                                        fis.genelIndirim.Add(ind);

                                        ind.type = (short)OrfRdr["CALCTYPE"];
                                        ind.yuzde = (double)OrfRdr["DISCPER"];
                                        ind.tutar = (double)OrfRdr["TOTAL"];
                                        break;
                                }
                                break;
                        }

                    }
                }



                // Totals are computed even when no header row was found. With empty lists the
                // result is all zeros.
                fis.TotalCal();
                return fis;
            }
            catch (Exception exc)
            {
                // On failure the caller gets null and the user is shown the message. The reader
                // is closed in the finally block on every path.
                MessageBox.Show(exc.Message, "Hata");
                return null;
            }
            finally
            {
                if (OrfRdr != null)
                {
                    OrfRdr.Close();
                }
            }
        }
    }
}
