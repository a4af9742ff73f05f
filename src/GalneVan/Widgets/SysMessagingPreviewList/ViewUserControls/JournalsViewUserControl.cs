/*
 * Displays journal rows in a read-only, virtual-mode grid under a header strip with an icon and a
 * folder name, and keeps a header checkbox in step with a per-row "Select All" column. A caller
 * builds the columns from a DataTable's schema in the constructor, then feeds data through
 * AssignDataTable, UpdateJournalsViewUserCtrl and ClearJournalsViewUserCtrl, which marshal
 * themselves onto the grid's UI thread. The header checkbox is created on Load. Its state and the
 * row flags in the grid's m_dtCacheSource are reconciled in RowsAdded, the grid's MouseClick and
 * the box's own CheckedChanged, with ProcessChkedChange suppressing one CheckedChanged whenever
 * code sets the box. Row clicks, right-clicks and header-box clicks reach the presenter through
 * eGetJournalObject, evt_RightClick and evt_TopCkBoxChecked.
 */
namespace GalneVan.Widgets.SysMessagingPreviewList.ViewUserControls
{
    #region USING DIRECTIVES

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using GalneVan.Tools.SysDataGridView;
    using GalneVan.Tools.AlvaVan;

    using System.Runtime.CompilerServices;

    #endregion USING DIRECTIVES

    /// <summary>
    /// Grid columns are looked up by name, so the handlers expect columns called "Select All" and
    /// "Tag"; the "Tag" cell carries the object handed out by the click events.
    /// </summary>
    public class JournalsViewUserControl : MVPUserControlView
    {
        #region EVENT
        /// <summary>
        /// Raised with a row's "Tag" cell value when a row is clicked, when row 0 is added, or when
        /// any column header is clicked.
        /// </summary>
        public event GetJournalObject eGetJournalObject;
        /// <summary>
        /// Raised with the box's checked state after the user clicks the header box, and from the
        /// grid's MouseClick when a row flag click moves the box to Checked, Unchecked, or from
        /// Unchecked to Indeterminate.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        /// <summary>
        /// Raised on a right-click over a data row with that row's Tag value and the hit row and
        /// column indexes.
        /// </summary>
        public event del_RightClick evt_RightClick;

