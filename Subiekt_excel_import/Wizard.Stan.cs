/*
 * Declares the Wizard form's state as static fields, so every Wizard instance shares one copy of
 * each value and it persists when a form closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using InsERT;
using System.Data;
using System.Runtime.CompilerServices;
using AlraTor;
using OfficeOpenXml;

namespace Subiekt_excel_import
{
    public partial class Wizard : Form
    {
        private static bool LadowaniePliku = false;
        private static List<StawkaVAT> stawkiVAT = new List<StawkaVAT>();
        /// <summary>
        /// Starts as null, unlike the lists above, so code reading it must check for null first.
        /// </summary>
        private static List<DbResult> modele = null;
        private static List<string> zdjeciaLocalPath = new List<string>();
        private static bool WczytywanieExcela = false;
        private static int timerAutoOperacji_Sekund = 0;
        private static int ustawionoSekund = 0;
        private static int ileWyswietlonoRazyMsgBoxZTimera = 0;
        private static bool ZapisanoSchematLokalnie = false;
        /// <summary>
        /// Also starts as null until a table is assigned.
        /// </summary>
        private static DataTable wczytanySchematDT = null;
    }
}
