using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A mail message as the preview controls read it.
    /// </summary>
    public class Mail : GenericMessageItem
    {
        /// <summary>
        /// Identifies the mail in its store; preview controls compare mails by its unique id.
        /// </summary>
        public ItemID m_objMail_ID;

        /// <summary>
        /// Path of the mail's .eml file. Its file name also names the .eml and .mht files the
        /// previews write.
        /// </summary>
        public string m_strEMLFilePath;

        /// <summary>
        /// Internet headers by name, each with its values in the order they appear in the
        /// message (a header such as Received can occur several times).
        /// </summary>
        public Dictionary<string, ArrayList> m_dictInternetHeaderProps;

        public string To { get; set; }

        public string CC { get; set; }

        public string BCC { get; set; }

        public string HTMLBody { get; set; }

        /// <summary>
        /// The HTML body as stored, before it is decoded by InternetCodepage or its charset.
        /// </summary>
        public byte[] ByteArrHtmlBody { get; set; }

        public string RTFBody { get; set; }

        /// <summary>
        /// The first part of the body, where the store keeps no full body.
        /// </summary>
        public string BodyPrefix { get; set; }

        /// <summary>
        /// Code page of the body; 0 or -1 when not set.
        /// </summary>
        public int InternetCodepage { get; set; }

        public string InternetMessageID { get; set; }

        public bool IsDeleted { get; set; }

        public string MD5 { get; set; }

        public string ReceivedByName { get; set; }

        public string ReceivedByEmailAddress { get; set; }

        public DateTime ReceivedDateTime { get; set; }

        /// <summary>
        /// Size of the message in bytes.
        /// </summary>
        public int Size { get; set; }
    }
}
