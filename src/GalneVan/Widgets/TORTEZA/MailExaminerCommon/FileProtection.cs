namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// Reads the protected XML files shipped beside the application (Category.xml, the attachment
    /// categories and icons).
    /// </summary>
    public class FileProtection
    {
        /// <summary>
        /// The files are protected with a scheme this library does not hold, so nothing is
        /// decrypted: the result is null and callers go on without categories.
        /// </summary>
        public string DecryptXMLFile(string p_strFilePath)
        {
            return null;
        }
    }
}
