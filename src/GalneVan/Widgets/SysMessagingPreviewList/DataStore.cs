/*
 * Builds the empty DataTable layouts behind the contact, journal and calendar lists, and adds
 * columns and header icons to a SysDataGridView. Callers take a table from one of the three
 * factory methods, fill its rows, and shape the grid with the two column helpers. Both grid
 * helpers catch any exception and pass it to MainUserControl.LogError with CLASS_NAME instead of
 * rethrowing it. ResourceMapper sits alongside as a holder of resource-name strings and one
 * language setting shared by every instance.
 */
using System;
using System.Data;


using System.Windows.Forms;
using System.Drawing;

using GalneVan.Tools;
using TORTEZA.SysMessagingItems;
using log4net;


namespace GalneVan.Widgets.SysMessagingPreviewList
{
    internal static class DataStore
    {
        /// <summary>
        /// Tag passed to MainUserControl.LogError. The static constructor sets it before any member
        /// of the class first runs, so every catch block below sees it assigned.
        /// </summary>
        private static String CLASS_NAME;

        static DataStore()
        {
            CLASS_NAME = "DataStore";
        }

        /// <summary>
        /// Creates an empty table with the columns used to list contacts.
        /// </summary>
        internal static DataTable GetEmptyContactsFieldsDT()
        {
            // Columns added with only a name are string columns, so every column here without an
            // explicit type takes text. The table is returned with no rows.
            DataTable dtContacts = new DataTable("ContactsFields");
            dtContacts.Columns.Add("CheckBox", typeof(bool));
            dtContacts.Columns.Add("IsAttachment", typeof(Image));
            // A bool flag, kept apart from the IsAttachment column, which holds an Image for
            // display.
            dtContacts.Columns.Add("HasAttachment", typeof(bool));
            dtContacts.Columns.Add("FullName");
            dtContacts.Columns.Add("Company");
            dtContacts.Columns.Add("Designation");
            dtContacts.Columns.Add("EmailAddress1");
            dtContacts.Columns.Add("EmailAddress2");
            dtContacts.Columns.Add("EmailAddress3");
            dtContacts.Columns.Add("BusinessPhone1");
            dtContacts.Columns.Add("HomePhone1");
            dtContacts.Columns.Add("MobilePhone1");
            dtContacts.Columns.Add("FolderIDString");
            dtContacts.Columns.Add("UniqueContactID");
            // Typed as ContactID, so each row carries a ContactID object rather than a string in
            // this column.
            dtContacts.Columns.Add("ContactID", typeof(ContactID));
            return dtContacts;
        }

        /// <summary>
        /// Creates an empty table with the columns used to list journal entries.
        /// </summary>
        internal static DataTable GetEmptyJournalsFieldsDT()
        {
            // The check column is spelled "CHECKITEM" here, "CheckBox" for contacts and
            // "CheckItem" for calendar items. Code that reads the column by name must use the
            // spelling of its own table.
            DataTable dtJournals = new DataTable("JournalFields");
            dtJournals.Columns.Add("CHECKITEM", typeof(bool));
            dtJournals.Columns.Add("IsAttachment", typeof(Image));
            dtJournals.Columns.Add("EntryType");
            dtJournals.Columns.Add("Subject");
            // StartDate and Duration are string columns, so any sort on them compares text rather
            // than dates or numbers.
            dtJournals.Columns.Add("StartDate");
            dtJournals.Columns.Add("Duration");
            dtJournals.Columns.Add("Company");
            dtJournals.Columns.Add("Contact");
            dtJournals.Columns.Add("Category");
            // Typed as object, so the column accepts a value of any type.
            dtJournals.Columns.Add("JournalID", typeof(object));
            return dtJournals;
        }

        /// <summary>
        /// Creates an empty table with the columns used to list calendar items.
        /// </summary>
        internal static DataTable GetEmptyCalendarFieldsDT()
        {
            DataTable dtCalendar = new DataTable("CalendarFields");
            dtCalendar.Columns.Add("CheckItem", typeof(bool));
            dtCalendar.Columns.Add("IsAttachment", typeof(Image));
            dtCalendar.Columns.Add("Subject");
            dtCalendar.Columns.Add("Location");
            dtCalendar.Columns.Add("StartDate");
            dtCalendar.Columns.Add("End");
            dtCalendar.Columns.Add("RecPattern");
            dtCalendar.Columns.Add("Category");
            // IsRecurrence is a bool, while RecPattern above stores the pattern as text.
            dtCalendar.Columns.Add("IsRecurrence", typeof(bool));
            dtCalendar.Columns.Add("CalendarID", typeof(object));
            return dtCalendar;
        }

