namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// The string values are the keys. Renaming a constant keeps its key, but editing a value
    /// changes what it matches. ISATTACHMENT and HASATTACHMENT share a doc comment but have
    /// different keys. FOLDERID's value is "FolderIDString".
    /// </summary>
    public static class ContactProperties
    {
        //We creating the contact fields as much the same as the MAPI field names, that why it has kept small no space letters
        //this cant be used with PST or web email, for that purpose it will be defined and hanled there rather then here

        /// <summary>
        /// Checkbox
        /// </summary>
        public const string CHECKBOX = "CheckBox";

        /// <summary>
        /// Equivlent of Attachment count
        /// </summary>
        public const string ISATTACHMENT = "IsAttachment";

        /// <summary>
        /// Equivlent of Attachment count
        /// </summary>
        public const string HASATTACHMENT = "HasAttachment";

        /// <summary>
        /// Full Name
        /// </summary>
        public const string FULLNAME = "FullName";
       
        /// <summary>
        /// Company
        /// </summary>
        public const string COMPANY = "Company";

        /// <summary>
        /// Designation
        /// </summary>
        public const string DESIGNATION = "Designation";

        /// <summary>
        /// Email1 address
        /// </summary>
        public const string EMAILADDRESS1 = "EmailAddress1";

        /// <summary>
        /// Email2 address
        /// </summary>
        public const string EMAILADDRESS2 = "EmailAddress2";

        /// <summary>
        /// Email3 address
        /// </summary>
        public const string EMAILADDRESS3 = "EmailAddress3";

        /// <summary>
        /// Phone number
        /// </summary>
        public const string HOMEPHONE1 = "HomePhone1";

        /// <summary>
        /// Phone number
        /// </summary>
        public const string BUSINESSPHONE1 = "BusinessPhone1";

        /// <summary>
        /// Phone number
        /// </summary>
        public const string MOBILEPHONE1 = "MobilePhone1";

        /// <summary>
        /// Access to Folder
        /// </summary>
        public const string FOLDERID = "FolderIDString";

        /// <summary>
        /// Uniqueue contact id created our side
        /// </summary>
        public const string UNIQCONTACTID = "UniqueContactID";

        /// <summary>
        /// System defined contact id 
        /// </summary>
        public const string CONTACTID = "ContactID";
    }
}
