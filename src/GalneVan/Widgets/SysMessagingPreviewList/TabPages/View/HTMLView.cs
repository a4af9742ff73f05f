using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    //Defines The Implementation Of HTML View  
    internal class HTMLView : ViewUserControl
    {
        private TextBox txtHTMLView;
        private System.ComponentModel.IContainer components;

        //Holds ClassName
        string CLASS_NAME = "HTMLView";

        #region Constructor
        /// <summary>
        /// Constructor Used To Create HTMLView Object.
        /// </summary>
        public HTMLView()

        {
            // The field is cleared before InitializeComponent, so Dispose only has a container to
            // release if one gets assigned later.
            components = null;

            // Any failure here is logged and swallowed, so the control can still be created,
            // though it may be only partly built.
            try
            {
                //Gets The ClassName In CLASS_NAME
                CLASS_NAME = this.GetType().Name;

                //Initialize The Component
                InitializeComponent();

                //Docking The HTMLView Control.
                this.Dock = DockStyle.Fill;


            }
            catch (Exception ex)
            {
                // CLASS_NAME keeps its literal value if the GetType lookup above is the step that
                // failed.
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Used To Dispose Component.
        /// </summary>
        /// <param name="disposing">To Check Controller Is Null Or Not.</param>
        protected override void Dispose(bool disposing)

        {
            // The container is released only on an explicit Dispose, not on finalization; the base
            // class always runs afterwards.
            if (disposing && (components != null))
            {
                //Releasing The Object
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        void InitializeComponent()

        {
            this.txtHTMLView = new System.Windows.Forms.TextBox();

            this.SuspendLayout();

            //Used To Initialize TextBox For HTMLView 
            #region Code For txtHTMLView
            // 
            // txtHTMLView
            // 
            this.txtHTMLView.BackColor = System.Drawing.Color.White;
            this.txtHTMLView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHTMLView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHTMLView.Location = new System.Drawing.Point(0, 0);
            this.txtHTMLView.Margin = new System.Windows.Forms.Padding(0);
            this.txtHTMLView.Name = "txtHTMLView";
            this.txtHTMLView.Multiline = true;
            this.txtHTMLView.ReadOnly = true;
            this.txtHTMLView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHTMLView.Size = new System.Drawing.Size(150, 150);
            this.txtHTMLView.TabIndex = 1;

            #endregion


            //Used To Initialize Color For HTMLView
            #region Code For HTMLView
            // 
            // HTMLView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.txtHTMLView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HTMLView";
            this.ResumeLayout(false);
            this.PerformLayout();
            #endregion
        }

        #endregion

        //Define Method To Create Presenter For HTMLView.
        protected override void createPresenter()

        {
            // A failure is logged, leaving ObjViewPresenter unset rather than letting the
            // exception escape.
            try
            {
                //Creating Presenter For HTMLView.
                ObjViewPresenter = new HTMLViewPresenter();

            }
            catch (Exception limEx)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "createPresenter", limEx);
            }
        }

        //To Provide View Details For HTMLView.
        internal override bool LoadViewDetails(Object p_viewDetails)

        {
            //Declare A Bool With False
            bool boolReturn = false;


            // The no-preview image is set and the text box hidden first, so a null argument or a
            // failure leaves only that image showing.
            try
            {
                //Calling To Set No PrviewImage For HTMLView
                SetNoPreviewImage();

                //Setting txtHTMLView.Visible False
                txtHTMLView.Visible = false;

                //Check p_viewDetails Is Not Null
                if (null != p_viewDetails)
                {
                    //Setting txtHTMLView Visible True
                    txtHTMLView.Visible = true;

                    //Setting ViewDetails With Text In txtHTMLView.
                    txtHTMLView.Text = Convert.ToString(p_viewDetails);

                    //Setting True
                    boolReturn = true;
                }

            }
            catch (Exception limEx)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", limEx);
            }
            finally
            {
                //Releasing The Object
                p_viewDetails = null;
            }

            // This is true only when non-null details were turned into text; null input or an
            // error gives false.
            return boolReturn;
        }


        //Defines Method For Resetting HTMLView Control.
        internal override void ResetControl()

        {
            // The text box is hidden and emptied before the base reset, so stale HTML never shows
            // again on reuse.
            try
            {
                //Setting txtHTMLView.Visible False
                txtHTMLView.Visible = false;

                //Setting String.Empty For txtHTMLView.
                txtHTMLView.Text = string.Empty;

                //Calling To Reset Control.
                base.ResetControl();

            }
            catch (Exception limEx)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "ResetControl", limEx);
            }


        }
    }
}
