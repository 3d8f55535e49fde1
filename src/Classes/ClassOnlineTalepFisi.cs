/*
 * Loads an online demand fiche and its lines from SQL Server into bindable objects where
 * quantities are entered. Load reads the header through clsGeneral.sqlConn, then reuses the same
 * command for the lines, keeping only rows whose MEETTYPE is 2, and ends by calling TotalCal. Each
 * kept line starts with Amount 0 and carries OrderAmount and ShippedAmount from the database.
 * GirelenBilgiVarmi and EksikOkutmaVarmi then check the lines' Amount and WaitAmount, and the
 * namespace-level clsDetay re-raises WaitAmount whenever its OnMiktarChange event fires.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Classes
{
    /// <summary>
    /// The two sides come from different rows. SourceIndex and SourceName are taken from the first
    /// kept line, while DestIndex and girisDepoAdi are taken from the header row's SOURCEINDEX and
    /// its L_CAPIWHOUSE name.
    /// </summary>
    public class ClassOnlineDemandFiche : ClassFiche
    {
        public int talepFisiID { get; set; }
        public int ambarFisiID { get; set; }
        public int SourceIndex { get; set; }
        private string _SourceName;
        public string SourceName
        {
            get { return _SourceName; }
            set { _SourceName = value; OnPropertyChanged("SourceName"); }
        }
        public int DestIndex { get; set; }
        private string _girisDepoAdi;
        public string girisDepoAdi
        {
            get { return _girisDepoAdi; }
            set { _girisDepoAdi = value; OnPropertyChanged("girisDepoAdi"); }
        }
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }
        private DateTime _FicheDate = DateTime.Now;
        public DateTime FicheDate
        {
            get { return _FicheDate; }
            set { _FicheDate = value; OnPropertyChanged("FicheDate"); }
        }
        public DateTime Credate;
        private string _FicheNo;
        public string FicheNo
        {
            get { return _FicheNo; }
            set { _FicheNo = value; OnPropertyChanged("FicheNo"); }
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
        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        private double _toplamTutar;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Also reports Net, because Net below simply returns toplamTutar and has no setter of
            // its own to raise the change.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        public double Net
        {
            get { return toplamTutar; }
        }
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Computes each line's tutar as Price times Amount, rounded to two decimals. Right after
        /// Load every line has Amount 0, so every tutar and both totals come out 0 until quantities
        /// are entered.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    toplamMiktar += detay[i].Amount;
                    toplamTutar += detay[i].tutar;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the filled fiche, or null after showing the exception message in a box captioned
        /// Hata. A missing header row returns an empty fiche rather than null.
        /// </summary>
        public static ClassOnlineDemandFiche Load(int id)
        {
            ClassOnlineDemandFiche ret = new ClassOnlineDemandFiche();
            System.Data.SqlClient.SqlDataReader dr = null;

            try
            {
                System.Data.SqlClient.SqlCommand c = new System.Data.SqlClient.SqlCommand();
                c.Connection = clsGeneral.sqlConn;
                // Table prefixes come from clsGeneral.Ayarlar. The project join is LEFT, so a
                // fiche without a project still loads, with ProjectCode and ProjectName empty. The
                // L_CAPIWHOUSE join is INNER and limited to Logo_Firma, so a header without a
                // matching row reads nothing.
                c.CommandText = "select F.LOGICALREF, F.FICHENO, F.DOCODE, F.SPECODE, F.PROJECTREF, P.CODE AS ProjectCode, P.NAME as ProjectName, W.NAME SourceName, F.SOURCEINDEX FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDFICHE F "
                                + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF "
                                + " INNER JOIN L_CAPIWHOUSE W ON W.NR = F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " WHERE F.LOGICALREF=" + id.ToString();
                dr = c.ExecuteReader();
                if (dr.Read())
                {
                    ret.talepFisiID = (int)dr["LOGICALREF"];
                    ret.FicheNo = dr["FICHENO"].ToString();
                    ret.DoCode = dr["DOCODE"].ToString();
                    ret.SpeCode = dr["SPECODE"].ToString();
                    // These direct casts need the exact column types (int or smallint as short). A
                    // NULL value makes the cast throw, which ends in the catch and a null result.
                    ret.ProjectRef = (int)dr["PROJECTREF"];
                    ret.DestIndex = (short)dr["SOURCEINDEX"];
                    ret.ProjectCode = dr["ProjectCode"].ToString();
                    ret.ProjectName = dr["ProjectName"].ToString();
                    ret.girisDepoAdi = dr["SourceName"].ToString();
                    // With isSubstring on, the item code keeps only what follows the first dot.
                    // For A.100, PATINDEX returns 2 and SUBSTRING starts at 3, giving 100. A code
                    // with no dot gets PATINDEX 0 and start 1, so it stays whole. INSERTAMOUNT is
                    // 0 when TRACKTYPE or LOCTRACKING is above 0, and 1 otherwise.
                    c.CommandText = "SELECT S.LOGICALREF, S.ITEMREF, S.MEETTYPE, S.LINENO_, S.AMOUNT, S.PRICE, S.MEETAMNT, S.Uomref, S.Usref, S.SOURCEINDEX, L.DIVUNIT, "
                                            + (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) ItemCode, " : "I.CODE ItemCode, ")
                                            + "I.NAME as ItemName, W.NAME SourceName, L.CODE AS UnitCode, I.TRACKTYPE, I.LOCTRACKING, CASE WHEN I.TRACKTYPE>0 OR I.LOCTRACKING>0 THEN 0 ELSE 1 END INSERTAMOUNT FROM " + clsGeneral.Ayarlar.LogoTamDonem + "DEMANDLINE S "
                                            + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF = S.ITEMREF "
                                            + " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL L ON L.LOGICALREF = S.Uomref "
                                            + " INNER JOIN L_CAPIWHOUSE W ON W.NR = S.SOURCEINDEX AND W.FIRMNR =" + clsGeneral.Ayarlar.Logo_Firma.ToString()
                                            + " WHERE S.DEMANDFICHEREF = " + id.ToString() + " ORDER BY S.LINENO_ ";
                    // The header reader is closed first because the same command and connection
                    // run the line query.
                    dr.Close();
                    dr = c.ExecuteReader();
                    clsDetay ln = null;
                    while (dr.Read())
                    {
                        short meetType = (short)dr["MEETTYPE"];
                        // Rows with any other MEETTYPE are read but become no line.
                        if (meetType == 2)
                        {
                            ln = new clsDetay();
                            ret.detay.Add(ln);
                            ln.talepLineID = (int)dr["LOGICALREF"];
                            ln.ItemRef = (int)dr["ITEMREF"];
                            ln.LineNo = (short)dr["LINENO_"];
                            // Amount starts at 0 for entry, while the database AMOUNT and MEETAMNT
                            // go to OrderAmount and ShippedAmount instead.
                            ln.Amount = 0;
                            ln.OrderAmount = (double)dr["AMOUNT"];
                            ln.Price = (double)dr["PRICE"];
                            ln.ShippedAmount = (double)dr["MEETAMNT"];
                            ln.Uomref = (int)dr["Uomref"];
                            ln.Usref = (int)dr["Usref"];
                            ln.ItemCode = dr["ItemCode"].ToString();
                            ln.ItemName = dr["ItemName"].ToString();
                            ln.UnitCode = dr["UnitCode"].ToString();
                            ln.DivUnit = (short)dr["DIVUNIT"];
                            ln.TrackType = (short)dr["TRACKTYPE"];
                            ln.LocTracking = (short)dr["LOCTRACKING"];
                            ln.InsertAmount = Convert.ToInt16(dr["INSERTAMOUNT"]);
                            // The line was just added, so the count is 1 only for the first kept
                            // line. That line sets the header SourceIndex and SourceName, and
                            // later lines leave them alone.
                            if (ret.detay.Count < 2)
                            {
                                ret.SourceIndex = (short)dr["SOURCEINDEX"];
                                ret.SourceName = dr["SourceName"].ToString();
                            }
                        }
                    }
                }
                ret.TotalCal();
                return ret;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }
        /// <summary>
        /// True as soon as one line has Amount above 0; an empty list gives false.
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
        /// True as soon as one line has a WaitAmount above 0, a member inherited from
        /// ClassFicheLines; an empty list gives false.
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
    }

    /// <summary>
    /// talepLineID holds the LOGICALREF of the DEMANDLINE row the line was read from.
    /// </summary>
    public class clsDetay : ClassFicheLines
    {
        public int talepLineID { get; set; }
        public int ambarLineID { get; set; }
        /// <summary>
        /// Subscribes in the constructor so every instance, including those built by Load, reports
        /// WaitAmount as changed whenever OnMiktarChange fires.
        /// </summary>
        public clsDetay()
        {
            OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
        }

        void clsDetay_OnMiktarChange()
        {
            OnPropertyChanged("WaitAmount");
        }
    }
}
