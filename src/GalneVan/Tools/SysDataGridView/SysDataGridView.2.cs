using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools.SysDataGridView
{
    /// <summary>
    /// Virtual-mode style grid: cells are read from m_dtCacheSource by row and column index on
    /// demand, so column order must match the table's column order.
    /// </summary>
    public class SysDataGridView : DataGridView
    {
        #region For store SysGridView's currentpage ,totalpage etc.
        private int m_TotalPage; // total number of page
        private int m_CurrentPage; // current page
        private int m_RecordCount; // total record count
        #endregion

        #region For Store sortname and sort Direction
        private string m_prevColName;
        private string m_prevDirection;
        #endregion

        #region for store Page Records

        private DataTable m_PageTable;

      
        #endregion

        public DataTable m_dtCacheSource = null;
        

        #region m_PagingSize Properties
        /// <summary>
        /// This Property is used to Get/Set paging size.
        /// </summary>
        private int m_PagingSize;
        public int PagingSize
        {
            get { return m_PagingSize; }
            set { m_PagingSize = value; }
        }
        #endregion m_PagingSize Properties

       

        /// <summary>
        /// Constructor of this Component.
        /// </summary>
        public SysDataGridView()
        {
            
            m_TotalPage = 0;
            m_CurrentPage = 0;
            m_RecordCount = 0;
            m_prevColName = "";
            m_prevDirection = "";
            m_PageTable = null;
            m_dtCacheSource  =null;
            m_PagingSize = 0;

            SetGridProperties();
            
        }

        /// <summary>
        /// Clears all records in the grid.
        /// </summary>
        public void ClearSysGridView()
        {
            try
            {
                
                // This throws when no source has been set, and the empty catch then skips the
                // refresh.
                m_dtCacheSource.Rows.Clear();
                UpdateSysGridView();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Sets the data source as virtual data source.
        /// </summary>
        /// <param name="p_objDataTable"></param>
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

        public void UpdateSysGridView()
        {
            try
            {
                // RowCount is the only link to the data. It must be refreshed after rows are added
                // or removed, or the grid will ask for indexes that are out of range.
                if (m_dtCacheSource != null && m_dtCacheSource.Rows != null)
                {
                    RowCount = m_dtCacheSource.Rows.Count;
                }
                else
                {
                    RowCount = 0;
                }
            }
            catch (Exception )
            {
                // If the count cannot be read, the grid is left empty.
                RowCount = 0;
            }

        }

        /// <summary>
        /// This Function Sets page control data
        /// </summary>
        /// <param name="p_objRecordTable">DataTable which the records should be shown.</param>
        /// <param name="p_intPagingSize">Paging size.</param>
        /// <param name="p_strFolderName">Folder Name.</param>
        public void SetPageControlData(ref DataTable p_objRecordTable, int p_intPagingSize, string p_strFolderName)
        {
            try
            {

                
                initGrid();

                // initGrid does not change m_TotalPage, so with 0 or 1 pages the method returns
                // here and the page is not reset.
                if (m_TotalPage <= 1)
                {
                    return;
                }
                m_CurrentPage = 0;

               
            }
            catch (Exception)
            {

            }
        }

        #region SysGridView Private Functions and events
        /// <summary>
        /// Sets properties for the DataGridView.
        /// </summary>
        private void SetGridProperties()
        {
            try
            {
                this.GridColor = Color.FromArgb(190, 218, 255);

                CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;

                this.ReadOnly = true;

                this.RowHeadersVisible = false;

                this.Dock = DockStyle.Fill;

               
                BackgroundColor = Color.White;


                // This must stay false, or the header back color and custom paint can be replaced
                // by the visual style.
                this.EnableHeadersVisualStyles = false;

                this.AllowUserToResizeRows = false;

                this.AllowUserToAddRows = false;

                this.AllowUserToDeleteRows = false;

                

                this.RowHeadersVisible = false;

                 this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                 this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                 // With Fill mode the columns share the width and no horizontal scrollbar appears.
                 this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                 this.ColumnHeadersDefaultCellStyle.BackColor = Color.AliceBlue;
                
                



                // Handlers are attached once here, from the constructor, so creating one grid
                // never wires the same handler twice.
                CellPainting += new DataGridViewCellPaintingEventHandler(SysDataGridView_CellPainting);

                

                CellClick += new DataGridViewCellEventHandler(SysDataGridView_CellClick);

                this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(SysDataGridView_ColumnHeaderMouseClick);

                this.CellValueNeeded += new DataGridViewCellValueEventHandler(SysDataGridView_CellValueNeeded);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sorts the grid based on column .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The column Name, which names the table column, wins over the header text, and the
                // header text is only the fallback for a blank Name.
                string strColName = Columns[e.ColumnIndex].Name;

              

                if (String.IsNullOrEmpty(strColName))
                {
                    strColName = Columns[e.ColumnIndex].HeaderText;
                }

                 sortGridViewTable(strColName);
                
            }
            catch
            {
            }
        }

       

        /// <summary>
        /// This Function performs necessary action when you clicking an DataGridView cell.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event Arguments.</param>
        private void SysDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
          
            try
            {
                if (Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn))
                {
                    // The checkbox state is kept in the cache table, not in the cell, so the
                    // toggle writes back to the row and repaints. A DBNull value fails the
                    // conversion and the click is ignored.
                    bool isChecked = Convert.ToBoolean(m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex]);
                    m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex] = !isChecked;
                    this.Refresh();
                }
            }
            catch
            {
            }
        }


        public void SysDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int i = 0;

           
            try
            {
                // The column index is used directly as the table column index, so grid columns
                // must line up one-to-one with table columns. Any failure here, including a null
                // source, leaves the cell empty.
                Object myvalue = m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex];
                if (myvalue.GetType() == typeof(Image) || myvalue.GetType() == typeof(Bitmap))
                {
                    e.Value = (Bitmap)myvalue;
                }
                else
                {
                    e.Value = myvalue;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// This function performs the necessary actions when user wheel mouse on DataGridView.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Event Arguments.</param>
        private void SysDataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                int i = e.Delta;


                if (DataSource != null)
                {                    
                    DataTable dt = (DataTable)DataSource;

                    // Only a downward wheel, which has a negative delta, moves to the next page.
                    if (i < 0)
                    {
                        m_RecordCount = dt.Rows.Count;

                        // This is a ceiling division. For example, 25 rows with a paging size of
                        // 10 give 3 pages, and 20 rows give 2. A paging size of 0 throws here and
                        // the catch hides it.
                        if (m_RecordCount % m_PagingSize == 0)
                        {
                            m_TotalPage = dt.Rows.Count / m_PagingSize;
                        }
                        else
                        {
                            m_TotalPage = dt.Rows.Count / m_PagingSize + 1;
                        }
                        // The page counter keeps growing even past the last page. Only the check
                        // below stops the load.
                        m_CurrentPage++;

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

        /// <summary>
        /// This function performs the necessary actions when user scroll on DataGridView.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Event Arguments.</param>
        private void SysDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (e.Type == ScrollEventType.SmallIncrement && DataSource != null)
                {                    
                    DataTable dt = (DataTable)DataSource;

                    

                    // Only a one-step scroll down moves the page forward, and the counter is
                    // bumped before the total is computed.
                    m_CurrentPage++;
                    m_RecordCount = dt.Rows.Count;

                    if (m_RecordCount % m_PagingSize == 0)
                    {
                        m_TotalPage = dt.Rows.Count / m_PagingSize;
                    }
                    else
                    {
                        m_TotalPage = dt.Rows.Count / m_PagingSize + 1;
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

        /// <summary>
        /// Initializes the DataGridView.
        /// </summary>
        public void initGrid()
        {
           
        }


        /// <summary>
        /// This function performs the necessary action when customs paints the DataGridView.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Event Argument.</param>
        private void SysDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // A negative row index is a header cell. Only headers get custom painting, and
                // body cells keep the default look.
                if (e.RowIndex < 0)
                {
                    //Draws the header row for the grid

                    Brush headerBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.CellBounds, Color.White, Color.FromArgb(190, 218, 255), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(headerBrush, e.CellBounds);

                    // The gradient brush holds a GDI+ resource, so it is released after every
                    // header paint.
                    headerBrush.Dispose();

                    // The background is already filled, so only the border and text are drawn over
                    // the gradient. Setting Handled stops the default paint from covering it.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentForeground);

                    e.Handled = true;
                }


            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// This function performs the necessary action when user wants to sort datatable based on column.
        /// </summary>
        /// <param name="p_strColName">Column Name.</param>
        ///to sort the grid view
        public void sortGridViewTable(string p_strColName)
        {
            string strSortDirection = null;
            string strSortColNameAndDir = null;

           

            try
            {
                // A click on the same header flips between ASC and DESC. A click on a new header
                // always starts with ASC.
                if (m_prevColName.Equals(p_strColName) == true)
                {
                    if (m_prevDirection.Equals("ASC") == true)
                    {
                        strSortDirection = "DESC";
                        m_prevDirection = strSortDirection;
                    }
                    else if (m_prevDirection.Equals("DESC") == true)
                    {
                        strSortDirection = "ASC";
                        m_prevDirection = strSortDirection;
                    }
                }
                else
                {
                    m_prevColName = p_strColName;
                    strSortDirection = "ASC";
                    m_prevDirection = strSortDirection;
                }


                // The column name is used as a sort column name, so it must match a table column
                // name. Names with spaces would need brackets to parse as a sort expression.
                strSortColNameAndDir = p_strColName + " " + strSortDirection;
                ResortTable(strSortColNameAndDir);
                
            }
            catch
            {
            }
        }


        /// <summary>
        /// This function sorts the DataGridView.
        /// </summary>
        /// <param name="sortColNameAndDir">Sort ColumnName and Direction.</param>
        private void ResortTable(string sortColNameAndDir)
        {
            // Sorting only sets the view order, so the rows are copied out in sorted order and the
            // table is refilled; cells are read by row index, so the grid needs the table itself
            // to be reordered.
            m_dtCacheSource.DefaultView.Sort = sortColNameAndDir;
            DataTable tmpTbl = m_dtCacheSource.DefaultView.ToTable();
            // Clear must run before Merge, or Merge would add the sorted copy on top of the rows
            // already there and double the count. RowCount is not reset here because the row total
            // stays the same.
            m_dtCacheSource.Clear();
            m_dtCacheSource.Merge(tmpTbl);
            this.Refresh();
        }
        #endregion SysGridView Private Functions and events
    }
}
