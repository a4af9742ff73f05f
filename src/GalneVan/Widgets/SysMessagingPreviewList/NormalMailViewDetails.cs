/*
 * Collects what a normal mail preview shows: an ordered list of header entries, one body and an
 * ordered list of attachment entries, each held in one of the three nested classes. Callers fill
 * it through the Add methods. Each raw-value overload builds the nested object and passes it to
 * the overload that appends it, so both paths share the lazy list creation. The header and
 * attachment lists stay null until their first add, and Body stays null until AddBodyDetails runs,
 * so readers must check for null. Every Add method catches any exception, logs it under CLASS_NAME
 * through MainUserControl.LogError and returns normally.
 */
using System;
using System.Collections.Generic;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Class for holding the details that have to be displayed in normal view details
    /// </summary>
    class NormalMailViewDetails : ViewDetails
    {
        /// <summary>
        /// Name passed to LogError by every method of this class; it is set once, in the
        /// constructor.
        /// </summary>
        string CLASS_NAME;
        /// <summary>
        /// Header entries in the order they were added; this list is null until the first header is
        /// added.
        /// </summary>
        private List<MailHeaderDetails> m_headerDetailsList;
        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions and can change its
        /// contents; it is null when no header has been added.
        /// </summary>
        internal List<MailHeaderDetails> HeaderDetailsList
        {
            get
            {
                return m_headerDetailsList;
            }
        }

        /// <summary>
        /// Builds a MailHeaderDetails from the raw values and appends it through the other
        /// overload, which creates the list on first use. Headers are not checked for duplicates,
        /// so adding the same attribute twice gives two entries.
        /// </summary>
        public void AddHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName p_attributeName, string p_value, CoreDataTree.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
        {
            MailHeaderDetails objDetails = null;
            try
            {
                objDetails = new MailHeaderDetails(p_attributeName, p_value, p_HighlightTokensArray);
                AddHeaderDetails(objDetails);
            }
            catch (Exception exp)
            {
                // A failure here is only logged, so the caller cannot tell that the header was not
                // added.
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", exp);
            }
            finally
            {
                // These assignments clear only this method's local copies; the stored header keeps
                // its own references to the value and the token array.
                p_value = null;
                p_HighlightTokensArray = null;
                objDetails = null;
            }
        }

        /// <summary>
        /// Appends the entry as given, including a null entry, which readers of HeaderDetailsList
        /// then receive.
        /// </summary>
        public void AddHeaderDetails(MailHeaderDetails p_mailDetails)
        {
            try
            {
                // Creating the list lazily keeps HeaderDetailsList null for a mail with no
                // headers.
                if (null == m_headerDetailsList)
                    m_headerDetailsList = new List<MailHeaderDetails>();

                m_headerDetailsList.Add(p_mailDetails);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", exp);
            }
            finally
            {
                p_mailDetails = null;
            }
        }

        /// <summary>
        /// The single body of the mail; it is null until AddBodyDetails runs.
        /// </summary>
        private BodyDetails m_body;
        internal BodyDetails Body
        {
            get
            {
                return m_body;
            }
        }

        /// <summary>
        /// Each call replaces any earlier body rather than adding to it, so only the last body
        /// given is kept.
        /// </summary>
        public void AddBodyDetails(string p_value, CoreDataTree.UI.MailPreview.MailControl.BodyType p_bodyType, CoreDataTree.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
        {
            try
            {
                m_body = new BodyDetails(p_value, p_bodyType, p_HighlightTokensArray);
            }
            catch (Exception exp)
            {
                // If construction fails, m_body keeps whatever it held before this call.
                MainUserControl.LogError(CLASS_NAME, "AddBodyDetails", exp);
            }
            finally
            {
                p_value = null;
                p_HighlightTokensArray = null;
            }
        }

        /// <summary>
        /// Attachment entries in the order they were added; like the header list, it is null until
        /// the first attachment is added.
        /// </summary>
        private List<AttachmentDetails> m_attachmentDetailsList;
        internal List<AttachmentDetails> AttachmentDetailsList
        {
            get
            {
                return m_attachmentDetailsList;
            }
        }

        /// <summary>
        /// Wraps the name, tag, highlight flag and colour in an AttachmentDetails and appends it
        /// through the other overload.
        /// </summary>
        public void AddAttachmentDetails(string p_value, object p_tag,bool p_blHighlight,System.Drawing.Color p_objColor)
        {
            AttachmentDetails objDetails = null;
            try
            {
                objDetails = new AttachmentDetails(p_value, p_tag,p_blHighlight,p_objColor);
                AddAttachmentDetails(objDetails);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", exp);
            }
            finally
            {
                // Clears only the local parameters; the new entry keeps its own references to the
                // name and tag.
                p_value = null;
                p_tag = null;
                objDetails = null;
            }
        }

        /// <summary>
        /// Appends the entry as given; a null entry is stored like any other.
        /// </summary>
        public void AddAttachmentDetails(AttachmentDetails p_attachmentDetails)
        {
            try
            {
                // Created here on first use, so AttachmentDetailsList stays null for a mail
                // without attachments.
                if (null == m_attachmentDetailsList)
                    m_attachmentDetailsList = new List<AttachmentDetails>();

                m_attachmentDetailsList.Add(p_attachmentDetails);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", exp);
            }
            finally
            {
                p_attachmentDetails = null;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public NormalMailViewDetails()
        {
            // Every Add method passes this value to LogError, so it must be set here before any of
            // them can run.
            CLASS_NAME = "NormalMailViewDetails";
        }

        /// <summary>
        /// Class for holding the header details
        /// </summary>
        internal class MailHeaderDetails
        {
            /// <summary>
            /// Logging name for this class, set to the literal in the constructor's first
            /// statement.
            /// </summary>
            private string CLASS_NAME;
            /// <summary>
            /// Attribute, Value and HighlightTokensArray have getters only, so a header entry
            /// cannot change after construction, unlike BodyDetails.
            /// </summary>
            private CoreDataTree.UI.MailPreview.MailControl.AttributeName m_attributeName;
            internal CoreDataTree.UI.MailPreview.MailControl.AttributeName Attribute
            {
                get { return m_attributeName; }
            }

            private string m_value;
            internal string Value
            {
                get { return m_value; }
            }

            /// <summary>
            /// Store the matching words in value.
            /// </summary>
            private CoreDataTree.UI.MailPreview.HighlightTokens[] m_HighlightTokensArray;
            /// <summary>
            /// Returns the same array the caller passed in, not a copy, so later changes to that
            /// array show here.
            /// </summary>
            internal CoreDataTree.UI.MailPreview.HighlightTokens[] HighlightTokensArray
            {
                get { return m_HighlightTokensArray; }
            }

            /// <summary>
            /// Default constructor
            /// </summary>
            /// <param name="p_attributeName">Attribute</param>
            /// <param name="p_value">Corresponding value</param>
            /// <param name="p_HighlightTokensArray">String array of words to be highlighted</param>
            public MailHeaderDetails(CoreDataTree.UI.MailPreview.MailControl.AttributeName p_attributeName, string p_value, CoreDataTree.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
            {
                // The body only assigns fields, and the catch logs under the name set in its first
                // statement.
                try
                {
                    CLASS_NAME = "MailDetails";
                    m_attributeName = p_attributeName;
                    m_value = p_value;
                    m_HighlightTokensArray = p_HighlightTokensArray;

                }
                catch (Exception exp)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
                }
                finally
                {
                    // Nulling the parameters affects only local copies; the fields assigned above
                    // still refer to the caller's string and array.
                    p_value = null;
                    p_HighlightTokensArray = null;
                }
            }
        }

        /// <summary>
        /// Class for holding the body details
        /// </summary>
        internal class BodyDetails
        {
            /// <summary>
            /// Logging name for this class, set to the literal at the start of the constructor.
            /// </summary>
            private string CLASS_NAME;
            /// <summary>
            /// Body Type HTML or RTF or Text
            /// </summary>
            private CoreDataTree.UI.MailPreview.MailControl.BodyType m_bodyType;
            /// <summary>
            /// BodyType, Value and HighlightTokensArray have setters, so the body returned by
            /// NormalMailViewDetails.Body can still be changed after AddBodyDetails has run.
            /// </summary>
            internal CoreDataTree.UI.MailPreview.MailControl.BodyType BodyType
            {
                get { return m_bodyType; }
                set { m_bodyType = value; }
            }

            /// <summary>
            /// Contains the Body 
            /// </summary>
            private string m_value;
            internal string Value
            {
                get { return m_value; }
                set { m_value = value; }
            }

            /// <summary>
            /// Store the matching words in value.
            /// </summary>
            private CoreDataTree.UI.MailPreview.HighlightTokens[] m_HighlightTokensArray;
            /// <summary>
            /// Holds the caller's array itself rather than a copy.
            /// </summary>
            internal CoreDataTree.UI.MailPreview.HighlightTokens[] HighlightTokensArray
            {
                get { return m_HighlightTokensArray; }
                set { m_HighlightTokensArray = value; }
            }

            /// <summary>
            /// Default constructor
            /// </summary>
            /// <param name="p_value">Corresponding value</param>
            /// <param name="p_bodyType">Body type</param>
            /// <param name="p_HighlightTokensArray">String array of words to be highlighted</param>
            public BodyDetails(string p_value, CoreDataTree.UI.MailPreview.MailControl.BodyType p_bodyType, CoreDataTree.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
            {
                try
                {
                    CLASS_NAME = "BodyDetails";
                    m_value = p_value;
                    m_bodyType = p_bodyType;
                    m_HighlightTokensArray = p_HighlightTokensArray;
                }
                catch (Exception exp)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
                }
                finally
                {
                    // Only the local copies are cleared; m_value and m_HighlightTokensArray keep
                    // the caller's references.
                    p_value = null;
                    p_HighlightTokensArray = null;
                }
            }
        }

        /// <summary>
        /// Class for holding the attachment details
        /// </summary>
        internal class AttachmentDetails
        {
            /// <summary>
            /// Logging name for this class, set to the literal in the constructor.
            /// </summary>
            private string CLASS_NAME;
            private string m_attachmentName;
            public string AttachmentName
            {
                get { return m_attachmentName; }
            }

            /// <summary>
            /// Caller-supplied object carried with the attachment entry; this class never reads it.
            /// </summary>
            private object m_tag;
            public object Tag
            {
                get { return m_tag; }
            }

            /// <summary>
            /// The flag and the colour are stored independently; nothing here requires a colour
            /// only when the flag is true.
            /// </summary>
            private bool m_isHighlighted;
            public bool IsHighlighted
            {
                get { return m_isHighlighted; }
            }

            private System.Drawing.Color m_highlightColor;
            public System.Drawing.Color HighlightColor
            {
                get { return m_highlightColor; }
            }

            /// <summary>
            /// Stores the values as given without validation, so a null name or tag is kept.
            /// </summary>
            public AttachmentDetails(string p_value, object p_tag, bool p_blHighlight, System.Drawing.Color p_objColor)
            {
                try
                {
                    CLASS_NAME = "AttachmentDetails";
                    m_attachmentName = p_value;
                    m_tag = p_tag;
                    m_isHighlighted = p_blHighlight;
                    // Color is a value type, so this stores a copy.
                    m_highlightColor=p_objColor;
                }
                catch (Exception exp)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
                }
                finally
                {
                    // Clears only the local parameters; m_attachmentName and m_tag keep the
                    // caller's references.
                    p_value = null;
                    p_tag = null;
                }
            }

        }
    }
}
