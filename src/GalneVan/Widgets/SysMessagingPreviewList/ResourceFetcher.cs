/*
 * Supplies localized text for the preview list widget by looking up resource keys in one shared
 * static resource manager, passing the currently selected language on every lookup. Nested classes
 * group static read-only properties by area: journal, task and contact captions, plus column
 * captions for email hop, attachment, contact, journal and calendar grids. Each getter passes a
 * fixed key to GetString at every read, so nothing is cached and a change of language shows up on
 * the next read. GetStringValue adds an indirection: it reads a public field of a new
 * ResourceMapper by name through reflection, uses that field's value as the key, and falls back to
 * the name it was given when the lookup comes back null or empty. Exceptions in the reflection
 * step are logged and turned into an empty key rather than thrown.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using SYSLocalLibrary;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Holds no per-instance data that any shown member reads; every lookup goes through static
    /// members, and the nested classes call GetString without qualification because nested types
    /// can reach their enclosing type's static members directly.
    /// </summary>
    public class ResourceFetcher
    {
        private string CLASS_NAME = "ResourceFetcher";

        /// <summary>
        /// Created once, when the type is first used, and shared by every lookup in this file. The
        /// base name is assembled from this class's namespace, and resources are searched in the
        /// assembly that holds this class, so moving the class to another namespace or assembly
        /// changes where strings are found.
        /// </summary>
        public static ClassResourceManager LocalManager = new ClassResourceManager(
            typeof(ResourceFetcher).Namespace + "." + typeof(ResourceFetcher).Namespace,
            typeof(ResourceFetcher).Assembly);

        /// <summary>
        /// Central lookup used by every nested property. It passes the key through unchanged,
        /// together with the language read at call time, and returns whatever the manager yields,
        /// with no fallback applied here, unlike GetStringValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string p_name)
        {
            // Reading SelectedLanguage on each call rather than storing it means a language switch
            // needs no reset of this class.
            return LocalManager.GetString(p_name, ResourceMapper.SelectedLanguage);
        }

        /// <summary>
        /// Two-step lookup: p_name names a field of ResourceMapper, and that field's value, not
        /// p_name, is the resource key. For example, if field ABC holds the text XYZ, the manager
        /// is asked for XYZ; if that yields null or empty, the caller gets back ABC itself, so a
        /// missing entry shows the field name rather than blank text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStringValue(string p_name)
        {
            // If no field matches or reflection throws, tryGetFieldValue returns an empty string,
            // and that empty key is still passed to the manager; the check on the next line then
            // decides the result.
            string l_str = LocalManager.GetString(tryGetFieldValue(p_name), ResourceMapper.SelectedLanguage);
            // The fallback is p_name, the field name, so this method returns null or empty only
            // when p_name itself is null or empty.
            return string.IsNullOrEmpty(l_str) ? p_name : l_str;
        }

        /// <summary>
        /// Reads a field of a freshly built ResourceMapper by name and returns its value as text.
        /// It returns an empty string when no field matches, when the field holds null, or when
        /// anything throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string tryGetFieldValue(string p_fieldName)
        {
            ResourceMapper rm = null;
            // Empty string is the result on every path that does not reach the assignment inside
            // the if.
            string l_str = string.Empty;
            try
            {
                // A new instance is built on every call, so instance fields are read from an
                // object just set up by its constructor; static fields are read as well, since
                // FieldInfo.GetValue ignores the instance for them.
                rm = new ResourceMapper();
                // Type.GetField(string) matches public instance or static fields by exact,
                // case-sensitive name. Private fields and properties are not found and give null
                // here, which leaves l_str empty.
                FieldInfo fld = rm.GetType().GetField(p_fieldName);
                if (fld != null && string.Equals(p_fieldName, fld.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Convert.ToString turns a null field value into an empty string and any
                    // non-string value into its text form; for example, an int field holding 5
                    // becomes the key 5.
                    l_str = Convert.ToString(fld.GetValue(rm));
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the ResourceMapper constructor, is logged
                // with this class's name and the method name and then swallowed, so callers see
                // only an empty string on failure.
                MainUserControl.LogError(MethodBase.GetCurrentMethod().DeclaringType.Name, "tryGetFieldValue", ex);
            }
            finally
            {
                // Clearing the local only drops this method's reference; the instance is not
                // disposed or kept for a later call.
                rm = null;
            }
            return l_str;
        }

        /// <summary>
        /// Each nested class below follows the same shape: static read-only properties whose
        /// getters call GetString with a fixed key on every read, so values are never cached and
        /// follow the current language.
        /// </summary>
        internal class UTIL_MSG
        {
            internal static string UTIL_MSG_PLEASE_ADD_COMMENTS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The key text is what the resource set must contain; renaming the property
                    // leaves the key unchanged.
                    return GetString("UTIL_MSG_PLEASE_ADD_COMMENTS");
                }
            }
        }

        internal class CalendarOtherProperty
        {
        }
        /// <summary>
        /// Journal captions; in this group every key is spelled exactly like its property name.
        /// </summary>
        internal class JournalOtherProperty
        {
            /// <summary>
            /// JOURNAL_LABEL is the only member here outside the JOURNAL_HEADER_ series.
            /// </summary>
            internal static string JOURNAL_LABEL
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_LABEL");
                }
            }

            internal static string JOURNAL_HEADER_SUBJECT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_SUBJECT");
                }
            }

            internal static string JOURNAL_HEADER_CATEGORY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_CATEGORY");
                }
            }

            internal static string JOURNAL_HEADER_ENTRY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_ENTRY");
                }
            }

            internal static string JOURNAL_HEADER_START
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_START");
                }
            }

            internal static string JOURNAL_HEADER_CONTACT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_CONTACT");
                }
            }

            internal static string JOURNAL_HEADER_ATTACH
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_ATTACH");
                }
            }

            internal static string JOURNAL_HEADER_COMPANY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_COMPANY");
                }
            }

            internal static string JOURNAL_HEADER_DURATION
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_HEADER_DURATION");
                }
            }
        }
        /// <summary>
        /// Task captions; as with the journal group, each key equals its property name.
        /// </summary>
        internal class TaskOtherProperty
        {
            internal static string TASK_HEADER_SUBJECT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_SUBJECT");
                }
            }

            internal static string TASK_HEADER_START_DATE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_START_DATE");
                }
            }

            internal static string TASK_HEADER_STATUS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_STATUS");
                }
            }
            internal static string TASK_HEADER_DUE_DATE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_DUE_DATE");
                }
            }
            internal static string TASK_HEADER_PRIORITY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_PRIORITY");
                }
            }
            internal static string TASK_HEADER_PERCENT_COMPLETE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_PERCENT_COMPLETE");
                }
            }

            internal static string TASK_HEADER_REMINDER
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_REMINDER");
                }
            }

            internal static string TASK_HEADER_OWNER
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_OWNER");
                }
            }
            internal static string TASK_HEADER_RECURRENCE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_RECURRENCE");
                }
            }
            internal static string TASK_HEADER_ATTACHMENTS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("TASK_HEADER_ATTACHMENTS");
                }
            }
        }
        /// <summary>
        /// Contact captions; CONTACT_LABEL reads a key with a different name, so trace a string by
        /// its key text, not by the property name.
        /// </summary>
        internal class ContactOtherProperty
        {
            internal static string CONTACT_LABEL
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Key differs from the property name: CONTACT_LABEL resolves
                    // CONTACT_HEADER_LABEL_CONTACTS.
                    return GetString("CONTACT_HEADER_LABEL_CONTACTS");
                }
            }

            internal static string CONTACT_SWITCHBTN_TOOLTIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CONTACT_SWITCHBTN_TOOLTIP");
                }
            }

            internal static string CONTACT_VIEWS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CONTACT_VIEWS");
                }
            }

            internal static string CONTACT_BUSINESS_VIEW
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CONTACT_BUSINESS_VIEW");
                }
            }

            internal static string CONTACT_LIST_VIEW
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CONTACT_LIST_VIEW");
                }
            }
        }
        /// <summary>
        /// Column captions for the email hop grid; every key is the property name prefixed with
        /// USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_.
        /// </summary>
        internal class EmailHopGridColDispNames
        {
            internal static string FROM
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_FROM");
                }
            }
            internal static string HOPIMAGE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_HOPIMAGE");
                }
            }
            internal static string IMAGEARROW
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_IMAGEARROW");
                }
            }
            internal static string SERVER2
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_SERVER2");
                }
            }
            internal static string TIME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_TIME");
                }
            }
            internal static string TO
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("USERCONTROL_EMAILHOP_GRIDCOLDISPNAME_TO");
                }
            }
        }
        /// <summary>
        /// Attachment grid column captions under the CS_ATTACHMENTGRIDCOLDISPNAME_ prefix. Two keys
        /// are shortened: ATTACHMENT_NAME reads the ATTACH_NAME key and ATTACHMENT_SIZE reads the
        /// ATTACH_SIZE key, while the rest match their property names.
        /// </summary>
        internal class AttachmentsGridColDispNames
        {
            internal static string ATTACHMENT_NAME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_ATTACH_NAME");
                }
            }
            internal static string FOLDER_PATH
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_FOLDER_PATH");
                }
            }
            internal static string MAIL_SUBJECT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_MAIL_SUBJECT");
                }
            }
            internal static string SOURCE_FILE_NAME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_SOURCE_FILE_NAME");
                }
            }
            internal static string ATTACHMENT_SIZE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_ATTACH_SIZE");
                }
            }
            internal static string DATE_TIME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_DATE_TIME");
                }
            }
            internal static string REVIEW_STATUS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_REVIEW_STATUS");
                }
            }

            internal static string COMMENTS
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_COMMENTS");
                }
            }
            internal static string IMPORTANCE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ATTACHMENTGRIDCOLDISPNAME_IMPORTANCE");
                }
            }
        }
        /// <summary>
        /// Contact grid column captions; each key is CS_ContactGridColDispNames_ followed by the
        /// upper-case property name, with the middle part written in mixed case exactly as here.
        /// </summary>
        internal class ContactGridColDispNames
        {
            internal static string FULLNAME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_FULLNAME");
                }
            }
            internal static string COMPANY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // This key is separate from JournalGridColDispNames.COMPANY and
                    // JournalOtherProperty.JOURNAL_HEADER_COMPANY, so the three company captions
                    // resolve independent entries.
                    return GetString("CS_ContactGridColDispNames_COMPANY");
                }
            }
            internal static string CONTACTID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_CONTACTID");
                }
            }
            internal static string DESIGNATION
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_DESIGNATION");
                }
            }
            /// <summary>
            /// The three e-mail address columns use three separate keys, one per numbered property.
            /// </summary>
            internal static string EMAILADDRESS1
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_EMAILADDRESS1");
                }
            }
            internal static string EMAILADDRESS2
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_EMAILADDRESS2");
                }
            }
            internal static string EMAILADDRESS3
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_EMAILADDRESS3");
                }
            }
            internal static string HOMEPHONE1
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_HOMEPHONE1");
                }
            }
            internal static string BUSINESSPHONE1
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_BUSINESSPHONE1");
                }
            }
            internal static string MOBILEPHONE1
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CS_ContactGridColDispNames_MOBILEPHONE1");
                }
            }
        }
        /// <summary>
        /// Journal grid column captions under the JOURNAL_DGV_ prefix; CONTACTNAME is the only one
        /// whose key differs from its property name.
        /// </summary>
        internal class JournalGridColDispNames
        {
            internal static string ENTRYTYPE
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_ENTRYTYPE");
                }
            }

            internal static string COMPANY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_COMPANY");
                }
            }

            internal static string JOURNALID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_JOURNALID");
                }
            }

            internal static string DURATION
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_DURATION");
                }
            }

            internal static string START
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_START");
                }
            }

            internal static string CATEGORY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_CATEGORY");
                }
            }

            internal static string SUBJECT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_SUBJECT");
                }
            }

            internal static string CONTACTNAME
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Plural key behind a singular property name: CONTACTNAME resolves
                    // JOURNAL_DGV_CONTACTNAMES.
                    return GetString("JOURNAL_DGV_CONTACTNAMES");
                }
            }

            internal static string CHECKITEM
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_CHECKITEM");
                }
            }

            internal static string ISATTACH
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("JOURNAL_DGV_ISATTACH");
                }
            }
        }
        /// <summary>
        /// Calendar grid column captions; each key is CALENDAR_DGV_ followed by the property name.
        /// </summary>
        internal class CalendarGridColDispNames
        {
            /// <summary>
            /// SUBJECT, START and CATEGORY also exist in JournalGridColDispNames but read different
            /// keys, so the nested class used decides which entry is returned.
            /// </summary>
            internal static string SUBJECT
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_SUBJECT");
                }
            }

            internal static string LOCATION
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_LOCATION");
                }
            }

            internal static string START
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_START");
                }
            }

            internal static string END
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_END");
                }
            }

            internal static string RECPATTERN
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_RECPATTERN");
                }
            }

            internal static string CATEGORY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetString("CALENDAR_DGV_CATEGORY");
                }
            }
        }
    }
}
