using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// An attachment of a mail, contact or appointment.
    /// </summary>
    public class Attachment
    {
        public AttachmentID Attachment_ID { get; set; }

        /// <summary>
        /// The attachment's bytes.
        /// </summary>
        public byte[] AsArray { get; set; }

        /// <summary>
        /// Path of the attachment where it is kept as a file.
        /// </summary>
        public string Attachment_Path { get; set; }

        public string FileName { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Extension with its leading dot, for example ".pdf".
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public int FileSize { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime LastModificationTime { get; set; }

        /// <summary>
        /// True for an attached item (a message or contact) rather than a file.
        /// </summary>
        public bool IsEmbeded { get; set; }

        /// <summary>
        /// The attached item when IsEmbeded, for example a Mail.
        /// </summary>
        public object EmbeddedMessage { get; set; }

        /// <summary>
        /// The attachment's file path, so a list of attachments reads as a list of files.
        /// </summary>
        public override string ToString()
        {
            return Attachment_Path;
        }
    }

    /// <summary>
    /// Identifies an attachment: the item that holds it and its own id within that item.
    /// </summary>
    public class AttachmentID
    {
        /// <summary>
        /// Id of the item the attachment belongs to.
        /// </summary>
        public ItemID m_objItemID;

        public string m_strAttachmentID;

        public AttachmentID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strItemID, string p_strAttachmentID)
        {
            m_objItemID = new ItemID(new FolderID(new MailboxID(p_strReaderID, p_strMailboxID), p_strFolderID), p_strItemID);
            m_strAttachmentID = p_strAttachmentID;
        }
    }
}
