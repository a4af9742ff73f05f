/*
 * Shows a contact row on a fixed-size card and opens the full contact on request. InitValues must
 * run first, because it keeps the row's contact id. Each double click on the card or on either
 * label passes that id to the OnFetchingContact handlers. A non-null result is shown in a modal
 * DetailContactControl, and any exception raised on that path goes to MainUserControl.LogError
 * instead of leaving the handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// One contact as a business card: the full name over the company, job title, first e-mail
    /// address and phones of its contact row. A double click fetches the whole contact through
    /// OnFetchingContact and shows it in the detail window.
    /// </summary>
    internal class ContactBusinessCard : UserControl
    {
        internal delegate object FetchContactObject(object p_obj);

        /// <summary>
        /// Backing field of the event, so the card can invoke the handlers itself; it is null while
        /// no handler is attached.
        /// </summary>
        private FetchContactObject m_fetchingContact;
        internal event FetchContactObject OnFetchingContact
        {
            add { m_fetchingContact += value; }
            remove { m_fetchingContact -= value; }
        }

        private readonly Label m_lblName;
        private readonly Label m_lblDetails;
        /// <summary>
        /// Null until InitValues runs, so a double click before that passes null to the handlers.
        /// </summary>
        private object m_contactID;

        public ContactBusinessCard()
        {
            m_lblName = new Label();
            m_lblName.Dock = DockStyle.Top;
            m_lblName.Height = 22;
            m_lblName.Padding = new Padding(4, 4, 0, 0);
            m_lblName.BackColor = Color.FromArgb(190, 218, 255);
            m_lblName.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_lblName.ForeColor = Color.MidnightBlue;
            m_lblDetails = new Label();
            m_lblDetails.Dock = DockStyle.Fill;
            m_lblDetails.Padding = new Padding(4, 4, 0, 0);
            Controls.Add(m_lblDetails);
            // The Fill label is added before the Top label so that it gets the space left under
            // the name strip.
            Controls.Add(m_lblName);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Font = new Font("Tahoma", 8.25F);
            Margin = new Padding(6);
            Size = new Size(220, 120);
            DoubleClick += new EventHandler(ContactBusinessCard_DoubleClick);
            // The labels cover the card's surface, so they get the same handler as the card
            // itself.
            m_lblName.DoubleClick += new EventHandler(ContactBusinessCard_DoubleClick);
            m_lblDetails.DoubleClick += new EventHandler(ContactBusinessCard_DoubleClick);
        }

        /// <summary>
        /// Shows the contact row (a DataRow of the contacts table); the lines it has no value for
        /// are left out.
        /// </summary>
        internal void InitValues(object p_objDataRow)
        {
            // This is outside any try: a value that is not a DataRow, or a row that lacks one of
            // the columns, throws to the caller.
            DataRow contactRow = (DataRow)p_objDataRow;
            m_contactID = contactRow[ContactProperties.CONTACTID];
            m_lblName.Text = Convert.ToString(contactRow[ContactProperties.FULLNAME]);
            string[] lines =
            {
                Convert.ToString(contactRow[ContactProperties.COMPANY]),
                Convert.ToString(contactRow[ContactProperties.DESIGNATION]),
                Convert.ToString(contactRow[ContactProperties.EMAILADDRESS1]),
                Convert.ToString(contactRow[ContactProperties.BUSINESSPHONE1]),
                Convert.ToString(contactRow[ContactProperties.HOMEPHONE1]),
                Convert.ToString(contactRow[ContactProperties.MOBILEPHONE1]),
            };
            m_lblDetails.Text = string.Join(Environment.NewLine, Array.FindAll(lines, line => !string.IsNullOrEmpty(line)));
        }

        private void ContactBusinessCard_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                object contact = null;
                if (null != m_fetchingContact)
                {
                    // With several handlers attached, the value returned by the last one is used.
                    contact = m_fetchingContact(m_contactID);
                }
                if (null != contact)
                {
                    // The using block disposes the dialog once ShowDialog returns.
                    using (DetailContactControl detailContactControl = new DetailContactControl())
                    {
                        detailContactControl.AssignValues(contact, null);
                        detailContactControl.ChangeLanguage(ResourceMapper.SelectedLanguage);
                        detailContactControl.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactBusinessCard", "ContactBusinessCard_DoubleClick", ex);
            }
        }
    }
}
