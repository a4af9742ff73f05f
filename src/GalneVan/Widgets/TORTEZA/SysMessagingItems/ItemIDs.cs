namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Identifies a mailbox: the reader that opened it and its id there.
    /// </summary>
    public class MailboxID
    {
        public string m_strReaderID;
        public string m_strMailboxID;

        public MailboxID(string p_strReaderID, string p_strMailboxID)
        {
            m_strReaderID = p_strReaderID;
            m_strMailboxID = p_strMailboxID;
        }
    }

    /// <summary>
    /// Identifies a folder within a mailbox.
    /// </summary>
    public class FolderID
    {
        public MailboxID m_objMailboxId;
        public string m_strFolderID;

        public FolderID(MailboxID p_objMailboxId, string p_strFolderID)
        {
            m_objMailboxId = p_objMailboxId;
            m_strFolderID = p_strFolderID;
        }

        /// <summary>
        /// Reader, mailbox and folder ids joined by underscores, for example "R1_M2_F3".
        /// </summary>
        public string GetUniqueFolderID()
        {
            return m_objMailboxId.m_strReaderID + "_" + m_objMailboxId.m_strMailboxID + "_" + m_strFolderID;
        }
    }

    /// <summary>
    /// Identifies an item (a mail) within a folder.
    /// </summary>
    public class ItemID
    {
        public FolderID m_objFolderID;
        public string m_strItemID;

        public ItemID(FolderID p_objFolderID, string p_strItemID)
        {
            m_objFolderID = p_objFolderID;
            m_strItemID = p_strItemID;
        }

        /// <summary>
        /// The folder's unique id and the item id joined by an underscore, unique across
        /// readers and mailboxes.
        /// </summary>
        public string GetUniqueID()
        {
            return m_objFolderID.GetUniqueFolderID() + "_" + m_strItemID;
        }
    }

    /// <summary>
    /// Identifies a contact within a folder.
    /// </summary>
    public class ContactID : ItemID
    {
        public ContactID(FolderID p_objFolderID, string p_strItemID)
            : base(p_objFolderID, p_strItemID)
        {
        }
    }
}
