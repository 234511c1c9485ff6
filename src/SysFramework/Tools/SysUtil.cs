using System.Windows.Forms;

namespace SysFramework.Tools
{
    /// <summary>
    /// Buttons offered by an alert.
    /// </summary>
    public enum Choice
    {
        OK,
        OKCancel,
        YES_NO
    }

    /// <summary>
    /// Icon of an alert. Error and ERROR are both used by the callers and show the same icon.
    /// </summary>
    public enum IconType
    {
        Information,
        Warning,
        Error,
        ERROR,
        QUESTION
    }

    public class SysUtil
    {
        /// <summary>
        /// Shows a message box with the given title, text, buttons and icon, and returns the
        /// button the user chose.
        /// </summary>
        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage, Choice p_objChoice, IconType p_objIconType)
        {
            MessageBoxButtons l_objButtons = MessageBoxButtons.OK;
            if (p_objChoice == Choice.OKCancel)
            {
                l_objButtons = MessageBoxButtons.OKCancel;
            }
            else if (p_objChoice == Choice.YES_NO)
            {
                l_objButtons = MessageBoxButtons.YesNo;
            }

            MessageBoxIcon l_objIcon = MessageBoxIcon.Information;
            if (p_objIconType == IconType.Warning)
            {
                l_objIcon = MessageBoxIcon.Warning;
            }
            else if (p_objIconType == IconType.Error || p_objIconType == IconType.ERROR)
            {
                l_objIcon = MessageBoxIcon.Error;
            }
            else if (p_objIconType == IconType.QUESTION)
            {
                l_objIcon = MessageBoxIcon.Question;
            }

            return MessageBox.Show(p_strMessage, p_strTitle, l_objButtons, l_objIcon);
        }
    }
}