        #endregion EVENT
        #region DESIGNER MEMBERS
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridViewJournals;
        #endregion DESIGNER MEMBERS
        #region MEMBER VARIABLES
        /// <summary>
        /// Header "Select All" box, created in the Load handler only when that column is visible;
        /// it stays null otherwise.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Wanted header state, set by CheckCkBox or StoreCkBoxValue and applied in RowsAdded to
        /// rows as they arrive.
        /// </summary>
        private bool CKBoxValue;
        /// <summary>
        /// One-shot switch: when false, the next CheckedChanged only resets it to true and returns,
        /// so code can change the box's state without rewriting every row's flag.
        /// </summary>
        private bool ProcessChkedChange;
        /// <summary>
        /// Schema source kept from the second constructor for painting Bitmap column headers; null
        /// with the parameterless constructor.
        /// </summary>
        DataTable m_DataTable;
        #endregion MEMBER VARIABLES
        #region CONSTRUCTOR
        /// <summary>
        /// Builds the designer layout only: no columns are added and m_DataTable stays null, so
        /// header painting keeps the default.
        /// </summary>
        public JournalsViewUserControl()
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
        }
        /// <summary>
        /// Creates one grid column per DataColumn, in table order, choosing the column type from
        /// the data type; the table is only kept as m_DataTable, and rows arrive later through
        /// AssignDataTable.
        /// </summary>
        public JournalsViewUserControl(DataTable p_DataTable )
        {
            InitializeComponent();
            CKBoxValue = false;
            ProcessChkedChange = true;
            m_DataTable = null;
            m_DataTable = p_DataTable;
            DataGridViewColumn newColumn = null;
            foreach (DataColumn dc in p_DataTable.Columns)
            {

                if (dc.DataType == typeof(bool))
                {
                    newColumn = new DataGridViewCheckBoxColumn();
                }
                else if (dc.DataType == typeof(System.Drawing.Image) || dc.DataType == typeof(System.Drawing.Bitmap))
                {
                    newColumn = new DataGridViewImageColumn();
                    // Empty image cells then draw nothing instead of the image column's default
                    // placeholder image.
                    newColumn.DefaultCellStyle.NullValue = null;
                }
                else
                    newColumn = new DataGridViewTextBoxColumn();

                // The "Select All" column and Bitmap columns become fixed 20-pixel, non-resizable
                // columns with empty header text; Bitmap headers get their image from
                // CellPainting. Columns typed Image but not Bitmap keep the default sizing.
                if (dc.ColumnName == "Select All" || dc.DataType == typeof(System.Drawing.Bitmap))
                {
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    newColumn.Name = dc.ColumnName;
                    newColumn.HeaderText = "";
                    newColumn.Width = 20;
                    newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    newColumn.Resizable = DataGridViewTriState.False;

                }

                else
                {
                    // Other columns keep the grid-wide Fill auto-size mode.
                    newColumn.Name = dc.ColumnName;
                }

                // Convert.ToBoolean returns false for a missing (null) property, so columns
                // without a "Hidden" entry stay visible.
                if (Convert.ToBoolean(dc.ExtendedProperties["Hidden"]))
                {
                    newColumn.Visible = false;
                }
                this.sysDataGridViewJournals.Columns.Add(newColumn);
            }
        }
        #endregion CONSTRUCTOR
        #region DESIGNER METHODS
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysDataGridViewJournals = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_SectionIcon ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sysDataGridViewJournals ) ).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel_Main.Controls.Add( this.panel_Section, 0, 0 );
            this.tableLayoutPanel_Main.Controls.Add( this.sysDataGridViewJournals, 0, 1 );
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding( 0 );
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 26F ) );
            this.tableLayoutPanel_Main.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size( 448, 377 );
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 219 ) ) ) ), ( (int)( ( (byte)( 234 ) ) ) ), ( (int)( ( (byte)( 253 ) ) ) ) );
            this.panel_Section.Controls.Add( this.label_SectionName );
            this.panel_Section.Controls.Add( this.pictureBox_SectionIcon );
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point( 0, 0 );
            this.panel_Section.Margin = new System.Windows.Forms.Padding( 0 );
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size( 448, 26 );
            this.panel_Section.TabIndex = 0;
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Font = new System.Drawing.Font( "Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 61 ) ) ) ), ( (int)( ( (byte)( 80 ) ) ) ), ( (int)( ( (byte)( 138 ) ) ) ) );
            this.label_SectionName.Location = new System.Drawing.Point( 29, 1 );
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size( 67, 21 );
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Journal";
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Image = global::GalneVan.Widgets.SysMessagingPreviewList.Properties.Resources.journal;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point( 3, 1 );
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding( 0 );
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size( 24, 22 );
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysDataGridViewJournals
            // 
            this.sysDataGridViewJournals.AllowUserToAddRows = false;
            this.sysDataGridViewJournals.AllowUserToDeleteRows = false;
            this.sysDataGridViewJournals.AllowUserToResizeRows = false;
            this.sysDataGridViewJournals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridViewJournals.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridViewJournals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sysDataGridViewJournals.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 219 ) ) ) ), ( (int)( ( (byte)( 234 ) ) ) ), ( (int)( ( (byte)( 253 ) ) ) ) );
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridViewJournals.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridViewJournals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridViewJournals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridViewJournals.EnableHeadersVisualStyles = false;
            this.sysDataGridViewJournals.GridColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 190 ) ) ) ), ( (int)( ( (byte)( 218 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.sysDataGridViewJournals.Location = new System.Drawing.Point( 0, 26 );
            this.sysDataGridViewJournals.Margin = new System.Windows.Forms.Padding( 0 );
            this.sysDataGridViewJournals.Name = "sysDataGridViewJournals";
            this.sysDataGridViewJournals.PagingSize = 0;
            this.sysDataGridViewJournals.ReadOnly = true;
            this.sysDataGridViewJournals.RowHeadersVisible = false;
            this.sysDataGridViewJournals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridViewJournals.Size = new System.Drawing.Size( 448, 351 );
            this.sysDataGridViewJournals.TabIndex = 1;
            this.sysDataGridViewJournals.VirtualMode = true;
            this.sysDataGridViewJournals.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler( this.sysDataGridViewJournals_RowEnter );
            this.sysDataGridViewJournals.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler( this.sysDataGridViewJournals_ColumnHeaderMouseClick );
            this.sysDataGridViewJournals.MouseClick += new System.Windows.Forms.MouseEventHandler( this.sysDataGridViewJournals_MouseClick );
            this.sysDataGridViewJournals.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler( this.sysDataGridViewJournals_RowsAdded );
            this.sysDataGridViewJournals.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler( this.sysDataGridViewJournals_CellPainting );
            this.sysDataGridViewJournals.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.sysDataGridViewJournals_CellClick );
            // 
            // JournalsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tableLayoutPanel_Main );
            this.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "JournalsViewUserControl";
            this.Size = new System.Drawing.Size( 448, 377 );
            this.Load += new System.EventHandler( this.JournalsViewUserControl_Load );
            this.tableLayoutPanel_Main.ResumeLayout( false );
            this.panel_Section.ResumeLayout( false );
            this.panel_Section.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_SectionIcon ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sysDataGridViewJournals ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion DESIGNER METHODS
        #region PUBLIC METHODS

        /// <summary>
        /// Binds the table to the virtual grid on the UI thread; a call from another thread blocks
        /// in Invoke until the UI thread has run this same method. A non-null table enables the
        /// header box that ClearJournalsViewUserCtrl disables.
        /// </summary>
        public void AssignDataTable( DataTable p_DataTable )
        {
            try
            {
                if( sysDataGridViewJournals.InvokeRequired )
                {
                    //This is a worker thread. Make a synchronous call to the main 
                    //graphical thread and invoke our helper method, which will 
                    //do the real work.
                    this.sysDataGridViewJournals.Invoke( new m_AssignDataTable( this.AssignDataTable ), new object[] { p_DataTable } );
                }
                else
                {
                    //Okay, I am finally in the right calling thread.
                    this.sysDataGridViewJournals.SetVirtualDataSource( p_DataTable );
                    if (p_DataTable != null && m_CkBox != null)
                    {
                        m_CkBox.Enabled = true;
                    }
                }
            }
            catch( Exception exception )
            {
                // Errors are logged and swallowed, so the caller gets no signal that binding
                // failed.
                MainUserControl.LogError( "JournalsViewUserControl", "AssignDataTable", exception );
            }
        }
        /// <summary>
        /// Same thread marshalling as AssignDataTable, here asking the grid to update its view;
        /// errors are logged under the name "Refresh".
        /// </summary>
        public void UpdateJournalsViewUserCtrl()
        {
            try
            {
                if( this.sysDataGridViewJournals.InvokeRequired )
                {
                    sysDataGridViewJournals.Invoke( new m_Refresh( UpdateJournalsViewUserCtrl ) );
                }
                else
                {
                    sysDataGridViewJournals.UpdateSysGridView();
                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "Refresh", exception );
            }
        }
        /// <summary>
        /// Sets both the stored value and the box; if ProcessChkedChange is true and the state
        /// changes, CheckedChanged then writes the value to every cached row. With no box (column
        /// hidden) the null access is caught and logged after CKBoxValue is already stored.
        /// </summary>
        public void CheckCkBox( bool p_Check )
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "CheckCkBox", exception );
            }
        }
        /// <summary>
        /// Shows the given folder name in the section header.
        /// </summary>
        /// <param name="p_folderName"></param>
        public void UpdateCurrentFolderName( string p_folderName )
        {
            try
            {
                this.label_SectionName.Text = p_folderName;
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "UpdateCurrentFolderName", exception );
            }
        }
        /// <summary>
        /// Empties the grid on the UI thread and disables the header box until the next
        /// AssignDataTable with a non-null table.
        /// </summary>
        public void ClearJournalsViewUserCtrl()
        {
            try
            {
                if( this.sysDataGridViewJournals.InvokeRequired )
                {
                    sysDataGridViewJournals.Invoke( new m_Clear( ClearJournalsViewUserCtrl ) );
                }
                else
                {
                    this.sysDataGridViewJournals.Rows.Clear();
                    if (m_CkBox != null)
                    {
                        m_CkBox.Enabled = false;
                    }
                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "ClearJournalsViewUserCtrl", exception );
            }
        }
        /// <summary>
        /// Records the wanted header state without touching the box or the rows; RowsAdded applies
        /// it later. Errors are logged under "CheckCkBox".
        /// </summary>
        public void StoreCkBoxValue( bool p_Check )
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "CheckCkBox", exception );
            }
        }

        #endregion PUBLIC METHODS
        #region EVENT HANDLERS
        /// <summary>
        /// Header clicks (row -1) are ignored; otherwise the clicked row's "Tag" value goes to
        /// eGetJournalObject, and a null Tag raises nothing.
        /// </summary>
        private void sysDataGridViewJournals_CellClick( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                if( e.RowIndex == -1 )
                    return;
                object m_Obj = sysDataGridViewJournals.Rows[ e.RowIndex ].Cells["Tag"].Value;
                if( m_Obj != null && this.eGetJournalObject != null )
                {
                    eGetJournalObject.Invoke( m_Obj );
                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "sysDataGridViewJournals_CellClick", exception );
            }
        }
        /// <summary>
        /// Creates the header box only when "Select All" is visible; if the grid has no such column
        /// the lookup yields null, the exception is logged and m_CkBox stays null.
        /// </summary>
        private void JournalsViewUserControl_Load( object sender, EventArgs e )
        {
            try
            {
                //If select all item column is not visible then return 
                if (!sysDataGridViewJournals.Columns["Select All"].Visible)
                    return;

                m_CkBox = new CheckBox();
                // Header rectangle of grid column 0, so the box sits on the "Select All" header
                // only when that column comes first.
                System.Drawing.Rectangle rect = sysDataGridViewJournals.GetCellDisplayRectangle( 0, -1, true );
                m_CkBox.Size = new System.Drawing.Size( 16, 16 );
                m_CkBox.BackColor = System.Drawing.Color.Transparent;
                // Centres the 16x16 box in that header cell, one pixel right of exact centre: for
                // a 20x22 cell, x = 10 - 8 + 1 = 3 and y = 11 - 8 = 3.
                System.Drawing.Point point = new System.Drawing.Point( rect.Width /2 - m_CkBox.Width /2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                m_CkBox.Location = point;
                m_CkBox.CheckedChanged += new EventHandler( this.m_CkBox_CheckedChanged );
                m_CkBox.MouseClick += new MouseEventHandler( this.m_CkBox_MouseClick );
                // Hosted as a child of the grid so its location is relative to the grid; it starts
                // disabled until data is assigned.
                this.sysDataGridViewJournals.Controls.Add( m_CkBox );
                m_CkBox.Enabled = false;
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "JournalsViewUserControl_Load", exception );
            }
        }
        /// <summary>
        /// Runs after the click has already toggled the box and reports the resulting checked state
        /// to the presenter; the row flags themselves are rewritten by the CheckedChanged handler.
        /// </summary>
        private void m_CkBox_MouseClick( object sender, MouseEventArgs e )
        {
            try
            {

                //Converts the indeterminate state to Unchecked Status
                if( m_CkBox.CheckState == CheckState.Indeterminate )
                {
                    m_CkBox.CheckState = CheckState.Unchecked;
                }
                if (this.evt_TopCkBoxChecked != null)
                {
                    evt_TopCkBoxChecked.Invoke(m_CkBox.Checked);
                }

            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "m_CkBox_MouseClick", exception );
            }
        }
        /// <summary>
        /// Copies the header box state into every cached row's "Select All" flag: Checked sets all
        /// to true, Unchecked or Indeterminate sets all to false, then the grid repaints.
        /// </summary>
        private void m_CkBox_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                // Consumes the suppression set by the code that changed the box, so one
                // CheckedChanged is skipped and later ones run normally.
                if( !ProcessChkedChange )
                {
                    ProcessChkedChange = true;
                    return;
                }
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if( null != sysDataGridViewJournals.m_dtCacheSource )
                    {
                        for( int i = 0; i < sysDataGridViewJournals.m_dtCacheSource.Rows.Count; i++ )
                        {
                            sysDataGridViewJournals.m_dtCacheSource.Rows[i]["Select All"] = true;
                        }
                    }

                }
                else
                {
                    if( null != sysDataGridViewJournals.m_dtCacheSource )
                    {
                        for( int i = 0; i < sysDataGridViewJournals.m_dtCacheSource.Rows.Count; i++ )
                        {
                            sysDataGridViewJournals.m_dtCacheSource.Rows[i]["Select All"] = false;
                        }
                    }
                }
                sysDataGridViewJournals.Refresh();

            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "m_CkBox_CheckedChanged", exception );
            }
        }
        private void sysDataGridViewJournals_CellPainting( object sender, DataGridViewCellPaintingEventArgs e )
        {
            try
            {
                    if( null != sysDataGridViewJournals && null != m_DataTable && e.ColumnIndex >= 0 )
                    {
                        // Header cells of Bitmap columns are painted with the image stored in the
                        // column's "Image" extended property, stretched to the cell bounds. With
                        // the parameterless constructor m_DataTable is null and headers keep the
                        // default painting.
                        if( e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(System.Drawing.Bitmap) )
                        {
                            e.Graphics.DrawImage( (System.Drawing.Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds );
                            // Marking the event handled stops the default header painting, so no
                            // header text or background is drawn over the image.
                            e.Handled = true;
                        }
                       
                    }


            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "sysDataGridViewJournals_CellPainting", exception );
            }
        }
        private void sysDataGridViewJournals_RowEnter( object sender, DataGridViewCellEventArgs e )
        {
        }
        /// <summary>
        /// Brings the header box in line with CKBoxValue as rows arrive: a batch of several rows
        /// counts the cached rows already selected, while a single row is given the stored value
        /// directly.
        /// </summary>
        private void sysDataGridViewJournals_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
        {
            try
            {

                if( m_CkBox == null )
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if( e.RowCount > 1 )
                {
                    if( CKBoxValue )
                    {
                        // Every grid row already selected, e.g. 5 rows with 5 true flags: the box
                        // becomes Checked and the handler runs to set and repaint all flags;
                        // otherwise the rows differ and the box shows Indeterminate.
                        if( this.sysDataGridViewJournals.RowCount == sysDataGridViewJournals.m_dtCacheSource.Select( "[Select All] = true" ).Length )
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            m_CkBox_CheckedChanged( sender, e );
                        }
                        else
                        {
                            // Setting Indeterminate raises CheckedChanged only from Unchecked
                            // (Checked→Indeterminate keeps Checked true), so the flag is cleared
                            // only then and stops the handler from clearing every row's selection.
                            ProcessChkedChange = m_CkBox.Checked;
                            m_CkBox.CheckState = CheckState.Indeterminate;

                        }
                    }
                    else
                    {
                        // Only a real Checked-to-Unchecked change raises CheckedChanged, so the
                        // flag is cleared just in that case and the handler skips once.
                        ProcessChkedChange = !m_CkBox.Checked;
                        m_CkBox.CheckState = CheckState.Unchecked;
                        // When every row is unselected, the handler is run directly to clear and
                        // repaint the flags.
                        if( this.sysDataGridViewJournals.RowCount == sysDataGridViewJournals.m_dtCacheSource.Select( "[Select All] = false" ).Length )
                        {
                            m_CkBox_CheckedChanged( sender, e );
                        }
                    }
                }
                else
                {
                    // Single added row: changes made here are suppressed, the flag is then
                    // restored explicitly because no event may have fired to reset it, and the new
                    // row's cache flag gets CKBoxValue.
                    ProcessChkedChange = false;
                    m_CkBox.Checked = CKBoxValue;
                    if( CKBoxValue )
                    {
                        m_CkBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    ProcessChkedChange = true;
                    sysDataGridViewJournals.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }
                // When row 0 is added, a click on column 1 of that row is simulated so the first
                // row's Tag is reported through eGetJournalObject.
                if( e.RowIndex == 0 )
                {
                    DataGridViewCellEventArgs de = new DataGridViewCellEventArgs(1, e.RowIndex );
                    sysDataGridViewJournals_CellClick( sender, de );

                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "sysDataGridViewJournals_RowsAdded", exception );
            }
        }
        /// <summary>
        /// Hit-tests the mouse position; clicks outside data rows, such as on the header or empty
        /// area, are ignored.
        /// </summary>
        private void sysDataGridViewJournals_MouseClick( object sender, MouseEventArgs e )
        {
            try
            {
                int l_Row = sysDataGridViewJournals.HitTest( e.X, e.Y ).RowIndex;
                if( l_Row < 0 )
                    return;
                int l_Column = sysDataGridViewJournals.HitTest( e.X, e.Y ).ColumnIndex;
                if( e.Button == MouseButtons.Right )
                {
                    // Clears the first selected row and selects the one under the mouse before
                    // raising evt_RightClick; with no row selected, the SelectedRows[0] access
                    // throws and is logged.
                    sysDataGridViewJournals.SelectedRows[0].Selected = false;
                    sysDataGridViewJournals.Rows[l_Row].Selected = true;
                    if( evt_RightClick != null )
                    {
                        evt_RightClick.Invoke( sysDataGridViewJournals["Tag", l_Row].Value, l_Row, l_Column );
                    }
                }
                else if( e.Button == MouseButtons.Left)
                {
                    // A left click in the "Select All" column reconciles the box with that row's
                    // flag as it reads after the click: all rows true gives Checked, all false
                    // gives Unchecked, a mix gives Indeterminate.
                    if( l_Column == sysDataGridViewJournals.Columns["Select All"].Index )
                    {
                        if( Convert.ToBoolean( sysDataGridViewJournals[l_Column, l_Row].Value ) )
                        {
                            if( this.sysDataGridViewJournals.RowCount == sysDataGridViewJournals.m_dtCacheSource.Select( "[Select All] = true" ).Length )
                            {
                                if( m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate )
                                {
                                    // The flag takes the box's old Checked value: from Unchecked
                                    // the change fires CheckedChanged, which is skipped once; from
                                    // Indeterminate Checked is already true, no event fires and
                                    // the flag stays true.
                                    ProcessChkedChange = m_CkBox.Checked;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked.Invoke( true );

                                }

                            }
                            else
                            {
                                if( m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked )
                                {
                                    // Going from Unchecked to Indeterminate still reports true,
                                    // since at least one row is now selected.
                                    if( m_CkBox.CheckState == CheckState.Unchecked )
                                    {
                                        evt_TopCkBoxChecked.Invoke( true );

                                    }
                                    ProcessChkedChange = m_CkBox.Checked;
                                    m_CkBox.CheckState = CheckState.Indeterminate;

                                }
                            }
                        }
                        else if( !Convert.ToBoolean( sysDataGridViewJournals[l_Column, l_Row].Value ) )
                        {
                            if( this.sysDataGridViewJournals.RowCount == sysDataGridViewJournals.m_dtCacheSource.Select( "[Select All] = false" ).Length )
                            {
                                if( m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate )
                                {
                                    // Checked and Indeterminate both have Checked true, so moving
                                    // to Unchecked always fires CheckedChanged and the flag can be
                                    // cleared unconditionally; the presenter is told false.
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    evt_TopCkBoxChecked.Invoke( false );

                                }

                            }
                            else
                            {
                                if( m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked )
                                {
                                    // Same one-shot rule as above: only an
                                    // Unchecked-to-Indeterminate change fires the event that the
                                    // cleared flag skips.
                                    ProcessChkedChange = m_CkBox.Checked;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }

                            }
                        }
                    }
                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "sysDataGridViewJournals_MouseClick", exception );
            }
        }
        /// <summary>
        /// Any column header click reports row 0's Tag, whichever column was clicked; with no rows,
        /// the Rows[0] access throws and is logged.
        /// </summary>
        private void sysDataGridViewJournals_ColumnHeaderMouseClick( object sender, DataGridViewCellMouseEventArgs e )
        {
            try
            {
                object m_Obj = sysDataGridViewJournals.Rows[ 0 ].Cells["Tag"].Value;
                if( m_Obj != null && this.eGetJournalObject != null )
                {
                    eGetJournalObject.Invoke( m_Obj );
                }
            }
            catch( Exception exception )
            {
                MainUserControl.LogError( "JournalsViewUserControl", "sysDataGridViewJournals_ColumnHeaderMouseClick", exception );
            }
        }

        #endregion EVENT HANDLERS
        #region DELEGATES
        /// <summary>
        /// Delegate to pass journals object
        /// </summary>
        /// <param name="p_JournalObj"></param>
        public delegate void GetJournalObject( object p_JournalObj );

        /// <summary>
        /// This delegate is used to notify the form which implements the current
        /// MVP view that a value in the grid has been right-clicked on by the user.
        /// </summary>
        /// <param name="p_MailId"></param>
        /// <param name="RowIndex"></param>
        /// <param name="ColumnIndex"></param>
        public delegate void del_RightClick( object p_MailId, int RowIndex, int ColumnIndex );

        /// <summary>
        /// Carries the box's checked state, or the true or false value chosen by the grid's
        /// MouseClick logic.
        /// </summary>
        public delegate void del_TopCkBoxChecked( bool p_Checked );

        /// <summary>
        /// Private delegates matching the three public methods' signatures, used only to pass those
        /// methods to Control.Invoke.
        /// </summary>
        private delegate void m_AssignDataTable( DataTable p_Dt );
        private delegate void m_Clear();
        private delegate void m_Refresh();


        #endregion DELEGATES
    }
}
