using System;
using System.Collections;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Members shared by every message store item (mail, contact, appointment). A host fills the
    /// item from its store; the preview controls only read it.
    /// </summary>
    public class GenericMessageItem
    {
        /// <summary>
        /// The item's attachments, each an Attachment; null or empty when it has none.
        /// </summary>
        public ArrayList Attachments { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Plain text body.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 0 low, 1 normal, 2 high.
        /// </summary>
        public int Importance { get; set; }

        /// <summary>
        /// The store's message class, for example IPM.Note or IPM.Contact.
        /// </summary>
        public string MessageClass { get; set; }

        public string SenderName { get; set; }

        public string SenderEmailAddress { get; set; }

        /// <summary>
        /// Address type of the sender, for example SMTP or EX.
        /// </summary>
        public string SenderEmailType { get; set; }

        /// <summary>
        /// DateTime.MinValue when no sent time is known.
        /// </summary>
        public DateTime SentOn { get; set; }

        public bool UnRead { get; set; }
    }
}
