/*
 * Drives the six list controls and the contact browser as a host would. The list controls are
 * built, fed and read by reflection over one shared table layout: a tick column, a subject and a
 * hidden tag. Clicks are delivered either as window messages or through the protected OnMouseClick
 * and OnColumnHeaderMouseClick handlers, so the controls run their own event code. A Recorder
 * keeps the last item and tick state each list raises, and the tests then compare the grid's rows,
 * joined with "|", with what should be shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList;
using GalneVan.Widgets.SysMessagingPreviewList.Contacts;
using GalneVan.Widgets.SysMessagingPreviewList.ViewUserControls;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Widgets.Tests
{
    /// <summary>
    /// The six list controls and the contact browser, as a host feeds them.
    /// </summary>
    public class ListAndContactControlTests
    {
        /// <summary>
        /// Takes what a list control raises.
        /// </summary>
        private class Recorder
        {
            /// <summary>
            /// The last item a list raised; for these tables that is the row's Tag value.
            /// </summary>
            internal object Item;
            /// <summary>
            /// Null until the header box reports a change, so a missing event fails the check.
            /// </summary>
            internal bool? Ticked;

            /// <summary>
            /// Bound by name through Delegate.CreateDelegate, so its signature must match each
            /// list's item event type.
            /// </summary>
            public void OnItem(object p_item) { Item = p_item; }

            public void OnTicked(bool p_ticked) { Ticked = p_ticked; }
        }

        /// <summary>
        /// A left click at a point of the control, as the window system delivers it.
        /// </summary>
        private static void Click(Control p_control, Point p_point)
        {
            // WndProc is protected, so it is reached by reflection; the messages then go through
            // the control's own mouse handling.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // The point is packed with Y in the high 16 bits and X in the low 16 bits. For
            // example, (12, 30) gives 30 * 65536 + 12 = 1966092.
            IntPtr lParam = (IntPtr)((p_point.Y << 16) | p_point.X);
            foreach (Message message in new[] { Message.Create(p_control.Handle, 0x201, (IntPtr)1, lParam), Message.Create(p_control.Handle, 0x202, IntPtr.Zero, lParam) })
            {
                wndProc.Invoke(p_control, new object[] { message });
            }
            // Runs any work the control posted while handling the click, before the test reads the
            // result.
            Application.DoEvents();
        }

        /// <summary>
        /// What a click on the header box does in Windows Forms: the box takes the new state, then
        /// the click is reported (Mono turns a three-state box Indeterminate first).
        /// </summary>
        static void ClickHeader(CheckBox p_headerBox, bool p_ticked)
        {
            p_headerBox.Checked = p_ticked;
            // A single left click at (5, 5) inside the box.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p_headerBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>
        /// Shows a list control of the given type on a form, built on a table of two unticked rows.
        /// </summary>
        static Control ShowList(Type p_listType, out DataTable p_table)
        {
            p_table = new DataTable();
            p_table.Columns.Add("Select All", typeof(bool));
            p_table.Columns.Add("Subject");
            // The Tag column carries the row's item and is marked Hidden through its extended
            // properties.
            p_table.Columns.Add("Tag", typeof(object)).ExtendedProperties["Hidden"] = true;
            p_table.Rows.Add(false, "First", "item 1");
            p_table.Rows.Add(false, "Second", "item 2");
            // Every list type must have a constructor that takes a DataTable.
            Control list = (Control)Activator.CreateInstance(p_listType, p_table);
            list.Dock = DockStyle.Fill;
            // The list is shown, so the grid lays out its rows; the clicks later find cells by
            // their display rectangles.
            new Form { Size = new Size(600, 400), Controls = { list } }.Show();
            return list;
        }

        [Theory]
        [InlineData(typeof(MailsViewUserControl), "eGetMailObject")]
        [InlineData(typeof(ContactsViewUserControl), "eGetContactObject")]
        [InlineData(typeof(CalendarsViewUserControl), "eGetCalendarObject")]
        [InlineData(typeof(NotesViewUserControl), "eGetNoteObject")]
        [InlineData(typeof(TasksViewUserControl), "eGetTaskObject")]
        [InlineData(typeof(JournalsViewUserControl), "eGetJournalObject")]
        public void ListShowsItsRowsAClickedRowRaisesItsItemAndTheHeaderBoxTicksEveryRow(Type p_listType, string p_itemEvent)
        {
            DataTable table;
            Control list = ShowList(p_listType, out table);
            Recorder recorder = new Recorder();
            // The item event's name differs per list type, but evt_TopCkBoxChecked is shared by
            // all six.
            EventInfo itemEvent = p_listType.GetEvent(p_itemEvent);
            itemEvent.AddEventHandler(list, Delegate.CreateDelegate(itemEvent.EventHandlerType, recorder, "OnItem"));
            EventInfo tickEvent = p_listType.GetEvent("evt_TopCkBoxChecked");
            tickEvent.AddEventHandler(list, Delegate.CreateDelegate(tickEvent.EventHandlerType, recorder, "OnTicked"));

            // The same table is assigned again after construction, the call a host makes to load
            // rows.
            p_listType.GetMethod("AssignDataTable").Invoke(list, new object[] { table });
            Application.DoEvents();

            DataGridView grid = Sample.Find<DataGridView>(list);
            Assert.Equal(new[] { "False|First|item 1", "False|Second|item 2" }, Sample.Rows(grid));
            // Column 1 is Subject, so this click is on a row, not its tick box, and must raise the
            // row's item.
            Rectangle second = grid.GetCellDisplayRectangle(1, 1, false);
            Click(grid, new Point(second.X + 5, second.Y + 5));
            Assert.Equal("item 2", recorder.Item);

            // The header box lives inside the grid, and ticking it ticks every row.
            ClickHeader(Sample.Find<CheckBox>(grid), true);
            Assert.True(recorder.Ticked);
            Assert.Equal(new[] { "True|First|item 1", "True|Second|item 2" }, Sample.Rows(grid));
        }

        [Theory]
        [InlineData(typeof(MailsViewUserControl), "UpdateMailsViewUserCtrl")]
        [InlineData(typeof(ContactsViewUserControl), "UpdateContactsViewUserCtrl")]
        [InlineData(typeof(CalendarsViewUserControl), "UpdateCalendarsViewUserCtrl")]
        [InlineData(typeof(NotesViewUserControl), "UpdateNotesViewUserCtrl")]
        [InlineData(typeof(TasksViewUserControl), "UpdateTasksViewUserCtrl")]
        [InlineData(typeof(JournalsViewUserControl), "UpdateJournalsViewUserCtrl")]
        public void HeaderBoxStillTicksEveryRowAfterARowsTickChangedItAndAnAppendedRowLeavesTheOthersTicks(Type p_listType, string p_update)
        {
            DataTable table;
            Control list = ShowList(p_listType, out table);
            p_listType.GetMethod("AssignDataTable").Invoke(list, new object[] { table });
            Application.DoEvents();
            DataGridView grid = Sample.Find<DataGridView>(list);
            CheckBox headerBox = Sample.Find<CheckBox>(grid);
            ClickHeader(headerBox, true);
            Rectangle secondTick = grid.GetCellDisplayRectangle(0, 1, false);
            // Column 0 of the second row is its tick box; clicking it clears that row while the
            // first row stays ticked.
            Click(grid, new Point(secondTick.X + 5, secondTick.Y + 5));
            Assert.Equal(new[] { "True|First|item 1", "False|Second|item 2" }, Sample.Rows(grid));
            // A mix of ticked and unticked rows puts the header box in Indeterminate.
            Assert.Equal(CheckState.Indeterminate, headerBox.CheckState);
            // Even from Indeterminate, each header click sets every row to the new state.
            ClickHeader(headerBox, false);
            Assert.Equal(new[] { "False|First|item 1", "False|Second|item 2" }, Sample.Rows(grid));
            ClickHeader(headerBox, true);
            Assert.Equal(new[] { "True|First|item 1", "True|Second|item 2" }, Sample.Rows(grid));

            // The host stored no select-all, so the appended row comes unticked.
            table.Rows.Add(false, "Third", "item 3");
            // Each list has its own update method, called with no arguments after rows are added
            // to the table it already holds.
            p_listType.GetMethod(p_update).Invoke(list, null);
            Assert.Equal(new[] { "True|First|item 1", "True|Second|item 2", "False|Third|item 3" }, Sample.Rows(grid));
        }

        [Fact]
        public void ContactBrowserListsAddedContactsAsRowsAndBusinessCardsAndOpensTheDetail()
        {
            SysContactControl browser = new SysContactControl { Dock = DockStyle.Fill };
            new Form { Size = new Size(800, 500), Controls = { browser } }.Show();
            ContactItem contact = Sample.Contact();

            // AddContact returns the row it builds, which holds the contact's values under
            // ContactProperties column names.
            DataRow row = browser.AddContact(contact, Sample.Inbox);
            // The grid shows only the contacts of the selected folder, so rows appear after this
            // call.
            browser.SetContactOfSelectedFolder(Sample.Inbox.GetUniqueFolderID());
            Application.DoEvents();

            Assert.Equal("Ann Sender", row[ContactProperties.FULLNAME]);
            // The row text is matched with the separators on both sides, which pins the full name
            // and the company to adjacent cells.
            Assert.Contains(Sample.Rows(Sample.Find<DataGridView>(browser)), cells => cells.Contains("|Ann Sender|Example Ltd|"));
            // A click on the "Full name" header sorts the rows by the FullName column.
            ContactItem second = Sample.Contact();
            second.Contact_ID = new ContactID(Sample.Inbox, "C2");
            second.FullName = "Aaron Able";
            browser.AddContact(second, Sample.Inbox);
            browser.SetContactOfSelectedFolder(Sample.Inbox.GetUniqueFolderID());
            DataGridView grid = Sample.Find<DataGridView>(browser);
            int fullName = grid.Columns[ContactProperties.FULLNAME].Index;
            // Row index -1 marks a header cell.
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(fullName, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
            // After one header click, the contact added second comes first, so the sort is
            // ascending.
            Assert.Equal(new[] { "Aaron Able", "Ann Sender" }, grid.Rows.Cast<DataGridViewRow>().Select(gridRow => Convert.ToString(gridRow.Cells[fullName].Value)));
            // The Views menu switches to the business cards.
            ((ToolStripDropDownButton)Sample.Find<ToolStrip>(browser).Items[0]).DropDownItems[0].PerformClick();
            Assert.Contains("Example Ltd", Sample.Text(Sample.Find<ContactBusinessCard>(browser)));
            // A double click on a row or card opens this window with the contact.
            DetailContactControl detail = new DetailContactControl();
            // The detail window is filled directly with the contact; the second argument is null
            // here.
            detail.AssignValues(contact, null);
            Assert.Contains("+1 555 0101", Sample.Text(detail));
        }
    }
}
