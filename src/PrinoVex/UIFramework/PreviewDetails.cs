/*
 * Stores text fields for a message preview, plus an HTML field held as bytes and a list of
 * attachment records. It only stores values and does no formatting or parsing.
 */
using System;
using System.Collections.Generic;

namespace PrinoVex.UIFramework
{
    public class PreviewDetails
    {
        /// <summary>
        /// One attachment record: name, content bytes, content ID and a hidden flag, all public and
        /// unchecked.
        /// </summary>
        public class attachmentData
        {
            public string FileName;
            public Byte[] AsArray;
            public string ContentId;
            public bool Hidden;
        }
        /// <summary>
        /// Each string property below ignores a null assignment and keeps its old value, so once
        /// set it cannot go back to null. An empty string is still stored.
        /// </summary>
        private string m_strSentOn = null;
        public string SentOn
        {
            get { return m_strSentOn; }
            set { if (value != null) { m_strSentOn = value; } }
        }

        private string m_strSubject = null;
        public string Subject
        {
            get { return m_strSubject; }
            set { if (value != null) { m_strSubject = value; } }
        }

        private string m_strTo = null;
        public string To
        {
            get { return m_strTo; }
            set { if (value != null) { m_strTo = value; } }
        }

        private string m_strFrom = null;
        public string From
        {
            get { return m_strFrom; }
            set { if (value != null) { m_strFrom = value; } }
        }

        private string m_strCc = null;
        public string CC
        {
            get { return m_strCc; }
            set { if (value != null) { m_strCc = value; } }
        }

        private string m_strBody = null;
        public string Body
        {
            get { return m_strBody; }
            set { if (value != null) { m_strBody = value; } }
        }

        private string m_strRtfBody = null;
        public string RTFBody
        {
            get { return m_strRtfBody; }
            set { if (value != null) { m_strRtfBody = value; } }
        }

        private string m_strHtmlBody = null;
        public string HTMLBody
        {
            get { return m_strHtmlBody; }
            set { if (value != null) { m_strHtmlBody = value; } }
        }

        /// <summary>
        /// Unlike the string properties this field has no null guard.
        /// </summary>
        public Byte[] m_byteArrHtmlBody = null;

        /// <summary>
        /// Not created here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<attachmentData> Attachments;
    }
}
