/*
 * A WinForms user control that shows mail rows in a read-only, virtual-mode grid below a 26-pixel
 * header strip with an icon and a folder-name label. The DataTable constructor builds one grid
 * column per table column, and the grid receives its rows later through AssignDataTable. When the
 * "Select All" column is visible, Load places a three-state checkbox over the first header cell.
 * The CellClick, RowsAdded and checkbox handlers keep that box in step with the per-row "Select
 * All" values in the grid's m_dtCacheSource, using the ProcessChkedChange flag to decide when a
 * change of the box should rewrite every row. Cell clicks and right-clicks raise events that carry
 * the row's "Tag" cell value, and the public methods marshal onto the grid's UI thread with
 * Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.AlvaVan;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    #region MVPMailsViewUserControl View
    /// <summary>
    /// Mail list view. Every handler and public method catches its own exceptions and passes them
    /// to MainUserControl.LogError instead of rethrowing.
    /// </summary>
    [NavigationInfo("MailsViewUserControl", "CenterPanel")]
    public class MailsViewUserControl : MVPUserControlView
    {
        #region Designer Members
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel_Main;
        private Panel panel_Section;
        private PictureBox pictureBox_SectionIcon;
        private Label label_SectionName;
        private SysDataGridView sysDataGridViewMails;
        #endregion

        #region Members
        /// <summary>
        /// Header "select all" checkbox. It stays null unless Load finds the "Select All" column
        /// visible, so later handlers test it before use.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Last header state requested by callers. RowsAdded applies it to newly added rows and to
        /// the header box.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// One-shot gate. When false, the next CheckedChanged skips the bulk rewrite of row
        /// selections and sets the gate back to true.
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// Schema table from the constructor. CellPainting reads per-column types and header images
        /// from it, so it stays null with the parameterless constructor and no header images are
        /// drawn.
        /// </summary>
        private DataTable m_DataTable = null;
        #endregion

        #region Delegates
        public delegate void GetMailObject(object p_MailObj);
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        /// <summary>
        /// The three private delegates let the public methods re-invoke themselves on the grid's
        /// thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();
        #endregion

        #region Events
        public event GetMailObject eGetMailObject;
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public event del_RightClick evt_RightClick;
        #endregion

        #region Constructors
        public MailsViewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns are added in table order. Because of this, a grid column index equals the table
        /// column index, which CellPainting relies on.
        /// </summary>
        public MailsViewUserControl(DataTable p_DataTable)
        {
            InitializeComponent();
            DataGridViewColumn l_GridColumn = null;
            m_DataTable = p_DataTable;
            foreach (DataColumn l_Column in p_DataTable.Columns)
            {
                // bool columns become checkbox cells, and Image or Bitmap columns become image
                // cells whose NullValue is null, so empty cells stay blank instead of showing a
                // placeholder.
                if (l_Column.DataType == typeof(bool))
                {
                    l_GridColumn = new DataGridViewCheckBoxColumn();
                }
                else if (l_Column.DataType == typeof(Image) || l_Column.DataType == typeof(Bitmap))
                {
                    l_GridColumn = new DataGridViewImageColumn();
                    l_GridColumn.DefaultCellStyle.NullValue = null;
                }
                else
                {
                    l_GridColumn = new DataGridViewTextBoxColumn();
                }

                // "Select All" and Bitmap columns are fixed at 20 pixels, centred, non-resizable
                // and without header text. The Bitmap header picture is painted by CellPainting
                // instead.
                if (l_Column.ColumnName == "Select All" || l_Column.DataType == typeof(Bitmap))
                {
                    l_GridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    l_GridColumn.Name = l_Column.ColumnName;
                    l_GridColumn.HeaderText = "";
                    l_GridColumn.Width = 20;
                    l_GridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    l_GridColumn.Resizable = DataGridViewTriState.False;
                }
                else
                {
                    l_GridColumn.Name = l_Column.ColumnName;
                }

                // A column is hidden only when its "Hidden" extended property converts to true. A
                // missing property converts to false, so the column stays visible.
                if (Convert.ToBoolean(l_Column.ExtendedProperties["Hidden"]))
                    l_GridColumn.Visible = false;

                sysDataGridViewMails.Columns.Add(l_GridColumn);
            }
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table with a fixed 26-pixel header row and a fill row for the
        /// grid. It configures the grid as read-only, virtual-mode and full-row select, and wires
        /// its handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle l_HeaderCellStyle = new DataGridViewCellStyle();
            this.tableLayoutPanel_Main = new TableLayoutPanel();
            this.panel_Section = new Panel();
            this.label_SectionName = new Label();
            this.pictureBox_SectionIcon = new PictureBox();
            this.sysDataGridViewMails = new SysDataGridView();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewMails)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.sysDataGridViewMails, 0, 1);
            this.tableLayoutPanel_Main.Dock = DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Size = new Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = Color.FromArgb(219, 234, 253);
            this.panel_Section.Controls.Add(this.label_SectionName);
            this.panel_Section.Controls.Add(this.pictureBox_SectionIcon);
            this.panel_Section.Dock = DockStyle.Fill;
            this.panel_Section.Location = new Point(0, 0);
            this.panel_Section.Margin = new Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new Size(448, 26);
            this.panel_Section.TabIndex = 0;
            this.panel_Section.Paint += new PaintEventHandler(this.panel_Section_Paint);
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = Color.FromArgb(61, 80, 138);
            this.label_SectionName.Location = new Point(29, 1);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new Size(44, 21);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Mail";
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Image = Properties.Resources.mail;
            this.pictureBox_SectionIcon.Location = new Point(3, 1);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new Size(24, 22);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysDataGridViewMails
            // 
            this.sysDataGridViewMails.AllowUserToAddRows = false;
            this.sysDataGridViewMails.AllowUserToDeleteRows = false;
            this.sysDataGridViewMails.AllowUserToResizeRows = false;
            this.sysDataGridViewMails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridViewMails.BackgroundColor = Color.White;
            this.sysDataGridViewMails.BorderStyle = BorderStyle.None;
            this.sysDataGridViewMails.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            l_HeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            l_HeaderCellStyle.BackColor = Color.FromArgb(219, 234, 253);
            l_HeaderCellStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            l_HeaderCellStyle.ForeColor = SystemColors.WindowText;
            l_HeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
            l_HeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            l_HeaderCellStyle.WrapMode = DataGridViewTriState.True;
            this.sysDataGridViewMails.ColumnHeadersDefaultCellStyle = l_HeaderCellStyle;
            this.sysDataGridViewMails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridViewMails.Dock = DockStyle.Fill;
            this.sysDataGridViewMails.EnableHeadersVisualStyles = false;
            this.sysDataGridViewMails.GridColor = Color.FromArgb(190, 218, 255);
            this.sysDataGridViewMails.Location = new Point(0, 26);
            this.sysDataGridViewMails.Margin = new Padding(0);
            this.sysDataGridViewMails.Name = "sysDataGridViewMails";
            this.sysDataGridViewMails.PagingSize = 0;
            this.sysDataGridViewMails.ReadOnly = true;
            this.sysDataGridViewMails.RowHeadersVisible = false;
            this.sysDataGridViewMails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridViewMails.Size = new Size(448, 351);
            this.sysDataGridViewMails.TabIndex = 1;
            this.sysDataGridViewMails.VirtualMode = true;
            this.sysDataGridViewMails.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.sysDataGridViewMails_ColumnHeaderMouseClick);
            this.sysDataGridViewMails.MouseClick += new MouseEventHandler(this.sysDataGridViewMails_MouseClick);
            this.sysDataGridViewMails.RowsAdded += new DataGridViewRowsAddedEventHandler(this.sysDataGridViewMails_RowsAdded);
            this.sysDataGridViewMails.CellPainting += new DataGridViewCellPaintingEventHandler(this.sysDataGridViewMails_CellPainting);
            this.sysDataGridViewMails.CellClick += new DataGridViewCellEventHandler(this.sysDataGridViewMails_CellClick);
            // 
            // MailsViewUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MailsViewUserControl";
            this.Size = new Size(448, 377);
            this.Load += new EventHandler(this.MailsViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.panel_Section.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewMails)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Public APIs
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Called from another thread, the method re-enters itself through Invoke on the
                // grid's thread and returns, so only the UI-thread call does the work.
                if (sysDataGridViewMails.InvokeRequired)
                {
                    sysDataGridViewMails.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                sysDataGridViewMails.SetVirtualDataSource(p_DataTable);
                // The header box is enabled only once a non-null table is assigned.
                // ClearMailsViewUserCtrl disables it again.
                if (p_DataTable != null && m_CkBox != null)
                    m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "AssignDataTable", ex);
            }
        }

        public void UpdateMailsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewMails.InvokeRequired)
                {
                    sysDataGridViewMails.Invoke(new m_Refresh(UpdateMailsViewUserCtrl));
                    return;
                }
                sysDataGridViewMails.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "Refresh", ex);
            }
        }

        public void ClearMailsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewMails.InvokeRequired)
                {
                    sysDataGridViewMails.Invoke(new m_Clear(ClearMailsViewUserCtrl));
                    return;
                }
                // Only grid rows are removed here. CKBoxValue keeps its value and is applied again
                // on the next RowsAdded.
                sysDataGridViewMails.Rows.Clear();
                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "ClearMailsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Setting Checked also raises CheckedChanged. Unless ProcessChkedChange was left false,
        /// that rewrites every cached row's "Select All" value to match.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "CheckCkBox", ex);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }

        /// <summary>
        /// Only remembers the requested state, without touching the box or the rows. RowsAdded
        /// applies it when rows arrive.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "CheckCkBox", ex);
            }
        }
        #endregion

        #region Event Handlers
        private void panel_Section_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle l_Rect = panel_Section.ClientRectangle;
                e.Graphics.DrawRectangle(Pens.SkyBlue, l_Rect);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "panel_Section_Paint", ex);
            }
        }

        private void sysDataGridViewMails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header-row clicks arrive with RowIndex -1 and are ignored.
                if (e.RowIndex == -1)
                    return;

                int l_RowIndex = e.RowIndex;
                int l_ColumnIndex = e.ColumnIndex;
                // For the selection column, the header box is recomputed from how many cached rows
                // are true or false compared with the grid's RowCount. For example, with 3 rows
                // and 2 true, a Checked or Unchecked box becomes Indeterminate.
                if (l_ColumnIndex == sysDataGridViewMails.Columns["Select All"].Index)
                {
                    if (Convert.ToBoolean(sysDataGridViewMails[l_ColumnIndex, l_RowIndex].Value))
                    {
                        if (sysDataGridViewMails.RowCount == sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                            {
                                // The gate is cleared before each programmatic state change, so
                                // CheckedChanged does not rewrite every row to match a state that
                                // was derived from those rows.
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Checked;
                                if (evt_TopCkBoxChecked != null)
                                    evt_TopCkBoxChecked(true);
                            }
                        }
                        else if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                        {
                            // Unchecked to Indeterminate means the first row just became selected,
                            // so listeners are told that a selection now exists.
                            if (m_CkBox.CheckState == CheckState.Unchecked && evt_TopCkBoxChecked != null)
                                evt_TopCkBoxChecked(true);
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        if (sysDataGridViewMails.RowCount == sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = false").Length)
                        {
                            if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                            {
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Unchecked;
                                if (evt_TopCkBoxChecked != null)
                                    evt_TopCkBoxChecked(false);
                            }
                        }
                        else if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                        {
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                }

                // Every body-cell click, in any column, passes the row's "Tag" value to
                // eGetMailObject when both are non-null.
                object l_MailObj = sysDataGridViewMails.Rows[e.RowIndex].Cells["Tag"].Value;
                if (l_MailObj != null && eGetMailObject != null)
                    eGetMailObject(l_MailObj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_CellClick", ex);
            }
        }

        private void MailsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a visible "Select All" column, no header box is created and m_CkBox
                // stays null.
                if (!sysDataGridViewMails.Columns["Select All"].Visible)
                    return;

                m_CkBox = new CheckBox();
                Rectangle l_HeaderRect = sysDataGridViewMails.GetCellDisplayRectangle(0, -1, true);
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.ThreeState = true;
                m_CkBox.BackColor = Color.Transparent;
                // Centres the 16-pixel box in the header cell of grid column 0, one pixel right of
                // centre. For example, a 20-pixel-wide, 24-pixel-high header gives location (3,
                // 4).
                Point l_Location = new Point(l_HeaderRect.Width / 2 - m_CkBox.Width / 2 + 1, l_HeaderRect.Height / 2 - m_CkBox.Height / 2);
                m_CkBox.Location = l_Location;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.CheckStateChanged += new EventHandler(m_CkBox_CheckStateChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                sysDataGridViewMails.Controls.Add(m_CkBox);
                // The box starts disabled until AssignDataTable supplies a non-null table.
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "MailsViewUserControl_Load", ex);
            }
        }

        /// <summary>
        /// CheckState can change without Checked changing, as between Checked and Indeterminate,
        /// which both count as Checked. Resetting the gate here keeps a cleared gate from
        /// swallowing a later, unrelated change.
        /// </summary>
        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A click that leaves the box Indeterminate is forced to Unchecked, so user clicks
                // only ever select all or none, and listeners get the resulting Checked value.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;
                if (evt_TopCkBoxChecked != null)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Only the Checked state selects. Unchecked writes false to every cached row, and
                // Refresh redraws the grid with the new values.
                bool l_Select = m_CkBox.CheckState == CheckState.Checked;
                if (sysDataGridViewMails.m_dtCacheSource != null)
                {
                    for (int l_Index = 0; l_Index < sysDataGridViewMails.m_dtCacheSource.Rows.Count; l_Index++)
                    {
                        sysDataGridViewMails.m_dtCacheSource.Rows[l_Index]["Select All"] = l_Select;
                    }
                }
                sysDataGridViewMails.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewMails_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (sysDataGridViewMails != null && m_DataTable != null && e.ColumnIndex >= 0)
                {
                    // Header cells of Bitmap-typed columns are drawn by stretching the column's
                    // "Image" extended property over the cell bounds. Marking the event handled
                    // suppresses the default header drawing.
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_CellPainting", ex);
            }
        }

        private void sysDataGridViewMails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (m_CkBox == null)
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if (e.RowCount > 1)
                {
                    if (CKBoxValue)
                    {
                        // The box is Checked and every row is rewritten to true only when all
                        // cached rows are already true. Otherwise it shows Indeterminate.
                        if (sysDataGridViewMails.RowCount == sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            // The gate is cleared only when the move to Indeterminate will raise
                            // CheckedChanged, which happens from Unchecked. That keeps the mixed
                            // row values from being overwritten.
                            ProcessChkedChange = m_CkBox.CheckState == CheckState.Indeterminate;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        // If the box is currently Checked or Indeterminate, the gate is cleared so
                        // that unchecking it does not clear rows. Rows are cleared only when all
                        // of them are already false.
                        ProcessChkedChange = !m_CkBox.Checked;
                        m_CkBox.CheckState = CheckState.Unchecked;
                        if (sysDataGridViewMails.RowCount == sysDataGridViewMails.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);
                    }
                }
                else
                {
                    // A single-row add sets the box to CKBoxValue without the bulk rewrite. The
                    // stored value is then written to that one cached row, using the grid row
                    // index as the cache row index.
                    ProcessChkedChange = false;
                    m_CkBox.Checked = CKBoxValue;
                    if (CKBoxValue)
                        m_CkBox.CheckState = CheckState.Checked;
                    else
                        m_CkBox.CheckState = CheckState.Unchecked;
                    ProcessChkedChange = true;
                    sysDataGridViewMails.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }

                // When row 0 is among the added rows, a click on column 1 of that row is
                // simulated. This reports the first row's Tag through eGetMailObject, and it also
                // re-runs the selection bookkeeping if column 1 is "Select All".
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs l_CellArgs = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewMails_CellClick(sender, l_CellArgs);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_RowsAdded", ex);
            }
        }

        private void sysDataGridViewMails_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest returns a negative row for the header or empty space, and those clicks
                // are ignored.
                int l_RowIndex = sysDataGridViewMails.HitTest(e.X, e.Y).RowIndex;
                if (l_RowIndex < 0)
                    return;

                int l_ColumnIndex = sysDataGridViewMails.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == MouseButtons.Right)
                {
                    // Right-click moves the selection by clearing the first selected row and
                    // selecting the hit row. It then raises evt_RightClick with that row's Tag
                    // value and the hit row and column indices.
                    sysDataGridViewMails.SelectedRows[0].Selected = false;
                    sysDataGridViewMails.Rows[l_RowIndex].Selected = true;
                    if (evt_RightClick != null)
                        evt_RightClick(sysDataGridViewMails["Tag", l_RowIndex].Value, l_RowIndex, l_ColumnIndex);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_MouseClick", ex);
            }
        }

        private void sysDataGridViewMails_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // After a header click, the Tag of whichever row is now first is passed to
                // eGetMailObject.
                object l_MailObj = sysDataGridViewMails.Rows[0].Cells["Tag"].Value;
                if (l_MailObj != null && eGetMailObject != null)
                    eGetMailObject(l_MailObj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("MailsViewUserControl", "sysDataGridViewMails_ColumnHeaderMouseClick", ex);
            }
        }
        #endregion
    }
    #endregion
}
