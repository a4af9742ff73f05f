/*
 * Extends the WinForms DataGridView so that its row count and cell values come from a cached
 * DataTable rather than from data binding. A caller passes the table to SetVirtualDataSource,
 * which stores it and sets RowCount through UpdateSysGridView; CellValueNeeded then reads each
 * cell from that table by row and column index. Clicking a column header sorts the cached table in
 * place and toggles between ascending and descending. Clicking a check box column flips the stored
 * value. Errors on these paths are swallowed by empty catch blocks, so a failure leaves the grid
 * unchanged or showing zero rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalneVan.Tools.SysDataGridView
{
    public class SysDataGridView : DataGridView
    {

        private DataTable m_PageTable;

        /// <summary>
        /// The table that every cell value is read from, and the table that sorting and clearing
        /// change; it is the caller's own table, not a copy.
        /// </summary>
        public DataTable m_dtCacheSource;

        private int m_PagingSize;
        public int PagingSize
        {
            get { return m_PagingSize; }
            set { m_PagingSize = value; }
        }

        private int m_TotalPage;
        private int m_CurrentPage;
        private int m_RecordCount;

        /// <summary>
        /// These fields hold the last sorted column and its direction so that a second click on the
        /// same header reverses the order. Both start empty, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private string m_prevColName;
        private string m_prevDirection;

        /// <summary>
        /// Initialises the sort state before SetGridProperties wires the event handlers, because
        /// the header-click handler compares against these strings.
        /// </summary>
        public SysDataGridView()
        {
            m_prevColName = "";
            m_prevDirection = "";
            SetGridProperties();


        }

        /// <summary>
        /// Removes the rows from the caller's table and resets RowCount to zero. If no table has
        /// been set, the null access throws and is ignored, and UpdateSysGridView is not reached.
        /// </summary>
        public void ClearSysGridView()
        {
            try
            {
                m_dtCacheSource.Rows.Clear();
                UpdateSysGridView();
                
            }
            catch (Exception)
            {

            }
        }



        /// <summary>
        /// Stores the table by reference, so later sorts and clears act on the caller's DataTable.
        /// </summary>
        public void SetVirtualDataSource(DataTable p_objDataTable)
        {
            try
            {
                m_dtCacheSource = p_objDataTable;

                UpdateSysGridView();
            }
            catch
            {
 
            }
        }

        /// <summary>
        /// Keeps RowCount equal to the number of rows in the cached table, because CellValueNeeded
        /// indexes rows directly. A null table gives zero rows, and any exception also falls back
        /// to zero.
        /// </summary>
        public void UpdateSysGridView()
        {
            try
            {
                if (m_dtCacheSource != null && m_dtCacheSource.Rows != null)
                {
                    this.RowCount = m_dtCacheSource.Rows.Count;
                }
                else
                {
                    this.RowCount = 0;
                }
            }
            catch (Exception e)
            {
                this.RowCount = 0;
            }
        }

        /// <summary>
        /// The arguments are not read. When the page count is above one, the page position is reset
        /// to the first page (0).
        /// </summary>
        public void SetPageControlData(ref DataTable p_objRecordTable,
                                        int p_intPagingSize,
                                        string p_strFolderName)
        {

            try
            {
                initGrid();

                if (m_TotalPage > 1)
                {
                    m_CurrentPage = 0;
                }

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Applies the fixed look and read-only full-row selection, then subscribes the painting,
        /// click, sort and cell-value handlers; it runs once from the constructor.
        /// </summary>
        private void SetGridProperties()
        {
            try
            {
                this.GridColor = Color.FromArgb(190, 218, 255);   
                this.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                this.ReadOnly = true;
                this.RowHeadersVisible = false;
                this.Dock = DockStyle.Fill;
                this.BackgroundColor = Color.White;
                this.EnableHeadersVisualStyles = false;
                this.AllowUserToResizeRows = false;

                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;

                this.RowHeadersVisible = false;

                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.ColumnHeadersDefaultCellStyle.BackColor = Color.AliceBlue;

                // Each subscription is made only here, so calling this method again would attach
                // the handlers a second time.
                this.CellPainting += SysDataGridView_CellPainting;
                this.CellClick += SysDataGridView_CellClick;
                this.ColumnHeaderMouseClick += SysDataGridView_ColumnHeaderMouseClick;
                CellValueNeeded += SysDataGridView_CellValueNeeded;
            }
            catch (Exception e)
            {

            }
        }

        private void SysDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The column Name, which names the table column, is used as the DataView column
                // name, with the header text as the fallback. If it matches no table column, the
                // sort throws and the click is ignored.
                string strColName = this.Columns[e.ColumnIndex].Name;
                if (string.IsNullOrEmpty(strColName))
                {
                    strColName = this.Columns[e.ColumnIndex].HeaderText;
                }

                sortGridViewTable(strColName);
            }
            catch
            {
            }
        }

        private void SysDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            
            try
            {
                // Only check box columns are toggled. A header click has RowIndex -1, and a value
                // that Convert.ToBoolean cannot handle throws; both cases end in the empty catch.
                if (this.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn))
                {
                    bool blIsChecked = Convert.ToBoolean(m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex]);
                    m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex] = !blIsChecked;

                    // Repaints the grid so CellValueNeeded supplies the toggled value from the
                    // table.
                    this.Refresh();
                }
            }
            catch
            {
 
            }     
        }


        /// <summary>
        /// The grid column index is used as the table column ordinal, so grid columns must be in
        /// the same order as the table columns.
        /// </summary>
        public void SysDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                Object objVal = m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex];
                if (objVal.GetType() == typeof(Image) || objVal.GetType() == typeof(Bitmap))
                {    
                    e.Value = (Bitmap)objVal;
                    
                }
                else
                {
                    e.Value = objVal;
                }
            }
            catch (Exception)
            {

            }
        }

        private void SysDataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a negative Delta, a downward wheel turn, moves the page forward.
                int intScrollValue = e.Delta;

                if (this.DataSource != null)
                {
                    DataTable dtDataSource = (DataTable)this.DataSource;


                    if (intScrollValue < 0)
                    {
                        m_RecordCount = dtDataSource.Rows.Count;
                        // The page count is rounded up. With 25 rows and a page size of 10, 25 %
                        // 10 is 5, so the count is 25 / 10 + 1 = 3; with 20 rows it is exactly 2.
                        // A page size of zero throws here and the event is ignored.
                        if (m_RecordCount % m_PagingSize == 0)
                        {
                            m_TotalPage = dtDataSource.Rows.Count / m_PagingSize;
                        }
                        else
                        {
                            m_TotalPage = (dtDataSource.Rows.Count / m_PagingSize) + 1;
                        }

                        m_CurrentPage = m_CurrentPage + 1;

                        if (m_CurrentPage <= m_TotalPage)
                        {
                            initGrid();
                        }
                    }

                }

            }
            catch
            {
            }
        }

        private void SysDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Only a one-step downward scroll advances the page, using the same rounded-up
                // page count as the mouse-wheel handler.
                if (e.Type== ScrollEventType.SmallIncrement && this.DataSource!=null)
                {
                    DataTable dtDataSource = (DataTable)this.DataSource;

                    m_CurrentPage = m_CurrentPage + 1;

                    m_RecordCount = dtDataSource.Rows.Count;
                    if (m_RecordCount % m_PagingSize == 0)
                    {
                        m_TotalPage = dtDataSource.Rows.Count / m_PagingSize;
                    }
                    else
                    {
                        m_TotalPage = (dtDataSource.Rows.Count / m_PagingSize) + 1;
                    }

                    if (m_CurrentPage <= m_TotalPage)
                    {
                        initGrid();
                    }
                }
            }
            catch
            {
            }
        }


        public void initGrid()
        {
        }

        private void SysDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // A negative RowIndex marks a header cell. These cells get a vertical gradient
                // from white to the grid line colour, then only the border and text are drawn on
                // top. Setting Handled stops the default header painting from covering the
                // gradient.
                if (e.RowIndex < 0)
                {
                    Brush brush = new LinearGradientBrush(
                          e.CellBounds,
                          Color.White,
                          Color.FromArgb(190, 218, 255),   
                          LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                    brush.Dispose();
                    e.Paint(e.CellBounds,
                     DataGridViewPaintParts.Border |
                     DataGridViewPaintParts.ContentForeground);
                    e.Handled = true;
                }
            }
            catch (Exception e1)
            {
            }

        }

        public void sortGridViewTable(String p_strColName)
        {
            string sortColNameAndDir = null;
            string direction       = null;

            try
            {
                // Clicking "Name" twice gives "Name ASC" and then "Name DESC"; switching to
                // another column starts it at ASC again.
                if (m_prevColName.Equals(p_strColName))
                {
                    if (m_prevDirection.Equals("ASC"))
                    {
                        direction = "DESC";
                        m_prevDirection = direction;
                    }
                    else if (m_prevDirection.Equals("DESC"))
                    {
                        direction = "ASC";
                        m_prevDirection = direction;
                    }
                }
                else
                {
                    m_prevColName =p_strColName;
                    direction     = "ASC";
                    m_prevDirection = direction;
                }

                sortColNameAndDir = p_strColName + " " + direction;
                ResortTable(sortColNameAndDir);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The sort string follows the DataView.Sort syntax of a column name followed by ASC or
        /// DESC. This method has no catch of its own, so its callers handle the errors.
        /// </summary>
        private void ResortTable(String sortColNameAndDir)
        {
            m_dtCacheSource.DefaultView.Sort = sortColNameAndDir;   
            // The rows are copied out in view order and merged back after the table is cleared, so
            // the Rows collection itself ends up sorted. CellValueNeeded reads Rows by index, so
            // sorting the view alone would not change what the grid shows.
            DataTable sortedTable = m_dtCacheSource.DefaultView.ToTable();
            m_dtCacheSource.Clear();

            m_dtCacheSource.Merge(sortedTable);
            this.Refresh();
        }
    }
}
