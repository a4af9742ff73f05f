/*
 * Shows one attachment in one of three hosts. Office documents open in a DSOFramer ActiveX
 * control, PDFs in SysPDFPreview, and any other file in a WebBrowser. LoadViewDetails receives a
 * PreviewAttachmentsDetails and tests, in order, an empty FilePath, IsOfficeFile and IsPDFFile to
 * choose the host, hiding the others. The Office control is created anew for each Office file, and
 * the browser for each other file, after the previous instance is removed and disposed. The PDF
 * control is created by the designer and reused. Before opening an Office file, workbooks from the
 * preview folder are closed in any running Excel. If that fails, Excel processes that have no
 * window are ended. The constructor registers the DSOFramer OCX through regsvr32 when a path is
 * configured.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using TORTEZA.SysMessagingItems;
using System.IO;
using static GalneVan.Widgets.SysMessagingPreviewList.MessageClass;
using MailExaminer.UserControls;
using DSOFramer;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    public class NormalAttachmentView : ViewUserControl
    {
        #region Field declaration block

        private GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.NormalAttachmentViewPresenter m_objPresenter;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Replaced in the other-files branch of LoadViewDetails by disposing the old instance and
        /// creating a new one, which is why every use checks for null first.
        /// </summary>
        private System.Windows.Forms.WebBrowser m_webBrowserControl = null;
        /// <summary>
        /// Created once by the designer. LoadViewDetails only changes its inputs and visibility.
        /// </summary>
        private SysPDFPreview m_sysPDFPreview = null;
        private string CLASS_NAME = "NormalAttachmentView";

        #region Getter Setter Field Declaration

        #endregion

        /// <summary>
        /// Non-null only after an Office file has been loaded. Remove_axFramerOfficePreview
        /// disposes it and sets it back to null before each new load.
        /// </summary>
        private AxDSOFramer.AxFramerControl m_axFramerOfficePreview = null;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalAttachmentView));
            this.m_sysPDFPreview = new MailExaminer.UserControls.SysPDFPreview();
            this.m_webBrowserControl = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // m_sysPDFPreview
            // 
            this.m_sysPDFPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_sysPDFPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sysPDFPreview.BackgroundImage")));
            this.m_sysPDFPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_sysPDFPreview.CurrentViewedPage = 1;
            this.m_sysPDFPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysPDFPreview.FileByteArray = null;
            this.m_sysPDFPreview.FullPath = "";
            this.m_sysPDFPreview.Location = new System.Drawing.Point(0, 0);
            this.m_sysPDFPreview.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysPDFPreview.Name = "m_sysPDFPreview";
            this.m_sysPDFPreview.NumberOfPages = 0;
            this.m_sysPDFPreview.PreviewFilePath = "";
            this.m_sysPDFPreview.PreviewFolderPath = null;
            this.m_sysPDFPreview.Size = new System.Drawing.Size(674, 480);
            this.m_sysPDFPreview.TabIndex = 3;
            this.m_sysPDFPreview.Visible = false;
            // 
            // m_webBrowserControl
            // 
            this.m_webBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_webBrowserControl.Location = new System.Drawing.Point(0, 0);
            this.m_webBrowserControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_webBrowserControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_webBrowserControl.Name = "m_webBrowserControl";
            this.m_webBrowserControl.ScriptErrorsSuppressed = true;
            this.m_webBrowserControl.Size = new System.Drawing.Size(674, 480);
            this.m_webBrowserControl.TabIndex = 2;
            this.m_webBrowserControl.Visible = false;
            this.m_webBrowserControl.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.m_webBrowserControl_Navigated);
            // 
            // NormalAttachmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_webBrowserControl);
            this.Controls.Add(this.m_sysPDFPreview);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NormalAttachmentView";
            this.Size = new System.Drawing.Size(674, 480);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalAttachmentView()
        {
            components = null;
            CLASS_NAME = "NormalAttachmentView";
            m_axFramerOfficePreview = null;
            try
            {
                CLASS_NAME = GetType().Name;
                // Registration runs only when a DSOFramer path is configured, and it runs before
                // any AxFramerControl is created by LoadViewDetails.
                if (!string.IsNullOrEmpty(MessageClass.str_DSOFramerDllPath))
                {
                    // Registar_Dll waits for regsvr32 to exit, so building this control blocks
                    // until registration finishes.
                    Registar_Dll(MessageClass.str_DSOFramerDllPath);
                }
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exe);
            }
        }

        /// <summary>
        /// To create the Presenter for the current View
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // The presenter type chosen here becomes the base class's ObjViewPresenter for
                // this view.
                ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.NormalAttachmentViewPresenter();
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exe);
            }
        }




        /// <summary>
        /// Abstract function to set the view's content from the instance passed. if is called from the navigator 
        /// or from the folder tree
        /// </summary>
        /// <param name="p_viewDetails">The content which contain's the View's content</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool booLoadView = false;
            PreviewAttachmentsDetails objPrevAttachmentsDetails = null;
            try
            {
                // The no-preview image is set first, so it shows behind whichever host is made
                // visible, or alone when none is.
                SetNoPreviewImage();
                // A null argument survives the cast and is handled by the final else branch. Any
                // other type throws here and is logged.
                objPrevAttachmentsDetails = ((PreviewAttachmentsDetails)(p_viewDetails));
                if ((objPrevAttachmentsDetails != null))
                {
                    // An empty or null FilePath means there is nothing to show. The Office control
                    // is removed and the other two hosts are hidden.
                    if ((string.IsNullOrEmpty(objPrevAttachmentsDetails.FilePath)))
                    {
                        Remove_axFramerOfficePreview();
                        m_sysPDFPreview.Visible = false;
                        if ((null != m_webBrowserControl))
                        {
                            m_webBrowserControl.Visible = false;
                        }
                    }
                    else if ((objPrevAttachmentsDetails.IsOfficeFile))
                    {
                        #region Office File
                        // The previous Office control is disposed and a fresh one is added each
                        // time, so no document state carries over from the last file.
                        Remove_axFramerOfficePreview();
                        m_axFramerOfficePreview = new AxDSOFramer.AxFramerControl();
                        this.Controls.Add(this.m_axFramerOfficePreview);
                        this.m_axFramerOfficePreview.Dock = System.Windows.Forms.DockStyle.Fill;

                        // Closes workbooks from the preview folder that Excel still holds, so the
                        // file about to open is not left attached to an earlier Excel session.
                        KillExcelOpenedWorkBook();

                        // The extension is lower-cased before comparing. For example, "Deck.PPTX"
                        // yields ".pptx" and takes this branch, which keeps toolbars visible for
                        // slide files.
                        if (System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".ppt") || System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".pptx"))
                        {
                            // Failures while setting the framer properties are swallowed, so the
                            // document is still opened with whatever settings took effect.
                            try
                            {
                                m_axFramerOfficePreview.Menubar = false;
                                m_axFramerOfficePreview.MenuAccelerators = false;
                                m_axFramerOfficePreview.Toolbars = true;
                                m_axFramerOfficePreview.Titlebar = false;
                                m_axFramerOfficePreview.ActivationPolicy = dsoActivationPolicy.dsoKeepUIActiveOnAppDeactive;
                            }
                            catch (Exception exe)
                            {
                            }
                        }
                        else if (System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".doc") || (System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".docx") || (System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".xls") || System.IO.Path.GetExtension(objPrevAttachmentsDetails.FilePath).ToLower().Equals(".xlsx"))))
                        {
                            // Word and Excel files get every menu, toolbar and title bar hidden.
                            // An Office file with another extension skips both branches and keeps
                            // the control's defaults.
                            try
                            {
                                m_axFramerOfficePreview.Menubar = false;
                                m_axFramerOfficePreview.MenuAccelerators = false;
                                m_axFramerOfficePreview.Toolbars = false;
                                m_axFramerOfficePreview.Titlebar = false;
                                m_axFramerOfficePreview.ActivationPolicy = dsoActivationPolicy.dsoKeepUIActiveOnAppDeactive;
                            }
                            catch (Exception exe)
                            {
                            }
                        }

                        m_sysPDFPreview.Visible = false;
                        if ((null != m_webBrowserControl))
                        {
                            m_webBrowserControl.Visible = false;
                        }

                        m_axFramerOfficePreview.Visible = true;
                        m_axFramerOfficePreview.Dock = DockStyle.Fill;
                        // Opening happens last, after the other hosts are hidden and the framer is
                        // visible and docked.
                        m_axFramerOfficePreview.Open(objPrevAttachmentsDetails.FilePath);
                        #endregion
                    }
                    else if (objPrevAttachmentsDetails.IsPDFFile)
                    {
                        Remove_axFramerOfficePreview();
                        // The PDF control gets the path, the preview folder and the file bytes,
                        // and is then made visible.
                        m_sysPDFPreview.FullPath = objPrevAttachmentsDetails.FilePath;
                        m_sysPDFPreview.PreviewFolderPath = MessageClass.str_AppFilePreviewPath;
                        m_sysPDFPreview.FileByteArray = objPrevAttachmentsDetails.AttachmentFileByteArray;
                        m_sysPDFPreview.Visible = true;
                        if ((null != m_webBrowserControl))
                        {
                            m_webBrowserControl.Visible = false;
                        }
                    }
                    else
                    {
                        #region Other Files
                        // Any file that is neither Office nor PDF, such as images, text or HTML,
                        // is shown by navigating a new WebBrowser to its path.
                        Remove_axFramerOfficePreview();
                        m_sysPDFPreview.Visible = false;
                        if ((null != m_webBrowserControl))
                        {
                            if (this.Controls.Contains(m_webBrowserControl))
                            {
                                this.Controls.Remove(m_webBrowserControl);
                            }
                            m_webBrowserControl.Dispose();
                            m_webBrowserControl = null;
                        }
                        // The replacement browser uses webBrowser_Navigated rather than the
                        // designer's handler, and that handler detaches itself after the first
                        // navigation.
                        m_webBrowserControl = new System.Windows.Forms.WebBrowser();
                        m_webBrowserControl.Dock = DockStyle.Fill;
                        this.m_webBrowserControl.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
                        this.m_webBrowserControl.ScriptErrorsSuppressed = true;
                        m_webBrowserControl.Visible = true;
                        this.Controls.Add(m_webBrowserControl);
                        m_webBrowserControl.Navigate(objPrevAttachmentsDetails.FilePath);
                        #endregion
                    }
                }
                else
                {
                    // With no details at all, the hosts are only hidden. The Office control stays
                    // alive until the next load or reset.
                    if (null != (object)m_axFramerOfficePreview)
                    {
                        m_axFramerOfficePreview.Visible = false;
                    }
                    m_sysPDFPreview.Visible = false;
                    if ((null != m_webBrowserControl))
                    {
                        m_webBrowserControl.Visible = false;
                        m_webBrowserControl.ScriptErrorsSuppressed = true;
                    }
                }
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exe);
            }
            finally
            {
                objPrevAttachmentsDetails = null;
            }
            return booLoadView;
        }

        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            string strMethodName = "webBrowser_Body_Navigated";
            try
            {
                // One refresh after the first navigation. The handler then unsubscribes, so later
                // navigations inside the page do not refresh again.
                m_webBrowserControl.Refresh();
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                this.m_webBrowserControl.Navigated -= new WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }

        
        /// <summary>
        /// Remove the office preview control from the View container
        /// </summary>
        private void Remove_axFramerOfficePreview()
        {
            try
            {
                // The frame is disposed once it is out of Controls, and only then is the
                // reference dropped.
                if (null != (object)m_axFramerOfficePreview)
                {
                    if (this.Controls.Contains(m_axFramerOfficePreview))
                    {
                        this.Controls.Remove(m_axFramerOfficePreview);
                    }
                    m_axFramerOfficePreview.Dispose();
                    m_axFramerOfficePreview = null;
                }
            }
            catch (System.Runtime.InteropServices.COMException exe)
            {
                MainUserControl.LogError(CLASS_NAME, "Remove_axFramerOfficePreview", exe);
            }
        }

        public Microsoft.Office.Interop.Excel.Application TryGetExistingExcelApplication()
        {
            try
            {
                // Looks up a running Excel in the running object table. If none is registered, a
                // COMException is thrown and the method returns null, so Excel is never started
                // here.
                object instance = Marshal.GetActiveObject("Excel.Application");
                return (Microsoft.Office.Interop.Excel.Application)instance;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                return null;
            }
        }

        /// <summary>
        /// -->Kills Already Opened WorkBok for Excel Iterop Dll 2007
        /// </summary>
        public void KillExcelOpenedWorkBook()
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application oXL = TryGetExistingExcelApplication();
                if (oXL != null)
                {
                    object misValue = System.Reflection.Missing.Value;
                    Microsoft.Office.Interop.Excel.Workbooks oWBs = oXL.Workbooks;
                    // Forces a garbage collection before the workbooks are enumerated.
                    GC.Collect();
                    foreach (Microsoft.Office.Interop.Excel.Workbook oWB in oWBs)
                    {
                        string fname = oWB.FullName;
                        // The folder part of FullName is everything before the last backslash. For
                        // example, "C:\Preview\a.xlsx" gives "C:\Preview".
                        int intSlashIndex = fname.LastIndexOf("\\");
                        // A workbook whose FullName has no backslash, such as a new unsaved book,
                        // has no folder and is skipped.
                        if (intSlashIndex < 0)
                        {
                            continue;
                        }
                        string drname = fname.Substring(0, intSlashIndex);
                        // An exact, case-sensitive comparison with the preview folder, so only
                        // workbooks opened from that folder are closed.
                        if ((drname.Equals(MessageClass.str_AppFilePreviewPath)))
                        {
                            // Passes true for SaveChanges, with the file name and routing
                            // arguments left as Missing.
                            oWB.Close(true, misValue, misValue);
                        }
                    }
                }
            }
            catch (System.Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "KillExcelOpenedWorkBook", exe);
                // Any failure while walking or closing the workbooks falls back to ending
                // windowless Excel processes.
                KillExcelInstanceIfWorkBookZFailure();
            }
        }

        /// <summary>
        /// For Killing Excel Process 
        /// </summary>
        public void KillExcelInstanceIfWorkBookZFailure()
        {
            try
            {
                // Every process named exactly "EXCEL" that has no main window is ended, so Excel
                // windows the user opened stay. Any exception stops the loop and is logged.
                Process[] myproc = Process.GetProcesses();
                foreach (Process p in myproc)
                {
                    if (p.ProcessName.Equals("EXCEL") && p.MainWindowHandle == IntPtr.Zero)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowAttachmentPreview", exe);
            }
        }

        /// <summary>
        /// Resets all the Controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The object casts turn these into plain reference checks against null, whatever
                // equality operators the control types define.
                if (null != (object)m_axFramerOfficePreview)
                {
                    m_axFramerOfficePreview.Visible = false;
                }
                if (null != (object)m_sysPDFPreview)
                {
                    m_sysPDFPreview.Visible = false;
                }
                if ((null != m_webBrowserControl))
                {
                    m_webBrowserControl.Visible = false;
                }
                // The base reset runs after all three hosts are hidden.
                base.ResetControl();
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exe);
            }
        }

        /// <summary>
        /// Registers DLL - coz: DSOFramer.ocx ActiveX Control was not 
        /// controlled by any dll files. So need to be manullay register the ocx file in system
        /// </summary>
        /// <param name="filePath">the dll file path</param>
        internal void Registar_Dll(string filePath)
        {
            try
            {
                // For example, the path C:\Tools\dsoframer.ocx becomes the argument /s
                // "C:\Tools\dsoframer.ocx". The quotes keep paths with spaces intact, and /s
                // suppresses regsvr32's message boxes.
                string strArguments = "/s \"" + filePath + "\"";
                Process p = new Process();
                p.StartInfo.FileName = "regsvr32.exe";
                p.StartInfo.Arguments = strArguments;
                // UseShellExecute must be false for standard output to be redirected.
                // CreateNoWindow keeps a console window from appearing.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // Waits for regsvr32 to finish, so the caller, here the constructor, waits with
                // it.
                p.WaitForExit();
                p.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Hooked by the designer to the first browser instance. The browsers created later in
        /// LoadViewDetails use webBrowser_Navigated instead.
        /// </summary>
        private void m_webBrowserControl_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            m_webBrowserControl.Refresh();
            m_webBrowserControl.ScriptErrorsSuppressed = true;
            // Detaches after the first navigation, so the refresh happens only once for that
            // browser.
            this.m_webBrowserControl.Navigated -= new WebBrowserNavigatedEventHandler(this.m_webBrowserControl_Navigated);
        }
    }
}
