/*
 * Starts the application. If Util.checkPrevInstance reports an instance that is already running,
 * it shows an OK alert and returns. Otherwise it runs PstMergeFrm as the main window until that
 * form closes.
 */
using System;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using PSTMerge;

namespace PstMerge.Startup
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (Util.checkPrevInstance())
            {
                Util.ShowAlert("PrinoVex PST Merge v3.1", "An instance of the application is already running.Please close the previous instance and re-launch the application.", Choice.OK);
            }
            else
            {
                Application.EnableVisualStyles();
                // Both settings must be applied before Application.Run creates the first window.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new PSTMerge.PstMergeFrm());
            }
        }
    }
}
