using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SysFramework.Tools;

namespace PrinoVex.Gadgets
{
    public enum Choice
    {
        OK
    }

    public class Util
    {
        /// <summary>
        /// True when another process of this program is already running: one with the same
        /// process name, or, under Mono, where other copies are named after the runtime, one of the
        /// same runtime whose command line names this program's exe.
        /// </summary>
        public static bool checkPrevInstance()
        {
            Process l_objCurrent = Process.GetCurrentProcess();
            string l_strExeName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            foreach (Process l_objProcess in Process.GetProcesses())
            {
                try
                {
                    if (l_objProcess.Id == l_objCurrent.Id)
                        continue;
                    if (l_objProcess.ProcessName == l_objCurrent.ProcessName)
                        return true;
                    string l_strCmdLine = "/proc/" + l_objProcess.Id + "/cmdline";
                    if (l_objProcess.MainModule.FileName == l_objCurrent.MainModule.FileName && File.Exists(l_strCmdLine)
                        && Array.Exists(File.ReadAllText(l_strCmdLine).Split('\0'), l_strArg => Path.GetFileName(l_strArg) == l_strExeName))
                        return true;
                }
                catch (Exception)
                {
                    // The process ended while it was looked at.
                }
            }
            return false;
        }

        /// <summary>
        /// Hands the alert on to SysUtil, so the program has one alert.
        /// </summary>
        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage, Choice p_objChoice)
        {
            return SysUtil.ShowAlert(p_strTitle, p_strMessage, SysFramework.Tools.Choice.OK, IconType.Information);
        }
    }
}
