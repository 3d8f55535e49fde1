/*
 * Shows an exception's message in a message box titled "Hata", with a method name that GetMethod
 * cuts out of the stack trace and, in the two-argument form, the given object's class name.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;

namespace GalneNor.Sistem
{
    class clsError
    {
        public static void Error(object obj, Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message + "\nClass: " + obj.GetType().Name + "\nMethod: " + GetMethod(ex, obj.GetType().Name), "Hata");
        }
        public static void Error(Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message + "\nMethod: " + GetMethod(ex, null) + "\n" , "Hata");
        }

        /// <summary>
        /// Turns "()" into commas and splits, takes the first fragment containing className (or the
        /// first fragment if none does), then keeps the text after its last dot, so "at
        /// App.Shop.Save()" yields "Save". With a null StackTrace, Replace throws, the empty catch
        /// swallows it and null is returned.
        /// </summary>
        private static string GetMethod(Exception ex,string className)
        {
            string m = ex.StackTrace;
            try
            {
                string[] lm = m.Replace("()", ",").Split(',');
                if (className != null)
                {
                    for (int i = 0; i < lm.Length; i++)
                    {
                        if (lm[i].IndexOf(className) > -1)
                        {
                            m = lm[i];
                            break;
                        }
                        else
                            m = lm[0];
                    }
                }
                string[] tm = m.Split('.');
                m = tm[tm.Length - 1];
            }
            catch { };

            return m;
        }
    }
}
