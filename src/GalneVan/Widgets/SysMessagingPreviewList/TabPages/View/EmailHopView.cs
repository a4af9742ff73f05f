/*
 * Fills a six-column read-only grid with one row per hop record for a mail. LoadViewDetails builds
 * the mail's header text with MessageHeaderViewPresenter.GetHeaderText and passes it to
 * EmailHopViewPresenter.GetIP. GetIP yields an IP list and a destination domain name, and both go
 * to GetData, which gives the hop records. Each record becomes a row with fixed images around its
 * source IP, destination IP and time. The grid stays hidden until the rows are in, and
 * ResetControl hides and empties it again. Column captions come from ResourceFetcher and are set
 * again by OnLanguageChanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    /// <summary>
    /// Email hop tab: the relays a mail passed through, read from its Received headers, one row
    /// per hop in the order the mail travelled (from, to, time).
    /// </summary>
    internal class EmailHopView : ViewUserControl
    {
        /// <summary>
        /// The literal names the class in a log entry only if GetType fails; otherwise the
        /// constructor replaces it with the runtime type name, so a subclass logs under its own
        /// name.
        /// </summary>
        private string CLASS_NAME = "EmailHopView";
        private System.ComponentModel.IContainer components = null;
        private DataGridView m_gridHops;
        private DataGridViewImageColumn m_colHopImage;
        private DataGridViewTextBoxColumn m_colFrom;
        private DataGridViewImageColumn m_colArrow;
        private DataGridViewImageColumn m_colServer2;
        private DataGridViewTextBoxColumn m_colTo;
        private DataGridViewTextBoxColumn m_colTime;

        public EmailHopView()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                // OnLanguageChanged must follow InitializeComponent, because the column fields it
                // writes to are null until then.
                OnLanguageChanged();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// LoadViewDetails casts ObjViewPresenter to EmailHopViewPresenter, so the presenter made
        /// here must be of that type; any other type makes each load throw, log and return false.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new EmailHopViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// Fills the grid from the mail's headers; false, with the no-preview image left in
        /// place, when there is no mail or no hop in it.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool retVal = false;
            string destinationDomainName = null;
            ArrayList emailHopDetails = null;
            try
            {
                // The grid is hidden and emptied before anything is read, so an early return or an
                // exception never leaves the previous mail's hops on screen.
                SetNoPreviewImage();
                m_gridHops.Visible = false;
                m_gridHops.Rows.Clear();
                // The `as` cast turns a non-Mail into null, and GetHeaderText returns null both
                // for that and for a mail without headers, so either case returns false without
                // throwing.
                string headerText = MessageHeaderViewPresenter.GetHeaderText(p_viewDetails as Mail);
                if (null == headerText)
                {
                    return retVal;
                }
                EmailHopViewPresenter presenter = (EmailHopViewPresenter)ObjViewPresenter;
                // The domain name that GetIP puts out is the second input of GetData, so these two
                // calls must stay in this order.
                ArrayList ipList = presenter.GetIP(headerText, out destinationDomainName);
                presenter.GetData(ipList, destinationDomainName, out emailHopDetails);
                if (null == emailHopDetails || 0 == emailHopDetails.Count)
                {
                    return retVal;
                }
                // Each element is cast to EmailHopDetails. An element of another type throws,
                // which is logged and leaves the grid hidden with whatever rows were already
                // added.
                foreach (EmailHopViewPresenter.EmailHopDetails hop in emailHopDetails)
                {
                    // The six values follow the column order set in InitializeComponent: hop
                    // image, from, arrow, second server image, to, time. Reordering either one
                    // puts values under the wrong captions.
                    m_gridHops.Rows.Add(Properties.Resources.server1, hop.SourceIP, Properties.Resources.arrowEmailTracer, Properties.Resources.server3, hop.DestinationIP, hop.Time);
                }
                // The grid is shown only after every row is added, so a failure partway keeps it
                // hidden.
                m_gridHops.Visible = true;
                retVal = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return retVal;
        }

        internal override void OnLanguageChanged()
        {
            try
            {
                m_colHopImage.HeaderText = ResourceFetcher.EmailHopGridColDispNames.HOPIMAGE;
                m_colFrom.HeaderText = ResourceFetcher.EmailHopGridColDispNames.FROM;
                m_colArrow.HeaderText = ResourceFetcher.EmailHopGridColDispNames.IMAGEARROW;
                m_colServer2.HeaderText = ResourceFetcher.EmailHopGridColDispNames.SERVER2;
                m_colTo.HeaderText = ResourceFetcher.EmailHopGridColDispNames.TO;
                m_colTime.HeaderText = ResourceFetcher.EmailHopGridColDispNames.TIME;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
        }

        internal override void ResetControl()
        {
            try
            {
                // The grid is cleared here before the base reset runs, so a reset view shows no
                // stale rows.
                m_gridHops.Visible = false;
                m_gridHops.Rows.Clear();
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In Fill mode each column gets width in proportion to its FillWeight. The weights add up
        /// to 10+30+10+10+30+40 = 130, so the time column takes 40/130, about 31% of the width, and
        /// each image column takes about 8%.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gridHops = new System.Windows.Forms.DataGridView();
            this.m_colHopImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_colFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colArrow = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_colServer2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_colTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridHops)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gridHops
            // 
            this.m_gridHops.AllowUserToAddRows = false;
            this.m_gridHops.AllowUserToDeleteRows = false;
            this.m_gridHops.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_gridHops.BackgroundColor = System.Drawing.Color.White;
            this.m_gridHops.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colHopImage,
            this.m_colFrom,
            this.m_colArrow,
            this.m_colServer2,
            this.m_colTo,
            this.m_colTime});
            this.m_gridHops.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridHops.Margin = new System.Windows.Forms.Padding(0);
            this.m_gridHops.Name = "m_gridHops";
            this.m_gridHops.ReadOnly = true;
            this.m_gridHops.RowHeadersVisible = false;
            this.m_gridHops.RowTemplate.Height = 36;
            this.m_gridHops.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_gridHops.TabIndex = 0;
            this.m_gridHops.Visible = false;
            // 
            // columns
            // 
            this.m_colHopImage.FillWeight = 10F;
            this.m_colHopImage.Name = "m_colHopImage";
            this.m_colFrom.FillWeight = 30F;
            this.m_colFrom.Name = "m_colFrom";
            this.m_colArrow.FillWeight = 10F;
            this.m_colArrow.Name = "m_colArrow";
            this.m_colServer2.FillWeight = 10F;
            this.m_colServer2.Name = "m_colServer2";
            this.m_colTo.FillWeight = 30F;
            this.m_colTo.Name = "m_colTo";
            this.m_colTime.FillWeight = 40F;
            this.m_colTime.Name = "m_colTime";
            // 
            // EmailHopView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_gridHops);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EmailHopView";
            ((System.ComponentModel.ISupportInitialize)(this.m_gridHops)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