        /// <summary>
        /// Adds a text box, check box or image column to the grid.
        /// </summary>
        internal static void AddColumnsToDataGridView(String ColumnName, String HeaderText, bool Visible, ColumnType colType, ref GalneVan.Tools.SysDataGridView.SysDataGridView p_dataGridView)
        {
            // Any failure here is logged and swallowed, so the grid can be left without the
            // requested column and the caller is not told.
            try
            {
                // Only the three listed ColumnType values are handled. Any other value adds
                // nothing and logs nothing.
                if (colType == ColumnType.TextBox)
                {
                    DataGridViewColumn textColumn = new DataGridViewTextBoxColumn();
                    textColumn.Name = ColumnName;
                    textColumn.HeaderText = HeaderText;
                    textColumn.Visible = Visible;
                    p_dataGridView.Columns.Add(textColumn);
                    // Update repaints the invalidated parts of the grid at once, so the new column
                    // appears before the method returns.
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Checkbox)
                {
                    DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
                    checkColumn.Name = ColumnName;
                    checkColumn.HeaderText = HeaderText;
                    checkColumn.Visible = Visible;
                    // A width of 17 pixels leaves room for a 16-pixel check box or icon. The image
                    // column below uses the same width.
                    checkColumn.Width = 17;
                    p_dataGridView.Columns.Add(checkColumn);
                    p_dataGridView.Update();
                }
                else if (colType == ColumnType.Image)
                {
                    DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
                    imageColumn.Name = ColumnName;
                    imageColumn.HeaderText = HeaderText;
                    imageColumn.Visible = Visible;
                    imageColumn.Width = 17;
                    p_dataGridView.Columns.Add(imageColumn);
                    p_dataGridView.Update();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToDataGridView", ex);
            }
        }

        /// <summary>
        /// Places an image on the header of the given column.
        /// </summary>
        internal static void AddImageToDataGridViewColumnHeader(int ColumnIndex, Image objImage, ref GalneVan.Tools.SysDataGridView.SysDataGridView p_objGridView)
        {
            try
            {
                // A row index of -1 asks for the header cell, and true clips the rectangle to the
                // part on screen. A column that is not displayed gives an empty rectangle, which
                // puts the icon at (2, 2).
                Rectangle headerRect = p_objGridView.GetCellDisplayRectangle(ColumnIndex, -1, true);
                PictureBox pictureBox = new PictureBox();
                pictureBox.Width = 16;
                pictureBox.Height = 16;
                pictureBox.Image = objImage;
                pictureBox.BorderStyle = BorderStyle.None;
                pictureBox.BackColor = Color.Transparent;
                // Sets a 2-pixel inset from the header's top-left corner, which fits the 16x16 box
                // inside a 17-pixel-wide column.
                pictureBox.Location = new Point(headerRect.Location.X + 2, headerRect.Location.Y + 2);
                // The PictureBox is a child control at a fixed position, so it does not follow the
                // header if columns later scroll or resize. Each call adds another PictureBox.
                p_objGridView.Controls.Add(pictureBox);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddImageToDataGridViewColumnHeader", ex);
            }
        }
    }

    /// <summary>
    /// Each instance field holds a string equal to its own name. The language setting below is
    /// static and so is shared by all instances.
    /// </summary>
    internal class ResourceMapper
    {
        /// <summary>
        /// The names ResourceFetcher.GetStringValue is given (a tab's "TABPAGE_" + view name, the
        /// comments button's class and button name), each holding its resource key.
        /// </summary>
        public String TABPAGE_M_NORMALMAILVIEW = "TABPAGE_M_NORMALMAILVIEW";
        public String TABPAGE_M_HEXVIEW = "TABPAGE_M_HEXVIEW";
        public String TABPAGE_M_MAILPROPERTIESVIEW = "TABPAGE_M_MAILPROPERTIESVIEW";
        public String TABPAGE_M_COMMENTSVIEW = "TABPAGE_M_COMMENTSVIEW";
        public String TABPAGE_M_MESSAGEHEADERVIEW = "TABPAGE_M_MESSAGEHEADERVIEW";
        public String TABPAGE_M_MIMEVIEW = "TABPAGE_M_MIMEVIEW";
        public String TABPAGE_M_EMAILHOPVIEW = "TABPAGE_M_EMAILHOPVIEW";
        public String TABPAGE_M_HTMLVIEW = "TABPAGE_M_HTMLVIEW";
        public String TABPAGE_M_RTFVIEW = "TABPAGE_M_RTFVIEW";
        public String TABPAGE_M_ATTACHMENTVIEW = "TABPAGE_M_ATTACHMENTVIEW";
        public String TABPAGE_M_NORMALATTACHMENTVIEW = "TABPAGE_M_NORMALATTACHMENTVIEW";
        public String TABPAGE_M_ATTACHMENTPROPERTIESVIEW = "TABPAGE_M_ATTACHMENTPROPERTIESVIEW";
        public String TABPAGE_M_NORMALCONTACTVIEW = "TABPAGE_M_NORMALCONTACTVIEW";
        public String TABPAGE_M_OBJCONTACTPROPERTYVIEW = "TABPAGE_M_OBJCONTACTPROPERTYVIEW";
        public String TABPAGE_NORMALCONTACTVIEW1 = "TABPAGE_NORMALCONTACTVIEW1";
        public String TABPAGE_M_CONTACTPROPERTYVIEW = "TABPAGE_M_CONTACTPROPERTYVIEW";
        public String TABPAGE_M_OBJATTACHMENTVIEW = "TABPAGE_M_OBJATTACHMENTVIEW";
        public String COMMENTSVIEW_BTNSUBMIT = "COMMENTSVIEW_BTNSUBMIT";

        /// <summary>
        /// Defaults to "en-US" until something assigns SelectedLanguage.
        /// </summary>
        private static String str_SelectedLanguage = "en-US";
        /// <summary>
        /// Any string is stored as given, with no check on its format and no null check.
        /// </summary>
        public static String SelectedLanguage
        {
            get
            {
                return str_SelectedLanguage;
            }
            set
            {
                str_SelectedLanguage = value;
            }
        }
    }

}
