/*
 * Turns contact items into rows of a shared DataTable for the preview list. The table's columns
 * come from DataStore.GetEmptyContactsFieldsDT. AddContact appends one row per call, filled by
 * GetContactRow, and returns that same table, so repeated calls add up. The column names written
 * in GetContactRow must exist in that schema, and errors are logged rather than thrown.
 */
using System;
using TORTEZA.SysMessagingItems;
using System.Data;
using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// Presents user controls for preview of objects in desired format
    /// </summary>
    public class ContactPresenter
    {
        private string CLASS_NAME = "ContactPresenter";

        /// <summary>
        /// Rows from every AddContact call collect here. It is internal, so code in the same
        /// assembly can clear or replace it.
        /// </summary>
        internal DataTable ContactDT;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ContactPresenter()
        {
            ContactDT = null;
            if (ContactDT == null)
            {
                ContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }

        public DataTable AddContact(ContactItem ContactObj, out DataRow contactRow, ImageList p_objImageList)
        {
            string CLASS_METHOD = "AddContact";
            contactRow = null;
            try
            {
                // Rebuilds the empty schema if the table was set to null after construction.
                if (ContactDT == null)
                {
                    ContactDT = DataStore.GetEmptyContactsFieldsDT();
                }



                // NewRow gives the row the table's columns. Because GetContactRow catches its own
                // errors, a row whose filling stopped partway is still added, and the out
                // parameter still points to it.
                contactRow = ContactDT.NewRow();

                GetContactRow(ContactObj, ref contactRow, p_objImageList);
                ContactDT.Rows.Add(contactRow);
            }
            catch (Exception exAddContact)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, exAddContact);
            }

            // The table is returned even when adding failed, so callers cannot tell a failure from
            // the result.
            return (ContactDT);
        }



        /// <summary>
        /// The ImageList must hold images keyed "Attachment" and "Empty". The row flags an
        /// attachment only when the Attachments list is non-null and has at least one item.
        /// </summary>
        public void GetContactRow(ContactItem p_objContact, ref DataRow contactRow, ImageList p_objImageList)
        {
            // Errors from this method are logged under the name "AddContact".
            string CLASS_METHOD = "AddContact";
            try
            {
                contactRow["CheckBox"] = false;

                if (p_objContact.Attachments != null && p_objContact.Attachments.Count>0)
                {
                    contactRow["IsAttachment"] = p_objImageList.Images["Attachment"];
                    contactRow["HasAttachment"] = true;
                }
                else
                {
                    contactRow["IsAttachment"] = p_objImageList.Images["Empty"];
                    contactRow["HasAttachment"] = false;
                }

                       

                // When FullName is empty, the name is built from its parts, each of the later ones
                // preceded by a space. Title "Dr", First "Ann", Last "Lee" gives "Dr Ann Lee";
                // with no Title the result starts with a space, " Ann Lee".
                if (String.IsNullOrEmpty(p_objContact.FullName))
                {
                    string strFullName = "";

                    if (!String.IsNullOrEmpty(p_objContact.Title))
                    {
                        strFullName = strFullName + p_objContact.Title;
                    }
                    if (!String.IsNullOrEmpty(p_objContact.FirstName))
                    {
                        strFullName = strFullName + " " + p_objContact.FirstName;
                    }
                    if (!String.IsNullOrEmpty(p_objContact.MiddleName))
                    {
                        strFullName = strFullName + " " + p_objContact.MiddleName;
                    }
                    if (!String.IsNullOrEmpty(p_objContact.LastName))
                    {
                        strFullName = strFullName + " " + p_objContact.LastName;
                    }
                    if (!String.IsNullOrEmpty(p_objContact.Suffix))
                    {
                        strFullName = strFullName + " " + p_objContact.Suffix;
                    }
                    contactRow["FullName"] = strFullName;
                }
                else
                {
                    contactRow["FullName"] = p_objContact.FullName;
                }
                contactRow["Company"] = p_objContact.CompanyName;
                contactRow["Designation"] = p_objContact.JobTitle;
                contactRow["EmailAddress1"] = p_objContact.Email1Address;
                contactRow["EmailAddress2"] = p_objContact.Email2Address;
                contactRow["EmailAddress3"] = p_objContact.Email3Address;
                contactRow["HomePhone1"] = p_objContact.HomeTelephoneNumber;
                contactRow["BusinessPhone1"] = p_objContact.BusinessTelephoneNumber;
                contactRow["MobilePhone1"] = p_objContact.MobileTelephoneNumber;
                // Stores the ID object together with its folder and unique string forms. A null
                // Contact_ID throws here, and the row keeps only the fields already set.
                contactRow["ContactID"] = p_objContact.Contact_ID;
                contactRow["FolderIDString"] = p_objContact.Contact_ID.m_objFolderID.GetUniqueFolderID();
                contactRow["UniqueContactID"] = p_objContact.Contact_ID.GetUniqueID();
            }
            catch (Exception exAddSingleContactDataRow)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, exAddSingleContactDataRow);
            }

            finally
            {
                p_objContact = null;
            }
        }

    }
}
