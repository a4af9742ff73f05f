/*
 * Builds a two-column form with one bold caption and one read-only RichTextBox per FIELDS entry,
 * and fills it from a ContactItem. FIELDS is the one table behind the form: its order sets the row
 * order, Item1 is the caption, Item2 names each box and picks its highlight tokens, and Item3
 * reads the value. AssignValues writes each value and then passes that box and its merged tokens
 * to HighlightTokens.HighlightIn. ClearValues empties every box, and ChangeLanguage does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using GalneVan.Tools.AlvaVan;
using TORTEZA.SysMessagingItems;

namespace SysPreviewControls.UserControls.Contacts
{
    /// <summary>
    /// Shows one contact as a labelled form: name, company, job title, e-mail addresses, web
    /// page, business and home phones and addresses, and notes. Search hits are marked in the
    /// fields through the highlight tokens, which are keyed by contact member name ("" for every
    /// field).
    /// </summary>
    public class DetailContactView : MVPUserControlView
    {
        /// <summary>
        /// Caption, the contact member whose tokens apply, and how the value is read.
        /// </summary>
        private static readonly Tuple<string, string, Func<ContactItem, string>>[] FIELDS =
        {
            Tuple.Create<string, string, Func<ContactItem, string>>("Full name:", "FullName", GetFullName),
            Tuple.Create<string, string, Func<ContactItem, string>>("Company:", "CompanyName", c => c.CompanyName),
            Tuple.Create<string, string, Func<ContactItem, string>>("Job title:", "JobTitle", c => c.JobTitle),
            Tuple.Create<string, string, Func<ContactItem, string>>("E-mail:", "Email1Address", c => c.Email1Address),
            Tuple.Create<string, string, Func<ContactItem, string>>("E-mail 2:", "Email2Address", c => c.Email2Address),
            Tuple.Create<string, string, Func<ContactItem, string>>("E-mail 3:", "Email3Address", c => c.Email3Address),
            Tuple.Create<string, string, Func<ContactItem, string>>("Web page:", "WebPage", c => c.WebPage),
            Tuple.Create<string, string, Func<ContactItem, string>>("Business phone:", "BusinessTelephoneNumber", c => c.BusinessTelephoneNumber),
            Tuple.Create<string, string, Func<ContactItem, string>>("Business fax:", "BusinessFaxNumber", c => c.BusinessFaxNumber),
            Tuple.Create<string, string, Func<ContactItem, string>>("Business address:", "BusinessAddress", c => JoinAddress(c.BusinessAddress, c.BusinessAddressCity, c.BusinessAddressState, c.BusinessAddressPostalCode, c.BusinessAddressCountry)),
            Tuple.Create<string, string, Func<ContactItem, string>>("Home phone:", "HomeTelephoneNumber", c => c.HomeTelephoneNumber),
            Tuple.Create<string, string, Func<ContactItem, string>>("Mobile:", "MobileTelephoneNumber", c => c.MobileTelephoneNumber),
            Tuple.Create<string, string, Func<ContactItem, string>>("Home address:", "HomeAddress", c => JoinAddress(c.HomeAddress, c.HomeAddressCity, c.HomeAddressState, c.HomeAddressPostalCode, c.HomeAddressCountry)),
            Tuple.Create<string, string, Func<ContactItem, string>>("Notes:", "Body", c => c.Body),
        };

        private readonly TableLayoutPanel m_tblFields;
        /// <summary>
        /// Parallel to FIELDS: index row in both arrays refers to the same field, so both are
        /// always walked with the same index.
        /// </summary>
        private readonly RichTextBox[] m_values = new RichTextBox[FIELDS.Length];

        public DetailContactView()
        {
            m_tblFields = new TableLayoutPanel();
            m_tblFields.Dock = DockStyle.Fill;
            m_tblFields.AutoScroll = true;
            m_tblFields.BackColor = Color.FromArgb(227, 239, 255);
            m_tblFields.ColumnCount = 2;
            m_tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            m_tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // One row more than there are fields: the extra last row takes Percent 100 and soaks
            // up spare height, so the field rows keep their absolute heights.
            m_tblFields.RowCount = FIELDS.Length + 1;
            for (int row = 0; row < FIELDS.Length; row++)
            {
                Label caption = new Label();
                caption.Text = FIELDS[row].Item1;
                caption.AutoSize = true;
                caption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                caption.Margin = new Padding(3, 4, 0, 0);
                RichTextBox value = new RichTextBox();
                value.Name = FIELDS[row].Item2;
                value.ReadOnly = true;
                value.BorderStyle = BorderStyle.None;
                value.BackColor = Color.White;
                value.ScrollBars = RichTextBoxScrollBars.Vertical;
                value.Dock = DockStyle.Fill;
                // Only the last FIELDS entry, Notes, gets the tall box; moving another entry to
                // the end of FIELDS would move the 80-pixel height with it.
                value.Height = row == FIELDS.Length - 1 ? 80 : 18;
                value.Margin = new Padding(0, 3, 3, 0);
                m_values[row] = value;
                // The row height is the box height plus 6, so 24 for each field and 86 for the
                // notes row. Styles are added in row order to match the Controls.Add rows.
                m_tblFields.RowStyles.Add(new RowStyle(SizeType.Absolute, value.Height + 6));
                m_tblFields.Controls.Add(caption, 0, row);
                m_tblFields.Controls.Add(value, 1, row);
            }
            m_tblFields.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            Controls.Add(m_tblFields);
        }

        /// <summary>
        /// Fills the form from a ContactItem; false, with the form left as it was, for anything
        /// else.
        /// </summary>
        public bool AssignValues(object p_contact, Dictionary<string, HighlightTokens[]> p_highlightTokens)
        {
            ContactItem contact = p_contact as ContactItem;
            if (null == contact)
            {
                // A non-contact returns before any box is touched, so the previous contact's text
                // and highlighting stay visible.
                return false;
            }
            for (int row = 0; row < FIELDS.Length; row++)
            {
                // A null value becomes an empty string, and Text is replaced on every call, so no
                // text from an earlier contact stays in a box.
                m_values[row].Text = FIELDS[row].Item3(contact) ?? string.Empty;
                HighlightTokens.HighlightIn(m_values[row], GetTokens(p_highlightTokens, FIELDS[row].Item2));
            }
            return true;
        }

        public void ClearValues()
        {
            foreach (RichTextBox value in m_values)
            {
                value.Clear();
            }
        }

        /// <summary>
        /// The captions are English only, so a language change leaves them as they are.
        /// </summary>
        public void ChangeLanguage(string p_language)
        {
        }

        /// <summary>
        /// FullName, or else title, first, middle and last name and suffix joined by spaces.
        /// </summary>
        private static string GetFullName(ContactItem p_contact)
        {
            // IsNullOrEmpty makes an empty FullName fall back to the parts; for example, Title
            // "Dr", FirstName "Jane", MiddleName null, LastName "Doe" and Suffix "" give "Dr Jane
            // Doe".
            if (!string.IsNullOrEmpty(p_contact.FullName))
            {
                return p_contact.FullName;
            }
            return JoinParts(" ", p_contact.Title, p_contact.FirstName, p_contact.MiddleName, p_contact.LastName, p_contact.Suffix);
        }

        private static string JoinAddress(string p_street, string p_city, string p_state, string p_postalCode, string p_country)
        {
            // State and postal code are joined first with a space. For example, "1 Main St",
            // "Springfield", "IL", "62701" and a null country give "1 Main St, Springfield, IL
            // 62701". If state and code are both empty, the inner result is "", and the outer join
            // drops it.
            return JoinParts(", ", p_street, p_city, JoinParts(" ", p_state, p_postalCode), p_country);
        }

        private static string JoinParts(string p_separator, params string[] p_parts)
        {
            // Null and empty parts are dropped before joining, so no doubled separators appear;
            // all parts empty gives "".
            return string.Join(p_separator, Array.FindAll(p_parts, part => !string.IsNullOrEmpty(part)));
        }

        /// <summary>
        /// Never returns null: the "" entry's tokens come first, then the member's own; duplicates
        /// are kept, and a null dictionary gives an empty array.
        /// </summary>
        private static HighlightTokens[] GetTokens(Dictionary<string, HighlightTokens[]> p_highlightTokens, string p_member)
        {
            List<HighlightTokens> tokens = new List<HighlightTokens>();
            if (null != p_highlightTokens)
            {
                HighlightTokens[] found;
                if (p_highlightTokens.TryGetValue(string.Empty, out found))
                {
                    tokens.AddRange(found);
                }
                if (p_highlightTokens.TryGetValue(p_member, out found))
                {
                    tokens.AddRange(found);
                }
            }
            return tokens.ToArray();
        }
    }
}
