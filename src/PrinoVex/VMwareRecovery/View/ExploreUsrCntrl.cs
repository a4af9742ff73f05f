/*
 * Shows a grid of rows above a web browser preview pane, with a header check box that tracks
 * whether the rows are checked. The constructor builds the grid's cached DataTable and columns
 * through Helper and adds the check box; Helper's extract requests are passed on through this
 * control's eExtractFile event. Clicks in column 0 adjust an uncheck counter that decides the
 * header box state, and that state is raised through eSetNodeState. Code that sets the header box
 * itself first removes its CheckedChanged handler, so the change does not flow back into
 * SetCheckedStatus. Selecting a row hands it to Helper to preview in the browser.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysDiskItems;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
	/// <summary>
	/// This class provide functionality to explore vmdk files present in virtual disk .
	/// </summary>

	public class ExploreUsrCntrl : System.Windows.Forms.UserControl
	{
	
		#region  Variables_Declarations
		
		/// <summary>
		/// Raised with the header check box state after the user toggles it or a column 0 click
		/// recomputes it.
		/// </summary>
		internal delegate void SetTreeNodeState(bool p_bChecked);
		internal event SetTreeNodeState eSetNodeState;
		/// <summary>
		/// The subscriber fills p_ExtractedFilePath with the extracted file's path.
		/// </summary>
		internal delegate void extractFileHandler(SysFileID p_objSysFileID, string p_FileName, out string p_ExtractedFilePath);
		internal event extractFileHandler eExtractFile;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// object for logging Exceptions
		/// </summary>
		internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
		private Helper m_objHelper;
		/// <summary>
		/// Header check box; it starts disabled and is enabled only by SetTopCheckBoxstatus when
		/// the table holds exactly one row.
		/// </summary>
		private CheckBox m_objChkBox;
		/// <summary>
		/// Counts rows unchecked by column 0 clicks since the last rebinding or clear; any nonzero
		/// value forces the header box unchecked.
		/// </summary>
		private int m_iUncheckCount;
        private System.Windows.Forms.WebBrowser webBrowser;
        private GalneVan.Tools.SysDataGridView.SysDataGridView dataGridView;
        private GalneVan.Tools.NonFlickerSplitContainer nonFlickerSplitContainer;
        private TableLayoutPanel tableLayoutPanelMain;
		#endregion	// Variable_Declarations


		#region Functions
		
		/// <summary>
		/// constructor
		///	</summary>
		/// <returns>
		/// NA
		/// </returns>
		public  ExploreUsrCntrl()
		{
			InitializeComponent();
			m_objHelper = new Helper();
			m_objHelper.eExtractFile += new PrinoVex.VMwareRecovery.Classes.Helper.extractFileHandler(m_objHelper_eExtractFile);

            // The cache table is created before Helper sets it up and the columns are added, since
            // both work on it through ref.
            this.dataGridView.m_dtCacheSource = new DataTable();

            this.m_objHelper.initFilesTable(ref this.dataGridView.m_dtCacheSource);
            this.m_objHelper.AddColsToDataGrid(ref this.dataGridView);
            this.UpdateDataGrid();

			m_objChkBox = new CheckBox();

			m_objChkBox.Checked	= false;
			m_objChkBox.Enabled = false;

			// The handler is attached before Helper places the box in the grid.
			registerChkBxEvent();

            this.m_objHelper.addCheckBox(ref this.m_objChkBox,ref this.dataGridView);
            this.m_objHelper.DataBindingComplete(ref this.dataGridView);
		}

        private void m_objHelper_eExtractFile(SysFileID p_objSysFileID, string p_FileName, out string p_ExtractedFilePath)
        {
            // Assigned before the try so an empty path is returned when nobody subscribes or the
            // handler throws.
            p_ExtractedFilePath = string.Empty;
            try
            {
                if (eExtractFile != null)
                    eExtractFile(p_objSysFileID, p_FileName,out p_ExtractedFilePath);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExploreUsrCntrl", "m_objHelper_eExtractFile", ex);
            }
        }

	    /// <summary>
	    /// Gives the cached row count, or 0 when the table is null or reading it fails.
	    /// </summary>
	    internal uint getItemCnt()
		{
			uint m_iItemCnt = 0;
			try
			{
                if(this.dataGridView.m_dtCacheSource != null)
                    m_iItemCnt = (uint)this.dataGridView.m_dtCacheSource.Rows.Count;
			}
			catch(Exception)
			{
			}
			return m_iItemCnt;
		}
		
		private void registerChkBxEvent()
		{
			// Register event to this checkbox.
			m_objChkBox.CheckedChanged += new System.EventHandler(m_objChkBox_CheckedChanged);
		}

		private void UnregisterChkBxEvent()
		{
			// Unregister event from this checkbox.
			m_objChkBox.CheckedChanged -= new System.EventHandler(m_objChkBox_CheckedChanged);
		}

		/// <summary>
		/// A user toggle of the header box applies its state to every row and then forwards it.
		/// </summary>
		private void m_objChkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetCheckedStatus(m_objChkBox.Checked);
				if(eSetNodeState != null)
					eSetNodeState(m_objChkBox.Checked);
			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl","m_objChkBox_CheckedChanged",ex);
			}
		}

		/// <summary>
		/// Writes the status into the column named " " of each row. The header box is set only when
		/// rows exist. Given a new value, that assignment raises CheckedChanged, which runs this
		/// method again and raises eSetNodeState. The second pass stops, because Checked no longer
		/// changes.
		/// </summary>
		internal void SetCheckedStatus(bool p_bStatus)
		{
			try
			{
                for (int iRowIndex = 0; iRowIndex < this.dataGridView.m_dtCacheSource.Rows.Count; iRowIndex++)
				{
                    this.dataGridView.m_dtCacheSource.Rows[iRowIndex][" "] = p_bStatus;
				}
				if (this.dataGridView.m_dtCacheSource.Rows.Count > 0)
					m_objChkBox.Checked = p_bStatus;
                dataGridView.Update();
                dataGridView.Refresh();
			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl","SetCheckedStatus",ex);
			}
		}

        /// <summary>
        /// Recomputes the header box from the rows, reapplies Helper's binding setup, then redraws
        /// the grid.
        /// </summary>
        internal void UpdateDataGrid()
        {
            try
            {
                m_objHelper.UpdateCheckBoxUsingRowCnt(this.dataGridView.m_dtCacheSource, ref m_objChkBox);
                this.m_objHelper.DataBindingComplete(ref this.dataGridView);
                this.dataGridView.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExploreUsrCntrl", "UpdateDataGrid", ex);
            }
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
           try
           {
               m_objHelper.DataBindingComplete(ref this.dataGridView);
               // A rebinding invalidates the click tally, so it restarts from zero.
               m_iUncheckCount = 0;
           }
            catch(Exception ex)
            {
                m_objLogFile.LogError("ExploreUsrCntrl", "dataGridView_DataBindingComplete", ex);
            }
        }
		/// <summary>
		/// Returns null if Helper throws.
		/// </summary>
		internal ArrayList getSelectedIds()
		{
			ArrayList arrSelIds = null;
			try
			{
				arrSelIds = m_objHelper.getSelectedIds(ref this.dataGridView);
			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl","getSelectedIds",ex);
			}
			return arrSelIds;
		}

		internal DataTable getDataSource()
		{
            return this.dataGridView.m_dtCacheSource;
		}

		/// <summary>
		/// Clears the rows and unchecks the header box without raising eSetNodeState.
		/// </summary>
		internal void ClearGrid()
		{
			try
			{
				// Reset check box without raising its event.
				UnregisterChkBxEvent();
				m_iUncheckCount = 0;
				m_objChkBox.Checked = false;
				registerChkBxEvent();

                if (this.dataGridView.m_dtCacheSource != null)
                    this.dataGridView.m_dtCacheSource.Clear();

                this.dataGridView.UpdateSysGridView();

			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl","ClearGrid",ex);
			}
		}
		#region GridEventHandlers

        /// <summary>
        /// Example with two checked rows and a count of 0: unchecking one row makes the count 1, so
        /// the header box is unchecked; checking it again returns the count to 0, and IfAllChecked
        /// then lets the header box be checked.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {

                    // Disable event handling for check box to avoid cycling.
                    UnregisterChkBxEvent();

                    // Cell 0 already holds the new value: the grid is read-only, and its own
                    // CellClick handler, added before this one, has toggled it. False here means
                    // the row was just unchecked, which raises the count.
                    if (!(bool)this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                        m_iUncheckCount++;
                    else
                        if (m_iUncheckCount > 0)
                            m_iUncheckCount--;

                    // Both tests are needed: the count only reflects clicks since the last reset,
                    // so rows unchecked in other ways are caught by IfAllChecked.
                    if ((m_iUncheckCount == 0) && (m_objHelper.IfAllChecked(this.dataGridView.m_dtCacheSource)))
                        m_objChkBox.Checked = true;

                    if (m_iUncheckCount > 0)
                        m_objChkBox.Checked = false;

                    // Enable event handling again.
                    registerChkBxEvent();

                    // Raised after the handler is re-attached, with whatever state the header box
                    // now holds.
                    if (this.eSetNodeState != null)
                        eSetNodeState(m_objChkBox.Checked);
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.LogError("ExploreUsrCntrl", "dataGridView_CellClick", ex);
            }
        }
		
    
		/// <summary>
		/// An unchecked status adds one to the count, so a later row click back to checked only
		/// brings the count to zero and leaves the decision to IfAllChecked.
		/// </summary>
		internal void SetTopCheckBoxstatus(bool p_bStatus)
		{
			try
			{
				// This function is used to Call when the Corresponding
				// folder Checkbox is checked
				
				// Disable event handling for check box to avoid cycling.
				UnregisterChkBxEvent();
                if (this.dataGridView.m_dtCacheSource != null && this.dataGridView.m_dtCacheSource.Rows.Count == 1)
					m_objChkBox.Enabled = true;

				m_objChkBox.Checked = p_bStatus;
				
				if(!p_bStatus)
					m_iUncheckCount ++;

				// Enable event handling again.
				registerChkBxEvent();

			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl","SetTopCheckBoxstatus",ex);
			}
		}
		



		private void dataGridView_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			try
			{
				// Only selection changes refresh the preview. MultiSelect is off, so at most one
				// row is previewed at a time. Mono hands the row's whole new state here, so the
				// Selected flag is tested on its own.
				if ((e.StateChanged & DataGridViewElementStates.Selected) != 0)
				{
					m_objHelper.PreviewSelRows(e.Row, this.webBrowser);							
				}
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("ExploreUsrCntrl", "dataGridView_RowStateChanged", ex);
			}
		}
	
		#endregion //GridEventHandlers
			# region Dispose
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// 
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Lays out the grid above the browser in a horizontal split with a fixed splitter at 224.
		/// It makes the grid read-only, virtual, and single full-row select, and wires the three
		/// grid handlers.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.nonFlickerSplitContainer = new GalneVan.Tools.NonFlickerSplitContainer();
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.dataGridView = new GalneVan.Tools.SysDataGridView.SysDataGridView();
			this.nonFlickerSplitContainer.Panel1.SuspendLayout();
			this.nonFlickerSplitContainer.Panel2.SuspendLayout();
			this.nonFlickerSplitContainer.SuspendLayout();
			this.tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Location = new Point(0, 0);
			this.webBrowser.Margin = new Padding(0);
			this.webBrowser.MinimumSize = new Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.webBrowser.Size = new Size(694, 231);
			this.webBrowser.TabIndex = 1;
			// 
			// nonFlickerSplitContainer
			// 
			this.nonFlickerSplitContainer.Dock = DockStyle.Fill;
			this.nonFlickerSplitContainer.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.nonFlickerSplitContainer.IsSplitterFixed = true;
			this.nonFlickerSplitContainer.Location = new Point(0, 0);
			this.nonFlickerSplitContainer.Margin = new Padding(0);
			this.nonFlickerSplitContainer.Name = "nonFlickerSplitContainer";
			this.nonFlickerSplitContainer.Orientation = Orientation.Horizontal;
			this.nonFlickerSplitContainer.Panel1.BackColor = SystemColors.Control;
			this.nonFlickerSplitContainer.Panel1.Controls.Add(this.dataGridView);
			this.nonFlickerSplitContainer.Panel2.BackColor = SystemColors.Control;
			this.nonFlickerSplitContainer.Panel2.Controls.Add(this.webBrowser);
			this.nonFlickerSplitContainer.Size = new Size(694, 459);
			this.nonFlickerSplitContainer.SplitterDistance = 224;
			this.nonFlickerSplitContainer.TabIndex = 1;
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelMain.Controls.Add(this.nonFlickerSplitContainer, 0, 0);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 1;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelMain.Size = new Size(694, 459);
			this.tableLayoutPanelMain.TabIndex = 2;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView.BackgroundColor = SystemColors.ButtonHighlight;
			this.dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = Color.AliceBlue;
			dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Dock = DockStyle.Fill;
			this.dataGridView.EnableHeadersVisualStyles = false;
			this.dataGridView.GridColor = Color.FromArgb(190, 218, 255);
			this.dataGridView.Location = new Point(0, 0);
			this.dataGridView.Margin = new Padding(0);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.PagingSize = 0;
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new Size(694, 224);
			this.dataGridView.TabIndex = 1;
			this.dataGridView.VirtualMode = true;
			this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
			this.dataGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
			this.dataGridView.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dataGridView_RowStateChanged);
			// 
			// ExploreUsrCntrl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ExploreUsrCntrl";
			this.Size = new Size(694, 459);
			this.nonFlickerSplitContainer.Panel1.ResumeLayout(false);
			this.nonFlickerSplitContainer.Panel2.ResumeLayout(false);
			this.nonFlickerSplitContainer.ResumeLayout(false);
			this.tableLayoutPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		#endregion //Functions
    }
}
