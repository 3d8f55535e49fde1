using System;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Forms;

namespace GalneNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // If startup in clsGeneral.Baslangic fails, the program ends before the main form
            // opens.
            if (!clsGeneral.Baslangic()) return;
            Application.Run(new FormMain());
        }
    }
}
