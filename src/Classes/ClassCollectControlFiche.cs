/*
 * Loads one record and its lines from SQL Server, keeps them as bindable properties, and works out
 * money totals from the lines and their indirim entries. Load reads a header row by the given
 * fisId, then the line rows, then the per-line and header-level indirim rows, and finally calls
 * TotalCal. TotalCal resets and rebuilds the toplam* totals, then spreads the header-level indirim
 * across lines to get each line's toplam and VatAmnt. The nested clsDetay and clsIndirim types
 * hold the rows, and the detay, indirim and genelIndirim BindingLists are the state that TotalCal
 * reads and writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using GalneNor.General;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GalneNor.Classes
{
    /// <summary>
    /// Header object for one record; most setters raise OnPropertyChanged so bound controls
    /// refresh, and the computed totals are kept current only by calling TotalCal.
    /// </summary>
    public class ClassCollectControlFiche : ClassFiche
    {
        public Int32 OrficheRef { get; set; }
        /// <summary>
        /// Not assigned by Load; only toplamaFisiID and OrficheRef are filled from the header
        /// query.
        /// </summary>
        public Int32 toplamaKontrolFisiID { get; set; }
        public Int32 toplamaFisiID { get; set; }
        /// <summary>
        /// Filled from the ISDOSHIP subquery in Load; a NULL there becomes 0.
        /// </summary>
        public int isDoShip { get; set; }

        private string _FicheNo;
        public string FicheNo
        {
            get { return _FicheNo; }
            set { _FicheNo = value; OnPropertyChanged("FicheNo"); }
        }
        public int SourceIndex { get; set; }

        private string _SourceName;
        public string SourceName
        {
            get { return _SourceName; }
            set { _SourceName = value; OnPropertyChanged("SourceName"); }
        }

        private DateTime _FicheDate = DateTime.Now;
        public DateTime FicheDate
        {
            get { return _FicheDate; }
            set { _FicheDate = value; OnPropertyChanged("FicheDate"); }
        }

        /// <summary>
        /// A plain field with no change notification, unlike FicheDate and Dates; Load leaves it
        /// unset.
        /// </summary>
        public DateTime Credate;

        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }

        public int ClientRef { get; set; }
        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; OnPropertyChanged("ClientCode"); }
        }
        private string _ClientName;
        public string ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; OnPropertyChanged("ClientName"); }
        }

        private string _DoCode = "";
        public string DoCode
        {
            get { return _DoCode; }
            set { _DoCode = value; OnPropertyChanged("DoCode"); }
        }

        private string _SpeCode;
        public string SpeCode
        {
            get { return _SpeCode; }
            set { _SpeCode = value; OnPropertyChanged("SpeCode"); }
        }

        public int ProjectRef { get; set; }
        private string _ProjectCode;
        public string ProjectCode
        {
            get { return _ProjectCode; }
            set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); }
        }

        private string _ProjectName;
        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; OnPropertyChanged("ProjectName"); }
        }

        private string _ShipCode;
        public string ShipCode
        {
            get { return _ShipCode; }
            set { _ShipCode = value; OnPropertyChanged("ShipCode"); }
        }
        private string _ShipName;
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; OnPropertyChanged("ShipName"); }
        }

        private string _ShipAdrCode;
        public string ShipAdrCode
        {
            get { return _ShipAdrCode; }
            set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); }
        }
        private string _ShipAdrName;
        public string ShipAdrName
        {
            get { return _ShipAdrName; }
            set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); }
        }

        private string _TradingGrp;
        public string TradingGrp
        {
            get { return _TradingGrp; }
            set { _TradingGrp = value; OnPropertyChanged("TradingGrp"); }
        }

        private string _CustOrdNo;
        public string CustOrdNo
        {
            get { return _CustOrdNo; }
            set { _CustOrdNo = value; OnPropertyChanged("CustOrdNo"); }
        }

        private string _DocTrakingNr;
        public string DocTrakingNr
        {
            get { return _DocTrakingNr; }
            set { _DocTrakingNr = value; OnPropertyChanged("DocTrakingNr"); }
        }

        private string _ShipmentType;
        public string ShipmentType
        {
            get { return _ShipmentType; }
            set { _ShipmentType = value; OnPropertyChanged("ShipmentType"); }
        }

        private string _ShippingAgent;
        public string ShippingAgent
        {
            get { return _ShippingAgent; }
            set { _ShippingAgent = value; OnPropertyChanged("ShippingAgent"); }
        }

        private string _PaymentCode;
        public string PaymentCode
        {
            get { return _PaymentCode; }
            set { _PaymentCode = value; OnPropertyChanged("PaymentCode"); }
        }
        private string _PaymentName;
        public string PaymentName
        {
            get { return _PaymentName; }
            set { _PaymentName = value; OnPropertyChanged("PaymentName"); }
        }

        /// <summary>
        /// A public field, not a property, so setting it raises no change notification.
        /// </summary>
        public int SalesmanRef;

        private string _SalesmanCode;
        public string SalesmanCode
        {
            get { return _SalesmanCode; }
            set { _SalesmanCode = value; OnPropertyChanged("SalesmanCode"); }
        }
        private string _SalesmanName;
        public string SalesmanName
        {
            get { return _SalesmanName; }
            set { _SalesmanName = value; OnPropertyChanged("SalesmanName"); }
        }

        private double _toplamMiktar = 0;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        private double _toplamTutar = 0;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Also raises Net, because Net is derived from this value and has no setter of its
            // own.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        private double _toplamIndirim = 0;
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            // Raises GenelIndirim and Net as well, since both are read from this value.
            set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }
        private double _toplamKdv = 0;
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Returns the whole toplamIndirim, which after TotalCal holds the line-level and the
        /// header-level indirim together. genelIndirimToplami, by contrast, holds only the
        /// header-level part.
        /// </summary>
        public double GenelIndirim { get { return _toplamIndirim; } }

        /// <summary>
        /// Derived on each read. Example: toplamTutar 100, toplamIndirim 15, toplamKdv 15.3 gives
        /// 100.3.
        /// </summary>
        public double Net { get { return toplamTutar - toplamIndirim + toplamKdv; } }

        /// <summary>
        /// Recomputed on each read as the sum of tutar over genelIndirim; an empty list gives 0.
        /// </summary>
        [XmlIgnore]
        public double genelIndirimToplami
        {
            get
            {
                double dto = 0;
                for (int a = 0; a < genelIndirim.Count; a++)
                {
                    dto += genelIndirim[a].tutar;
                }
                return dto;
            }

        }

        private double _ClientBalance = 0;
        /// <summary>
        /// Left out of XmlSerializer output; nothing in Load sets it.
        /// </summary>
        [XmlIgnore]
        public double ClientBalance
        {
            get { return _ClientBalance; }
            set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); }
        }

        /// <summary>
        /// Rebuilds every total from detay, genelIndirim and each line's indirim list. An indirim
        /// entry's tutar is taken as stored, and yuzde is not used here. The method only fills in
        /// matrah and sira on each entry. It must run after the lists change, because the toplam*
        /// properties are never updated on their own.
        /// </summary>
        public void TotalCal()
        {
            double tut = 0;
            try
            {
                // All four totals are zeroed first so that repeated calls do not accumulate.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                int a, b;
                for (a = 0; a < detay.Count; a++)
                {
                    // Example: Price 10 and Amount 3 give tutar 30; rounding to 2 decimals happens
                    // before any indirim is applied.
                    detay[a].tutar = Math.Round(detay[a].Price * detay[a].Amount, 2);
                    tut = detay[a].tutar;
                    // Entries are applied in list order, each on the amount left by the previous
                    // one. With tutar 30 and entries of 3 and 2.7, the first gets matrah 30 and
                    // sira 1. The second gets matrah 27 and sira 2, leaving 24.3 and adding 5.7 to
                    // toplamIndirim.
                    for (b = 0; b < detay[a].indirim.Count; b++)
                    {
                        detay[a].indirim[b].matrah = tut;
                        detay[a].indirim[b].sira = b + 1;
                        tut -= detay[a].indirim[b].tutar;
                        toplamIndirim += detay[a].indirim[b].tutar;
                    }
                    toplamMiktar += detay[a].Amount;
                    toplamTutar += detay[a].tutar;
                }

                // Captured before the header-level loop, so it holds toplamTutar minus line-level
                // indirim only; it is the divisor for fark below.
                double satirIadetoplam = toplamTutar - toplamIndirim;
                tut = toplamTutar - toplamIndirim;
                // Header-level entries chain the same way, starting from the total after
                // line-level indirim, and their tutar is also added into toplamIndirim.
                for (int z = 0; z < genelIndirim.Count; z++)
                {
                    genelIndirim[z].matrah = tut;
                    genelIndirim[z].sira = z + 1;
                    tut -= genelIndirim[z].tutar;
                    toplamIndirim += genelIndirim[z].tutar;
                }

                // genelIndirimToplami has no setter, so its notification is raised by hand here.
                OnPropertyChanged("genelIndirimToplami");
                double dto = genelIndirimToplami;
                // fark is the share of the header-level indirim in the line-level net. It is 0
                // when that net is 0, which avoids a division by zero. Example: 10 of indirim on a
                // net of 100 gives 0.1.
                double fark = satirIadetoplam == 0 ? 0 : dto / satirIadetoplam;
                for (a = 0; a < detay.Count; a++)
                {
                    // Each line takes its own share of the header-level indirim in proportion to
                    // its net. Example: a line net of 24.3 with fark 0.1 loses round(2.43, 2) and
                    // gets toplam 21.87. Because each share is rounded on its own, the shares can
                    // differ by cents from the header-level total.
                    detay[a].toplam = detay[a].tutar - detay[a].indirimToplami - Math.Round((detay[a].tutar - detay[a].indirimToplami) * fark, 2);
                    // Example: toplam 21.87 with Vat 18 gives round(3.9366, 2) = 3.94, which is
                    // added to toplamKdv.
                    detay[a].VatAmnt = Math.Round(detay[a].toplam * detay[a].Vat / 100, 2);
                    toplamKdv += detay[a].VatAmnt;
                }
            }
            catch { }
        }


        /// <summary>
        /// One indirim row, used both per line (clsDetay.indirim) and for the header
        /// (genelIndirim). tutar is the amount that TotalCal subtracts, and matrah and sira are
        /// written there.
        /// </summary>
        public class clsIndirim : BusinessObjectBase
        {
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }
            /// <summary>
            /// Defaults to 1; TotalCal renumbers it from each entry's position in its list.
            /// </summary>
            private int _sira = 1;

            private int _Stokref;
            /// <summary>
            /// Plain setter with no change notification.
            /// </summary>
            public int Stokref
            {
                get { return _Stokref; }
                set { _Stokref = value; }
            }

            private int _type;
            public int type
            {
                get { return _type; }
                // Setting type, yuzde, tutar or matrah calls hesapla, which only raises
                // notifications and computes nothing.
                set { _type = value; hesapla(); }
            }

            private double _yuzde;
            public double yuzde
            {
                get { return _yuzde; }
                set { _yuzde = value; hesapla(); }
            }

            private double _tutar;
            public double tutar
            {
                get { return _tutar; }
                set { _tutar = value; hesapla(); }
            }

            private double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set { _matrah = value; hesapla(); }
            }

            /// <summary>
            /// Raises notifications for matrah, tutar and yuzde together on any of the four
            /// setters. It raises none for type.
            /// </summary>
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }

        /// <summary>
        /// One line of the record, built from the second query in Load. Its indirim list is what
        /// TotalCal subtracts from the line's tutar.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {

            public clsDetay()
            {
                // Hooks the base class's OnMiktarChange event so that a change of quantity also
                // refreshes anything bound to WaitAmount.
                OnMiktarChange += new ClassFicheLines.eventVoidHandler(clsDetay_OnMiktarChange);
            }


            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("WaitAmount");

            }
            public Int32 toplamaKontrolLineID { get; set; }
            public Int32 toplamaFisiLineID { get; set; }

            public Int32 orderID { get; set; }

            /// <summary>
            /// Sum of tutar over this line's indirim entries, recomputed on each read; TotalCal
            /// uses it to get the line net.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double dto = 0;
                    for (int a = 0; a < indirim.Count; a++)
                    {
                        dto += indirim[a].tutar;
                    }
                    return dto;
                }

            }
            /// <summary>
            /// Left out of XmlSerializer output, so a serialized line keeps its own fields but not
            /// its indirim entries.
            /// </summary>
            [XmlIgnore]
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();

        }
        /// <summary>
        /// Main line list that TotalCal, GirelenBilgiVarmi and EksikOkutmaVarmi walk. It is
        /// serialized, while genelIndirim below is not.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        [XmlIgnore]
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();


        /// <summary>
        /// True as soon as any line has Amount above 0; an empty detay list gives false. Load sets
        /// every Amount to 0, so a freshly loaded record starts out false.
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
        /// True as soon as any line has WaitAmount above 0, otherwise false; an empty list gives
        /// false.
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
        /// Builds a record from the given id, which is matched against fisId. It returns null after
        /// showing the error text in a message box if any step throws. If no header row is found,
        /// it returns an empty record whose totals TotalCal has set to 0.
        /// </summary>
        public static ClassCollectControlFiche Load(int id)
        {
            ClassCollectControlFiche fs = new ClassCollectControlFiche();
            SqlDataReader r = null;

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = clsGeneral.sqlConn;
                // TOP 1 keeps a single header even when several lines share the fisId. The
                // ISDOSHIP subquery returns NULL when no matching row is found, which is why it is
                // read with a DBNull check below.
                cmd.CommandText = "SELECT TOP 1 TL.fisId, F.LOGICALREF FLOGICALREF, F.FICHENO, F.DOCODE, F.SPECODE, F.CLIENTREF, F.SALESMANREF, F.PROJECTREF, F.GENEXP1, F.GENEXP2, F.GENEXP3, F.GENEXP4, C.CODE ClientCode, C.DEFINITION_ ClientName " +
                                    ", P.CODE ProjectCode, P.NAME ProjectName, S.CODE SalesmanCode, S.DEFINITION_ SalesmanName, W.NAME SourceName, F.SOURCEINDEX, F.GENEXCTYP, F.LINEEXCTYP, F.TRCURR, F.TRRATE, F.REPORTRATE" +
                                    ",  D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, H.CODE SHIPADRCODE, H.NAME SHIPADRNAME, F.SHPTYPCOD, F.SHPAGNCOD, F.TRADINGGRP, F.CUSTORDNO, F.DOCTRACKINGNR, R.CODE PAYMENTCODE, R.DEFINITION_ PAYMENTNAME"

                                    + ", (SELECT top 1 isdoship FROM " + clsGeneral.Ayarlar.AsTamDonem + "DAGITIM_EMRI_LINE L LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "DAGITIM_EMRI D ON D.id=dagEmriId " + "LEFT JOIN " + clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A ON A.id=aracId" + " WHERE L.id=EL.dagEmriLineId) ISDOSHIP " +
                                    " FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL " +
                                    " INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE TL ON TL.toplamaLineId=EL.id " +
                                    " INNER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F on F.LOGICALREF=EL.sipId " +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF" +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF" +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF" +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF" +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PAYPLANS R ON R.LOGICALREF=F.PAYDEFREF" +
                                     " LEFT JOIN LG_SLSMAN S ON S.LOGICALREF =F.SALESMANREF " +
                                    "  INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma +
                                    " WHERE TL.fisId =" + id;
                r = cmd.ExecuteReader();
                // Only the first row is read. Direct casts such as (Int32) and (Int16) need the
                // column to be of exactly that type and not NULL, or they throw and send control
                // to the catch.
                if (r.Read())
                {

                    fs.toplamaFisiID = (Int32)r["fisId"];
                    fs.OrficheRef = (Int32)r["FLOGICALREF"];
                    fs.FicheNo = r["FICHENO"].ToString();
                    fs.DoCode = r["DOCODE"].ToString();
                    fs.SpeCode = r["SPECODE"].ToString();
                    fs.ClientRef = (Int32)r["CLIENTREF"];
                    fs.SalesmanRef = (Int32)r["SALESMANREF"];
                    fs.ProjectRef = (Int32)r["PROJECTREF"];
                    fs.Explanation1 = r["GENEXP1"].ToString();
                    fs.Explanation2 = r["GENEXP2"].ToString();
                    fs.Explanation3 = r["GENEXP3"].ToString();
                    fs.Explanation4 = r["GENEXP4"].ToString();
                    fs.SourceIndex = (Int16)r["SOURCEINDEX"];
                    fs.ClientCode = r["ClientCode"].ToString();
                    fs.ClientName = r["ClientName"].ToString();
                    fs.ProjectCode = r["ProjectCode"].ToString();
                    fs.ProjectName = r["ProjectName"].ToString();
                    fs.ShipCode = r["SHIPCODE"].ToString();
                    fs.ShipName = r["SHIPNAME"].ToString();
                    fs.ShipAdrCode = r["SHIPADRCODE"].ToString();
                    fs.ShipAdrName = r["SHIPADRNAME"].ToString();
                    fs.SalesmanCode = r["SalesmanCode"].ToString();
                    fs.SalesmanName = r["SalesmanName"].ToString();
                    fs.SourceName = r["SourceName"].ToString();
                    fs.CurrselTotal = (Int16)r["GENEXCTYP"];
                    fs.CurrselDetails = (Int16)r["LINEEXCTYP"];
                    fs.CurrTransaction = (Int16)r["TRCURR"];
                    fs.TcRate = (double)r["TRRATE"];
                    fs.RcRate = (double)r["REPORTRATE"];
                    fs.isDoShip = r["ISDOSHIP"] == DBNull.Value ? 0 : Convert.ToInt32(r["ISDOSHIP"]);
                    fs.TradingGrp = r["TRADINGGRP"].ToString();
                    fs.CustOrdNo = r["CUSTORDNO"].ToString();
                    fs.DocTrakingNr = r["DOCTRACKINGNR"].ToString();
                    fs.ShipmentType = r["SHPTYPCOD"].ToString();
                    fs.ShippingAgent = r["SHPAGNCOD"].ToString();
                    fs.PaymentCode = r["PAYMENTCODE"].ToString();
                    fs.PaymentName = r["PAYMENTNAME"].ToString();

                    // The inner M part lists the ORFLINE rows of the header. The X part lists the
                    // lines for this fisId. A RIGHT JOIN keeps every X row, matches it to an M row
                    // only when LINETYPE is 0, and sorts by LINENR. When isSubstring is set,
                    // ItemCode keeps the text after the first dot ("AB.123" becomes "123").
                    // PATINDEX returns 0 when there is no dot, so the whole code is kept.
                    cmd.CommandText = "SELECT LOGICALREF, STOCKREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENR, PRICE, TOTAL, DISCPER, VAT, Uomref, Usref, DIVUNIT, ItemCode, ItemName, UnitCode, toplamaLineId, toplamaMiktar, locId, locCode, AMOUNT, SHIPPEDAMOUNT, sltransId, PRCURR, TRCURR, PRPRICE, REPORTRATE, TRRATE " +
                                        " FROM (SELECT S.LOGICALREF, S.STOCKREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_ LINENR, S.PRICE, S.TOTAL, S.DISCPER, S.VAT, S.Uomref, S.Usref, U.DIVUNIT, " +
                                     (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) ItemCode, " : "I.CODE ItemCode, ") +
                                        " I.NAME ItemName, U.CODE UnitCode, S.PRCURR, S.TRCURR, S.PRPRICE, S.REPORTRATE, S.TRRATE FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S" +
                                        " LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=S.STOCKREF" +
                                        " LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=S.Uomref WHERE S.ORDFICHEREF=" + fs.OrficheRef +
                                        ") M RIGHT JOIN (SELECT E.sipLineId, T.id toplamaLineId, T.amount toplamaMiktar, L.LOGICALREF locId, L.CODE locCode, N.AMOUNT, ISNULL(K.AMOUNT,0) SHIPPEDAMOUNT, T.sltransId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E" +
                                        " LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE T ON T.toplamaLineId=E.id AND T.fisId=" + id + " LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE K ON K.toplamaFisiLineId=T.id" +
                                        " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS N ON N.LOGICALREF=T.sltransId" +
                                        " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF=N.LOCREF WHERE T.fisId=" + id + " ) X ON X.sipLineId=M.LOGICALREF AND M.LINETYPE=0 ORDER BY M.LINENR";


                    // The reader is closed before the adapters run, because they reuse the same
                    // command and connection, which cannot run a new command while a reader is
                    // open on it.
                    r.Close();

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dtb = new DataTable();
                    da.Fill(dtb);
                    ClassCollectControlFiche.clsDetay det = null;

                    foreach (DataRow drw in dtb.Rows)
                    {

                        det = new ClassCollectControlFiche.clsDetay();

                        // The line is added to the bound list before its fields are filled, so
                        // each assignment below raises its notification on an item that is already
                        // in the list.
                        fs.detay.Add(det);
                        det.orderID = (Int32)drw["LOGICALREF"];
                        det.ItemRef = (Int32)drw["STOCKREF"];
                        det.ItemCode = drw["ItemCode"].ToString();
                        det.ItemName = drw["ItemName"].ToString();
                        det.LineNo = (Int16)drw["LINENR"];
                        // Amount starts at 0 and ShippedAmount at 0. The picked quantity goes into
                        // OrderAmount, so GirelenBilgiVarmi is false until amounts are entered.
                        det.Amount = 0;
                        det.OrderAmount = (double)drw["toplamaMiktar"];
                        det.Price = (double)drw["PRICE"];
                        det.ShippedAmount = 0;
                        det.Vat = (double)drw["VAT"];
                        det.PrCurr = (Int16)drw["PRCURR"];
                        det.TrCurr = (Int16)drw["TRCURR"];
                        det.PrPrice = (double)drw["PRPRICE"];
                        det.RcRate = (double)drw["REPORTRATE"];
                        det.TrRate = (double)drw["TRRATE"];
                        det.UnitCode = drw["UnitCode"].ToString();
                        det.Uomref = (Int32)drw["Uomref"];
                        det.Usref = (Int32)drw["Usref"];
                        det.DivUnit = (Int16)drw["DIVUNIT"];
                        det.sltransId = (Int32)drw["sltransId"];
                        det.locId = (Int32)drw["locId"];
                        det.locCode = drw["locCode"].ToString();

                        det.toplamaFisiLineID = (Int32)drw["toplamaLineId"];

                        // Reads this line's own indirim rows, which have LINETYPE 2 and GLOBTRANS
                        // 0 and are linked through PARENTLNREF to the line's LOGICALREF. They are
                        // ordered by LINENO_ so that TotalCal chains them in that order.
                        cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=0 AND PARENTLNREF=" + det.orderID + " ORDER BY LINENO_ ";
                        SqlDataAdapter da2 = new SqlDataAdapter(cmd);
                        DataTable dtb2 = new DataTable();
                        da2.Fill(dtb2);
                        ClassCollectControlFiche.clsIndirim dt;
                        foreach (DataRow drw2 in dtb2.Rows)
                        {
                            dt = new ClassCollectControlFiche.clsIndirim();
                            det.indirim.Add(dt);
                            dt.Stokref = (Int32)drw2["STOCKREF"];
                            // Each assignment calls hesapla, so each field set raises three
                            // notifications.
                            dt.type = (Int16)drw2["CALCTYPE"];
                            dt.yuzde = (double)drw2["DISCPER"];
                            dt.tutar = (double)drw2["TOTAL"];


                        }

                    }
                    // Reads the header-level indirim rows, which have GLOBTRANS 1 and belong to
                    // the whole header through ORDFICHEREF. They fill genelIndirim, which TotalCal
                    // spreads over the lines.
                    cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=1 AND ORDFICHEREF=" + fs.OrficheRef + " ORDER BY LINENO_ ";
                    SqlDataAdapter da3 = new SqlDataAdapter(cmd);
                    DataTable dtb3 = new DataTable();
                    da3.Fill(dtb3);
                    ClassCollectControlFiche.clsIndirim dt2;
                    foreach (DataRow drw2 in dtb3.Rows)
                    {
                        dt2 = new ClassCollectControlFiche.clsIndirim();
                        fs.genelIndirim.Add(dt2);
                        dt2.Stokref = (Int32)drw2["STOCKREF"];
                        dt2.type = (Int16)drw2["CALCTYPE"];
                        dt2.yuzde = (double)drw2["DISCPER"];
                        dt2.tutar = (double)drw2["TOTAL"];


                    }
            
                    
                }
                else
                {
                    r.Close();
                }

                // Runs in both branches, so even an empty record leaves with its totals reset.
                fs.TotalCal();

                return fs;
            }
            catch (Exception ex)
            {
                // The reader may be null if the failure came before ExecuteReader. It is closed
                // here so the connection can be used by later commands.
                if (r != null) r.Close();
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
        }

    }
}
