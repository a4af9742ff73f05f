/*
 * Turns a mail item into a CustomPropertyGridClass of labelled rows for a property grid view.
 * InitViewDetails casts its argument to a Mail and adds 22 fixed rows, each with a label, category
 * and description from ResourceFetcher. The rows fall into additional info, dates, message flags,
 * recipients, represented sender, sender detail, subject and body detail, followed by one row per
 * Internet header value. The private helpers IsMailDeleted, HasAttachments and IsMailRead, and the
 * internal GetImportanceString, turn flags and numbers into "Yes"/"No" or "Low"/"Normal"/"High"
 * text for those rows. Each method logs exceptions through MainUserControl.LogError under the name
 * kept in CLASS_NAME and returns what it had built so far instead of throwing.
 */
namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;


    /// <summary>
    /// Property View Presenter
    /// </summary>
    internal class MailPropertyViewPresenter : ViewPresenter
    {
        /// <summary>
        /// CLASS_NAME
        /// </summary>
        private string CLASS_NAME = "MailPropertyViewPresenter";

        /// <summary>
        /// Initializes a new instance of the <see cref="MailPropertyViewPresenter" /> class.
        /// MailPropertyViewPresenter constructor
        /// </summary>
        public MailPropertyViewPresenter()
        {
            // CLASS_NAME starts as the literal from the field initializer, so that value is what
            // the catch below logs under if reading the runtime type name fails. On success,
            // GetType() reports the runtime type, so a subclass would log under its own name.
            try
            {
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// InitViewDetails
        /// </summary>
        /// <param name="p_objectToView">p_objectToView</param>
        /// <returns>Object</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // Locals are declared before the try so the finally block can reach them.
            // objCustomPropertyGrid stays null unless a Mail is present, and that null is what the
            // method returns for null or non-mail input.
            TORTEZA.SysMessagingItems.Mail objMail = null;
            string strKey = "";
            string strCategory = "";
            string strDescription = "";
            CustomProperty objCustomProperty = null;
            CustomPropertyGridClass objCustomPropertyGrid = null;

            try
            {
                // A direct cast: null passes through as null and skips the block below. Any object
                // that is not a Mail throws InvalidCastException, which is logged and leaves the
                // grid null, so both cases return null.
                objMail = (TORTEZA.SysMessagingItems.Mail)p_objectToView;
                if (null != objMail)
                {
                    // The grid is created before any row is added, so an exception thrown by any
                    // later lookup or property read still returns the rows added up to that point.
                    objCustomPropertyGrid = new CustomPropertyGridClass();

                    // Every fixed row follows the same pattern: three ResourceFetcher lookups for
                    // label, category and description, then a CustomProperty holding the mail
                    // value and the same two true flags, added to the grid in this order.
                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGHEADERID");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGHEADERID");
                    objCustomProperty = new CustomProperty(strKey, objMail.InternetMessageID, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGCLASS");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGCLASS");
                    objCustomProperty = new CustomProperty(strKey, objMail.MessageClass, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGSIZE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGSIZE");
                    // Size goes through Convert.ToString, so the row holds text rather than the
                    // raw value, as do the received and sent date rows below.
                    objCustomProperty = new CustomProperty(strKey, Convert.ToString(objMail.Size), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_MD5");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MD5");
                    objCustomProperty = new CustomProperty(strKey, objMail.MD5, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_RECEIVED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RECEIVED");
                    objCustomProperty = new CustomProperty(strKey, Convert.ToString(objMail.ReceivedDateTime), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_SENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SENT");
                    objCustomProperty = new CustomProperty(strKey, Convert.ToString(objMail.SentOn), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_DELETED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_DELETED");
                    // The flag rows take their values from the helper methods below. Each helper
                    // gives "Yes" or "No", or an empty string when it caught and logged an
                    // exception.
                    objCustomProperty = new CustomProperty(strKey, this.IsMailDeleted(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_ENCRYPTED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ENCRYPTED");
                    objCustomProperty = new CustomProperty(strKey, "", true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_HASATTACHMENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HASATTACHMENT");
                    objCustomProperty = new CustomProperty(strKey, this.HasAttachments(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_IMPOERTANCE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_IMPORTANCE");
                    // GetImportanceString maps the int importance: 0 shows "Low", 1 "Normal" and 2
                    // "High". Any other value, such as 3 or -1, leaves the cell empty.
                    objCustomProperty = new CustomProperty(strKey, this.GetImportanceString(objMail.Importance), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_READ");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_READ");
                    objCustomProperty = new CustomProperty(strKey, this.IsMailRead(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_TO");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_RECEPIENTS");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_TO");
                    objCustomProperty = new CustomProperty(strKey, objMail.To, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    // The EMAIL and NAME label keys are used again in the sender-detail category
                    // below. These two rows carry the receiving address and name, and the later
                    // ones carry the sender's.
                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    objCustomProperty = new CustomProperty(strKey, objMail.ReceivedByEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(strKey, objMail.ReceivedByName, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_FROM");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_FROM");
                    objCustomProperty = new CustomProperty(strKey, objMail.SenderEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(strKey, objMail.SenderName, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_ADDRESSTYPE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ADDRESSTYPE");
                    objCustomProperty = new CustomProperty(strKey, objMail.SenderEmailType, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    objCustomProperty = new CustomProperty(strKey, objMail.SenderEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SUBJECT");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SUBJECT");
                    objCustomProperty = new CustomProperty(strKey, objMail.Subject, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_BODY");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_BODY");
                    objCustomProperty = new CustomProperty(strKey, objMail.Body, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTY_RTF");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RTF");
                    objCustomProperty = new CustomProperty(strKey, objMail.RTFBody, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    strKey = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    objCustomProperty = new CustomProperty(strKey, objMail.HTMLBody, true, true, strCategory, strDescription);
                    objCustomPropertyGrid.Add(objCustomProperty);

                    // Header values come from the mail's m_dictInternetHeaderProps member, a map
                    // from header name to an ArrayList of values. A null or empty map adds no
                    // header rows.
                    Dictionary<string, ArrayList> mailInternetHeaderPropertyDictionary = objMail.m_dictInternetHeaderProps;
                    if (null != mailInternetHeaderPropertyDictionary && mailInternetHeaderPropertyDictionary.Count > 0)
                    {
                        foreach (KeyValuePair<string, ArrayList> kvp in mailInternetHeaderPropertyDictionary)
                        {
                            ArrayList lstValuePair = kvp.Value;
                            // Null or empty value lists are skipped entirely and add no row.
                            if (null != lstValuePair && lstValuePair.Count > 0)
                            {
                                // With several values, each non-null entry becomes its own row
                                // named key_N, where N counts only the entries actually added, so
                                // the numbering has no gaps. For a key "Hdr" with values ["a",
                                // null, "b"], the rows are Hdr_1 = "a" and Hdr_2 = "b".
                                if (lstValuePair.Count > 1)
                                {
                                    int index = 0;
                                    for (int i = 0; i < lstValuePair.Count; i++)
                                    {
                                        if (null != lstValuePair[i])
                                        {
                                            index = index + 1;
                                            // The generated name is also used as the description.
                                            // Every header row takes the literal category
                                            // "Internet Header Details" rather than a resource
                                            // string.
                                            objCustomProperty = new CustomProperty(kvp.Key + "_" + (index), lstValuePair[i], true, true, "Internet Header Details", kvp.Key + "_" + (index));
                                            objCustomPropertyGrid.Add(objCustomProperty);
                                        }                                        
                                    }
                                }
                                else
                                {
                                    // A single value is added under the bare header name, even
                                    // when that value is null. It is added only if the grid's
                                    // Contains does not report a matching property; the
                                    // multi-value rows above are added without this check.
                                    objCustomProperty = new CustomProperty(kvp.Key, kvp.Value[0], true, true, "Internet Header Details", kvp.Key);
                                    if (!objCustomPropertyGrid.Contains(objCustomProperty))
                                    {
                                        objCustomPropertyGrid.Add(objCustomProperty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging replaces rethrowing, so the caller gets the grid as built so far, or
                // null if the failure came before the grid was created.
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing these references does not affect the caller. objCustomPropertyGrid is
                // not cleared here, so it is still the value returned below.
                p_objectToView = null;
                objMail = null;
                strKey = null;
                strCategory = null;
                strDescription = null;
                objCustomProperty = null;
            }

            return objCustomPropertyGrid;
        }

        /// <summary>
        /// Returns string Deleted Marked Appropriately to show in View
        /// </summary>
        /// <param name="p_objMail">p_objMail</param>
        /// <returns>String</returns>
        private string IsMailDeleted(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            // The result starts empty, and that empty string is what the method returns if reading
            // IsDeleted throws. A null mail also throws on that read, which the catch logs.
            string l_strRetVal = string.Empty;

            try
            {
                // IsDeleted is turned into text and compared with "true" after lowering case. If
                // it is a bool, true converts to "True" and shows "Yes". Any other text, such as
                // "False", and an empty string both show "No".
                string strDeleted = Convert.ToString(p_objMail.IsDeleted);
                if (!string.IsNullOrEmpty(strDeleted))
                {
                    if (strDeleted.ToLower() == "true")
                    {
                        l_strRetVal = "Yes";
                    }
                    else
                    {
                        l_strRetVal = "No";
                    }
                }
                else
                {
                    l_strRetVal = "No";
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "IsMailDeleted", ex);
            }

            return l_strRetVal;
        }

        /// <summary>
        /// Returns Whether, HasAttachment or Not to show in the Property Grid.
        /// </summary>
        /// <param name="p_objMail">p_objMail</param>
        /// <returns>String</returns>
        private string HasAttachments(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            // The result stays empty when p_objMail is null or reading Attachments throws.
            // Otherwise it is "Yes" for one or more attachments and "No" for a null or empty list.
            string l_strRetVal = string.Empty;
            ArrayList arrAttachments;

            try
            {
                if (null != p_objMail)
                {
                    arrAttachments = p_objMail.Attachments;
                    if (null != arrAttachments && arrAttachments.Count > 0)
                    {
                        l_strRetVal = "Yes";
                    }
                    else
                    {
                        l_strRetVal = "No";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "HasAttachments", ex);
            }

            return l_strRetVal;
        }

        /// <summary>
        /// Gety If The Item Is Read or Not To Show In Property Grid.
        /// </summary>
        /// <param name="p_objMail">p_objMail</param>
        /// <returns>String</returns>
        private string IsMailRead(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            // The result stays empty when p_objMail is null or reading UnRead throws.
            string l_strRetVal = string.Empty;
            string strUnRead;

            try
            {
                if (null != p_objMail)
                {
                    // The answer is the inverse of UnRead: text equal to "true" in any case gives
                    // "No", and anything else, such as "False", gives "Yes".
                    strUnRead = p_objMail.UnRead.ToString();
                    // An empty UnRead text also counts as read and gives "Yes".
                    if (!string.IsNullOrEmpty(strUnRead))
                    {
                        if (strUnRead.ToLower() == "true")
                        {
                            l_strRetVal = "No";
                        }
                        else
                        {
                            l_strRetVal = "Yes";
                        }
                    }
                    else
                    {
                        l_strRetVal = "Yes";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "IsMailRead", ex);
            }

            return l_strRetVal;
        }

        /// <summary>
        /// Getting Importance String
        /// </summary>
        /// <param name="p_Importance">p_Importance</param>
        /// <returns>String</returns>
        internal string GetImportanceString(int p_Importance)
        {
            // The empty string is returned for any importance outside 0 to 2.
            string m_strRetVal = string.Empty;

            try
            {
                // The int is matched through its decimal string, so p_Importance 2 becomes "2" and
                // selects "High". There is no default case, so for example 5 leaves the result
                // empty.
                switch (p_Importance.ToString())
                {
                    case "0":
                        m_strRetVal = "Low";
                        break;
                    case "2":
                        m_strRetVal = "High";
                        break;
                    case "1":
                        m_strRetVal = "Normal";
                        break;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "GetImportanceString", ex);
            }

            return m_strRetVal;
        }
    }
}
