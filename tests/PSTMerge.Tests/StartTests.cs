/*
 * Tests application startup: one test inspects the main form handed to a callback by Ui.Run, and
 * the other launches the built executable twice under mono and counts top-level windows by exact
 * title using xwininfo. The second test needs a fixed order: take a baseline count, start the
 * first copy, poll until its window appears, then start the second copy, wait, and recount. Both
 * processes are killed in the finally block whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PSTMerge.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainForm_IsShownWithItsHandleAndReciever()
        {
            Ui.Run(l_objForm =>
            {
                // The form starts with its handle created, a receiver object set, the Merge button
                // disabled and the merge radio option checked.
                Assert.True(l_objForm.IsHandleCreated);
                Assert.NotEqual(IntPtr.Zero, l_objForm.Handle);
                Assert.NotNull(l_objForm.m_objReciever);
                Assert.False(l_objForm.btnMerge.Enabled);
                Assert.True(l_objForm.rbtnMerge.Checked);
            });
        }

        /// <summary>
        /// A second copy started while one runs only shows the "already running" alert: the
        /// screen then holds one more main window than before, and the alert.
        /// </summary>
        [Fact]
        public void SecondCopy_OnlyWarns()
        {
            string l_strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PSTMerge.exe");
            // Windows this test process may still hold are counted out.
            int l_iBefore = windows("PrinoVex PST Merge");
            Process l_objFirst = start(l_strExe);
            Process l_objSecond = null;
            try
            {
                Assert.True(waitFor("PrinoVex PST Merge", l_iBefore + 1), "the first copy opens its main window");
                l_objSecond = start(l_strExe);
                // The alert's title differs from the main title, so the exact-match count keeps it
                // out of the main-window count.
                Assert.True(waitFor("PrinoVex PST Merge v3.1", 1), "the second copy shows its alert");
                // This gives the second copy time to open an extra main window, if it would,
                // before recounting.
                Thread.Sleep(1000);
                Assert.Equal(l_iBefore + 1, windows("PrinoVex PST Merge"));
                // The second copy is still alive, held open by its alert.
                Assert.False(l_objSecond.HasExited);
            }
            finally
            {
                // l_objSecond stays null if the first wait failed.
                foreach (Process l_objProcess in new[] { l_objFirst, l_objSecond })
                    if (l_objProcess != null && !l_objProcess.HasExited)
                        l_objProcess.Kill();
            }
        }

        private static Process start(string p_strExe)
        {
            // The path is quoted so spaces in it survive as one argument.
            ProcessStartInfo l_objInfo = new ProcessStartInfo("mono", "\"" + p_strExe + "\"");
            l_objInfo.UseShellExecute = false;
            return Process.Start(l_objInfo);
        }

        private static bool waitFor(string p_strTitle, int p_iCount)
        {
            // There are 100 polls 200 ms apart, so it gives up after about 20 seconds.
            for (int i = 0; i < 100; i++)
            {
                if (windows(p_strTitle) >= p_iCount)
                    return true;
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>Windows on the screen with exactly this title, as xwininfo lists them.</summary>
        private static int windows(string p_strTitle)
        {
            ProcessStartInfo l_objInfo = new ProcessStartInfo("xwininfo", "-root -tree");
            l_objInfo.UseShellExecute = false;
            l_objInfo.RedirectStandardOutput = true;
            using (Process l_objProcess = Process.Start(l_objInfo))
            {
                // Output is read fully before waiting, so a full pipe cannot stall xwininfo.
                string l_strTree = l_objProcess.StandardOutput.ReadToEnd();
                l_objProcess.WaitForExit();
                // For the title "PrinoVex PST Merge", the pattern needs a closing quote and colon,
                // so a window titled "PrinoVex PST Merge v3.1" does not match.
                return Regex.Matches(l_strTree, "\"" + Regex.Escape(p_strTitle) + "\":").Count;
            }
        }
    }
}
