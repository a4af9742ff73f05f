using System;
using System.Configuration;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Reads the program's settings from the appSettings of its config file.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Returns the value of p_strKey, or "" when the key or the config file is missing.
        /// </summary>
        public static string GetSettingValue(string p_strKey)
        {
            string strValue = null;
            try
            {
                strValue = ConfigurationManager.AppSettings[p_strKey];
            }
            catch (Exception)
            {
            }
            return strValue ?? string.Empty;
        }
    }
}
