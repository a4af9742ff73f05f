using System;
namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    internal class PropertiesView : ViewUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;
        private string CLASS_NAME = "PropertiesView";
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

        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_propertyGrid.Margin = new System.Windows.Forms.Padding(0);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(150, 150);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // PropertiesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_propertyGrid);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertiesView";
            this.ResumeLayout(false);

        }

        #endregion

        public PropertiesView()
        {
            components = null;
            InitializeComponent();
        }

        protected override void createPresenter()
        {
            this.ObjViewPresenter = null;
        }

        /// <summary>
        /// To view properties of object used in Active X Module to display properties.
        /// </summary>
        /// <param name="p_viewDetails">View Details</param>
        /// <returns>true if loaded successfully, false otherwise.</returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool retval = false;
            try
            {
                SetNoPreviewImage();
                m_propertyGrid.Visible = false;
                if (null != p_viewDetails)
                {
                    m_propertyGrid.Visible = true;
                    m_propertyGrid.SelectedObject = p_viewDetails;
                    m_propertyGrid.CommandsVisibleIfAvailable = true;
                    m_propertyGrid.Refresh();
                    retval = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return retval;
        }


        /// <summary>
        /// Reset Control.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                m_propertyGrid.Visible =false;
                m_propertyGrid.SelectedObject = null;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }
    }
}
