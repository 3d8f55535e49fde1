/*
 * Builds a picking document from one production order and holds it for data binding. Load first
 * reads the order header from PRODORD, then its component lines from POLINE joined with items,
 * units and projects, through the shared clsGeneral.sqlConn connection, which must already be
 * open. Header values shown to the user raise OnPropertyChanged in their setters, while ids are
 * plain auto-properties. Lines go into the detay BindingList as clsDetay rows whose miktar starts
 * at zero; GirelenBilgiVarmi and EksikOkutmaVarmi then scan these rows to tell whether anything
 * has been entered and whether any line still has an outstanding quantity.
 */
using System;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Siniflar
{
    public class clsUrerimMalzemeToplamaFisi : clsBaseClass
    {
        public int uretimID
        {
            get;
            set;
        }

        public int Rid
        {
            get;
            set;
        }
        /// <summary>
        /// Load fills this from the configured ambarNo setting, not from the order.
        /// </summary>
        public int depoID
        {
            get;
            set;
        }

        private string _depoAdi;
        public string depoAdi
        {
            get
            {
                return _depoAdi;
            }
            set
            {
                _depoAdi = value;
                OnPropertyChanged("depoAdi");
            }
        }
        /// <summary>
        /// Load overwrites this on every detail row with that row's INVENNO, so afterwards it holds
        /// the last line's value.
        /// </summary>
        public int destDepoID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at construction time; Load replaces it with the order's DATE_.
        /// </summary>
        private DateTime _fisTarih = DateTime.Now;
        public DateTime fisTarih
        {
            get
            {
                return _fisTarih;
            }
            set
            {
                _fisTarih = value;
                OnPropertyChanged("fisTarih");
            }
        }

        private DateTime _tarih = DateTime.Now;
        public DateTime tarih
        {
            get
            {
                return _tarih;
            }
            set
            {
                _tarih = value;
                OnPropertyChanged("tarih");
            }
        }

        /// <summary>
        /// A plain public field: it raises no change notification and Load does not set it.
        /// </summary>
        public DateTime createTarih;

        private string _fisNo;
        public string fisNo
        {
            get
            {
                return _fisNo;
            }
            set
            {
                _fisNo = value;
                OnPropertyChanged("fisNo");
            }
        }

        /// <summary>
        /// Defaults to "" and Load resets it to "", so a loaded document starts with an empty
        /// value.
        /// </summary>
        private string _belgeNo = "";
        public string belgeNo
        {
            get
            {
                return _belgeNo;
            }
            set
            {
                _belgeNo = value;
                OnPropertyChanged("belgeNo");
            }
        }

        private string _ozelKod;
        public string ozelKod
        {
            get
            {
                return _ozelKod;
            }
            set
            {
                _ozelKod = value;
                OnPropertyChanged("ozelKod");
            }
        }
        public int projeID
        {
            get;
            set;
        }

        private string _projeKod;
        public string projeKod
        {
            get
            {
                return _projeKod;
            }
            set
            {
                _projeKod = value;
                OnPropertyChanged("projeKod");
            }
        }

        private string _projeAdi;
        public string projeAdi
        {
            get
            {
                return _projeAdi;
            }
            set
            {
                _projeAdi = value;
                OnPropertyChanged("projeAdi");
            }
        }

        private string _aciklama1 = "";
        public string aciklama1
        {
            get
            {
                return _aciklama1;
            }
            set
            {
                _aciklama1 = value;
                OnPropertyChanged("aciklama1");
            }
        }

        private string _aciklama2 = "";
        public string aciklama2
        {
            get
            {
                return _aciklama2;
            }
            set
            {
                _aciklama2 = value;
                OnPropertyChanged("aciklama2");
            }
        }

        private string _aciklama3 = "";
        public string aciklama3
        {
            get
            {
                return _aciklama3;
            }
            set
            {
                _aciklama3 = value;
                OnPropertyChanged("aciklama3");
            }
        }

        private string _aciklama4 = "";
        public string aciklama4
        {
            get
            {
                return _aciklama4;
            }
            set
            {
                _aciklama4 = value;
                OnPropertyChanged("aciklama4");
            }
        }

        /// <summary>
        /// Load does not fill this total.
        /// </summary>
        private double _toplamMiktar;
        public double toplamMiktar
        {
            get
            {
                return _toplamMiktar;
            }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }


        /// <summary>
        /// One component line of the order, carrying the order id next to the inherited stock and
        /// quantity members. The constructor hooks the inherited OnMiktarChange event so that each
        /// quantity change also announces kalanMiktar, letting bound controls re-read the remaining
        /// amount.
        /// </summary>
        public class clsDetay : baseFicheDetail
        {
            public int uretimID
            {
                get;
                set;
            }


            public clsDetay()
            {
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }
        }


        /// <summary>
        /// Load fills this in the order of the line query (FICHENO, DATE_, item code).
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsUrerimMalzemeToplamaFisi.clsDetay>();

        /// <summary>
        /// True as soon as any line has a positive miktar; an empty list or all-zero quantities
        /// give false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int index = 0; index < detay.Count; index++)
                {
                    if (detay[index].miktar > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True while any line still has kalanMiktar above zero; with no lines it returns false, so
        /// an empty document counts as complete.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int index = 0; index < detay.Count; index++)
                {
                    if (detay[index].kalanMiktar > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Runs two queries on the shared connection: the header by id, then the component lines,
        /// with the id concatenated into the SQL as an integer. If no header row matches, it
        /// returns a new object with defaults and an empty detay rather than null; null comes back
        /// only after an exception, which is shown in a message box first.
        /// </summary>
        public static clsUrerimMalzemeToplamaFisi Load(int id)
        {
            clsUrerimMalzemeToplamaFisi result = new clsUrerimMalzemeToplamaFisi();
            SqlDataReader reader = null;
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = clsGeneral.sqlConn;
                // ISNULL turns a missing project into PROJECTREF 0 so the int cast below succeeds;
                // the project code and name may still be DBNull, and DBNull.ToString() yields "".
                command.CommandText = "SELECT P.LOGICALREF, P.DATE_ TARIH, P.FICHENO, P.SPECODE, ISNULL(Q.LOGICALREF,0) PROJECTREF, Q.CODE PROCODE, Q.NAME PRONAME, I.CODE, I.NAME, P.PLNAMOUNT, P.ACTAMOUNT, U.CODE UNIT, " +
                    "CASE WHEN P.STATUS=0 THEN 'Başlamadı' WHEN P.STATUS=1 THEN 'Devam Ediyor' WHEN P.STATUS=2 THEN 'Tamamlandı' WHEN P.STATUS=3 THEN 'Kapandı' ELSE 'Tanımsız' END STATUS " +
                    "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRODORD P WITH(NOLOCK) LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=P.ITEMREF LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=P.UOMREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT Q WITH(NOLOCK) ON (Q.LOGICALREF=P.PROJECTREF) " +
                    "WHERE P.LOGICALREF=" + id.ToString();
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    result.uretimID = (int)reader["LOGICALREF"];
                    // The picked stock is looked up in the device's warehouse, the document's source.
                    result.depoID = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);
                    result.fisTarih = (DateTime)reader["TARIH"];
                    result.fisNo = reader["FICHENO"].ToString();
                    result.belgeNo = "";
                    result.ozelKod = reader["SPECODE"].ToString();
                    result.projeID = (int)reader["PROJECTREF"];
                    result.projeKod = reader["PROCODE"].ToString();
                    result.projeAdi = reader["PRONAME"].ToString();


                    // Only lines with LINETYPE=0 are read, and only those whose DISPLINEREF
                    // matches a DISPLINE row of the order, which makes the joins on D and L behave
                    // like inner joins. INSERTAMOUNT is 0 when I, the ordered product rather than
                    // the line item J, has TRACKTYPE or LOCTRACKING above zero, and 1 otherwise.
                    command.CommandText = "SELECT J.LOGICALREF STOCKREF, J.CODE, J.NAME, L.AMOUNT, P.PLNAMOUNT, P.ACTAMOUNT, U.CODE UNIT, L.USREF, L.UOMREF, U.DIVUNIT, CASE WHEN I.TRACKTYPE>0 OR I.LOCTRACKING>0 THEN 0 ELSE 1 END INSERTAMOUNT , L.INVENNO " +
                            "FROM " + clsGeneral.Ayarlar.LogoTamFirma + "PRODORD P WITH(NOLOCK) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I WITH(NOLOCK) ON (P.ITEMREF=I.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "POLINE L WITH(NOLOCK) ON (P.LOGICALREF=L.PRODORDREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS J WITH(NOLOCK) ON (L.ITEMREF=J.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U WITH(NOLOCK) ON (U.LOGICALREF=L.UOMREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "DISPLINE D WITH(NOLOCK) ON (P.LOGICALREF=D.PRODORDREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "OPERTION O WITH(NOLOCK) ON (D.OPERATIONREF=O.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT Q WITH(NOLOCK) ON (P.PROJECTREF=Q.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT R WITH(NOLOCK) ON (D.PROJECTREF=R.LOGICALREF) LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V WITH(NOLOCK) ON (L.VARIANTREF=V.LOGICALREF) " +
                            "WHERE (P.LOGICALREF=" + id.ToString() + ") AND (D.LOGICALREF=L.DISPLINEREF) " +
                            "AND (L.LINETYPE=0) " +
                            "ORDER BY P.FICHENO, P.DATE_, J.CODE ";
                    // The header reader has to be closed before the command runs again, because a
                    // SqlConnection allows only one open reader unless multiple active result sets
                    // are enabled.
                    reader.Close();
                    reader = command.ExecuteReader();
                    clsDetay line = null;
                    while (reader.Read())
                    {
                        line = new clsDetay();
                        result.detay.Add(line);
                        line.uretimID = result.uretimID;
                        // Direct casts such as (int), (short) and (double) throw
                        // InvalidCastException when a column is DBNull or of another SQL type; the
                        // catch below then turns the whole load into null.
                        line.stokID = (int)reader["STOCKREF"];
                        result.destDepoID = (short)reader["INVENNO"];
                        line.stokKod = reader["CODE"].ToString();
                        line.stokAdi = reader["NAME"].ToString();
                        line.birim = reader["UNIT"].ToString();
                        line.USREF = (int)reader["USREF"];
                        line.UOMREF = (int)reader["UOMREF"];
                        // Picked quantity starts at zero on every line, so GirelenBilgiVarmi is
                        // false right after Load.
                        line.miktar = 0;
                        line.sipMiktar = (double)reader["AMOUNT"];
                        // Scales the line's planned amount by the order's progress: AMOUNT 20,
                        // PLNAMOUNT 10 and ACTAMOUNT 4 give 20 / 10 * 4 = 8. A PLNAMOUNT of 0
                        // yields Infinity or NaN instead of an exception, since this is double
                        // division.
                        line.karMiktar = ((double)reader["AMOUNT"] / (double)reader["PLNAMOUNT"]) * (double)reader["ACTAMOUNT"];
                        line.DIVUNIT = (short)reader["DIVUNIT"];
                        line.InsertAmount = Convert.ToInt16(reader["INSERTAMOUNT"]);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                // Callers must check for null, because every failure ends here after the message
                // box.
                MessageBox.Show(e.Message, "Hata");
                return null;
            }
            finally
            {
                // Closes whichever reader is current, the header or the line reader, on success
                // and failure alike.
                if (reader != null)
                    reader.Close();
            }
        }

    }
}
