/*
 * Works out the relay path of an email from its raw header text. GetIP unfolds the header into
 * lines and scans each "received: by" and "received: from" line for an IPv4 address, or a host
 * name if there is none, and for a timestamp. It collects unique "address__time" strings and also
 * reports the first destination domain name it finds. GetData takes that list and the domain name,
 * splits each entry on "__" and pairs neighbouring entries into EmailHopDetails records with
 * upper-cased text, so GetIP must run first. Failures are logged through MainUserControl.LogError
 * instead of thrown, so callers can get partial or null results.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// This class is used to find mail traversing hop.
    /// </summary>
    internal class EmailHopViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Mails tags
        /// </summary>
        string[] EmailTags = {
	                             "received: by",
	                             "x-received: by",
	                             "received: from",
	                             "Received-SPF:",
	                             "Authentication-Results:",
	                             "delivered-to:",
	                             "return-path:",
	                             "from:",
	                             "to:",
	                             "Subject:",
	                             "date:",
	                             "cc:",
	                             "bcc:",
	                             "message-id:",
	                             "MIME-Version:",
	                             "Content-Type:",
	                             "Content-Length:",
	                             "X-Mailer:",
	                             "Thread-Index:",
	                             "Content-Language:",
	                             "Content-Transfer-Encoding:",
	                             "Delivered-To:",
	                             "Sent:",
	                             "Posted By:",
	                             "X-Apparently-To:",
	                             "X-YMailISG:",
	                             "X-Originating-IP:",
	                             "Content-Transfer-Encoding:",
	                             "DKIM-Signature:"
	                         };
        /// <summary>
        /// Holds one hop built by GetData: each address field holds an IP address, a host name or
        /// the destination domain, and Time holds the raw timestamp text, all upper-cased.
        /// </summary>
        internal class EmailHopDetails
        {
            internal string SourceIP;
            internal string DestinationIP;
            internal string Time;
        }
        internal class IPDetails
        {
            internal string SourceIP;
            internal string DestinationDomainName;
        }
        /// <summary>
        /// Each entry of p_IPList is expected to hold an "address__time" string as built by GetIP.
        /// The out list is left null when the input is empty or the outer block fails.
        /// </summary>
        internal void GetData(ArrayList p_IPList, string DestinationDomainName, out ArrayList emailHopDetails)
        {
            int listCount = 0;
            string data = string.Empty;
            string ipSuppers = string.Empty;
            string ipReceivers = string.Empty;
            string sourceIP = string.Empty;
            string destinationIP = string.Empty;
            string time = string.Empty;
            string tempIp = string.Empty;
            DateTime receivedTime = DateTime.MinValue;
            DateTime suppliedTime = DateTime.MinValue;
            string[] spliter = null;
            EmailHopDetails emailHopDetail = null;

            // The out list starts as null, so an empty input list or an early failure gives null
            // rather than an empty list.
            emailHopDetails = null;
            try
            {
                listCount = p_IPList.Count;
                if (listCount != 0)
                {
                    // Each entry makes one hop; the last hop's destination is the domain name.
                    if (listCount != 1)
                    {
                        emailHopDetails = new System.Collections.ArrayList();
                        // Walks from the last entry down to index 0, pairing entry i as source
                        // with entry i - 1 as destination, so the hops come out last-to-first.
                        // Example: 3 entries give hops 2->1, 1->0 and 0->domain name.
                        for (int i = listCount - 1; i >= 0; i--)
                        {
                            // Each entry gets its own try block, so one bad entry is logged and
                            // skipped while the remaining hops are still built.
                            try
                            {
                                tempIp = p_IPList[i].ToString();
                                spliter = tempIp.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                sourceIP = spliter[0];
                                tempIp = string.Empty;
                                spliter = null;
                                time = string.Empty;
                                // Math.Max keeps the index at 0 on the last pass (i = 0), so entry
                                // 0 is read again instead of index -1.
                                tempIp = p_IPList[Math.Max(i - 1, 0)].ToString();
                                spliter = tempIp.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                // At i = 0 the destination is forced empty so that the domain-name
                                // fallback below takes over. The time is still read from entry 0's
                                // own split.
                                destinationIP = i > 0 ? spliter[0] : string.Empty;
                                // The hop's time comes from the destination entry (index i - 1),
                                // not from the source entry.
                                if (spliter.Length > 1)
                                {
                                    time = spliter[1];
                                }
                                if (string.IsNullOrEmpty(destinationIP))
                                {
                                    destinationIP = DestinationDomainName ?? string.Empty;
                                }
                                emailHopDetail = new EmailHopDetails();
                                // Upper-casing makes host names and domains display the same way,
                                // whatever case GetIP produced after it lower-cased the header.
                                emailHopDetail.SourceIP = sourceIP.ToUpper();
                                emailHopDetail.DestinationIP = destinationIP.ToUpper();
                                emailHopDetail.Time = time.ToUpper();
                                emailHopDetails.Add(emailHopDetail);
                            }
                            catch (Exception objException)
                            {
                                MainUserControl.LogError("EmailHopViewPresenter", "GetData", objException);
                            }
                        }
                    }
                    else
                    {
                        // With one entry there is no neighbour to pair with, so that entry becomes
                        // the source, keeps its own time, and points at the domain name.
                        emailHopDetails = new System.Collections.ArrayList();
                        tempIp = p_IPList[0].ToString();
                        spliter = tempIp.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                        sourceIP = spliter[0];
                        if (spliter.Length > 1)
                        {
                            time = spliter[1];
                        }
                        // destinationIP is still empty here, so the single hop always takes
                        // DestinationDomainName, or empty text if that is null.
                        if (string.IsNullOrEmpty(destinationIP))
                        {
                            destinationIP = DestinationDomainName ?? string.Empty;
                        }
                        emailHopDetail = new EmailHopDetails();
                        emailHopDetail.SourceIP = sourceIP.ToUpper();
                        emailHopDetail.DestinationIP = destinationIP.ToUpper();
                        emailHopDetail.Time = time.ToUpper();
                        emailHopDetails.Add(emailHopDetail);
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetData", objException);
            }
            finally
            {
                p_IPList = null;
                DestinationDomainName = null;
            }
        }
        /// <summary>
        /// Finds dotted four-group numeric addresses anywhere in the text. Callers read only the
        /// first match. The Regex is built again on every call.
        /// </summary>
        private MatchCollection GetIPAddress(string p_EmailHeader)
        {
            Regex rgx = null;
            MatchCollection matches = null;
            try
            {
                rgx = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
                matches = rgx.Matches(p_EmailHeader);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIPAddress", objException);
            }
            return matches;
        }
        /// <summary>
        /// Returns the header's relay entries as "address__time" strings in the order their lines
        /// appear, and sets DestinationDomainName from the first "received: from" line that holds a
        /// "by name.tld" match. It returns an empty list when nothing matches.
        /// </summary>
        internal ArrayList GetIP(string p_EMLHeader, out string DestinationDomainName)
        {
            ArrayList emailHopDetails = new ArrayList();
            DestinationDomainName = null;
            string temp = null;
            string destinationIP = null;
            string[] lines = null;
            string sourceIP = null;
            int j;
            MatchCollection ipMatches = null;
            string timeTemp = null;
            string time = null;
            string ipAddress = null;

            try
            {
                // Header continuation lines that start with a tab are merged into their parent
                // line before scanning, which lets one logical header line be matched as a whole.
                lines = getLines(p_EMLHeader.Trim());
                for (int lineCounter = 0; lineCounter < lines.Length; lineCounter++)
                {
                    try
                    {
                        // The whole line is lower-cased, so every tag comparison below uses
                        // lower-case literals, and the stored addresses and host names come out
                        // lower-case.
                        temp = lines[lineCounter].ToLower().Trim();
                        if (temp.Contains("received: by".ToLower()) || temp.Contains("x-received: by".ToLower()))
                        {
                            ipMatches = GetIPAddress(temp);
                            time = string.Empty;
                            ipAddress = string.Empty;
                            if (ipMatches.Count > 0)
                            {
                                ipAddress = ipMatches[0].Value;
                                if (temp.Contains("received: by".ToLower()) && !temp.Contains("x-received: by".ToLower()))
                                {
                                    destinationIP = ipAddress;
                                }
                            }
                            // When no IP address is found, the host name before "with" is used
                            // instead. If that also fails, continue skips the rest of this line,
                            // including the "received: from" check below.
                            if (string.IsNullOrEmpty(ipAddress))
                            {
                                ipAddress = GetIpAlternateName(temp);
                                if (string.IsNullOrEmpty(ipAddress))
                                {
                                    continue;
                                }
                            }

                            // Pass j = 0 tests the line by itself. Later passes append following
                            // lines until a line that holds a known header tag, which catches
                            // timestamps that sit on untabbed continuation lines. The first strict
                            // date match ends the scan.
                            for (j = 0; j < lines.Length && lineCounter + j < lines.Length; j++)
                            {
                                if (j > 0)
                                {
                                    if (ContainsEmailTag(lines[lineCounter + j].ToLower().Trim()))
                                    {
                                        break;
                                    }
                                    temp = temp + " " + lines[lineCounter + j].ToLower().Trim();
                                }
                                ipMatches = GetTime(temp);
                                if (ipMatches.Count > 0)
                                {
                                    time = ipMatches[0].Value;
                                    break;
                                }
                                // This fallback is overwritten on every pass, so when no strict
                                // date is ever found, the value comes from the fully appended
                                // text.
                                time = GetTheDateTime(temp);
                            }

                            // The same address and time pair is recorded only once, even if
                            // several header lines repeat it.
                            if (!emailHopDetails.Contains(ipAddress + "__" + time))
                            {
                                emailHopDetails.Add(ipAddress + "__" + time);
                            }
                        }
                        // temp may already include continuation lines appended by the block above,
                        // so this check sees the combined text.
                        if (temp.Contains("received: from".ToLower()) || temp.Contains("x-received: from".ToLower()))
                        {
                            ipMatches = GetIPAddress(temp);
                            timeTemp = string.Empty;
                            ipAddress = string.Empty;
                            if (ipMatches.Count > 0)
                            {
                                ipAddress = ipMatches[0].Value;
                            }
                            if (string.IsNullOrEmpty(ipAddress))
                            {
                                ipAddress = GetIpAlternateName(temp);
                                if (string.IsNullOrEmpty(ipAddress))
                                {
                                    continue;
                                }
                            }

                            for (j = 0; j < lines.Length && lineCounter + j < lines.Length; j++)
                            {
                                if (j > 0)
                                {
                                    if (ContainsEmailTag(lines[lineCounter + j].ToLower().Trim()))
                                    {
                                        break;
                                    }
                                    temp = temp + " " + lines[lineCounter + j].ToLower().Trim();
                                }
                                // Only a plain "received: from" line, not an "x-received: from"
                                // line, sets the destination domain, and the first domain found is
                                // kept.
                                if (temp.Contains("received: from".ToLower()))
                                {
                                    sourceIP = ipAddress;
                                    ipMatches = GetDestinaionDomain(temp);
                                    if (ipMatches.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(DestinationDomainName))
                                        {
                                            // Removing "by" leaves the space that followed it, so
                                            // "by relay.net" becomes " relay.net".
                                            DestinationDomainName = ipMatches[0].Value.Replace("by", "");
                                        }
                                    }
                                }
                                ipMatches = GetTime(temp);
                                if (ipMatches.Count > 0)
                                {
                                    timeTemp = ipMatches[0].Value;
                                    break;
                                }

                                timeTemp = GetTheDateTime(temp);
                            }
                            if (!emailHopDetails.Contains(ipAddress + "__" + timeTemp))
                            {
                                emailHopDetails.Add(ipAddress + "__" + timeTemp);
                            }
                        }
                    }
                    catch (Exception objException)
                    {
                        MainUserControl.LogError("EmailHopViewPresenter", "GetIP", objException);
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIP", objException);
            }
            finally
            {
                destinationIP = null;
                sourceIP = null;
                p_EMLHeader = null;
            }

            return emailHopDetails;
        }

        /// <summary>
        /// Get the date time from the line
        /// </summary>
        private string GetTheDateTime(string f_Line)
        {
            string time = null;
            int charIndex = -1;
            try
            {
                if (f_Line == null)
                {
                    return null;
                }
                if (f_Line.Contains(";"))
                {
                    charIndex = f_Line.IndexOf(";");
                    time = f_Line.Substring(charIndex + 1);
                    time = time.Trim();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetTheDateTime", objException);
            }
            return time;

        }
        /// <summary>
        /// Get the IP Name
        /// </summary>
        private string GetIpAlternateName(string f_Line)
        {
            // Takes the text before "with", drops the character just before it, strips the
            // Received tag prefix and trims the result. For example, "received: from mailhost with
            // esmtp" becomes "mailhost". If "with" is absent, IndexOf gives -1, Substring throws,
            // the error is logged and null is returned, so GetIP skips that line.
            int charIndex = -1;
            string ipname = null;
            try
            {
                if (string.IsNullOrEmpty(f_Line))
                {
                    return null;
                }
                charIndex = f_Line.IndexOf("with");
                ipname = f_Line.Substring(0, charIndex - 1);
                if (ipname.ToLower().Contains("received: by".ToLower()))
                {
                    ipname = ipname.ToLower().Replace("received: by".ToLower(), "");
                }
                else if (ipname.ToLower().Contains("received: from".ToLower()))
                {
                    ipname = ipname.ToLower().Replace("received: from".ToLower(), "");
                }
                else if (ipname.ToLower().Contains("x-received: by".ToLower()))
                {
                    ipname = ipname.ToLower().Replace("x-received: by".ToLower(), "");
                }
                else if (ipname.ToLower().Contains("x-received: from".ToLower()))
                {
                    ipname = ipname.ToLower().Replace("x-received: from".ToLower(), "");
                }
                ipname = ipname.Trim();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetIpAlternateName", objException);
            }
            return ipname;
        }

        /// <summary>
        /// Matches a strict timestamp: a three-letter day, a comma, a two-digit day, a three-letter
        /// month, a four-digit year, hh:mm:ss and a signed four-digit offset. A one-digit day does
        /// not match, and the caller then falls back to GetTheDateTime.
        /// </summary>
        private MatchCollection GetTime(string data)
        {
            Regex rgx = null;
            MatchCollection matches = null;
            try
            {
                rgx = new Regex(@"\b[A-Za-z]{3}\,\s\d{2}\s[a-z,A-Z]{3}\s\d{4}\s\d{2}\:\d{2}\:\d{2}\b [\-\+]{1}\d{4}\b");
                matches = rgx.Matches(data);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetTime", objException);
            }
            return matches;
        }
        /// <summary>
        /// Matches "by" followed by whitespace and a name with exactly one dot and a suffix of two
        /// to six letters, such as "by relay.net". Callers take only the first match.
        /// </summary>
        private MatchCollection GetDestinaionDomain(string data)
        {
            Regex rgx = null;
            MatchCollection matches = null;
            try
            {
                rgx = new Regex(@"\b[bB]{1}[yY]{1}\s[A-Za-z]+\.[A-Za-z]{2,6}\b");
                matches = rgx.Matches(data);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "GetDestinaionDomain", objException);
            }
            return matches;
        }
        /// <summary>
        /// Builds a new string in which a newline followed by a tab is replaced by a tab, which
        /// joins folded header lines to the line above. The result is split on newlines and blank
        /// lines are dropped. For example, "a\n\tb\nc" becomes "a\t\tb" and "c". A '\r' left at a
        /// line end is removed later by Trim in GetIP.
        /// </summary>
        private string[] getLines(string data)
        {
            ArrayList totoleLines = new ArrayList();
            string[] newLine = null;
            string[] seperator;
            string tempNewContent = "";
            try
            {
                seperator = new string[] { "\n" };
                for (int i = 0; i < data.Length; i++)
                {
                    char character = data[i];
                    if (character == '\n')
                    {
                        if (data[i + 1] == '\t')
                        {
                            character = '\t';
                        }
                    }
                    tempNewContent = tempNewContent + character;
                }
                newLine = tempNewContent.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "getLines", objException);
            }

            return newLine;
        }
        /// <summary>
        /// Reports true only when the trimmed text equals a tag exactly, ignoring case. Empty or
        /// null input gives false.
        /// </summary>
        private bool IsMailTag(string word)
        {
            bool isMailTag = false;
            string tempWord;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return isMailTag;
                }
                tempWord = word.ToLower().Trim();
                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (tempWord == EmailTags[i].ToLower().Trim())
                    {
                        return true;
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "IsMailTag", objException);
            }
            return isMailTag;
        }
        /// <summary>
        /// Reports true when the text contains any tag anywhere in it. Short tags such as "to:" or
        /// "date:" therefore also match inside longer text such as "reply-to:", which ends GetIP's
        /// continuation scan at such lines.
        /// </summary>
        private bool ContainsEmailTag(string word)
        {
            bool isMailTag = false;
            string tempWord;
            try
            {
                if (string.IsNullOrEmpty(word))
                {
                    return isMailTag;
                }
                tempWord = word.ToLower().Trim();
                for (int i = 0; i < EmailTags.Length; i++)
                {
                    if (tempWord.Contains(EmailTags[i].ToLower().Trim()))
                    {
                        return true;
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("EmailHopViewPresenter", "ContainsEmailTag", objException);
            }
            return isMailTag;
        }

        /// <summary>
        /// This method is used to view the informations.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
    }
}
