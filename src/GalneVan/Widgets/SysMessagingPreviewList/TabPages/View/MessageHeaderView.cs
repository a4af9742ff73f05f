/*
 * Shows a message's header text in a read-only, borderless RichTextBox that fills the control.
 * createPresenter pairs the view with a MessageHeaderViewPresenter. LoadViewDetails takes whatever
 * object it is handed, converts it to text and shows it, or keeps the box hidden and reports false
 * when that object is null. ResetControl hides and empties the box before calling the base reset.
 * The constructor, createPresenter, LoadViewDetails and ResetControl log exceptions through
 * MainUserControl.LogError under the runtime class name instead of throwing.
 */
namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// MessageHeaderView
    /// </summary>
    internal class MessageHeaderView : ViewUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// txtMessageHeader
        /// </summary>
        private System.Windows.Forms.RichTextBox txtMessageHeader;

        /// <summary>
        /// CLASS_NAME
        /// </summary>
        private string CLASS_NAME = "MessageHeaderView";

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageHeaderView"/> class.
        /// </summary>
        public MessageHeaderView()
        {
            // components stays null because InitializeComponent creates no container, so Dispose
            // below skips disposing it.
            this.components = null;
            try
            {
                this.CLASS_NAME = this.GetType().Name;
                this.InitializeComponent();

                // Set after InitializeComponent so the whole view fills its parent container.
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// createPresenter
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                this.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.MessageHeaderViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// LoadViewDetails
        /// </summary>
        /// <param name="p_viewDetails">p_viewDetails</param>
        /// <returns>Boolean</returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool l_bRetValue = false;            
            string l_strMessage = string.Empty;

            try
            {
                // Every load starts by calling SetNoPreviewImage and hiding the text box, so a
                // null input leaves the text box hidden.
                this.SetNoPreviewImage();
                this.txtMessageHeader.Visible = false;
                if (null == p_viewDetails)
                {
                    // Returning inside the try still runs the finally block, and the result here
                    // is false.
                    return l_bRetValue;
                }
                else
                {
                    this.txtMessageHeader.Visible = true;
                    // Any object is accepted and turned into text with Convert.ToString; a string
                    // passes through unchanged.
                    l_strMessage = Convert.ToString(p_viewDetails);
                    this.txtMessageHeader.Text = l_strMessage;
                    // The result becomes true only after the text is set, so an exception from any
                    // earlier step is logged and false is returned.
                    l_bRetValue = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
                l_strMessage = null;
            }

            return l_bRetValue;
        }

        /// <summary>
        /// ResetControl
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Hiding and clearing happen before the base reset, so the text box is already
                // empty even if base.ResetControl throws into the catch.
                this.txtMessageHeader.Visible = false;
                this.txtMessageHeader.Text = string.Empty;

                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when a container exists;
            // the constructor leaves it null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessageHeader = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            //
            // txtMessageHeader
            //
            this.txtMessageHeader.BackColor = System.Drawing.Color.White;
            this.txtMessageHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessageHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessageHeader.Location = new System.Drawing.Point(0, 0);
            this.txtMessageHeader.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessageHeader.Name = "txtMessageHeader";
            this.txtMessageHeader.ReadOnly = true;
            this.txtMessageHeader.Size = new System.Drawing.Size(150, 150);
            this.txtMessageHeader.TabIndex = 0;
            this.txtMessageHeader.Text = "";
            //
            // MessageHeaderView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.txtMessageHeader);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MessageHeaderView";
            this.ResumeLayout(false);
        }
    }
}
