/*
 * Builds a control whose only child is a horizontally split panel filling its whole area, and
 * supplies static error and info logging helpers that write through the log4net logger stored in
 * the static MessageClass.m_objLogFile. AppLogObject reads and writes that same static field, so
 * assigning it on any instance changes the logger used by every helper call. Until a logger is
 * assigned, the helpers write nothing. The constructor builds the layout and sends any exception
 * it raises to LogError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using log4net;

using TORTEZA;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    public class MainUserControl : UserControl
    {
        #region :: PRIVATE MEMBERS ::
        private IContainer components;
        private NonFlickerSplitContainer splitContainerPreview;
        /// <summary>
        /// Static, so every instance shares it; it becomes the header text that LogError and
        /// LogInfo print, whatever class name the caller passes.
        /// </summary>
        private static string CLASS_NAME = "MainUserControl";
        #endregion //PRIVATE MEMBERS

        #region :: PUBLIC MEMBERS ::
        /// <summary>
        /// Keeps no instance state: getting or setting goes straight to the shared static logger
        /// field.
        /// </summary>
        public log4net.ILog AppLogObject
        {
            get
            {
                return MessageClass.m_objLogFile;
            }
            set
            {
                MessageClass.m_objLogFile = value;
            }
        }
        #endregion //PUBLIC MEMBERS

        /// <summary>
        /// Constructor
        /// </summary>
        public MainUserControl()
        {
            this.components = null;
            try
            {
                // Runs before layout is built, so a failure inside InitializeComponent is already
                // logged under the runtime type name, which a derived control would replace for
                // all later log lines.
                MainUserControl.CLASS_NAME = this.GetType().Name;
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                // When no logger has been assigned yet, the exception is dropped and the control
                // is left with whatever layout was built before the failure.
                MainUserControl.LogError(MainUserControl.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because the constructor sets components to null and
            // InitializeComponent never creates it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerPreview = new NonFlickerSplitContainer();
            this.splitContainerPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerPreview
            // 
            this.splitContainerPreview.Dock = DockStyle.Fill;
            this.splitContainerPreview.Location = new Point(0, 0);
            this.splitContainerPreview.Margin = new Padding(0);
            this.splitContainerPreview.Name = "splitContainerPreview";
            this.splitContainerPreview.Orientation = Orientation.Horizontal;
            this.splitContainerPreview.Size = new Size(689, 562);
            this.splitContainerPreview.SplitterDistance = 228;
            this.splitContainerPreview.TabIndex = 0;
            // 
            // MainUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerPreview);
            this.Name = "MainUserControl";
            this.Size = new Size(689, 562);
            this.splitContainerPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region :: PUBLIC FUNCTIONS ::
        /// <summary>
        /// Writes five Error entries: a header holding the shared CLASS_NAME, then the caller's
        /// names, for example "Function:: HexViewPresenter -&gt; InitViewDetails()", then the
        /// message and stack trace. ex must not be null once a logger is set, because its Message
        /// is read.
        /// </summary>
        public static void LogError(string className, string functionName, Exception ex)
        {
            if (null != MessageClass.m_objLogFile)
            {
                MessageClass.m_objLogFile.Error("---------- " + MainUserControl.CLASS_NAME + " ------------" + Environment.NewLine);
                MessageClass.m_objLogFile.Error("Function:: " + className + " -> " + functionName + "()");
                MessageClass.m_objLogFile.Error("Message: " + ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                MessageClass.m_objLogFile.Error("-------------------------------" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes three Info entries: the shared CLASS_NAME header, "className-&gt;functionName()",
        /// then msg followed by a newline.
        /// </summary>
        public static void LogInfo(string className, string functionName, string msg)
        {
            if (null != MessageClass.m_objLogFile)
            {
                MessageClass.m_objLogFile.Info(CLASS_NAME + "  --------Info---------" + Environment.NewLine);
                MessageClass.m_objLogFile.Info(className + "->" + functionName + "()");
                MessageClass.m_objLogFile.Info(msg + Environment.NewLine);
            }
        }
        #endregion
    }
}
