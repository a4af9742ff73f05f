/*
 * Builds the attachment strip for a previewed message and routes double-clicks on it to a preview.
 * AddAttachments cleans each attachment's name and hands it to AddAttachment, which creates a
 * ToolStripLabel with a shell icon from GetIcon and keeps the attachment ID in the label's Tag. A
 * double-click creates a MailControl, points its static preview folder at a "temp" directory on
 * the assembly's drive root, and answers its data request through
 * mailControlObj_EventGetSelectedAttachmentData, which asks this class's own
 * EventGetSelectedAttachmentData subscriber for the bytes. The two static settings are shared by
 * every instance, and failures are logged through MainUserControl.LogError rather than thrown.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using TORTEZA.SysMessagingItems;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using CoreDataTree.UI.MailPreview;
using TORTEZA.Globals;


namespace GalneVan.Widgets.SysMessagingPreviewList
{
    internal class AttachmentPresenter
    {
        private string CLASS_NAME = "AttachmentPresenter";

        /// <summary>
        /// Receives the Tag stored on a label, which is an Attachment_ID, and returns that
        /// attachment's bytes.
        /// </summary>
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);
        public event GetAttachmentData EventGetSelectedAttachmentData;

        /// <summary>
        /// Static, so one setting covers all presenters; it is read only when a label is created,
        /// so changing it later does not touch labels already on a strip.
        /// </summary>
        public static MailControl.PreviewAttachment m_attachPreview = MailControl.PreviewAttachment.Enabled; 
        /// <summary>
        /// Only the Fixed value makes AddAttachment draw anything; with any other value no label is
        /// added.
        /// </summary>
        public static MailControl.AttachmentUITheme m_attachmentTheme = MailControl.AttachmentUITheme.Fixed;

        /// <summary>
        /// Adding attachment controls
        /// </summary>
        /// <param name="p_arrAttachmentObj"></param>
        internal void AddAttachments(ArrayList ArrAttachmentObj, ref ToolStrip AttachmentToolStrip)
        {
           
            Attachment l_objAttachment = null;
            try
            {
                // A null or empty list adds nothing.
                if (ArrAttachmentObj != null && ArrAttachmentObj.Count > 0)
                {
                    for (int index = 0; index < ArrAttachmentObj.Count; index++)
                    {
                        // Per-item try, so one bad entry, such as an object that is not an
                        // Attachment or has a null FileName, is logged and the loop moves on to
                        // the next.
                        try
                        {
                            if (ArrAttachmentObj[index] != null)
                            {
                                string attachFileName = null;
                                l_objAttachment = (Attachment)ArrAttachmentObj[index];
                                // Trailing NUL characters are removed and written back onto the
                                // caller's Attachment object, not just onto a local copy.
                                l_objAttachment.FileName = l_objAttachment.FileName.TrimEnd(new char[] {'\0'}) ;
                                if (l_objAttachment.IsEmbeded)
                                {
                                    string strFileName = l_objAttachment.FileName;
                                    strFileName = RemoveInvalidCharsFromFileName(strFileName);
                                    strFileName = l_objAttachment.FileName;
                                    strFileName = RemoveInvalidCharsFromFileName(strFileName);
                                    // Embedded items without an extension get ".eml", so "Re:
                                    // Budget" becomes "Re_ Budget.eml" after ':' is replaced.
                                    if (string.IsNullOrEmpty(l_objAttachment.Extension))
                                    {
                                        attachFileName = strFileName + ".eml";
                                    }
                                    else
                                    {
                                        attachFileName = strFileName;
                                    }
                                }
                                else
                                {
                                    attachFileName = l_objAttachment.FileName;
                                    attachFileName = RemoveInvalidCharsFromFileName(attachFileName);
                                }
                                // Highlight is off, so the label takes the strip's background; the
                                // Attachment_ID becomes the Tag that is later sent back to request
                                // the data.
                                AddAttachment(attachFileName, l_objAttachment.Attachment_ID, false,Color.Empty, ref AttachmentToolStrip);
                                l_objAttachment = null;
                            }
                        }
                        catch (Exception exConversationView)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments", exConversationView);
                        }
                    }
                }
            }
            catch (Exception exAddAttachments)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", exAddAttachments);
            }
            finally
            {
                ArrAttachmentObj = null;
            }
        }

        #region RemoveInvalidCharsFromFileName

        /// <summary>
        /// Replaces each character in Path.GetInvalidFileNameChars with '_' and then keeps at most
        /// the first 250 characters. The cut applies to the whole name, so a 300-character name
        /// loses its last 50 characters, extension included, which also changes the icon GetIcon
        /// finds.
        /// </summary>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            string returnvalue = filename;

            foreach (var c in Path.GetInvalidFileNameChars())
                returnvalue = returnvalue.Replace(c, '_');

            if (returnvalue.Length > 250)
                returnvalue = returnvalue.Substring(0, 250);

            return returnvalue;
        }

        #endregion


        /// <summary>
        /// Adding an attachment with the details of the file name and id
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Tag"></param>
        public void AddAttachment(string Value, object Tag, bool blHighlight,Color p_objColor, ref ToolStrip AttachmentToolStrip)
        {
            try
            {
                // Trimmed again because this public method can be called directly, not only from
                // AddAttachments.
                if (Value.EndsWith("\0"))
                    Value = Value.TrimEnd(new char[] { '\0' });
                if (m_attachmentTheme == MailControl.AttachmentUITheme.Fixed)
                {
                    ToolStripLabel attachment = new ToolStripLabel();
                    if (blHighlight == true)
                    {
                        attachment.BackColor = p_objColor;
                    }
                    else
                    {
                        attachment.BackColor = AttachmentToolStrip.BackColor;
                    }
                    attachment.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    // The trailing backslash is needed because GetIcon joins file names straight
                    // onto this path. If GetIcon returns null, ToBitmap throws, the error is
                    // logged, and the label is never added because Items.Add comes after.
                    using (Icon attachIcon = GetIcon(Value, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Icons\\"))
                    {
                        attachment.Image = attachIcon.ToBitmap();
                    }
                    attachment.TextImageRelation = TextImageRelation.ImageBeforeText;
                    attachment.Text = Value;
                    attachment.AutoSize = true;
                    attachment.Tag = Tag;
                    attachment.DoubleClickEnabled = true;
                    attachment.Dock = DockStyle.Fill;
                    AttachmentToolStrip.Items.Add(attachment);
                    if (m_attachPreview == MailControl.PreviewAttachment.Enabled)
                        attachment.DoubleClick += new EventHandler(Attachment_DoubleClick);
                    attachment = null;
                }
            }
            catch (Exception exAddAttachment)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachment", exAddAttachment);
            }
            finally
            {
                Tag = null;
            }
        }

        /// <summary>
        /// Attachment double click event, if attachment is of producer dlls then that application will be open
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Attachment_DoubleClick(object sender, EventArgs e)
        {
            string CLASS_METHOD = "Attachment_DoubleClick";
            MailControl mailControlObj = null;
            try
            {
                // Takes the drive root of the assembly's folder and appends "temp", so an assembly
                // under C:\Program Files\App gives "C:\temp". The static folder path is set before
                // the MailControl is constructed.
                string filePath = Path.GetPathRoot(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                filePath += "temp";
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                MailControl.m_strPreViewFolderPath = filePath;
                mailControlObj = new MailControl();
                // Removing before adding keeps a single subscription; on a freshly created object
                // the removal does nothing.
                mailControlObj.EventGetSelectedAttachmentData -= new MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);
                mailControlObj.EventGetSelectedAttachmentData += new MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);
                // The clicked label is passed through as sender, so its Tag carries the attachment
                // ID.
                mailControlObj.AttachmentPreview_Click(sender, e);
            }
            catch (Exception exAttachmentDoubleClick)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, exAttachmentDoubleClick);
            }
            finally
            {
                mailControlObj = null;
            }
        }

        /// <summary>
        /// Returns null when nothing subscribes or the subscriber throws. With several subscribers,
        /// only the last one's return value comes back.
        /// </summary>
        internal byte[] mailControlObj_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            string CLASS_METHOD = "mailControlObj_EventGetSelectedAttachmentData";
            byte[] blImageContent = null;
            try
            {
                if (EventGetSelectedAttachmentData != null)
                {
                    blImageContent = EventGetSelectedAttachmentData(SelectedAttachmentID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, ex);
            }
            return blImageContent;
        }

        /// <summary>
        /// Preview-Method-17-Rename the same file names with new file name
        /// </summary>
        /// <param name="f_oldFileName">Opening file name</param>
        /// <param name="f_strFileName">New file name</param>
        /// <param name="p_previewFolderPath">Preview folder path</param>
        /// <param name="f_fileExtention">Extention of opening file extention</param>
        private void RenameFileWithNewName(string f_oldFileName, ref string f_fileName, string p_previewFolderPath, string f_fileExtention)
        {
            // Appends 0, 1, 2… to the base name until no file with that name and extension exists
            // in the folder. For "report" and ".pdf", the checks are report0.pdf, then
            // report1.pdf, and so on. A number is always added, even when the bare name is free.
            // On error, f_fileName is left unchanged.
            int index = 0;
            string strNewFileName = string.Empty;
            try
            {
                while (true)
                {
                    strNewFileName = f_oldFileName;
                    strNewFileName = strNewFileName + index;
                    if (!File.Exists(p_previewFolderPath + "\\" + strNewFileName + f_fileExtention))
                        break;
                    index = index + 1;
                }
                f_fileName = strNewFileName;
            }
            catch (Exception exRenameSameFileName)
            {
                MainUserControl.LogError(CLASS_NAME, "RenameFileWithNewName", exRenameSameFileName);
            }
            finally
            {
                p_previewFolderPath = null;
                f_oldFileName = null;
                strNewFileName = null;
            }
        }


        /// <summary>
        /// Frees the icon handle that SHGetFileInfo allocates.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region GetIcon

        /// <summary>
        /// Getting icon depending on file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="PathToStoreIcons"></param>
        /// <returns></returns>
        private Icon GetIcon(string fileName, string PathToStoreIcons)
        {
            // The shell needs a real file to report an icon for an extension. So this keeps an
            // empty template "Archiving.C" in the icons folder, copies it once per extension to
            // "Archiving"+ext, and asks SHGetFileInfo for that file's small icon. The folder and
            // file setup sits outside any try, so errors there reach AddAttachment's catch.
            Icon ico;
            IntPtr hImgSmall;
            Helper.SHFILEINFO shinfo = new Helper.SHFILEINFO();
            string ext = null;
            SHGFI flags = SHGFI.Icon | SHGFI.SmallIcon;
            DirectoryInfo dirinfo = new DirectoryInfo(PathToStoreIcons);

            if (dirinfo.Exists == false) dirinfo.Create();
            FileInfo myFile = new FileInfo(PathToStoreIcons + @"Archiving.C");
            if (myFile.Exists == false)
            {
                FileStream fs = myFile.Create();
                fs.Close(); fs = null;
            }


            try
            {
                if (fileName.Contains("."))
                {
                    // Uses the text from the last dot, so "a.b.pdf" gives ".pdf"; a name with no
                    // dot maps to the file "Archiving.".
                    ext = fileName.Substring(fileName.LastIndexOf('.'));
                }
                else
                {
                    ext = ".";
                }

                // Copies only when missing, so one file per distinct extension builds up in the
                // folder.
                if (File.Exists(PathToStoreIcons + @"Archiving" + ext) == false) File.Copy(PathToStoreIcons + @"Archiving.C", PathToStoreIcons + @"Archiving" + ext);



                hImgSmall = Helper.SHGetFileInfo(PathToStoreIcons + @"Archiving" + ext, 0,
                out shinfo,
                (uint)Marshal.SizeOf(shinfo),
                flags);

            }
            catch (Exception)
            {


            }

            try
            {
                // Cloned so the returned Icon does not depend on the native handle, which the
                // finally destroys. If SHGetFileInfo failed and left hIcon at zero, FromHandle
                // throws and null is returned.
                ico = (Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
                return ico;
            }
            catch
            {
                ico = null;
                return null;
            }
            finally
            {
                if (shinfo.hIcon != IntPtr.Zero) DestroyIcon(shinfo.hIcon);
            }

        }
        #endregion
    }
}
