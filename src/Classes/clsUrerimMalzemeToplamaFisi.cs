/*
 * Loads a production order and its material lines from the ERP company tables into a bindable
 * fiche object, and reports whether any line has an entered or outstanding quantity. Load runs a
 * header query, then reuses the same command for a lines query, adding one clsDetay per result row
 * to the detay BindingList. Property setters raise change notifications so bound form controls
 * refresh, and each line turns its quantity-change event into a WaitAmount notification. Load
 * needs clsGeneral.sqlConn to be open; on any exception it shows a message box and returns null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using GalneNor.General;
using GalneNor.Forms;

namespace GalneNor.Classes
{
    public class clsUrerimMalzemeToplamaFisi : ClassFiche
    {
        /// <summary>
        /// Both dates default to the moment of construction, so a fiche that was never loaded still
        /// has a usable date; Load only overwrites FicheDate.
        /// </summary>
        private DateTime _FicheDate = DateTime.Now;
        private DateTime _Dates = DateTime.Now;
        public int uretimID { get; set; }
        public int Rid { get; set; }
        public int SourceIndex { get; set; }
        private string _SourceName;
        public DateTime Credate;

        public string SourceName
        {
            get { return _SourceName; }
            set
            {
                _SourceName = value;
                OnPropertyChanged("SourceName");
            }
        }
        public int destDepoID { get; set; }
        public DateTime FicheDate
        {
            get { return _FicheDate; }
            set
            {
                _FicheDate = value;
                OnPropertyChanged("FicheDate");
            }
        }
        public DateTime Dates
        {
            get { return _Dates; }
            set
            {
                _Dates = value;
                OnPropertyChanged("Dates");
            }
        }
        /// <summary>
        /// Holds one entry per material line added by Load; being a BindingList lets a bound grid
        /// see rows as they are added.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        private double _toplamMiktar = 0;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }

        /// <summary>
        /// Becomes true as soon as any line has a positive Amount, and an empty list gives false.
        /// Load sets every Amount to 0, so a freshly loaded fiche reports false until quantities
        /// are entered.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                    if (detay[i].Amount > 0)
                        return true;
                return false;
            }
        }
        /// <summary>
        /// True when any line's WaitAmount is positive; an empty list gives false.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                    if (detay[i].WaitAmount > 0)
                        return true;
                return false;
            }
        }

        public class clsDetay : ClassFicheLines
        {
            public int uretimID { get; set; }
            /// <summary>
            /// Subscribing here makes every quantity change also raise a WaitAmount notification,
            /// so a bound column showing the remaining quantity refreshes together with the amount.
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


        /// <summary>
        /// When no order matches id, the result is a fiche with default values and no lines,
        /// because the lines query only runs after a header row has been read.
        /// </summary>
        public static clsUrerimMalzemeToplamaFisi Load(int id)
        {
            clsUrerimMalzemeToplamaFisi fiche = new clsUrerimMalzemeToplamaFisi();
            SqlDataReader reader = null;
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = clsGeneral.sqlConn;
                // ISNULL gives PROJECTREF the value 0 for orders without a project, which keeps
                // the int cast below from failing on DBNull. The STATUS code is mapped to a text
                // label, though Load does not read that column.
                command.CommandText = "SELECT P.LOGICALREF, P.DATE_ TARIH, P.FICHENO, P.SPECODE, ISNULL(Q.LOGICALREF,0) PROJECTREF, Q.CODE PROCODE, Q.NAME PRONAME, I.CODE, I.NAME, " +
                                            "P.PLNAMOUNT, P.ACTAMOUNT, U.CODE UNIT, CASE WHEN P.STATUS=0 THEN 'Başlamadı' WHEN P.STATUS=1 THEN 'Devam Ediyor' WHEN P.STATUS=2 THEN 'Tamamlandı' WHEN P.STATUS=3 THEN 'Kapandı' ELSE 'Tanımsız' END STATUS " +
                                        "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRODORD P WITH(NOLOCK) " +
                                            "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=P.ITEMREF " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=P.Uomref) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT Q WITH(NOLOCK) ON (Q.LOGICALREF=P.PROJECTREF) " +
                                        "WHERE P.LOGICALREF=" + id.ToString();
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // Each unboxing cast needs the column's exact SQL type; a mismatch or a DBNull
                    // value throws and lands in the catch block.
                    fiche.uretimID = (int)reader["LOGICALREF"];
                    fiche.FicheDate = (DateTime)reader["TARIH"];
                    fiche.FicheNo = reader["FICHENO"].ToString();
                    fiche.DoCode = "";
                    fiche.SpeCode = reader["SPECODE"].ToString();
                    fiche.ProjectRef = (int)reader["PROJECTREF"];
                    fiche.ProjectCode = reader["PROCODE"].ToString();
                    fiche.ProjectName = reader["PRONAME"].ToString();


                    // Because the WHERE clause tests D and L columns, rows without a matching
                    // dispatch line, or whose material line is not LINETYPE 0, are dropped despite
                    // the outer joins. INSERTAMOUNT is 0 when the order's own item (alias I) has
                    // tracking or location tracking, and 1 otherwise.
                    command.CommandText = "SELECT J.LOGICALREF STOCKREF, J.CODE, J.NAME, L.AMOUNT, P.PLNAMOUNT, P.ACTAMOUNT, U.CODE UNIT, L.Usref, L.Uomref, U.DivUnit, CASE WHEN I.TRACKTYPE>0 OR I.LOCTRACKING>0 THEN 0 ELSE 1 END INSERTAMOUNT , L.INVENNO " +
                                            "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRODORD P WITH(NOLOCK) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON (P.ITEMREF=I.LOGICALREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "POLINE L WITH(NOLOCK) ON (P.LOGICALREF=L.PRODORDREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS J WITH(NOLOCK) ON (L.ITEMREF=J.LOGICALREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=L.Uomref) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "DISPLINE D WITH(NOLOCK) ON (P.LOGICALREF=D.PRODORDREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "OPERTION O WITH(NOLOCK) ON (D.OPERATIONREF=O.LOGICALREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT Q WITH(NOLOCK) ON (P.PROJECTREF=Q.LOGICALREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT R WITH(NOLOCK) ON (D.PROJECTREF=R.LOGICALREF) " +
                                            "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON (L.VARIANTREF=V.LOGICALREF) " +
                                            "WHERE (P.LOGICALREF=" + id.ToString() + ") AND (D.LOGICALREF=L.DISPLINEREF) AND (L.LINETYPE=0) " +
                                            "ORDER BY P.FICHENO, P.DATE_, J.CODE ";
                    // The first reader must be closed before the command executes again, because a
                    // SqlConnection by default allows only one open reader at a time.
                    reader.Close();
                    reader = command.ExecuteReader();
                    clsDetay detay = null;
                    while (reader.Read())
                    {
                        detay = new clsDetay();
                        fiche.detay.Add(detay);
                        detay.uretimID = fiche.uretimID;
                        detay.ItemRef = (int)reader["STOCKREF"];
                        // This is assigned on every row, so it ends up holding the last line's
                        // INVENNO.
                        fiche.destDepoID = (short)reader["INVENNO"];
                        detay.ItemCode = reader["CODE"].ToString();
                        detay.ItemName = reader["NAME"].ToString();
                        detay.UnitCode = reader["UNIT"].ToString();
                        detay.Usref = (int)reader["Usref"];
                        detay.Uomref = (int)reader["Uomref"];
                        detay.Amount = 0;
                        detay.OrderAmount = (double)reader["AMOUNT"];
                        // Scales the order's actual output down to this line. For example, with
                        // AMOUNT 4, PLNAMOUNT 10 and ACTAMOUNT 5, the line gets 4 / 10 * 5 = 2.
                        detay.ShippedAmount = ((double)reader["AMOUNT"] / (double)reader["PLNAMOUNT"]) * (double)reader["ACTAMOUNT"];
                        detay.DivUnit = (short)reader["DivUnit"];
                        detay.InsertAmount = Convert.ToInt16(reader["INSERTAMOUNT"]);
                    }
                }
                return fiche;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and signalled to the caller by null, so callers
                // must check the result before using it.
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
            finally
            {
                // Runs on success and on failure alike, closing whichever reader is current at
                // that point.
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
