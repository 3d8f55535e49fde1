/*
 * Represents a sales dispatch whose lines carry two compounding discounts and VAT, with a footer
 * discount on the whole document, loaded from SQL Server Compact tables. TotalCal derives line
 * amounts, discounts, VAT and header totals, and the Net and GenelIndirim getters read those
 * results, so it needs to run after prices, quantities or any discount input change. Load rebuilds
 * a dispatch from the SalesDispatches and SalesDispatchesSub tables through clsGeneral.ceConn. It
 * fills names through clsDatabase lookups and each line's DivUnit from Barcodes. Load itself never
 * calls TotalCal.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassSalesDispatch : ClassFiche
    {
        public bool iade { get; set; }
        public int SalesDispatchId { get; set; }
        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set { _Dates = value; OnPropertyChanged("Dates"); }
        }
        public DateTime Credate;
        public int SourceIndex { get; set; }
        private string _DoCode = "";
        public string DoCode
        {
            get { return _DoCode; }
            set { _DoCode = value; OnPropertyChanged("DoCode"); }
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
        public int SalesmanRef;

        private double _ClientBalance;
        public double ClientBalance
        {
            get { return _ClientBalance; }
            set { _ClientBalance = value; OnPropertyChanged("ClientBalance"); }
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
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Holds the sum of both line discounts. Its setter also refreshes GenelIndirim and Net,
        /// which are computed from it.
        /// </summary>
        private double _toplamIndirim;
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }
        
        private double _toplamKdv;
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Gives the document's whole discount: line discounts plus the footer discount
        /// altIndTutar.
        /// </summary>
        public double GenelIndirim
        {
            get { return _toplamIndirim + altIndTutar; }
        }
        /// <summary>
        /// Worked example: one line of 5 at 10, 10 percent on each line discount, a 10 percent
        /// footer discount and Vat 18 give 50 - 9.5 - 4.05 + 6.56 = 43.01.
        /// </summary>
        public double Net
        {
            get { return (toplamTutar - toplamIndirim - altIndTutar + toplamKdv); }
        }
        /// <summary>
        /// 0 means no footer discount. With 1, altIndYuzde is given and altIndTutar is derived from
        /// it; with 2, altIndTutar is given and altIndYuzde is derived, as TotalCal applies.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        private double _altIndTutar;
        public double altIndTutar
        {
            get { return _altIndTutar; }
            set { _altIndTutar = value; OnPropertyChanged("altIndTutar"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Runs in two passes. The first prices each line and resolves its discounts to build
        /// toplamTutar and toplamIndirim, which the footer discount needs. The second spreads the
        /// footer percentage over the lines and computes VAT. Any exception ends the work silently
        /// and leaves the totals partly updated.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    // tutar is Price times Amount rounded to two decimals, for example 10 × 5 =
                    // 50.
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    switch (detay[i].indType1)
                    {
                        // Type 0 clears the discount. Type 1 turns the percentage into an amount,
                        // so 10 percent of 50 gives 5. Type 2 turns a stored amount back into a
                        // percentage; with tutar 0, that double division yields NaN or infinity
                        // rather than throwing.
                        case 0:
                            detay[i].indType1 = 0;
                            detay[i].indYuzde1 = 0;
                            detay[i].indTutar1 = 0;
                            break;
                        case 1:
                            detay[i].indTutar1 = Math.Round(detay[i].tutar * detay[i].indYuzde1 / 100, 2);
                            break;
                        case 2:
                            detay[i].indYuzde1 = (detay[i].indTutar1 * 100) / detay[i].tutar;
                            break;
                    }
                    switch (detay[i].indType2)
                    {
                        case 0:
                            detay[i].indType2 = 0;
                            detay[i].indYuzde2 = 0;
                            detay[i].indTutar2 = 0;
                            break;
                        case 1:
                            // The second discount applies to what is left after the first: (50 -
                            // 5) × 10 / 100 = 4.5. The two discounts therefore compound rather
                            // than add.
                            detay[i].indTutar2 = Math.Round(((detay[i].tutar - detay[i].indTutar1) * detay[i].indYuzde2 / 100), 2);
                            break;
                        case 2:
                            detay[i].indYuzde2 = (detay[i].indTutar2 * 100) / (detay[i].tutar - detay[i].indTutar1);
                            break;
                    }
                    toplamMiktar += detay[i].Amount;
                    toplamTutar += detay[i].tutar;
                    toplamIndirim += (detay[i].indTutar1 + detay[i].indTutar2);
                }
                // The footer discount works on the sum after line discounts: (50 - 9.5) × 10 / 100
                // = 4.05. Type 2 instead derives altIndYuzde from the stored altIndTutar, and the
                // second pass then uses that percentage.
                switch (altIndType)
                {
                    case 0:
                        altIndYuzde = 0;
                        altIndTutar = 0;
                        break;
                    case 1:
                        altIndTutar = Math.Round(((toplamTutar - toplamIndirim) * altIndYuzde / 100), 2);
                        break;
                    case 2:
                        altIndYuzde = (altIndTutar * 100) / (toplamTutar - toplamIndirim);
                        break;
                }
                // Each line's share of the footer discount is taken by percentage and rounded per
                // line. In the example, toplam is 40.5 - 4.05 = 36.45, and VAT is charged on that:
                // 36.45 × 18 / 100 = 6.561, rounded to 6.56. With several lines, the rounded
                // shares need not add up exactly to altIndTutar.
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].toplam = detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2 - Math.Round(((detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2) * altIndYuzde / 100), 2);
                    detay[i].VatAmnt = Math.Round((detay[i].toplam * detay[i].Vat / 100), 2);
                    toplamKdv += detay[i].VatAmnt;

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the dispatch with the given id, an empty dispatch when no row matches, or null
        /// after showing the exception message in a box.
        /// </summary>
        public static ClassSalesDispatch Load(int ID)
        {
            try
            {
                ClassSalesDispatch ret = new ClassSalesDispatch();
                SqlCeCommand cmd, cmd_detail, cmd_def;
                SqlCeDataReader dr, ddr;
                clsDetay ln;
                cmd = new SqlCeCommand();
                cmd_detail = new SqlCeCommand();
                cmd_def = new SqlCeCommand();
                cmd_detail.Connection = clsGeneral.ceConn;
                cmd.Connection = clsGeneral.ceConn;
                cmd_def.Connection = clsGeneral.ceConn;
                cmd.CommandText = "SELECT * FROM SalesDispatches WHERE id=" + ID.ToString();
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret.SalesDispatchId = (int)dr["id"];
                    ret.iade = (bool)dr["iade"];
                    ret.ClientRef = (int)dr["ClientRef"];
                    // Client code and name come from a clsDatabase lookup rather than from the
                    // row; when the lookup returns null they stay unset.
                    clsDatabase.clsCariBilgi cBilgi = clsDatabase.cariBilgisiAl(ret.ClientRef);
                    if (cBilgi != null)
                    {
                        ret.ClientCode = cBilgi.cariKod;
                        ret.ClientName = cBilgi.cariAdi;
                    }
                    ret.Dates = (DateTime)dr["Dates"];
                    ret.Credate = (DateTime)dr["Credate"];
                    ret.SalesmanRef = (int)dr["SalesmanRef"];
                    // The saved footer discount type, percentage and amount are restored as
                    // stored; they are reconciled with each other only when TotalCal runs.
                    ret.altIndType = (int)dr["altindType"];
                    ret.altIndYuzde = (double)dr["altindYuzde"];
                    ret.altIndTutar = (double)dr["altindTutar"];
                    ret.DoCode = dr["DoCode"].ToString();
                    ret.Explanation1 = dr["Explanation1"].ToString();
                    ret.Explanation2 = dr["Explanation2"].ToString();
                    ret.Explanation3 = dr["Explanation3"].ToString();
                    ret.Explanation4 = dr["Explanation4"].ToString();
                    ret.SourceIndex = (int)dr["SourceIndex"];
                    ret.ProjectRef = (int)dr["ProjectRef"];
                    // Uses the same lookup pattern for the project: a null result leaves
                    // ProjectCode and ProjectName unset.
                    clsDatabase.clsProjectBilgi pBilgi = clsDatabase.projeBilgisiAl(ret.ProjectRef);
                    if (pBilgi != null)
                    {
                        ret.ProjectCode = pBilgi.projeKod;
                        ret.ProjectName = pBilgi.projeAdi;
                    }
                    // Lines are matched to the header by satisIrsaliyeID. The query has no ORDER
                    // BY, so line order is whatever the table returns.
                    cmd_detail.CommandText = "SELECT * FROM SalesDispatchesSub WHERE satisIrsaliyeID=" + ID.ToString();
                    ddr = cmd_detail.ExecuteReader();
                    while (ddr.Read())
                    {
                        ln = new clsDetay();
                        ret.detay.Add(ln);
                        ln.ItemRef = (int)ddr["ItemRef"];
                        ln.VariantRef = (int)ddr["VariantRef"];
                        // Item and variant codes and names come from a lookup on ItemRef and
                        // VariantRef; a null result leaves them unset.
                        clsDatabase.clsStokBilgi sBilgi = clsDatabase.stokBilgisiAl(ln.ItemRef, ln.VariantRef);
                        if (sBilgi != null)
                        {
                            ln.ItemCode = sBilgi.stokKod;
                            ln.ItemName = sBilgi.stokAdi;
                            ln.VariantCode = sBilgi.varyantKod;
                            ln.VariantName = sBilgi.varyantAdi;
                        }
                        ln.Price = (double)ddr["Price"];
                        ln.Amount = (double)ddr["Amount"];
                        ln.UnitCode = ddr["UnitCode"].ToString();
                        ln.Vat = (double)ddr["Vat"];
                        ln.indType1 = (int)ddr["indType1"];
                        ln.indYuzde1 = (double)ddr["indYuzde1"];
                        ln.indTutar1 = (double)ddr["indTutar1"];
                        ln.indType2 = (int)ddr["indType2"];
                        ln.indYuzde2 = (double)ddr["indYuzde2"];
                        ln.indTutar2 = (double)ddr["indTutar2"];
                        ln.Conv1 = (double)ddr["Conv1"];
                        ln.Conv2 = (double)ddr["Conv2"];
                        ln.Usref = (int)ddr["Usref"];
                        ln.Uomref = (int)ddr["Uomref"];
                        // DivUnit defaults to 0 and is replaced by the first Barcodes row for the
                        // item, if there is one. A separate command and reader are opened and
                        // disposed for every line.
                        ln.DivUnit = 0;
                        SqlCeCommand cmd_unit = new SqlCeCommand();
                        cmd_unit.Connection = clsGeneral.ceConn;
                        cmd_unit.CommandText = "select DivUnit from Barcodes where ItemRef=" + ln.ItemRef.ToString();
                        SqlCeDataReader dr_ = cmd_unit.ExecuteReader();
                        if (dr_ != null)
                        {
                            if (dr_.Read())
                                ln.DivUnit = (short)dr_["DivUnit"];

                        }
                        dr_.Close();
                        dr_.Dispose();
                        cmd_unit.Dispose();
                    }
                    ddr.Close();
                }
                dr.Close();
                dr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (cmd_detail != null)
                    cmd_detail.Dispose();
                if (cmd_def != null)
                    cmd_def.Dispose();
                return ret;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata (#2): " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Adds nothing to ClassFicheLines. As a nested type it is the clsDetay this class resolves
        /// to, so lines here lack the talepLineID field and the WaitAmount wiring of the
        /// namespace-level clsDetay.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {

        }
    }
}
