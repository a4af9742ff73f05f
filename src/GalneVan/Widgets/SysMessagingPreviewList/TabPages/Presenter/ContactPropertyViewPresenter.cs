/*
 * Turns one contact item into a set of labelled, categorized property rows for a property grid.
 * The only override, InitViewDetails, receives the item as a plain object, casts it to
 * ContactItem, and builds one row per field in a fixed order. For each row it fetches a display
 * name, a category and a description from ResourceFetcher by key, wraps them with the field's text
 * value in a CustomProperty, and adds that to a CustomPropertyGridClass. The grid goes back to the
 * caller. Errors are never passed up; they are logged through MainUserControl.LogError under the
 * name the constructor stores in CLASS_NAME.
 */
using System;
using System.Text;
using System.Windows.Forms;

using TORTEZA.SysMessagingItems;


namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Derives from ViewPresenter and overrides InitViewDetails. Its only field is the logging
    /// name, so the same instance can be asked to build rows for any number of contacts, one call
    /// per contact.
    /// </summary>
    class ContactPropertyViewPresenter:ViewPresenter
    {
        /// <summary>
        /// Source name passed to MainUserControl.LogError, so logged errors can be traced to this
        /// presenter. Only the constructor writes it; InitViewDetails only reads it.
        /// </summary>
        private string CLASS_NAME;
        /***********************************************************************************************************/
        /**                                   Constructor of  ContactPropertyViewPresenter class.
 * 
/***********************************************************************************************************/
        public ContactPropertyViewPresenter()
        {
            // A literal is assigned first so the catch below still has a name to log with if
            // reading the runtime type fails.
            CLASS_NAME = "ContactPropertyViewPresenter";
            try
            {
                // Replaces the literal with the runtime type name. For this class both give the
                // same text, but an instance of a derived class would log under the derived
                // class's name.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so construction always completes, with
                // CLASS_NAME holding at least the literal.
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        } 

      /******************************************************************************************************/
      /*                               Method to InitViewDetails
      /******************************************************************************************************/
        internal override Object InitViewDetails(Object p_objectToView)
        {
            // Everything starts as null so the method can return whatever state it reached. A null
            // input gives null, an input of another type gives null after logging, and an
            // exception raised after the grid was made gives a partly filled grid.
            ContactItem _contactProperRef=null;
            // These three locals are reused by every row. Each block overwrites all three before
            // it builds its CustomProperty, so a block that skipped one assignment would carry the
            // previous row's text.
            string _displayName, _category, _description;
            // Holds the text of the attachment flag; the attachment row is the only one that reads
            // it.
            string _value = "";
            // Points to the most recently built row until the grid's Add takes it; a new
            // CustomProperty is created for every row, so no row object is shared.
            CustomProperty _property=null;
            // Created only after the input has been confirmed as a non-null contact, so it stays
            // null for null or wrongly typed input.
            CustomPropertyGridClass _cpropGrid=null;
            try
            {
                // A direct cast. A null input gives null and no rows are built. An object of
                // another type throws InvalidCastException, which the catch logs before the
                // still-null grid is returned.
                _contactProperRef = (ContactItem)p_objectToView;
                // Every block below reads from the contact. This check turns null input into a
                // quiet null result instead of a NullReferenceException that would only be logged.
                if (_contactProperRef != null)
                {
                    // A fresh grid on every call, so rows from an earlier contact never mix with
                    // this one. Rows are added in the order of the blocks below.
                    _cpropGrid = new CustomPropertyGridClass();
                    /************************************************************************************/
                    //                Message Class 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSGCLASS");
                    // Every row follows the same pattern: three resource lookups by key for the
                    // label, category and description, then one CustomProperty built from them and
                    // the field value, then Add.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_ADDINFO");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSGCLASS");

                    // MessageClass is passed as it is, without Convert.ToString, unlike most rows.
                    // The two true flags are passed identically for every row in this method.
                    _property = new CustomProperty(_displayName, _contactProperRef.MessageClass, true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /*************************************************************/
                    //    CreationTime
                    /*************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
                    // The creation, sent and received rows all use the Dates category key, so they
                    // appear under the same category text.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_CREATIONDATE");

                    // Convert.ToString turns the time into text. The exact form depends on the
                    // overload chosen for the property's type and, for culture-aware types, on the
                    // current culture.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.CreationTime), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                  Sent On 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENTDATE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENTDATE");

                    // The sent time is converted the same way as the creation time, with the same
                    // category and a description key of its own.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.SentOn), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /*************************************************************/
                    //    DeliveryTime
                    /*************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_RECEIVEDDATE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_RECEIVEDDATE");

                    // ReceivedTime fills the row whose resource keys say RECEIVEDDATE; this is the
                    // last row in the Dates category.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.ReceivedTime), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home Address 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEADDR");
                    // The rows from here through the postal code all use the Home category key.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEADDR");

                    // The home address is converted to text the same way as the other fields. Only
                    // the fixed YES/NO flags and the joined e-mail row are built any other way.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeAddress), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home Address City
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeAddressCity), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //               Home Country 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECOUNTRY");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMECOUNTRY");

                    // The country row reads HomeAddressCountry and keeps the Home category.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeAddressCountry), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                  Home Fax 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEFAX");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEFAX");

                    // The home fax row reads HomeFaxNumber.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeFaxNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home Mobile 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEMOBILE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");

                    // The mobile number row reads MobileTelephoneNumber and is placed under the
                    // Home category.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.MobileTelephoneNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home Phone
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEPHONE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEPHONE");

                    // The home phone row reads HomeTelephoneNumber.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeTelephoneNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home State
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMESTATE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMESTATE");

                    // The state row reads HomeAddressState.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeAddressState), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Webpage
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");

                    // WebPage is the value for this row in the Home group. The business home page
                    // gets its own row under Work further down.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.WebPage), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Home Zip
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEZIP");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEZIP");

                    // The postal code row reads HomeAddressPostalCode and is the last of the Home
                    // rows.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.HomeAddressPostalCode), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Has Attachment
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_ATTACH");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_ATTACH");
                    // Starts as the literal NO and changes only through the test below. YES and NO
                    // here are fixed strings, not resource lookups, so they show the same in every
                    // language.
                    _value = "NO";
                    // The null test comes first, so a contact with no attachments collection shows
                    // NO instead of throwing. For example, a Count of 2 gives YES and a Count of 0
                    // gives NO.
                    if (_contactProperRef.Attachments != null && _contactProperRef.Attachments.Count > 0)
                    {
                        _value = "YES";
                    }
                    _property = new CustomProperty(_displayName, _value, true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Read
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_READ");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_READ");

                    string _valueRead = "NO";
                    // The shown value is the opposite of UnRead: UnRead true gives NO, and UnRead
                    // false gives YES.
                    if (_contactProperRef.UnRead == true)
                    {
                        _valueRead = "NO";
                    }
                    else
                    {
                        _valueRead = "YES";
                    }
                    // The read row shares the flag category key with the attachment and importance
                    // rows.
                    _property = new CustomProperty(_displayName, _valueRead, true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                 Importance
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_IMP");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_IMP");

                    // Importance goes in as the raw value, like MessageClass, so turning it into
                    // display text is left to CustomProperty and the grid.
                    _property = new CustomProperty(_displayName, _contactProperRef.Importance, true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                 Body
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_NOTES");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_NOTES");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_NOTES");

                    // The body text is shown in full under the Notes category, converted with
                    // Convert.ToString like the other text fields.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.Body), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                 Other Email
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHEREMAIL");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHEREMAIL");

                    _property = new CustomProperty(_displayName, "", true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                 Other Phone
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHERPHONE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHERPHONE");

                    // The other phone row reads OtherTelephoneNumber and shares the Other category
                    // key with the row above.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.OtherTelephoneNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Personal- Email 
                    /************************************************************************************/
                    string _personalEmailAddr = "";
                    // Up to three addresses are joined with a semicolon and a space, and any that
                    // is null or empty is skipped. For example, Email1 "A", Email2 empty and
                    // Email3 "C" give "A; C"; Email1 "A" alone gives "A".
                    if (!string.IsNullOrEmpty(_contactProperRef.Email1Address))
                    {
                        // Appending to the empty start string simply copies Email1 in.
                        _personalEmailAddr += _contactProperRef.Email1Address;
                    }
                    if (!string.IsNullOrEmpty(_contactProperRef.Email2Address))
                    {
                        // Each later address is appended after a separator, so the order is always
                        // Email1, then Email2, then Email3.
                        _personalEmailAddr = _personalEmailAddr + "; "+ _contactProperRef.Email2Address;
                    }
                    if (!string.IsNullOrEmpty(_contactProperRef.Email3Address))
                    {
                        _personalEmailAddr = _personalEmailAddr + "; " + _contactProperRef.Email3Address;
                    }
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_EMAILS");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_EMAILS");

                    // The joined value is already a string, so Convert.ToString hands it back
                    // unchanged before it goes into the Personal category row.
                    _property = new CustomProperty(_displayName, Convert.ToString(_personalEmailAddr), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Personal- Title 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");
                    /************************************************************************************/
                    //                   Personal- First Name 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST");
                    // The first, middle, last and nick name rows use the same Personal category
                    // key as the joined e-mail row.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_FIRST");

                    // FirstName is read straight from the contact and converted like the other
                    // text fields.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.FirstName), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Personal- Middle Name 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_MIDNAME");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_MIDNAME");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.MiddleName), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Personal- Last Name 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_LASTNAME");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_LASTNAME");

                    // LastName fills the last-name row; the middle name row above follows the same
                    // pattern.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.LastName), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Personal- Nick Name 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_NICKNAME");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_NICKNAME");

                    // NickName is the last of the Personal rows.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.NickName), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   SENDER - FROM ADDRESS 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_FROM");
                    // The next three rows use the Sender category key: the sender's address, its
                    // address type, and the sender's name.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_FROM");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.SenderEmailAddress), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   SENDER - EMAIL TYPE 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_EMAILTYPE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_EMAILTYPE");

                    // SenderEmailType is converted with Convert.ToString, the same as the address
                    // and name rows.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.SenderEmailType), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   SENDER - NAME
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_Name");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_Name");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.SenderName), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Subject
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SUBJECT");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SUBJECT");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SUBJECT");

                    // Subject gets a category of its own key and is the only row in it.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.Subject), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Organization
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ORG");
                    // The rows from here to the end use the Work category key.
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ORG");

                    // The Work organization row reads OrganizationalIDNumber.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.OrganizationalIDNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Title
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_TITLE");

                    // Title fills the Work title row.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.Title), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Address
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ADDR");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ADDR");

                    // The Work address rows read the Business properties: address, city, country,
                    // fax, phone, state and postal code.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessAddress), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Address City
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_CITY");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_CITY");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessAddressCity), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Address Country 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_COUNTRY");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_COUNTRY");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessAddressCountry), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                 Work Fax 
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_FAX");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_FAX");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessFaxNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                   Work Mobile
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_MOBILE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_MOBILE");

                    // The Work mobile row reads Business2TelephoneNumber.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.Business2TelephoneNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Phone
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_PHONE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_PHONE");

                    // The Work phone row reads BusinessTelephoneNumber, separate from the number
                    // used in the mobile row above.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessTelephoneNumber), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work State
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_STATE");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_STATE");

                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessAddressState), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Webpage
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_WEB");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_WEB");

                    // BusinessHomePage is the value for the Work web page row.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessHomePage), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                    /************************************************************************************/
                    //                Work Zip
                    /************************************************************************************/
                    _displayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ZIP");
                    _category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    _description = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ZIP");

                    // The last row; once it is added, every block above has contributed exactly
                    // one entry to the grid.
                    _property = new CustomProperty(_displayName, Convert.ToString(_contactProperRef.BusinessAddressPostalCode), true, true, _category, _description);
                    _cpropGrid.Add(_property);
                }
            }
            catch (Exception ex)
            {
                // Any exception from a cast, a resource lookup, a property read or an Add ends the
                // work at that point. Rows added earlier stay in the grid, no later rows are
                // built, and the error is logged under CLASS_NAME with this method's name.
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            // Returns null for null or wrongly typed input, or if the grid could not be created.
            // Otherwise it returns the grid, complete or cut short by an exception, so callers
            // need to check for null and cannot assume every row is present.
            return _cpropGrid;
        }
    }
}
