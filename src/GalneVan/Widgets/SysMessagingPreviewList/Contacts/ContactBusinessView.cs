/*
 * Shows the contacts of one folder as business cards in a flow panel, a fixed-size window of rows
 * at a time. SetContactOfSelectedFolder filters the full contact table into SelectedContactDT and
 * resets the window to its first rows. Mouse wheel and vertical scroll events move StartPoint and
 * EndPoint by PageSize and redraw through AddORInitControls. AddORInitControls reuses existing
 * cards by position, adds missing ones and removes surplus ones. Each card's fetch request is
 * relayed to the subscribers of OnFetchingContact, and IsCntrlCountIncrease blocks downward paging
 * once a window has run past the last row.
 */
using System;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using CoreDataTree.UI.MailPreview;

    /// <summary>
    /// UI for Contact view
    /// </summary>
    class ContactBusinessView : UserControl
    {
        #region Variables & Constructor

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// TableLayoutPanel for Contactbase
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblContactBase;

        /// <summary>
        /// FlowLayoutPanel for ContactBase
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutContactBase;

        /// <summary>
        /// To hold All contacts
        /// </summary>
        DataTable AllContactDT;

        /// <summary>
        /// Setting null stores an empty table with the contact columns instead, so a value set
        /// through this property is never null.
        /// </summary>
        internal DataTable ContactDataTable
        {
            get
            {
                return this.AllContactDT;
            }

            set
            {
                if (null != value)
                {
                    this.AllContactDT = value;
                }
                else
                {
                    this.AllContactDT = DataStore.GetEmptyContactsFieldsDT();
                }
            }
        }

        /// <summary>
        /// To hold the Contacts of Selected Folder
        /// </summary>
        DataTable SelectedContactDT;
        /// <summary>
        /// Cleared by AddORInitControls when the window runs past the last row; while false,
        /// ScrollDown does nothing. ScrollUP and SetContactOfSelectedFolder set it back to true.
        /// </summary>
        bool IsCntrlCountIncrease;
        /// <summary>
        /// StartPoint and EndPoint are inclusive row indexes into SelectedContactDT. The window
        /// starts DefaultContactCount rows wide and both ends move by PageSize, so StartPoint stays
        /// a multiple of PageSize.
        /// </summary>
        int StartPoint;
        int EndPoint;
        /// <summary>
        /// Signature shared by the OnFetchingContact event and the relay method that each card's
        /// own fetch event is wired to.
        /// </summary>
        internal delegate object FetchContactObject(object p_obj);

        /// <summary>
        /// Matches ShowContactDetail so that method can re-invoke itself on the UI thread.
        /// </summary>
        internal delegate void UpdateContactUI(
            object p_obj,
            Dictionary<string, HighlightTokens[]> HighLightTokens);

        /// <summary>
        /// Backing delegate for OnFetchingContact; it stays null while nothing is subscribed, which
        /// the relay method checks.
        /// </summary>
        private FetchContactObject m_fetchingContact;
        internal event FetchContactObject OnFetchingContact
        {
            add
            {
                this.m_fetchingContact += value;
            }

            remove
            {
                this.m_fetchingContact -= value;
            }
        }

        /// <summary>
        /// Matches AddBusinessCardCntrl so that method can re-invoke itself on the UI thread.
        /// </summary>
        internal delegate void UpdateUI(object p_obj);
        /// <summary>
        /// Constructor
        /// </summary>
        public ContactBusinessView(DataTable p_objContactDT)
        {
            this.components = null;
           this.AllContactDT = null;
            this.SelectedContactDT = null;

            // Start at the first window: rows 0 through DefaultContactCount - 1, with downward
            // paging allowed.
            IsCntrlCountIncrease = true;
            StartPoint = 0;
            EndPoint = MessageClass.DefaultContactCount - 1;

            // Must run before the MouseWheel wiring below, because it creates
            // flowLayoutContactBase.
            this.InitializeComponent();
            // Assigns the field directly, so the null-to-empty-table substitution in
            // ContactDataTable does not apply here.
            AllContactDT = p_objContactDT;

            // The wheel handler is wired here rather than in InitializeComponent.
            flowLayoutContactBase.MouseWheel += new MouseEventHandler(flowLayoutContactBase_MouseWheel);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Event Handler for Scroll up and Down for mouse
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void flowLayoutContactBase_MouseWheel(object sender, MouseEventArgs e)
        {
            string v_strMethodName = "flowLayoutContactBase_MouseWheel";
            try
            {
                // A negative Delta means the wheel turned toward the user. Each wheel event moves
                // exactly one page, whatever the size of Delta.
                if (e.Delta < 0)
                {
                    //Scroll to Down
                    ScrollDown();
                }
                else
                {
                    //Scroll to UP
                    ScrollUP();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// Event Handler for Scroll for Keyboard
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ScrollEventArgs</param>
        private void flowLayoutContactBase_Scroll(object sender, ScrollEventArgs e)
        {
            string v_strMethodName = "flowLayoutContactBase_Scroll";
            try
            {
                // This handler is attached to both the table and the flow panel. It reacts only to
                // vertical small steps (arrow buttons or keys); large steps and thumb drags do not
                // page.
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    if (e.Type == ScrollEventType.SmallIncrement)
                    {
                        //Scroll to Down
                        ScrollDown();
                    }
                    else if (e.Type == ScrollEventType.SmallDecrement)
                    {
                        //Scroll to UP
                        ScrollUP();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        void flowLayoutContactBase_MouseEnter(object sender, EventArgs e)
        {
            string v_strMethodName = "flowLayoutContactBase_MouseEnter";
            try
            {
                // Gives the panel focus on hover so that wheel messages, which WinForms sends to
                // the focused control, reach the MouseWheel handler.
                flowLayoutContactBase.Focus();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// Passes a card's fetch request on to this control's subscribers. It returns null when no
        /// one is subscribed or when a subscriber throws, and in that case the error is logged.
        /// </summary>
        private object f_objEmptyContact_OnFetchingContact(object p_obj)
        {
            string v_strMethodName = "f_objEmptyContact_OnFetchingContact";
            object retVal = null;
            try
            {
                if (this.m_fetchingContact != null)
                {
                    retVal = this.m_fetchingContact(p_obj);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }

            return retVal;
        }

        /// <summary>
        /// Show Detail Contact form on the double click on the BusinessCardControl
        /// </summary>
        /// <param name="p_objContact">object selected contact, for which details to show</param>
        internal void ShowContactDetail(
            object p_objContact,
            Dictionary<string, HighlightTokens[]> HighLightTokens)
        {
            string v_strMethodName = "ShowContactDetail";
            DetailContactControl detailContactControl = null;
            try
            {
                // Called off the UI thread, Invoke blocks the caller until the modal dialog below
                // is closed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateContactUI(ShowContactDetail), new object[] { p_objContact, HighLightTokens });
                }
                else
                {
                    detailContactControl = new DetailContactControl();
                    detailContactControl.AssignValues(p_objContact,HighLightTokens);
                    detailContactControl.ChangeLanguage(ResourceMapper.SelectedLanguage);
                    detailContactControl.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// Showing next defaultSize contact on Scroll Down
        /// </summary>
        internal void ScrollDown()
        {
            string v_strMethodName = "ScrollDown";
            try
            {
                if (SelectedContactDT == null) return;
                // Pages down only when the next window would start on an existing row. Example:
                // with 25 rows and a PageSize of 10, StartPoint 10 moves to 20 (20 < 25), but from
                // 20 the next start, 30, is out of range, so the view stays.
                if (IsCntrlCountIncrease && StartPoint + MessageClass.PageSize < SelectedContactDT.Rows.Count)
                {
                    StartPoint += MessageClass.PageSize;
                    EndPoint += MessageClass.PageSize;
                    AddORInitControls(this.SelectedContactDT);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// Showing Previous defaultSize contact on Scroll Up
        /// </summary>
        internal void ScrollUP()
        {
            string v_strMethodName = "ScrollUP";

            try
            {
                if (SelectedContactDT == null) return;
                // StartPoint is a multiple of PageSize, so it only goes negative when it was
                // already 0. In that case the window is restored and nothing is redrawn, because
                // the top page is already shown.
                StartPoint -= MessageClass.PageSize;
                EndPoint -= MessageClass.PageSize;

                if (StartPoint < 0)
                {
                    StartPoint = 0;
                    EndPoint = MessageClass.DefaultContactCount - 1;
                    return;
                }
                // Moving up means rows exist below, so downward paging is allowed again.
                IsCntrlCountIncrease = true;
                AddORInitControls(this.SelectedContactDT);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// To Add Contact Control and Assign Values to them
        /// </summary>
        private void AddORInitControls(DataTable p_objCurrentDT)
        {
            string v_strMethodName = "AddORInitControls";
            int ControlCount = 0;
            ContactBusinessCard objTempContactControl = null;
            try
            {
                if (p_objCurrentDT != null)
                {
                    // ControlCount counts the cards filled so far and is also the index of the
                    // next card to reuse.
                    for (int i = StartPoint; i <= EndPoint; i++)
                    {
                        try
                        {
                            // Past the last row: stop filling and block further ScrollDown calls
                            // until the flag is reset.
                            if (p_objCurrentDT.Rows.Count <= i)
                            {
                                IsCntrlCountIncrease = false;
                                break;
                            }
                            // Reuses the card at this position if one exists, otherwise appends a
                            // new one. The cast relies on AddBusinessCardCntrl being the only code
                            // that adds children to the panel.
                            if (ControlCount < flowLayoutContactBase.Controls.Count)
                            {
                                objTempContactControl = null;
                                //init values
                                objTempContactControl = (ContactBusinessCard)flowLayoutContactBase.Controls[ControlCount];
                                objTempContactControl.InitValues(p_objCurrentDT.Rows[i]);
                            }
                            else
                            {
                                //Add Controls
                                AddBusinessCardCntrl(p_objCurrentDT.Rows[i]);

                            }
                            // A row whose card throws is logged and skipped without being counted,
                            // so the next row fills the same card index.
                            ControlCount++;
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError("ContactBusinessView", v_strMethodName + "[For Loop]", ex);
                        }
                    }
                    // Removes surplus cards from the highest index down, so lower indexes stay
                    // valid while removing. Example: with DefaultContactCount 10 and only 4 rows
                    // left, ControlCount is 4 and cards 9 down to 4 are removed.
                    if (ControlCount != MessageClass.DefaultContactCount)
                    {
                        for (int i = MessageClass.DefaultContactCount - 1; i >= ControlCount; i--)
                        {
                            if (i < flowLayoutContactBase.Controls.Count)
                            {
                                flowLayoutContactBase.Controls.RemoveAt(i);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }
        #endregion

        #region Internal Method
        /// <summary>
        /// To Assign Value to contact
        /// </summary>
        /// <param name="p_StrUniqFolderID">string selected folder unique id</param>
        /// <returns>int for no. of contacts in the selected folder</returns>
        internal int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            string v_strMethodName = "SetContactOfSelectedFolder";
            string v_strErrorMsg = string.Empty;
            DataView vdv_objDataView = null;
            try
            {
                // A new folder starts with downward paging enabled.
                IsCntrlCountIncrease = true;

                // to avoid injection attempts in the row filter
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    // Setting RowFilter changes the default view shared by AllContactDT. ToTable
                    // copies the matching rows into a new table, so later filters do not change
                    // SelectedContactDT.
                    vdv_objDataView = AllContactDT.DefaultView;
                    // Single quotes are doubled to fit DataView expression syntax. Example: an id
                    // a'b becomes the filter FolderIDString= 'a''b'.
                    vdv_objDataView.RowFilter = "FolderIDString= '" + p_StrUniqFolderID.Replace("'", "''") + "'";
                    this.SelectedContactDT = vdv_objDataView.ToTable();
                }
                else
                {
                    // A null or empty id gives an empty table, so AddORInitControls fills nothing
                    // and removes all cards.
                    this.SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                }

                // Every folder change resets the view to its first window.
                StartPoint = 0;
                EndPoint = MessageClass.DefaultContactCount - 1;

                AddORInitControls(SelectedContactDT);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
            // Returns the folder's total row count, not the number of cards shown.
            return SelectedContactDT.Rows.Count;
        }

        /// <summary>
        /// To Add BusinessCard Control
        /// </summary>
        /// <param name="p_objDataRow"></param>
        internal void AddBusinessCardCntrl(object p_objDataRow)
        {
            string v_strMethodName = "AddBusinessCardCntrl";
            ContactBusinessCard businessCardControl = null;
            try
            {
                // Controls must be created and added on the UI thread, so calls from other threads
                // are re-invoked there.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(AddBusinessCardCntrl), new object[] { p_objDataRow });
                }
                else
                {
                    businessCardControl = new ContactBusinessCard();
                    businessCardControl.InitValues(p_objDataRow);
                    // Routes this card's fetch requests through the relay to this control's
                    // subscribers.
                    businessCardControl.OnFetchingContact += new ContactBusinessCard.FetchContactObject(f_objEmptyContact_OnFetchingContact);
                    flowLayoutContactBase.Controls.Add(businessCardControl);
                    // Lets pending window messages, including paint and input, be processed after
                    // each card is added.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }

        /// <summary>
        /// To change Language at run time
        /// </summary>
        internal void ChangeLanguage()
        {
            string v_strMethodName = "ChangeLanguage";
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessView", v_strMethodName, ex);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose; the base class then
            // disposes child controls.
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
            this.tblContactBase = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutContactBase = new System.Windows.Forms.FlowLayoutPanel();
            this.tblContactBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblContactBase
            // 
            this.tblContactBase.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.tblContactBase.ColumnCount = 1;
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContactBase.Controls.Add(this.flowLayoutContactBase, 0, 0);
            this.tblContactBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContactBase.Location = new System.Drawing.Point(0, 0);
            this.tblContactBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblContactBase.Name = "tblContactBase";
            this.tblContactBase.RowCount = 1;
            this.tblContactBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContactBase.Size = new System.Drawing.Size(869, 637);
            this.tblContactBase.TabIndex = 0;
            this.tblContactBase.Scroll+=new ScrollEventHandler(flowLayoutContactBase_Scroll);
            // 
            // flowLayoutContactBase
            // 
            this.flowLayoutContactBase.AutoScroll = true;
            this.flowLayoutContactBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutContactBase.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutContactBase.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutContactBase.Name = "flowLayoutContactBase";
            this.flowLayoutContactBase.Size = new System.Drawing.Size(869, 637);
            this.flowLayoutContactBase.TabIndex = 0;
            this.flowLayoutContactBase.Scroll+=new ScrollEventHandler(flowLayoutContactBase_Scroll);
            this.flowLayoutContactBase.MouseEnter += new EventHandler(flowLayoutContactBase_MouseEnter);
            // 
            // ContactBusinessView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblContactBase);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ContactBusinessView";
            this.Size = new System.Drawing.Size(869, 637);
            this.tblContactBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
