/*
 * Event data that pairs an integer percentage with a status string. Both come from the constructor
 * and stay writable, and no range check is made, so the percentage may fall outside zero to one
 * hundred.
 */
using System;

namespace PrinoVex.UIFramework
{
    public class StatusEventArgs : EventArgs
    {
        private int m_iStatusPercent;
        private string m_strStatus;

        public string StrStatus
        {
            get { return m_strStatus; }
            set { m_strStatus = value; }
        }
        public int StatusPercent
        {
            get { return m_iStatusPercent; }
            set { m_iStatusPercent = value; }
        }
        public StatusEventArgs(int p_iPercent,string p_strStatus)
        {
            m_iStatusPercent = p_iPercent;
            m_strStatus = p_strStatus;
        }
    }
}
