/*
 * Adds a search-criteria panel above the inherited explore view and turns its input into events
 * for the owner. Search packs the text, the date tick, the chosen date type and both picker values
 * into a SearchInfoParams and raises eSearchItem. Clear resets the text and tick box, empties the
 * grid and raises eSearchCleared. Both handlers log exceptions through m_objLogFile and do not
 * pass them on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.VMwareCommon;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
	/// <summary>
	/// The Search panel's view: the explore grid with its header tick box and preview pane, below
	/// the search criteria. The criteria stay disabled until a machine is listed.
	/// </summary>
	public class SearchUsrCntrl : ExploreUsrCntrl
	{
		#region  Variables_Declarations

		internal delegate void SearchCleared();
		internal event SearchCleared eSearchCleared;
		internal delegate void SearchFile(SearchInfoParams p_infoParams);
		internal event SearchFile eSearchItem;

		private GalneVan.Tools.SysPanel.SysPanel sysPanel_Search;
		private Label labelSearchText;
		private TextBox textBoxSearch;
		private CheckBox checkBoxDateFilter;
		private ComboBox comboBoxDateType;
		private Label labelFrom;
		private DateTimePicker dateTimePickerFrom;
		private Label labelTo;
		private DateTimePicker dateTimePickerTo;
		private GalneVan.Tools.SysButton.SysButton sysButton_Search;
		private GalneVan.Tools.SysButton.SysButton sysButton_Clear;
		#endregion	// Variable_Declarations


		#region Functions

		public SearchUsrCntrl()
		{
			InitializeComponent();
			comboBoxDateType.Items.AddRange(new object[] { DateFilterType.Created, DateFilterType.Modified, DateFilterType.LastAccess });
			comboBoxDateType.SelectedIndex = 0;
			// CheckedChanged does not fire for the designer's unticked default, so the handler is
			// called directly to start with the date controls disabled; the combo already shows
			// Created at index 0.
			checkBoxDateFilter_CheckedChanged(this, EventArgs.Empty);
		}

		internal void EnableSearchControls()
		{
			// InitializeComponent starts the panel disabled, so no search can be raised before
			// this is called.
			sysPanel_Search.Enabled = true;
		}

		/// <summary>
		/// The date type and range take part only while the date box is ticked.
		/// </summary>
		private void checkBoxDateFilter_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxDateType.Enabled = dateTimePickerFrom.Enabled = dateTimePickerTo.Enabled = checkBoxDateFilter.Checked;
		}

		/// <summary>
		/// With the date box unticked the search carries no date filter (DateFilterType.None).
		/// </summary>
		private void sysButton_Search_Click(object sender, EventArgs e)
		{
			try
			{
				DateFilterType dateFilterType = DateFilterType.None;
				// The null check comes first because unboxing a null SelectedItem to the enum
				// would throw.
				if (checkBoxDateFilter.Checked && comboBoxDateType.SelectedItem != null)
					dateFilterType = (DateFilterType)comboBoxDateType.SelectedItem;
				// Both picker values are sent even when the box is unticked; the Checked flag
				// passed with them tells the receiver whether they apply.
				if (eSearchItem != null)
					eSearchItem(new SearchInfoParams(textBoxSearch.Text, checkBoxDateFilter.Checked, dateFilterType, dateTimePickerFrom.Value, dateTimePickerTo.Value));
			}
			catch (Exception ex)
			{
				m_objLogFile.LogError("SearchUsrCntrl", "sysButton_Search_Click", ex);
			}
		}

		private void sysButton_Clear_Click(object sender, EventArgs e)
		{
			try
			{
				textBoxSearch.Text = string.Empty;
				// Unticking raises CheckedChanged, which disables the date controls again.
				checkBoxDateFilter.Checked = false;
				ClearGrid();
				if (eSearchCleared != null)
					eSearchCleared();
			}
			catch (Exception ex)
			{
				m_objLogFile.LogError("SearchUsrCntrl", "sysButton_Clear_Click", ex);
			}
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.sysPanel_Search = new GalneVan.Tools.SysPanel.SysPanel();
			this.labelSearchText = new Label();
			this.textBoxSearch = new TextBox();
			this.checkBoxDateFilter = new CheckBox();
			this.comboBoxDateType = new ComboBox();
			this.labelFrom = new Label();
			this.dateTimePickerFrom = new DateTimePicker();
			this.labelTo = new Label();
			this.dateTimePickerTo = new DateTimePicker();
			this.sysButton_Search = new GalneVan.Tools.SysButton.SysButton();
			this.sysButton_Clear = new GalneVan.Tools.SysButton.SysButton();
			this.sysPanel_Search.SuspendLayout();
			this.SuspendLayout();
			// 
			// sysPanel_Search
			// 
			this.sysPanel_Search.BackColor = Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this.sysPanel_Search.Controls.Add(this.labelSearchText);
			this.sysPanel_Search.Controls.Add(this.textBoxSearch);
			this.sysPanel_Search.Controls.Add(this.sysButton_Search);
			this.sysPanel_Search.Controls.Add(this.sysButton_Clear);
			this.sysPanel_Search.Controls.Add(this.checkBoxDateFilter);
			this.sysPanel_Search.Controls.Add(this.comboBoxDateType);
			this.sysPanel_Search.Controls.Add(this.labelFrom);
			this.sysPanel_Search.Controls.Add(this.dateTimePickerFrom);
			this.sysPanel_Search.Controls.Add(this.labelTo);
			this.sysPanel_Search.Controls.Add(this.dateTimePickerTo);
			this.sysPanel_Search.Dock = DockStyle.Top;
			this.sysPanel_Search.DoubleBuffer = false;
			this.sysPanel_Search.Enabled = false;
			this.sysPanel_Search.IsCurledEdge = false;
			this.sysPanel_Search.Margin = new Padding(0);
			this.sysPanel_Search.Movable = false;
			this.sysPanel_Search.Name = "sysPanel_Search";
			this.sysPanel_Search.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
			this.sysPanel_Search.Size = new Size(694, 68);
			this.sysPanel_Search.TabIndex = 0;
			// 
			// labelSearchText
			// 
			this.labelSearchText.AutoSize = true;
			this.labelSearchText.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelSearchText.ForeColor = Color.MidnightBlue;
			this.labelSearchText.Location = new Point(8, 12);
			this.labelSearchText.Name = "labelSearchText";
			this.labelSearchText.TabIndex = 0;
			this.labelSearchText.Text = "Search Text :";
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new Point(100, 9);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new Size(260, 21);
			this.textBoxSearch.TabIndex = 1;
			// 
			// sysButton_Search
			// 
			this.sysButton_Search.FlatStyle = FlatStyle.Flat;
			this.sysButton_Search.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.sysButton_Search.Location = new Point(375, 6);
			this.sysButton_Search.Name = "sysButton_Search";
			this.sysButton_Search.Size = new Size(75, 27);
			this.sysButton_Search.TabIndex = 2;
			this.sysButton_Search.Text = "Search";
			this.sysButton_Search.UseVisualStyleBackColor = true;
			this.sysButton_Search.Click += new EventHandler(this.sysButton_Search_Click);
			// 
			// sysButton_Clear
			// 
			this.sysButton_Clear.FlatStyle = FlatStyle.Flat;
			this.sysButton_Clear.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.sysButton_Clear.Location = new Point(458, 6);
			this.sysButton_Clear.Name = "sysButton_Clear";
			this.sysButton_Clear.Size = new Size(75, 27);
			this.sysButton_Clear.TabIndex = 3;
			this.sysButton_Clear.Text = "Clear";
			this.sysButton_Clear.UseVisualStyleBackColor = true;
			this.sysButton_Clear.Click += new EventHandler(this.sysButton_Clear_Click);
			// 
			// checkBoxDateFilter
			// 
			this.checkBoxDateFilter.AutoSize = true;
			this.checkBoxDateFilter.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxDateFilter.ForeColor = Color.MidnightBlue;
			this.checkBoxDateFilter.Location = new Point(8, 42);
			this.checkBoxDateFilter.Name = "checkBoxDateFilter";
			this.checkBoxDateFilter.TabIndex = 4;
			this.checkBoxDateFilter.Text = "Apply Date Filter";
			this.checkBoxDateFilter.CheckedChanged += new EventHandler(this.checkBoxDateFilter_CheckedChanged);
			// 
			// comboBoxDateType
			// 
			this.comboBoxDateType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDateType.Location = new Point(140, 39);
			this.comboBoxDateType.Name = "comboBoxDateType";
			this.comboBoxDateType.Size = new Size(100, 21);
			this.comboBoxDateType.TabIndex = 5;
			// 
			// labelFrom
			// 
			this.labelFrom.AutoSize = true;
			this.labelFrom.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelFrom.ForeColor = Color.MidnightBlue;
			this.labelFrom.Location = new Point(250, 42);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.TabIndex = 6;
			this.labelFrom.Text = "From :";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Format = DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new Point(295, 39);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new Size(110, 21);
			this.dateTimePickerFrom.TabIndex = 7;
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelTo.ForeColor = Color.MidnightBlue;
			this.labelTo.Location = new Point(415, 42);
			this.labelTo.Name = "labelTo";
			this.labelTo.TabIndex = 8;
			this.labelTo.Text = "To :";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Format = DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new Point(445, 39);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new Size(110, 21);
			this.dateTimePickerTo.TabIndex = 9;
			// 
			// SearchUsrCntrl
			// 
			this.Controls.Add(this.sysPanel_Search);
			this.Name = "SearchUsrCntrl";
			this.sysPanel_Search.ResumeLayout(false);
			this.sysPanel_Search.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
		#endregion //Functions
	}
}
