/*
 * Loads one vehicle loading document from SQL Server by a control document id and holds it as a
 * bindable object that keeps running totals. Load reads a header row, then the order lines with
 * their line discounts and expenses, then the document-wide discounts, and finally calls TotalCal.
 * TotalCal spreads the document-wide discounts over the lines in proportion to their discounted
 * totals and sums VAT. Every public setter raises change notifications, so a bound UI follows each
 * total as TotalCal rebuilds it. Lines, line discounts and general discounts live in BindingLists
 * that TotalCal walks in list order.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using GalneNor.General;
using System.Data;

namespace GalneNor.Classes
{
    /// <summary>
    /// Header of the document, holding client, project, shipping and payment details plus totals;
    /// the nested clsDetay, clsIndirim and clsMasraf types hold its lines, discounts and expenses.
    /// </summary>
    public class ClassVehicleLoadFiche : ClassFiche
    {
        private string _FicheNo;
        private string _SourceName;
        public DateTime Credate;
        private string _ClientCode;
        private string _ClientName;
        private string _SpeCode;
        private string _CyphCode;
        private string _ProjectCode;
        private string _ProjectName;
        private string _ShipCode;
        private string _ShipName;
        private string _ShipAdrCode;
        private string _ShipAdrName;
        private string _TradingGrp;
        private string _CustOrdNo;
        private string _DocTrakingNr;
        private string _ShipmentType;
        private string _ShippingAgent;
        private string _PaymentCode;
        private string _PaymentName;
        public int SalesmanRef;
        private string _SalesmanCode;
        private string _SalesmanName;
        /// <summary>
        /// Backing fields for the totals that only TotalCal resets and accumulates; their setters
        /// notify dependent properties such as Net.
        /// </summary>
        private double _toplamMiktar;
        private double _toplamTutar;
        private double _toplamIndirim;
        private double _toplamKdv;
        private double _ClientBalance;

        /// <summary>
        /// LOGICALREF of the order header the document came from; Load uses it to fetch the
        /// document-wide discounts.
        /// </summary>
        public int OrficheRef { get; set; }

        /// <summary>
        /// Filled by Load from the control line's fisId; yuklemeFisiID is not set anywhere in this
        /// class.
        /// </summary>
        public int yuklemeFisiID { get; set; }
        public int toplamaKontrolFisiID { get; set; }


        public string FicheNo
        {
            get { return _FicheNo; }
            set { _FicheNo = value; OnPropertyChanged("FicheNo"); }
        }
        public int aracId { get; set; }
        public int SourceIndex { get; set; }
        public string SourceName
        {
            get { return _SourceName; }
            set { _SourceName = value; OnPropertyChanged("SourceName"); }
        }
        /// <summary>
        /// Set by Load from the aracId-independent setting clsGeneral.Ayarlar.ambarNo, not from any
        /// column of the header query.
        /// </summary>
        public int destDepoID { get; set; }
        /// <summary>
        /// Both date defaults are taken when the object is constructed; FicheDate starts five
        /// minutes after Dates.
        /// </summary>
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }
        private DateTime _FicheDate = DateTime.Now.AddMinutes(5);
        public DateTime FicheDate
        {
            get { return _FicheDate; }
            set { _FicheDate = value; OnPropertyChanged("FicheDate"); }
        }
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; OnPropertyChanged("ClientCode"); }
        }
        public int ClientRef { get; set; }
        public string ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; OnPropertyChanged("ClientName"); }
        }
        public string SpeCode
        {
            get { return _SpeCode; }
            set { _SpeCode = value; OnPropertyChanged("SpeCode"); }
        }
        public string CyphCode
        {
            get { return _CyphCode; }
            set { _CyphCode = value; OnPropertyChanged("CyphCode"); }
        }
        public int ProjectRef { get; set; }
        public string ProjectCode
        {
            get { return _ProjectCode; }
            set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); }
        }
        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; OnPropertyChanged("ProjectName"); }
        }
        public string ShipCode
        {
            get { return _ShipCode; }
            set { _ShipCode = value; OnPropertyChanged("ShipCode"); }
        }
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; OnPropertyChanged("ShipName"); }
        }
        public string ShipAdrCode
        {
            get { return _ShipAdrCode; }
            set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); }
        }
        public string ShipAdrName
        {
            get { return _ShipAdrName; }
            set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); }
        }
        private string _DoCode = "";
        public string DoCode
        {
            get { return _DoCode; }
            set { _DoCode = value; OnPropertyChanged("DoCode"); }
        }
        public string TradingGrp
        {
            get { return _TradingGrp; }
            set { _TradingGrp = value; OnPropertyChanged("TradingGrp"); }
        }
        public string CustOrdNo
        {
            get { return _CustOrdNo; }
            set { _CustOrdNo = value; OnPropertyChanged("CustOrdNo"); }
        }
        public string DocTrakingNr
        {
            get { return _DocTrakingNr; }
            set { _DocTrakingNr = value; OnPropertyChanged("DocTrakingNr"); }
        }
        public string ShipmentType
        {
            get { return _ShipmentType; }
            set { _ShipmentType = value; OnPropertyChanged("ShipmentType"); }
        }
        public string ShippingAgent
        {
            get { return _ShippingAgent; }
            set { _ShippingAgent = value; OnPropertyChanged("ShippingAgent"); }
        }
        public string PaymentCode
        {
            get { return _PaymentCode; }
            set { _PaymentCode = value; OnPropertyChanged("PaymentCode"); }
        }
        public string PaymentName
        {
            get { return _PaymentName; }
            set { _PaymentName = value; OnPropertyChanged("PaymentName"); }
        }
        public string SalesmanCode
        {
            get { return _SalesmanCode; }
            set { _SalesmanCode = value; OnPropertyChanged("SalesmanCode"); }
        }
        public string SalesmanName
        {
            get { return _SalesmanName; }
            set { _SalesmanName = value; OnPropertyChanged("SalesmanName"); }
        }
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        /// <summary>
        /// Setting toplamTutar, toplamIndirim or toplamKdv also raises Net, because Net is computed
        /// from all three and has no setter of its own.
        /// </summary>
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Returns the same backing value as toplamIndirim, so after TotalCal it holds line
        /// discounts plus general discounts, not the general ones alone.
        /// </summary>
        public double GenelIndirim { get { return _toplamIndirim; } }
        /// <summary>
        /// Example: toplamTutar 30, toplamIndirim 11 and toplamKdv 3.42 give a Net of 22.42.
        /// </summary>
        public double Net { get { return toplamTutar - toplamIndirim + toplamKdv; } }
        public double ClientBalance
        {
            get { return _ClientBalance; }
            set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); }
        }
        /// <summary>
        /// Order lines; TotalCal reads Price, Amount, Vat and each line's indirim list and writes
        /// tutar, toplam and VatAmnt back into each line.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// Document-wide discounts, applied in list order after all line discounts; Load fills them
        /// from order lines with type 2 and GLOBTRANS 1.
        /// </summary>
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();
        /// <summary>
        /// Document-wide expenses; Load collects them, but TotalCal does not read them, so they do
        /// not change any total.
        /// </summary>
        public BindingList<clsMasraf> genelMasraf = new BindingList<clsMasraf>();
        /// <summary>
        /// Rebuilds every total from the lines in three passes: line amounts and line discounts,
        /// then document-wide discounts, then the spread of those discounts and VAT per line.
        /// </summary>
        public void TotalCal()
        {
            double fct = 0;
            // If any step throws, the empty catch discards the error and the totals keep whatever
            // partial values they had reached.
            try
            {
                // Resetting through the setters, rather than the fields, makes a bound view see
                // the zeroed totals before accumulation starts.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                for (int n = 0; n < detay.Count; n++)
                {
                    // Line amount is rounded to two decimals before anything else uses it; for
                    // example Price 10 and Amount 3 give tutar 30.
                    detay[n].tutar = Math.Round(detay[n].Price * detay[n].Amount, 2);
                    fct = detay[n].tutar;
                    // Discounts chain: each one's matrah is the amount left after the ones before
                    // it, and sira numbers it from 1. With tutar 30 and discounts of 5 and 2,
                    // matrah is 30 then 25 and 23 remains.
                    for (int i = 0; i < detay[n].indirim.Count; i++)
                    {
                        detay[n].indirim[i].matrah = fct;
                        detay[n].indirim[i].sira = i + 1;
                        // Only the stored tutar of each discount is subtracted; yuzde is never
                        // used here to recompute it.
                        fct = fct - detay[n].indirim[i].tutar;
                        {
                            toplamIndirim += detay[n].indirim[i].tutar;
                        }
                    }
                    toplamMiktar += detay[n].Amount;
                    toplamTutar += detay[n].tutar;
                }
                // sm is the document total after line discounts only, captured before general
                // discounts are added into toplamIndirim; it is the base for the spread ratio
                // below.
                double sm = toplamTutar - toplamIndirim;
                fct = toplamTutar - toplamIndirim;
                // General discounts chain the same way as line discounts, starting from the total
                // after line discounts, and are added into toplamIndirim.
                for (int n = 0; n < genelIndirim.Count; n++)
                {
                    genelIndirim[n].matrah = fct;
                    genelIndirim[n].sira = n + 1;
                    fct = fct - genelIndirim[n].tutar;
                    {
                        toplamIndirim += genelIndirim[n].tutar;
                    }
                }

                // Notifies the summed property before reading it, so a bound view refreshes its
                // general discount sum after the loop above.
                OnPropertyChanged("genelIndirimToplami");
                double genelIskonto = genelIndirimToplami;

                // Share of each line's discounted amount taken by general discounts; guarded so a
                // zero base gives 0 instead of dividing by zero. Example: general discounts of 4
                // on an sm of 23 give about 0.1739.
                double bdfe = sm == 0 ? 0 : genelIskonto / sm;
                for (int n = 0; n < detay.Count; n++)
                {

                    // Line net equals its amount minus its own discounts minus its rounded share
                    // of general discounts. With tutar 30, line discounts 7 and the ratio above,
                    // toplam is 23 minus 4.00, that is 19.
                    detay[n].toplam = detay[n].tutar - detay[n].indirimToplami - Math.Round((detay[n].tutar - detay[n].indirimToplami) * bdfe, 2);
                    // VAT is rounded per line before summing, so toplamKdv is a sum of rounded
                    // values; a toplam of 19 at Vat 18 gives 3.42.
                    detay[n].VatAmnt = Math.Round(detay[n].toplam * detay[n].Vat / 100, 2);
                    toplamKdv = toplamKdv + detay[n].VatAmnt;
                }
            }
            catch { }
        }
        /// <summary>
        /// True as soon as any line has a positive Amount; an empty line list gives false. Load
        /// sets every Amount to 0, so a freshly loaded document gives false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].Amount > 0)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True if any line still has a positive WaitAmount, the value clsDetay re-announces
        /// whenever its quantity changes; an empty list gives false.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].WaitAmount > 0)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Plain sum of the tutar of all general discounts, recomputed on each read; unlike
        /// GenelIndirim it excludes line discounts.
        /// </summary>
        public double genelIndirimToplami
        {
            get
            {
                double f = 0;
                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    f += genelIndirim[i].tutar;
                }
                return f;
            }
        }
        /// <summary>
        /// One order line, extended with its own discount and expense lists and with the ids that
        /// link it to the collection and control records.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();
            public BindingList<clsMasraf> masraf = new BindingList<clsMasraf>();
            /// <summary>
            /// Hooks the base class quantity event so every quantity change also raises a change
            /// notice for WaitAmount.
            /// </summary>
            public clsDetay()
            {
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("WaitAmount");
            }
            public int yuklemeLineID { get; set; }
            public int toplamaKontrolLineID { get; set; }
            public bool dataProcess { get; set; }
            public int orderID { get; set; }

            /// <summary>
            /// Sum of this line's discount tutar values, recomputed on each read; TotalCal reads it
            /// when it works out the line net.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double f = 0;
                    for (int i = 0; i < indirim.Count; i++)
                    {
                        f += indirim[i].tutar;
                    }
                    return f;
                }
            }
        }

        /// <summary>
        /// One discount entry used both for line discounts and for document-wide discounts; matrah
        /// and sira are written by TotalCal.
        /// </summary>
        public class clsIndirim : BusinessObjectBase
        {
            private int _sira = 1;
            private int _Stokref;
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }
            public int Stokref { get { return _Stokref; } set { _Stokref = value; } }
            private int _type;
            public int type
            {
                get { return _type; }
                // Setting type, yuzde, tutar or matrah calls hesapla, which raises notices for
                // matrah, tutar and yuzde together, so a bound row refreshes all three after any
                // one changes.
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
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }
        /// <summary>
        /// Expense entry with the same shape as clsIndirim plus VatRate; its property setters store
        /// values without raising change notifications.
        /// </summary>
        public class clsMasraf : BusinessObjectBase
        {
            private int _sira = 1;
            private int _Stokref;
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }
            public int Stokref { get { return _Stokref; } set { _Stokref = value; } }
            private int _type;
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private double _yuzde;
            public double yuzde
            {
                get { return _yuzde; }
                set { _yuzde = value; }
            }
            private double _tutar;
            public double tutar
            {
                get { return _tutar; }
                set { _tutar = value; }
            }
            private double _VatRate;
            public double VatRate
            {
                get { return _VatRate; }
                set { _VatRate = value; }
            }
            private double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set { _matrah = value; }
            }
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }
        /// <summary>
        /// Builds the document for a control document id. It returns an empty object with zero
        /// totals when the header query yields no row, and null after showing the error message
        /// when any step throws.
        /// </summary>
        public static ClassVehicleLoadFiche Load(int id)
        {
            ClassVehicleLoadFiche ficheNew = new ClassVehicleLoadFiche();
            SqlDataReader dr = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                // Every query runs on the shared connection in clsGeneral.sqlConn; table names are
                // built from the firm and period prefixes in clsGeneral.Ayarlar.
                cmd.Connection = clsGeneral.sqlConn;
                // The header comes from the first row of the chain from vehicle through collection
                // order, collection line and control line to the order header, filtered by the
                // control line's fisId. The INNER JOIN on the warehouse table means no header row
                // is returned when no warehouse matches the order's SOURCEINDEX for the configured
                // firm number.
                cmd.CommandText = "SELECT TOP 1 KL.fisId, E.aracId, F.FICHENO, F.DOCODE, F.SPECODE, F.CYPHCODE, F.CLIENTREF, F.SALESMANREF, F.PROJECTREF,F.GENEXP1, F.GENEXP2, F.GENEXP3, F.GENEXP4,C.CODE ClientCode, C.DEFINITION_ ClientName ,P.CODE ProjectCode, P.NAME ProjectName,s.CODE SalesmanCode, s.DEFINITION_ SalesmanName,W.NAME SourceName, F.SOURCEINDEX ,F.GENEXCTYP, F.LINEEXCTYP, F.REPORTRATE, F.TRCURR, F.TRRATE,  D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, H.CODE SHIPADRCODE, H.NAME SHIPADRNAME, F.SHPTYPCOD, F.SHPAGNCOD, F.TRADINGGRP, F.CUSTORDNO, F.DOCTRACKINGNR, R.CODE PAYMENTCODE, R.DEFINITION_ PAYMENTNAME,  F.LOGICALREF FLOGICALREF " +
                                    " FROM " + clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI E ON E.aracId=A.id INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL ON EL.toplamaId=E.id INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE TL ON TL.toplamaLineId=EL.id INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE KL ON KL.toplamaFisiLineId=TL.id INNER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F on F.LOGICALREF=EL.sipId " +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF" +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF " +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF " +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF " +
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PAYPLANS R ON R.LOGICALREF=F.PAYDEFREF " +
                                    " LEFT JOIN LG_SLSMAN S ON S.LOGICALREF=F.SALESMANREF  " +
                                    " INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString() +
                                    " WHERE KL.fisId=" + id.ToString();

                // The reader must be read and closed before the adapters below run, because a
                // connection normally allows only one open reader at a time.
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Columns cast directly with (int), (short) or (double) throw on a database
                    // null, which ends in the catch and returns null; columns read through
                    // ToString yield an empty string for null.
                    ficheNew.toplamaKontrolFisiID = (int)dr["fisId"];
                    ficheNew.aracId = (int)dr["aracId"];
                    ficheNew.FicheNo = (dr["FICHENO"].ToString());
                    // OrficheRef must be set here, because the document-wide discount query
                    // further down filters on it.
                    ficheNew.OrficheRef = (int)dr["FLOGICALREF"];
                    ficheNew.SourceIndex = Convert.ToInt32(dr["SOURCEINDEX"].ToString());
                    ficheNew.SourceName = (dr["SourceName"].ToString());

                    ficheNew.destDepoID = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);
                    ficheNew.DoCode = (dr["DOCODE"].ToString());
                    ficheNew.SpeCode = (dr["SPECODE"].ToString());
                    ficheNew.CyphCode = (dr["CYPHCODE"].ToString());
                    ficheNew.ClientRef = (int)dr["CLIENTREF"];
                    ficheNew.ClientCode = (dr["ClientCode"].ToString());
                    ficheNew.ClientName = (dr["ClientName"].ToString());
                    ficheNew.SalesmanRef = (int)dr["SALESMANREF"];
                    ficheNew.ProjectRef = (int)dr["PROJECTREF"];
                    ficheNew.Explanation1 = (dr["GENEXP1"].ToString());
                    ficheNew.Explanation2 = (dr["GENEXP2"].ToString());
                    ficheNew.Explanation3 = (dr["GENEXP3"].ToString());
                    ficheNew.Explanation4 = (dr["GENEXP4"].ToString());
                    ficheNew.ProjectCode = (dr["ProjectCode"].ToString());
                    ficheNew.ProjectName = (dr["ProjectName"].ToString());
                    ficheNew.ShipCode = (dr["SHIPCODE"].ToString());
                    ficheNew.ShipName = (dr["SHIPNAME"].ToString());
                    ficheNew.ShipAdrCode = (dr["SHIPADRCODE"].ToString());
                    ficheNew.ShipAdrName = (dr["SHIPADRNAME"].ToString());
                    ficheNew.SalesmanCode = (dr["SalesmanCode"].ToString());
                    ficheNew.SalesmanName = (dr["SalesmanName"].ToString());
                    // The currency type and rate columns are cast to short and double, so they
                    // must come back with exactly those SQL types or the cast throws.
                    ficheNew.CurrselTotal = (short)dr["GENEXCTYP"];
                    ficheNew.CurrselDetails = (short)dr["LINEEXCTYP"];
                    ficheNew.CurrTransaction = (short)dr["TRCURR"];
                    ficheNew.TcRate = (double)dr["TRRATE"];
                    ficheNew.RcRate = (double)dr["REPORTRATE"];
                    ficheNew.TradingGrp = (dr["TRADINGGRP"].ToString());
                    ficheNew.CustOrdNo = (dr["CUSTORDNO"].ToString());
                    ficheNew.DocTrakingNr = (dr["DOCTRACKINGNR"].ToString());
                    ficheNew.ShipmentType = (dr["SHPTYPCOD"].ToString());
                    ficheNew.ShippingAgent = (dr["SHPAGNCOD"].ToString());
                    ficheNew.PaymentCode = (dr["PAYMENTCODE"].ToString());
                    ficheNew.PaymentName = (dr["PAYMENTNAME"].ToString());

                    // Lines are the collection order lines belonging to the collection document of
                    // this control record, joined with their control line, stock transaction,
                    // location, order line, item and unit. When isSubstring is set, ItemCode keeps
                    // only the part after the first dot: "AB.123" gives "123", and a code with no
                    // dot stays whole, because PATINDEX returns 0 and the substring starts at 1.
                    cmd.CommandText = "SELECT E.sipId, E.sipLineId, K.id kontrolLineId, K.amount kontrolMiktar, K.sltransId, E.amount Eamount, L.LOGICALREF locId, L.CODE locCode, N.AMOUNT, ISNULL(K.AMOUNT,0) SHIPPEDAMOUNT, S.LOGICALREF, S.STOCKREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_ LINENR, S.PRICE, S.TOTAL, S.DISCPER, S.VAT, S.Uomref, S.Usref, " + (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) ItemCode, " : "I.CODE ItemCode, ") + "I.NAME ItemName, U.CODE UnitCode, U.DIVUNIT, PRCURR, PRPRICE, REPORTRATE, TRCURR, TRRATE" +
                                        " FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE T ON T.toplamaLineId=E.id AND T.fisId IN (SELECT toplamaFisiId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL WHERE id=" + id.ToString() + ") LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE K ON K.toplamaFisiLineId=T.id LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS N ON N.LOGICALREF=K.sltransId LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF=N.LOCREF" +
                                        " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S ON S.LOGICALREF=E.sipLineId" +
                                        " LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=S.STOCKREF" +
                                        " LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=S.Uomref" +
                                        " WHERE T.fisId IN (SELECT toplamaFisiId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL WHERE id=" + id.ToString() + ") ";

                    // Closes the header reader so the adapters can use the same connection for the
                    // detail queries.
                    dr.Close();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dtv = new DataTable();
                    da.Fill(dtv);
                    clsDetay l = null;
                    clsMasraf m = null;
                    // Each detail row becomes one clsDetay, and for each of them two more queries
                    // load that line's discounts and expenses.
                    foreach (DataRow r in dtv.Rows)
                    {
                        // The line is added to the list before its fields are set, so a view bound
                        // to detay sees it appear and then fill in.
                        l = new clsDetay();
                        ficheNew.detay.Add(l);
                        l.orderID = (int)r["LOGICALREF"];
                        l.ItemRef = (int)r["STOCKREF"];
                        l.ItemCode = (r["ItemCode"].ToString());
                        l.ItemName = (r["ItemName"].ToString());
                        l.LineNo = (short)r["LINENR"];
                        // Amount and ShippedAmount start at 0 and OrderAmount takes the controlled
                        // quantity, so the loaded document begins with nothing entered against
                        // each line.
                        l.Amount = 0;
                        l.OrderAmount = (double)r["kontrolMiktar"];
                        l.Price = (double)r["PRICE"];
                        l.ShippedAmount = 0;
                        l.Vat = (double)r["VAT"];
                        l.PrCurr = (short)r["PRCURR"];
                        l.TrCurr = (short)r["TRCURR"];
                        l.PrPrice = (double)r["PRPRICE"];
                        l.RcRate = (double)r["REPORTRATE"];
                        l.TrRate = (double)r["TRRATE"];

                        l.UnitCode = (r["UnitCode"].ToString());
                        l.Uomref = (int)r["Uomref"];
                        l.Usref = (int)r["Usref"];
                        l.DivUnit = Convert.ToInt16(r["DivUnit"].ToString());
                        // sltransId, locId and kontrolLineId come through LEFT JOINs, so a line
                        // without a control or stock transaction row has nulls here and the direct
                        // int cast throws.
                        l.sltransId = (int)r["sltransId"];
                        l.locId = (int)r["locId"];
                        l.locCode = (r["locCode"].ToString());
                        l.toplamaKontrolLineID = (int)r["kontrolLineId"];
                        // Line discounts are the order lines of type 2 with GLOBTRANS 0 whose
                        // parent is this line. Ordering by line number matters, because TotalCal
                        // chains each discount on the amount left by the ones before it.
                        cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + clsGeneral.Ayarlar.LogoTamDonem
                                        + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=0 AND PARENTLNREF=" + l.orderID.ToString() + " ORDER BY LINENO_ ";
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataTable sdtv = new DataTable();
                        sda.Fill(sdtv);
                        // Only STOCKREF, CALCTYPE, DISCPER and TOTAL are copied; TotalCal later
                        // fills matrah and sira.
                        foreach (DataRow sr in sdtv.Rows)
                        {
                            clsIndirim i = new clsIndirim();
                            l.indirim.Add(i);
                            i.Stokref = (int)sr["STOCKREF"];
                            i.type = (short)sr["CALCTYPE"];
                            i.yuzde = (double)sr["DISCPER"];
                            i.tutar = (double)sr["TOTAL"];
                        }

                        // Expense rows are the order lines of type 3 whose parent is this line, in
                        // line-number order, without a filter on GLOBTRANS.
                        cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, VAT, TOTAL FROM " + clsGeneral.Ayarlar.LogoTamDonem
                                        + "ORFLINE L WHERE LINETYPE=3  AND PARENTLNREF=" + l.orderID.ToString() + " ORDER BY LINENO_ ";

                        sda = new SqlDataAdapter(cmd);
                        sdtv = new DataTable();
                        sda.Fill(sdtv);
                        foreach (DataRow sr in sdtv.Rows)
                        {
                            // GLOBTRANS 0 puts the expense on the line and 1 puts it on the
                            // document's genelMasraf; any other value is skipped. Because this
                            // runs once per line, a document-level expense is added once for each
                            // line whose children include it.
                            switch ((short)sr["GLOBTRANS"])
                            {
                                case 0:
                                    m = new clsMasraf();
                                    l.masraf.Add(m);
                                    m.Stokref = (int)sr["STOCKREF"];
                                    m.type = (short)sr["CALCTYPE"];
                                    m.yuzde = (double)sr["DISCPER"];
                                    m.VatRate = (double)sr["VAT"];
                                    m.tutar = (double)sr["TOTAL"];
                                    break;
                                case 1:
                                    m = new clsMasraf();
                                    ficheNew.genelMasraf.Add(m);
                                    m.Stokref = (int)sr["STOCKREF"];
                                    m.type = (short)sr["CALCTYPE"];
                                    m.VatRate = (double)sr["VAT"];
                                    m.yuzde = (double)sr["DISCPER"];
                                    m.tutar = (double)sr["TOTAL"];
                                    break;
                            }
                        }
                    }

                    // Document-wide discounts are order lines of type 2 with GLOBTRANS 1 on the
                    // same order header, kept in line-number order for the chaining in TotalCal.
                    cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=1 AND ORDFICHEREF=" + ficheNew.OrficheRef.ToString() + " ORDER BY LINENO_ ";

                    SqlDataAdapter da1 = new SqlDataAdapter(cmd);
                    DataTable dtv1 = new DataTable();
                    da1.Fill(dtv1);
                    foreach (DataRow r in dtv1.Rows)
                    {
                        clsIndirim i = new clsIndirim();
                        ficheNew.genelIndirim.Add(i);
                        i.Stokref = (int)r["STOCKREF"];
                        i.type = (short)r["CALCTYPE"];
                        i.yuzde = (double)r["DISCPER"];
                        i.tutar = (double)r["TOTAL"];
                    }
                }
                // The reader is still open here when the header query returned no row, since the
                // close above only runs inside the if.
                if (!dr.IsClosed)
                    dr.Close();
                // Totals are computed once after all lists are filled; for a document with no
                // lines this leaves every total at 0.
                ficheNew.TotalCal();
                return ficheNew;
            }
            catch (Exception exc)
            {
                // Any failure in the queries or casts is reported to the user in a message box
                // titled "Hata", and the caller receives null rather than a partly filled object.
                System.Windows.Forms.MessageBox.Show(exc.Message, "Hata");
                return null;
            }
            finally
            {
                // Runs after both the return paths and the catch, closing the reader if an
                // exception left it open.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
            }
        }
    }
}
