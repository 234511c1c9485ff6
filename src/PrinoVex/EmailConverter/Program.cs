/*
 * Starts the application only when no previous instance is found: a duplicate launch shows an
 * alert and exits, otherwise the PST merge form runs on the Windows Forms message loop.
 */
using System;
using System.Windows.Forms;

using PrinoVex.Gadgets;

namespace PrinoVex.EmailConverter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            if (Util.checkPrevInstance() == true)
            {

                Util.ShowAlert("PrinoVex PST Merge v3.0", "An instance of the application is already running." +
                    "Please close the previous instance and re-launch the application.", Choice.OK);
                return;
            }
            else
            {
                Application.EnableVisualStyles();
                // Must run before any window is created, or Windows Forms throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new PSTMerge.PstMergeFrm());
            }
        }
    }
}
