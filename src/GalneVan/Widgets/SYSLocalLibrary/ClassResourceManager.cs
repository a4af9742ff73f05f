using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SYSLocalLibrary
{
    /// <summary>
    /// Localized strings of one assembly by key and culture name. A key with no string, or an
    /// assembly that ships no string table under the base name, gives the key itself, so a caller
    /// always has a text to show.
    /// </summary>
    public class ClassResourceManager
    {
        private readonly ResourceManager m_resourceManager;

        public ClassResourceManager(string p_baseName, Assembly p_assembly)
        {
            m_resourceManager = new ResourceManager(p_baseName, p_assembly);
        }

        /// <summary>
        /// The string for the key in the culture (for example "en-US"); an unknown or empty
        /// culture name reads the neutral strings.
        /// </summary>
        public string GetString(string p_key, string p_culture)
        {
            string value = null;
            try
            {
                value = m_resourceManager.GetString(p_key, GetCulture(p_culture));
            }
            catch (MissingManifestResourceException)
            {
            }
            return value ?? p_key;
        }

        private static CultureInfo GetCulture(string p_culture)
        {
            try
            {
                return string.IsNullOrEmpty(p_culture) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(p_culture);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
    }
}
