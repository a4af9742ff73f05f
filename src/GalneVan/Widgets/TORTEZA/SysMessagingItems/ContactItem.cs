/*
 * Holds one contact's fields for the preview views to read: name parts, company, e-mail and web
 * addresses, and home and business phones and addresses. DetailContactView shows only part of
 * them. FullName, or else the name parts, fills its name row, and each address group is joined
 * into one line. It does not display NickName, OrganizationalIDNumber, the home fax, the other and
 * second business phones, BusinessHomePage or the two times.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A contact as the contact views read it.
    /// </summary>
    public class ContactItem : GenericMessageItem
    {
        /// <summary>
        /// A ContactID is an ItemID, so GetUniqueID gives reader, mailbox, folder and item ids
        /// joined by underscores.
        /// </summary>
        public ContactID Contact_ID { get; set; }

        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        /// <summary>
        /// When this is null or empty, DetailContactView builds the name from Title, FirstName,
        /// MiddleName, LastName and Suffix.
        /// </summary>
        public string FullName { get; set; }
        public string NickName { get; set; }

        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string OrganizationalIDNumber { get; set; }

        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string WebPage { get; set; }

        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }

        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessHomePage { get; set; }

        /// <summary>
        /// Left unset, both times are DateTime.MinValue.
        /// </summary>
        public DateTime CreationTime { get; set; }
        public DateTime ReceivedTime { get; set; }
    }
}
