using System;
using System.Windows.Forms;

namespace Subiekt_excel_import
{
    static class Program
    {
        /// <summary>
        /// Starts the wizard for the NIP given as the first argument ("demo" without one); the
        /// licence service decides whether it runs in demo mode.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string nip = args.Length > 0 ? args[0] : "demo";
            bool demo = !UstawieniaGlobalne.CzyWaznaLicencja(nip);
            try
            {
                Application.Run(new Wizard(demo, nip));
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
