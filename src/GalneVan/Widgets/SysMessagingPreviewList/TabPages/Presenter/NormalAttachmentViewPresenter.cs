/*
 * Turns an attachment object into a PreviewAttachmentsDetails for the preview tab. InitViewDetails
 * casts the object and passes it to WriteAttachmentArrayInFile. That method empties the shared
 * preview folder, checks the extension against MessageClass's supported list, and either writes
 * the bytes as a file named "Attachment" plus the extension or, for PDF, keeps them in memory. For
 * the chosen path, CheckIsOfficeFile combines a fixed extension table with Office versions read
 * from the App Paths registry keys, and stores the detected versions in the static
 * OFFICEINSTALLED, which every instance shares. Failures are logged through
 * MainUserControl.LogError and mostly become false or null results instead of propagating.
 */
using TORTEZA.SysMessagingItems;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Presenter for ordinary attachments; the ViewPresenter entry point it overrides is
    /// InitViewDetails, and every other member supports that call.
    /// </summary>
    class NormalAttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Passed as the first argument to every LogError call here; the literal is used only until
        /// the constructor replaces it with the runtime type name.
        /// </summary>
        string CLASS_NAME = "NormalAttachmentViewPresenter";

        public NormalAttachmentViewPresenter()
        {
            try
            {
                // GetType().Name returns the runtime type, so an instance of a derived class logs
                // under its own name.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Returns the details object, or null when the cast fails or the attachment is null; any
        /// other exception is logged and whatever the out parameter already held is returned.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            TORTEZA.SysMessagingItems.Attachment attachmentObj1 = null;
            PreviewAttachmentsDetails attachmentReturnDetails = null;
            try
            {
                // Throws InvalidCastException for anything that is not a
                // TORTEZA.SysMessagingItems.Attachment; the catch logs it and the method returns null.
                attachmentObj1 = (TORTEZA.SysMessagingItems.Attachment)p_objectToView;
                // The boolean result is not consulted, so when WriteAttachmentArrayInFile returns
                // false after creating its details object (for example for an unsupported
                // extension), that partly filled, non-null object is still returned.
                if (WriteAttachmentArrayInFile(attachmentObj1, out attachmentReturnDetails))
                {
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // These assignments only drop references held in this frame; the caller's
                // attachment object is unaffected.
                p_objectToView = null;
                attachmentObj1 = null;
            }
            return attachmentReturnDetails;
        }

        #region Is MS Office File
        /// <summary>
        /// Compares the path's extension, ignoring case, against 22 Office extensions; a null or
        /// empty path or a missing extension throws inside, is logged, and yields false. Example:
        /// "C:\tmp\Report.DOCX" gives ".DOCX", then "DOCX", which matches "docx", so the result is
        /// true.
        /// </summary>
        private bool IsFileOfTypeMSOffice(string FilePath)
        {
            bool retValue = false;
            string[] MSOFFICE2007ONWARDEXTENSIONS = { "docx", "docm", "dotx", "dotm", "xlsx", "xlsm", "xltx", "xltm", "xlsb", "xlam", "xll", "pptx", "pptm", "potx", "potm", "ppam", "ppsx", "ppsm", "doc", "xls", "csv", "ppt" };
            string fileextension = string.Empty; ;
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                fileextension = Path.GetExtension(FilePath);
                if (string.IsNullOrEmpty(fileextension))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                // Path.GetExtension keeps the leading dot, and the table entries have none, so it
                // must be removed before comparing.
                fileextension = fileextension.TrimStart('.');

                for (int i = 0; i < MSOFFICE2007ONWARDEXTENSIONS.Length; i++)
                {
                    try
                    {
                        if (MSOFFICE2007ONWARDEXTENSIONS[i] != "")
                        {
                            // Both sides are lowercased, and the loop stops at the first match;
                            // the table holds the same 22 keys as the dictionary in
                            // GetMSOfficeFileVersionAndType, so any path accepted here also finds
                            // an entry there.
                            if (MSOFFICE2007ONWARDEXTENSIONS[i].ToLower() == fileextension.ToLower())
                            {
                                retValue = true;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
            }
            return retValue;
        }
        #endregion

        #region Get Installed Office Componenet
        /// <summary>
        /// One detection result per application; each field holds whatever GetOfficeComponentPath
        /// returned for Word, Excel or PowerPoint: NONE, or that application's 2003ORBELOW or
        /// 2007ORABOVE value.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word;
            internal OfficeComponent excel;
            internal OfficeComponent ppt;
            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {

                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }

        }
        /// <summary>
        /// Static, so every instance shares it; it is null until the first CheckIsOfficeFile call
        /// on an Office extension, and each such call replaces it, so it reflects the most recent
        /// registry read.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED = null;
        /// <summary>
        /// NONE means no usable path was found; the three 2003ORBELOW members also serve as the
        /// request values passed to GetOfficeComponentPath.
        /// </summary>
        internal enum OfficeComponent { NONE, WORD2003ORBELOW, WORD2007ORABOVE, EXCEL2003ORBELOW, EXCEL2007ORABOVE, PPT2003ORBELOW, PPT2007ORABOVE };

        /// <summary>
        /// Looks up the application's App Paths key under HKCU and then under HKLM, and reads its
        /// "Path" value. A two-digit version is taken from the last folder name: 12 or higher
        /// returns the 2007ORABOVE member, anything lower returns the 2003ORBELOW member, and no
        /// path returns NONE.
        /// </summary>
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            string retValue = string.Empty;
            string officeComponent = string.Empty;
            RegistryKey regKey;
            try
            {
                // Only the three 2003ORBELOW values choose an executable name; any other value
                // leaves it empty, so the bare App Paths key is opened, and the final switch has
                // no case for it, which yields NONE.
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        officeComponent = @"winword.exe";
                        break;
                    case OfficeComponent.EXCEL2003ORBELOW:
                        officeComponent = @"excel.exe";
                        break;
                    case OfficeComponent.PPT2003ORBELOW:
                        officeComponent = "powerpnt.exe";
                        break;
                }


                regKey = Registry.CurrentUser;

                try
                {
                    // The key is opened read-only. If it exists but has no "Path" value, GetValue
                    // returns null and ToString throws; the catch logs this and leaves retValue
                    // empty, so the lookup falls through to HKLM.
                    regKey = regKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + officeComponent, false);
                    if (regKey != null)
                    {
                        retValue = regKey.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }

                regKey = Registry.LocalMachine;
                // HKLM is read only when HKCU produced no path, so a per-user registration takes
                // precedence over the machine-wide one.
                if (string.IsNullOrEmpty(retValue))
                {
                    try
                    {
                        regKey = regKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + officeComponent, false);
                        if (regKey != null)
                        {
                            retValue = regKey.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                }

                if (regKey != null)
                {
                    regKey.Close();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                // An exception that reaches this outer catch ends the method with NONE before any
                // version parsing.
                return OfficeComponent.NONE;
            }

            if (!string.IsNullOrEmpty(retValue))
            {
                string exename = string.Empty;
                int versionnumber = 0;
                // A trailing backslash is removed so the last segment is the folder name. Example:
                // "C:\Program Files\Microsoft Office\Office12\" ends in "Office12"; its last two
                // characters "12" convert to 12, so Word maps to WORD2007ORABOVE. A path with no
                // backslash at all returns NONE.
                retValue = retValue.TrimEnd('\\');
                if (retValue.LastIndexOf('\\') != -1)
                {
                    // The substring starts at the backslash itself, which is why it is trimmed on
                    // the next line.
                    exename = retValue.Substring(retValue.LastIndexOf('\\'));
                    exename = exename.Trim('\\');
                    // A folder named exactly "OFFICE" (any case) has no digits, so it is given 11,
                    // which maps to the 2003ORBELOW member.
                    if (exename.ToUpper() == "OFFICE")
                    {
                        exename = "11";
                    }
                    try
                    {
                        // A segment shorter than two characters leaves versionnumber at 0. If the
                        // last two characters are not digits, Convert.ToInt32 throws, the
                        // exception is logged, and versionnumber stays 0. Both cases map to the
                        // 2003ORBELOW member, not NONE.
                        if (exename.Length >= 2)
                        {
                            exename = exename.Substring(exename.Length - 2);
                            versionnumber = Convert.ToInt32(exename);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            if (versionnumber >= 12)
                            {
                                return OfficeComponent.WORD2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.WORD2003ORBELOW;
                            }
                        case OfficeComponent.EXCEL2003ORBELOW:
                            if (versionnumber >= 12)
                            {
                                return OfficeComponent.EXCEL2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.EXCEL2003ORBELOW;
                            }
                        case OfficeComponent.PPT2003ORBELOW:
                            if (versionnumber >= 12)
                            {
                                return OfficeComponent.PPT2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.PPT2003ORBELOW;
                            }
                    }

                }

            }
            return OfficeComponent.NONE;
        }
        #endregion

        #region FileDetails
        internal enum MSOfficeFileType { Word, Powerpoint, Excel, None };
        /// <summary>
        /// One row of the extension table: the extension without its dot, the application family,
        /// and the format generation the file requires.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal string extension;
            internal MSOfficeFileType FileType;
            internal OfficeComponent OfficeVersion;
            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                // The defaults are overwritten by the arguments straight away, so a constructed
                // instance always carries exactly the values passed in.
                this.extension = string.Empty;
                FileType = MSOfficeFileType.Word;
                OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;
                extension = ext;
                FileType = filetype;
                OfficeVersion = officeVer;
            }
        }
        /// <summary>
        /// Builds a 22-entry dictionary keyed by lowercase extension on each call and looks up the
        /// path's extension lowercased. It returns null for an unknown extension, an empty path or
        /// a path with no extension, and logs the latter two. Example: "deck.PPT" gives the entry
        /// (Powerpoint, PPT2003ORBELOW); "data.csv" counts as Excel 2003ORBELOW.
        /// </summary>
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            OfficeComponent retValue = OfficeComponent.NONE;
            bool breakForloop = false;
            Dictionary<string, MSOfficeFileDetails> MSOFFICE2007ONWARDEXTENSIONS = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails retdictvalue = null;
            try
            {
                // Dictionary.Add throws on a duplicate key, so adding the same extension twice
                // would abort filling the table at that point and leave later extensions missing.
                MSOFFICE2007ONWARDEXTENSIONS.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOFFICE2007ONWARDEXTENSIONS.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                MSOFFICE2007ONWARDEXTENSIONS.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                MSOFFICE2007ONWARDEXTENSIONS.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                MSOFFICE2007ONWARDEXTENSIONS.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));

            }
            catch (Exception ex)
            {
                // Errors from this method are logged under the name "isMSOfficeFileOfVersion2007",
                // which is the name to search the log for.
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            string fileextension = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                fileextension = Path.GetExtension(FilePath);
                if (string.IsNullOrEmpty(fileextension))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                fileextension = fileextension.TrimStart('.');
                if (MSOFFICE2007ONWARDEXTENSIONS.ContainsKey(fileextension.ToLower()) == true)
                {

                    retdictvalue = MSOFFICE2007ONWARDEXTENSIONS[fileextension.ToLower()];
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            return retdictvalue;
        }
        #endregion

        /// <summary>
        /// Returns false for a non-Office extension or when the file's application family was not
        /// detected. A file needing the 2007ORABOVE format returns true only when that generation
        /// is installed; a 2003ORBELOW file returns true with either generation. Example:
        /// "sheet.xlsx" with Excel found in folder "Office11" gives EXCEL2003ORBELOW, so the result
        /// is false.
        /// </summary>
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            bool isFileOfficeFile;
            bool WordVerBool;
            bool ExcelVerBool;
            bool PPTVerBool;
            OfficeComponent tempOfficeComp;
            MSOfficeFileDetails fileDetails;
            try
            {
                isFileOfficeFile = IsFileOfTypeMSOffice(p_filePath);
                if (isFileOfficeFile == true)
                {
                    WordVerBool = false;
                    ExcelVerBool = false;
                    PPTVerBool = false;
                    // The registry is read for all three applications on each call, whatever the
                    // file type, before the file's own entry is looked up.
                    OFFICEINSTALLED = new OfficeComponentVersion(GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW), GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW), GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));
                    fileDetails = GetMSOfficeFileVersionAndType(p_filePath);
                    if (fileDetails != null)
                    {
                        // Word, Excel and PowerPoint follow the same rule; only the Excel branch
                        // ends in an explicit false when the file's OfficeVersion matches neither
                        // generation.
                        if (fileDetails.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                tempOfficeComp = OFFICEINSTALLED.word;
                                if (tempOfficeComp == OfficeComponent.WORD2007ORABOVE)
                                {
                                    WordVerBool = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    if (WordVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    if (WordVerBool == false)
                                    {
                                        return true;
                                    }
                                    if (WordVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (fileDetails.FileType == MSOfficeFileType.Excel)
                        {
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                tempOfficeComp = OFFICEINSTALLED.excel;
                                if (tempOfficeComp == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    ExcelVerBool = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    if (ExcelVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    if (ExcelVerBool == false)
                                    {
                                        return true;
                                    }
                                    if (ExcelVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (fileDetails.FileType == MSOfficeFileType.Powerpoint)
                        {
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                tempOfficeComp = OFFICEINSTALLED.ppt;
                                if (tempOfficeComp == OfficeComponent.PPT2007ORABOVE)
                                {
                                    PPTVerBool = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    if (PPTVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    if (PPTVerBool == false)
                                    {
                                        return true;
                                    }
                                    if (PPTVerBool == true)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            finally
            {
            }
            // Reached after an exception has been logged, or when a Word or PowerPoint file's
            // OfficeVersion matches neither branch; both cases return true.
            return true;
        }




        #region Attachment details
        /// <summary>
        /// Empties the preview folder, validates and normalises the extension, then writes the
        /// bytes under a fresh name or keeps PDF bytes in memory. It returns false for a null
        /// attachment, an extension that cannot be found or is unsupported, an embedded attachment,
        /// or a failed write. It returns true in every other case, including after logged
        /// exceptions and when nothing was written.
        /// </summary>
        public bool WriteAttachmentArrayInFile(TORTEZA.SysMessagingItems.Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            string FileName = string.Empty;
            string p_strFileExtention = string.Empty;
            string f_strMovedFilePath = string.Empty;
            bool p_objIsEmbeded = false;
            p_attachmnetDetails = null;
            try
            {
                // Runs first so that files left from the previous preview are removed before the
                // fixed name "Attachment" is reused.
                DeletePreviewFiles();
                if (null != p_objAttachmentobj)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    p_strFileExtention = p_objAttachmentobj.Extension;
                    // If either the file name or the extension is missing, the extension is taken
                    // from Attachment_Path instead, but only when bytes are also present;
                    // otherwise the method stops with false.
                    if (string.IsNullOrEmpty(p_objAttachmentobj.FileName) || string.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {
                        if (p_objAttachmentobj.AsArray != null && !string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path))
                        {
                            p_strFileExtention = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }
                        else
                        {
                            return false;
                        }
                        if (string.IsNullOrEmpty(p_strFileExtention))
                        {
                            return false;
                        }
                    }
                    // The supported collection is filled on first use. The lookup uses the
                    // upper-cased extension with its dot, for example ".PDF", so an entry matches
                    // only in that form.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    
                    if (!MessageClass.m_objSupportedPrevieFileExtention.Contains(p_strFileExtention.ToUpper()))
                    {
                        return false;
                    }

                    //For Floating image file case
                    p_objIsEmbeded = p_objAttachmentobj.IsEmbeded;

                    // The renaming happens after the support check, so the original extension is
                    // the one validated; only the file name changes, not the bytes.
                    if (p_strFileExtention.ToLower().Equals(".bmp"))
                    {
                        p_strFileExtention = ".png";
                    }
                    if (p_strFileExtention.ToLower().Equals(".log"))
                    {
                        p_strFileExtention = ".txt";
                    }
                    // The base name is always "Attachment"; the attachment's own name is used only
                    // in the .eml branch further down.
                    FileName = "Attachment" + p_strFileExtention;


                    // The block is entered when bytes are present or the attachment is embedded.
                    // When it is skipped, the method still returns true, but the details carry no
                    // FilePath, FileExtension or IsOfficeFile.
                    if (!((p_objAttachmentobj.AsArray == null) && (p_strFileExtention.ToUpper() != ".eml") && !p_objIsEmbeded)) //for email complete view
                    {
                        string f_newFilePath = string.Empty;
                        try
                        {
                            if (!p_objIsEmbeded)
                            {
                                f_strMovedFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, FileName);

                                // A file of this name can remain when its deletion failed earlier,
                                // because DeleteFiles ignores per-file errors; a numbered free
                                // name is then chosen instead.
                                if (File.Exists(f_strMovedFilePath))
                                {
                                    try
                                    {
                                        // Splits "C:\prev\Attachment.txt" into "Attachment" and
                                        // "C:\prev\" with its trailing backslash, because the
                                        // helper joins folder, name and extension without adding
                                        // separators.
                                        string p_strCompleteFileName = FileName.Substring(0, FileName.LastIndexOf("."));
                                        string p_strNewOldFile = f_strMovedFilePath.Substring(0, f_strMovedFilePath.LastIndexOf("\\"));
                                        p_strNewOldFile += @"\";
                                        if (p_strFileExtention.ToLower().Equals(".eml"))
                                        {
                                            p_strFileExtention = ".mht";
                                        }
                                        // Example: with Attachment.txt and Attachment0.txt
                                        // present, f_newFilePath becomes the folder plus
                                        // "Attachment1.txt"; p_strFileExtention, including the
                                        // ".mht" set above, is left as passed.
                                        CalCulateFileNameAndExtention(ref p_strCompleteFileName, ref p_strFileExtention, p_strNewOldFile, ref f_newFilePath);
                                        if (p_strFileExtention.ToLower().Equals(".pdf"))
                                        {
                                            // PDF bytes go to the details object and no file is
                                            // written, yet FilePath below is still set to the
                                            // computed path.
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else if (!WriteFile(f_newFilePath, p_objAttachmentobj.AsArray))
                                        {
                                            return false;
                                        }
                                        f_strMovedFilePath = f_newFilePath;
                                    }
                                    catch (Exception ex)
                                    {
                                        // On failure the current f_newFilePath, which may still be
                                        // empty, is passed to m_FileCreated, the same member
                                        // WriteFile calls after a write. Execution then continues
                                        // to fill the details using the unnumbered path.
                                        m_FileCreated(f_newFilePath);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        if (p_strFileExtention.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            if (p_strFileExtention.ToLower().Equals(".eml"))
                                            {
                                                // For .eml, the attachment's own name is used with
                                                // ".mht", and an empty name gives just ".mht".
                                                // Unlike the collision branch, p_strFileExtention
                                                // stays ".eml" here, so FileExtension reports
                                                // ".eml".
                                                FileName = System.IO.Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                                FileName += ".mht";
                                                f_strMovedFilePath = MessageClass.str_AppFilePreviewPath + @"\" + FileName;
                                            }
                                            if (!WriteFile(f_strMovedFilePath, p_objAttachmentobj.AsArray))
                                            {
                                                return false;
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                            // The path's extension, not the bytes, decides IsOfficeFile; a .bmp
                            // saved as .png, for instance, is judged as .png.
                            p_attachmnetDetails.FilePath = f_strMovedFilePath;
                         
                            p_attachmnetDetails.FileExtension = p_strFileExtention;
                            p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(f_strMovedFilePath);
                        }
                        catch (Exception ex)
                        {
                            // Exceptions inside the write block are logged here, and the method
                            // still returns true with whatever details were set before the
                            // failure.
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);

                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
            }
            return true;
        }

        /// <summary>
        /// Writes the whole array, replacing any existing file, and then calls m_FileCreated with
        /// the path. A null array makes File.WriteAllBytes throw, so the result is false. Any
        /// exception, including one from m_FileCreated, is logged under the name "
        /// WriteAttachmentArrayInFile".
        /// </summary>
        public bool WriteFile(string f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                m_FileCreated(f_strMovedFilePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                // Clearing the parameters affects only this method's copies, not the caller's path
                // or array.
                f_strMovedFilePath = string.Empty;
                p_byteFileArray = null;
            }
            return true;
        }

        /// <summary>
        /// Same search as CalCulateFileNameAndExtention: it tries folder+name+extension, then
        /// name0, name1 and so on until no file exists, and writes the result to f_newFilePath. The
        /// name and extension are not modified. On an exception, f_newFilePath keeps the caller's
        /// value.
        /// </summary>
        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int count = 0;
            try
            {
                string tempCompleteFilePath = string.Empty;
                string tempfilename = p_strfilename;

                tempCompleteFilePath = f_strOldFilePath;
                tempCompleteFilePath += p_strfilename;
                tempCompleteFilePath += p_strFileExtention;
                while (true)
                {
                    if (File.Exists(tempCompleteFilePath))
                    {
                        tempfilename = p_strfilename;
                        tempfilename += count;
                        tempfilename += p_strFileExtention;
                        tempCompleteFilePath = f_strOldFilePath + tempfilename;
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }
                f_newFilePath = tempCompleteFilePath;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Joins f_strOldFilePath, which must end with a separator, the name and the extension;
        /// while that file exists it tries name plus 0, 1, 2 and so on. Example: "C:\prev\" +
        /// "Attachment" + ".txt" with Attachment.txt taken gives "C:\prev\Attachment0.txt". The
        /// loop has no upper limit and stops at the first free name.
        /// </summary>
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int count = 0;
            try
            {
                string tempCompleteFilePath = string.Empty;
                string tempfilename = p_strfilename;
                tempCompleteFilePath = f_strOldFilePath;
                tempCompleteFilePath += p_strfilename;
                tempCompleteFilePath += p_strFileExtention;
                while (true)
                {
                    if (File.Exists(tempCompleteFilePath))
                    {
                        tempfilename = p_strfilename;
                        tempfilename += count;
                        tempfilename += p_strFileExtention;
                        tempCompleteFilePath = f_strOldFilePath + tempfilename;
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }
                // Only f_newFilePath is assigned; the other ref parameters come back unchanged,
                // and after an exception f_newFilePath keeps whatever the caller passed.
                f_newFilePath = tempCompleteFilePath;
            }
            catch (Exception)
            {
                return;
            }
        }


        /// <summary>
        /// Deletes every file directly inside the preview folder. Directory.GetFiles is not
        /// recursive here, so subfolders and their contents remain. A missing folder means nothing
        /// is done.
        /// </summary>
        internal void DeletePreviewFiles()
        {
            try
            {
                if (Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    string[] p_dorFiles = Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(p_dorFiles);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", ex);
            }
        }

        /// <summary>
        /// Deletes one file if it exists; an error such as a locked file is logged, not thrown.
        /// </summary>
        internal void DeleteFile(string FilePath)
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFile", ex);
            }
        }

        /// <summary>
        /// Deletes each path independently, skipping null entries. A null or empty array does
        /// nothing.
        /// </summary>
        internal void DeleteFiles(string[] FilesPaths)
        {
            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {

                    for (int i = 0; i < FilesPaths.Length; i++)
                    {
                        try
                        {
                            if (FilesPaths[i] != null)
                            {
                                // A failure on one file is swallowed without logging so that the
                                // remaining files are still processed; File.Delete does not throw
                                // for a path that no longer exists.
                                File.Delete(FilesPaths[i]);
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFiles", ex);
            }
        }
        #endregion
    }
}
