/*
 * Holds the data for a purchase dispatch document and loads it from a local SQL Server Compact
 * database. ClassSerialLot and ClassFiche are bindable records: every setter calls
 * OnPropertyChanged so a bound form can refresh. ClassPurchaseDispatch extends ClassFiche with
 * client data, a BindingList of detail lines and totals. Load reads one header row, then that
 * header's line rows, then a DivUnit value per line, all through the shared clsGeneral.ceConn
 * connection. TotalCal works out line amounts, two stacked line discounts, a footer discount and
 * VAT, and writes the results back into the lines and the header totals.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNor.General;

namespace GalneNor.Classes
{
    /// <summary>
    /// A serial or lot entry linked to a source line. Each setter raises OnPropertyChanged only
    /// when the new value differs, so assigning the value a property already holds fires no event.
    /// </summary>
    public class ClassSerialLot : GalneNor.General.BusinessObjectBase
    {
        private int _sourceLineRef = 0;
        private int _sourceSLRef = 0;
        private short _SeriLotType = 0;
        private string _SeriLotNo="";
        private string _stokYeri = "";
        private string _destStokYeri="";
        private double _Amount = 0.0;
        private DateTime? _expDate=null;
        private DateTime? _readDate = null;
        
        
        public int sourceLineRef { get { return _sourceLineRef; } set { if (_sourceLineRef != value) { _sourceLineRef = value; OnPropertyChanged("sourceLineRef"); } } }
        public int sourceSLRef { get { return _sourceSLRef; } set { if (_sourceSLRef != value) { _sourceSLRef = value; OnPropertyChanged("sourceSLRef"); } } }
        public short SeriLotType { get { return _SeriLotType; } set { if (_SeriLotType != value) { _SeriLotType = value; OnPropertyChanged("SeriLotType"); } } }
        public string SeriLotNo { get { return _SeriLotNo; } set { if (_SeriLotNo != value) { _SeriLotNo = value; OnPropertyChanged("SeriLotNo"); } } }
        public string stokYeri { get { return _stokYeri; } set { if (_stokYeri != value) { _stokYeri = value; OnPropertyChanged("stokYeri"); } } }
        public string destStokYeri { get { return _destStokYeri; } set { if (_destStokYeri != value) { _destStokYeri = value; OnPropertyChanged("destStokYeri"); } } }
        public double Amount { get { return _Amount; } set { if (_Amount != value) { _Amount = value; OnPropertyChanged("Amount"); } } }
        public DateTime? expDate { get { return _expDate; } set { if (_expDate != value) { _expDate = value; OnPropertyChanged("expDate"); } } }
        public DateTime? readDate { get { return _readDate; } set { if (_readDate != value) { _readDate = value; OnPropertyChanged("readDate"); } } }

    }

    /// <summary>
    /// Header fields common to documents. Unlike ClassSerialLot, these setters raise
    /// OnPropertyChanged on every assignment, even when the value is unchanged.
    /// </summary>
    public class ClassFiche : GalneNor.General.BusinessObjectBase, IDisposable
    {
        private string _FicheNo;
        private int _FicheType;
        /// <summary>
        /// FicheDate and the backing field of CreDate both start at the moment the object is
        /// constructed.
        /// </summary>
        private DateTime _FicheDate = DateTime.Now;
        private string _SourceName;
        /// <summary>
        /// A public field separate from the CreDate property, so setting one does not change the
        /// other.
        /// </summary>
        public DateTime Credate;
        private DateTime _CreDate = DateTime.Now;
        private string _DoCode = "";
        private string _CyphCode;
        private string _SpeCode;
        private string _ProjectCode;
        private string _ProjectName;
        private string _DocTrackingNr = "";
        private short _CurrselTotal=1;
        private short _CurrselDetails;
        private string _Explanation1 = "";
        private string _Explanation2 = "";
        private string _Explanation3 = "";
        private string _Explanation4 = "";
        private string _Explanation5 = "";
        private string _Explanation6 = "";


        //ekstra formda ihtiyaç duyacağımız alanlar
        public string FicheNo { get { return _FicheNo; } set { _FicheNo = value; OnPropertyChanged("FicheNo"); } }
        public int FicheType { get { return _FicheType; } set { _FicheType = value; OnPropertyChanged("FicheType"); } }
        public DateTime FicheDate { get { return _FicheDate; } set { _FicheDate = value; OnPropertyChanged("FicheDate"); } }
        /// <summary>
        /// SourceIndex and ProjectRef are plain auto-properties and raise no change event.
        /// </summary>
        public int SourceIndex { get; set; }
        public string SourceName { get { return _SourceName; } set { _SourceName = value; OnPropertyChanged("SourceName"); } }
        public DateTime CreDate { get { return _CreDate; } set { _CreDate = value; OnPropertyChanged("CreDate"); } }
        public string DoCode { get { return _DoCode; } set { _DoCode = value; OnPropertyChanged("DoCode"); } }
        public string CyphCode { get { return _CyphCode; } set { _CyphCode = value; OnPropertyChanged("CyphCode"); } }
        public string SpeCode { get { return _SpeCode; } set { _SpeCode = value; OnPropertyChanged("SpeCode"); } }
        public int ProjectRef { get; set; }
        public string ProjectCode { get { return _ProjectCode; } set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); } }
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; OnPropertyChanged("ProjectName"); } }
        public string DocTrackingNr { get { return _DocTrackingNr; } set { _DocTrackingNr = value; OnPropertyChanged("DocTrackingNr"); } }
        /// <summary>
        /// A private auto-property that serves as the backing store of RcRate; _TcRate and
        /// _CurrTransaction play the same role for TcRate and CurrTransaction.
        /// </summary>
        private double _RcRate { get; set; }
        public double RcRate { get { return _RcRate; } set { _RcRate = value; OnPropertyChanged("RcRate"); } }
        private double _TcRate { get; set; }
        public double TcRate { get { return _TcRate; } set { _TcRate = value; OnPropertyChanged("TcRate"); } }
        private short _CurrTransaction { get; set; }
        public short CurrTransaction { get { return _CurrTransaction; } set { _CurrTransaction = value; OnPropertyChanged("CurrTransaction"); } }
        public short CurrselTotal { get { return _CurrselTotal; } set { _CurrselTotal = value; OnPropertyChanged("CurrselTotal"); } }
        public short CurrselDetails { get { return _CurrselDetails; } set { _CurrselDetails = value; OnPropertyChanged("CurrselDetails"); } }
        public string Explanation1 { get { return _Explanation1; } set { _Explanation1 = value; OnPropertyChanged("Explanation1"); } }
        public string Explanation2 { get { return _Explanation2; } set { _Explanation2 = value; OnPropertyChanged("Explanation2"); } }
        public string Explanation3 { get { return _Explanation3; } set { _Explanation3 = value; OnPropertyChanged("Explanation3"); } }
        public string Explanation4 { get { return _Explanation4; } set { _Explanation4 = value; OnPropertyChanged("Explanation4"); } }
        public string Explanation5 { get { return _Explanation5; } set { _Explanation5 = value; OnPropertyChanged("Explanation5"); } }
        public string Explanation6 { get { return _Explanation6; } set { _Explanation6 = value; OnPropertyChanged("Explanation6"); } }

        /// <summary>
        /// Runs the disposing path, then calls GC.SuppressFinalize so the finalizer does not run
        /// for an object that has already been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// Only sets the disposed flag, so the second and any later calls return at once; nothing
        /// is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
        }
        /// <summary>
        /// The finalizer takes the non-disposing path by passing false.
        /// </summary>
        ~ClassFiche() { Dispose(false); }
    }

    /// <summary>
    /// Purchase dispatch document. Load fills it from the database, and TotalCal derives the line
    /// amounts and the header totals from the lines in detay.
    /// </summary>
    public class ClassPurchaseDispatch:ClassFiche
    {
        public bool iade { get; set; }
        public int PurchaseDispatchId { get; set; }
        private DateTime _Dates=DateTime.Now;
        /// <summary>
        /// These members are declared again here, so they hide the ClassFiche members with the same
        /// names; Load fills these, and a ClassFiche reference reads the base ones.
        /// </summary>
        public System.DateTime Credate;
        public int SourceIndex { get; set; }
        public int ClientRef { get; set; }
        private string _ClientCode;
        private string _ClientName;
        private double _ClientBalance;
        public int ProjectRef { get; set; }
        private string _ProjectCode;
        private string _ProjectName;
        /// <summary>
        /// A public field, so assigning it raises no change event.
        /// </summary>
        public int SalesmanRef;
        private double _toplamMiktar = 0d;
        private double _toplamTutar = 0d;
        private double _toplamIndirim = 0d;
        private double _toplamKdv = 0d;
        public DateTime Dates { get { return _Dates; } set { _Dates = value; OnPropertyChanged("Dates"); } }
        
        
        
        public string ClientCode { get { return _ClientCode; } set { _ClientCode = value; OnPropertyChanged("ClientCode"); } }
        public string ClientName { get { return _ClientName; } set { _ClientName = value; OnPropertyChanged("ClientName"); } }
        public double ClientBalance { get { return _ClientBalance; } set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); } }
        
        public string ProjectCode { get { return _ProjectCode; } set { _ProjectCode = value; OnPropertyChanged("ProjectCode"); } }
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; OnPropertyChanged("ProjectName"); } }
        public double toplamMiktar { get { return _toplamMiktar; } set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); } }
        /// <summary>
        /// Net and GenelIndirim are computed getters with no backing field. The setters that feed
        /// them also raise events for them, so bound controls refresh those values too.
        /// </summary>
        public double toplamTutar { get { return _toplamTutar; } set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); } }
        public double toplamIndirim { get { return _toplamIndirim; } set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }
        public double toplamKdv { get { return _toplamKdv; } set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); } }
        /// <summary>
        /// Line discounts plus the footer discount. For example, 14.5 + 8.55 = 23.05.
        /// </summary>
        public double GenelIndirim { get { return (toplamIndirim + altIndTutar); } }
        /// <summary>
        /// Gross minus line discounts minus footer discount plus VAT. For example, 100 − 14.5 −
        /// 8.55 + 13.85 = 90.8, which equals the sum of the line totals plus their VAT.
        /// </summary>
        public double Net { get { return toplamTutar - toplamIndirim -altIndTutar+ toplamKdv; } }
        

        /// <summary>
        /// An empty subclass, so every line field such as Price, tutar or VatAmnt comes from
        /// ClassFicheLines.
        /// </summary>
        public class clsDetay : ClassFicheLines { }
        /// <summary>
        /// A BindingList raises list-change events as lines are added or removed, which a bound
        /// grid can follow; TotalCal and Load both work on this list.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        private double _altIndTutar=0d;
        /// <summary>
        /// Footer discount mode as read by TotalCal: 0 means none, 1 means compute the amount from
        /// altIndYuzde, and 2 means compute altIndYuzde from altIndTutar. altIndYuzde raises no
        /// change event.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        public double altIndTutar { get { return _altIndTutar; } set { _altIndTutar = value; OnPropertyChanged("altIndTutar"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }


        /// <summary>
        /// Makes two passes. The first pass works out each line's gross amount and line discounts
        /// and adds them up. The footer discount is then fixed. The second pass spreads the footer
        /// discount over the lines and adds VAT. Example: Price 10 and Amount 10 give tutar 100;
        /// discount 1 at 10% gives 10; discount 2 at 5% gives 4.5; a 10% footer discount gives
        /// 8.55; the line toplam is 76.95; VAT at 18% gives 13.85.
        /// </summary>
        public void TotalCal()
        {
            // Any exception ends the calculation without a message, leaving the totals as far as
            // they had been computed.
            try
            {
                // Resetting the totals first lets repeated calls start again from the lines
                // instead of adding to the earlier results.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                // First pass. Each line's tutar is Price × Amount rounded to 2 decimals, and it is
                // the base for both line discounts. A discount type other than 0, 1 or 2 leaves
                // the stored percent and amount unchanged.
                for (int i = 0; i < detay.Count; i++)
                {

                    //fiyat ve kdv hesabi 
                    detay[i].tutar = System.Math.Round(detay[i].Price * detay[i].Amount, 2);


                    //satır indirim hesapları

                    switch (detay[i].indType1)
                    {
                        case 0: //indirim yok
                            detay[i].indType1 = 0;
                            detay[i].indYuzde1 = 0;
                            detay[i].indTutar1 = 0;
                            break;
                        case 1://yüzde indirim
                            detay[i].indTutar1 = System.Math.Round(detay[i].tutar * detay[i].indYuzde1 / 100, 2);
                            break;
                        case 2://tutar indirim
                            // Works out the percent from a fixed amount: 20 off a tutar of 200
                            // gives 10. A tutar of 0 gives NaN or infinity in double arithmetic,
                            // not an exception.
                            detay[i].indYuzde1 = detay[i].indTutar1 * 100 / detay[i].tutar;
                            break;
                    }
                    switch (detay[i].indType2)
                    {
                        case 0: //indirim yok
                            detay[i].indType2 = 0;
                            detay[i].indYuzde2 = 0;
                            detay[i].indTutar2 = 0;
                            break;
                        case 1://yüzde indirim
                            // The second discount applies to what remains after the first: (100 −
                            // 10) × 5 / 100 = 4.5.
                            detay[i].indTutar2 = System.Math.Round((detay[i].tutar - detay[i].indTutar1) * detay[i].indYuzde2 / 100, 2);
                            break;
                        case 2://tutar indirim
                            // The percent is worked out against the same reduced base as case 1,
                            // so the two cases agree when converted back and forth.
                            detay[i].indYuzde2 = detay[i].indTutar2 * 100 / (detay[i].tutar - detay[i].indTutar1);
                            break;
                    }

                    //miktar ve toplam tutar-indirim hesapları
                    toplamMiktar += detay[i].Amount;
                    toplamTutar += detay[i].tutar;
                    // Both line discounts count toward toplamIndirim; the footer discount is kept
                    // apart in altIndTutar.
                    toplamIndirim += detay[i].indTutar1 + detay[i].indTutar2;
                }
                //ALT İNDİRİM HESAPLAMA*************************
                switch (altIndType)
                {
                    case 0: //indirim yok
                        altIndYuzde = 0;
                        altIndTutar = 0;
                        break;
                    case 1://yüzde indirim
                        // Uses the net after line discounts as its base: (100 − 14.5) × 10 / 100 =
                        // 8.55. Setting altIndTutar also raises events for GenelIndirim and Net.
                        altIndTutar = System.Math.Round((toplamTutar - toplamIndirim) * altIndYuzde / 100, 2);
                        break;
                    case 2://tutar indirim
                        // Works out the footer percent from a fixed amount so that the second pass
                        // can spread it over the lines. With a zero net base the division gives
                        // NaN or infinity.
                        altIndYuzde = (altIndTutar * 100) / (toplamTutar - toplamIndirim);
                        break;
                }

                // This second loop has to follow the footer switch, because altIndYuzde is only
                // known once the first loop has finished its totals.
                for (int i = 0; i < detay.Count; i++)
                {//GENEL İNDİRİM HESABI************************************
                    // Each line takes its share of the footer discount, rounded separately. The
                    // sum of the shares can therefore differ by a cent from altIndTutar when there
                    // are several lines.
                    detay[i].toplam = detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2 - System.Math.Round((detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2) * altIndYuzde / 100, 2);
                     

                    //kdv
                    detay[i].VatAmnt = System.Math.Round(detay[i].toplam * detay[i].Vat / 100, 2);
                    // VAT is charged on the line total after all discounts, and it is the only
                    // total added up in this pass.
                    toplamKdv += detay[i].VatAmnt;


                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Builds a dispatch from its PurchaseDispatches row and its PurchaseDispatchesSub rows.
        /// Code and name fields are looked up through clsDatabase helpers. Load does not call
        /// TotalCal, so toplamMiktar, toplamTutar, toplamIndirim and toplamKdv stay 0 until the
        /// caller runs it.
        /// </summary>
        public static ClassPurchaseDispatch Load(int ID)
        {
            try
            {
                ClassPurchaseDispatch fiche = new ClassPurchaseDispatch();

                SqlCeCommand sqlCommand = new SqlCeCommand();
                SqlCeCommand sqlCommandSub = new SqlCeCommand();
                SqlCeCommand sqlCommandSub1 = new SqlCeCommand();
                // All three commands run on the shared clsGeneral.ceConn, which must already be
                // open when ExecuteReader is called.
                sqlCommandSub.Connection = clsGeneral.ceConn;
                sqlCommand.Connection = clsGeneral.ceConn;
                sqlCommandSub1.Connection = clsGeneral.ceConn;
                sqlCommand.CommandText = "SELECT * FROM PurchaseDispatches WHERE id=@id";
                sqlCommand.Parameters.AddWithValue("@id", ID);

                SqlCeDataReader dr = sqlCommand.ExecuteReader();
                // If no row matches ID, the method returns a new dispatch with default values
                // rather than null.
                if (dr.Read())
                {
                    // Each direct cast throws if the column is DBNull or of another type. The
                    // catch below then turns that into a message and a null result.
                    fiche.PurchaseDispatchId = (int)dr["id"];
                    fiche.iade = (bool)dr["iade"];
                    fiche.ClientRef = (int)dr["ClientRef"];
                    // When the lookup returns null, ClientCode and ClientName stay unset. The
                    // project and item lookups below behave the same way.
                    GalneNor.General.clsDatabase.clsCariBilgi cari = GalneNor.General.clsDatabase.cariBilgisiAl(fiche.ClientRef);
                    if (cari != null)
                    {
                        fiche.ClientCode = cari.cariKod;
                        fiche.ClientName = cari.cariAdi;
                    }
                    fiche.Dates = (DateTime)dr["Dates"];
                    fiche.Credate = (DateTime)dr["Credate"];
                    fiche.SalesmanRef = (int)dr["SalesmanRef"];
                    fiche.altIndType = (int)dr["altindType"];
                    fiche.altIndYuzde = (double)dr["altindYuzde"];
                    // Setting altIndTutar here raises events for GenelIndirim and Net before the
                    // line totals exist.
                    fiche.altIndTutar = (double)dr["altindTutar"];
                    fiche.DoCode = dr["DoCode"].ToString();
                    fiche.Explanation1 = dr["Explanation1"].ToString();
                    fiche.Explanation2 = dr["Explanation2"].ToString();
                    fiche.Explanation3 = dr["Explanation3"].ToString();
                    fiche.Explanation4 = dr["Explanation4"].ToString();
                    fiche.SourceIndex = (int)dr["SourceIndex"];
                    fiche.ProjectRef = (int)dr["ProjectRef"];
                    GalneNor.General.clsDatabase.clsProjectBilgi proje = GalneNor.General.clsDatabase.projeBilgisiAl(fiche.ProjectRef);
                    if (proje != null)
                    {
                        fiche.ProjectCode = proje.projeKod;
                        fiche.ProjectName = proje.projeAdi;
                    }
                    // Reuses the same ID to select this header's lines.
                    sqlCommandSub.CommandText = "SELECT * FROM PurchaseDispatchesSub WHERE PurchaseDispatchesID=@id";
                    sqlCommandSub.Parameters.AddWithValue("@id", ID);

                    SqlCeDataReader dr1 = sqlCommandSub.ExecuteReader();
                    while (dr1.Read())
                    {

                        clsDetay detay = new clsDetay();
                        // The line is added to the list before its fields are set, so a bound grid
                        // sees the values arrive through the line's own change events.
                        fiche.detay.Add(detay);
                        detay.ItemRef = (int)dr1["ItemRef"];
                        detay.VariantRef = (int)dr1["VariantRef"];
                        GalneNor.General.clsDatabase.clsStokBilgi stok = GalneNor.General.clsDatabase.stokBilgisiAl(detay.ItemRef, detay.VariantRef);
                        if (stok != null)
                        {
                            detay.ItemCode = stok.stokKod;
                            detay.ItemName = stok.stokAdi;
                            detay.VariantCode = stok.varyantKod;
                            detay.VariantName = stok.varyantAdi;
                        }
                        detay.Price = (double)dr1["Price"];
                        detay.Amount = (double)dr1["Amount"];
                        detay.UnitCode = dr1["UnitCode"].ToString();
                        detay.Vat = (double)dr1["Vat"];
                        detay.indType1 = (int)dr1["indType1"];
                        detay.indYuzde1 = (double)dr1["indYuzde1"];
                        detay.indTutar1 = (double)dr1["indTutar1"];
                        detay.indType2 = (int)dr1["indType2"];
                        detay.indYuzde2 = (double)dr1["indYuzde2"];
                        detay.indTutar2 = (double)dr1["indTutar2"];
                        detay.Conv1 = (double)dr1["Conv1"];
                        detay.Conv2 = (double)dr1["Conv2"];
                        detay.Usref = (int)dr1["Usref"];
                        detay.Uomref = (int)dr1["Uomref"];

                        // DivUnit defaults to 0 and is replaced by the value from the first
                        // Barcodes row for the item, if one exists.
                        detay.DivUnit = 0;
                        SqlCeCommand sqlCommand1 = new SqlCeCommand();
                        sqlCommand1.Connection = clsGeneral.ceConn;
                        sqlCommand1.CommandText = "select DivUnit from Barcodes where ItemRef=@itemRef";
                        sqlCommand1.Parameters.AddWithValue("@itemRef", detay.ItemRef);
                        SqlCeDataReader dr2 = sqlCommand1.ExecuteReader();
                        if (dr2 != null)
                        {
                            if (dr2.Read())
                            {
                                // Unboxing to short only works when the column comes back as a
                                // 16-bit integer. Any other type throws, and Load then returns
                                // null.
                                detay.DivUnit = (short)dr2["DivUnit"];
                            }
                        }
                        dr2.Close();
                        dr2.Dispose();
                        sqlCommand1.Dispose();
                    }
                    dr1.Close();
                }
                // The readers and commands are closed and disposed only on the success path; the
                // shared connection stays open.
                dr.Close();
                dr.Dispose();
                if (sqlCommand != null) sqlCommand.Dispose();
                if (sqlCommandSub != null) sqlCommandSub.Dispose();
                if (sqlCommandSub1 != null) sqlCommandSub1.Dispose();

                return fiche;
            }
            catch (Exception ex)
            {
                // Shows the error text and returns null, so callers must check for null before
                // using the result.
                MessageBox.Show("Hata (#2): " + ex.Message.ToString());
                return null;
            }
        }


    }
    
}
