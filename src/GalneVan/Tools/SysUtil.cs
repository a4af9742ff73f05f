using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>
    /// Message boxes and the licence check shared by the program's windows.
    /// </summary>
    public static class SysUtil
    {
        /// <summary>
        /// Shows a modal message box titled p_strCaption. YESNO gives Yes and No buttons and
        /// returns the one pressed; every other choice gives a single OK button.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCompany, string p_strCaption, string p_strMessage, Choice p_choice, IconType p_iconType)
        {
            MessageBoxButtons buttons = (p_choice == Choice.YESNO) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return MessageBox.Show(p_strMessage, p_strCaption, buttons, GetIcon(p_iconType));
        }

        internal static MessageBoxIcon GetIcon(IconType p_iconType)
        {
            switch (p_iconType)
            {
                case IconType.WARNING:
                    return MessageBoxIcon.Warning;
                case IconType.INFORMATION:
                    return MessageBoxIcon.Information;
                case IconType.QUESTION:
                    return MessageBoxIcon.Question;
                default:
                    return MessageBoxIcon.Error;
            }
        }

        /// <summary>
        /// The licence check. The program holds no activation, so it answers demo.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }

        /// <summary>
        /// Shows a modal box with the product name, version, web site and year.
        /// </summary>
        public static void ShowAboutUs(AboutUsParams p_params)
        {
            string strText = p_params.ProductName + "\nVersion " + p_params.ProductVersion + "\n" + p_params.ProductWebSite
                + "\nCopyright (c) " + p_params.Year + " " + p_params.CompanyName;
            MessageBox.Show(strText.TrimEnd(), "About " + p_params.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
