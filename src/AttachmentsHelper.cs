using System;
using System.Collections;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Helper class for building and parsing attachment links and notes in a format that matches the 
    /// format used in COM 2.x.
    /// 
    /// Format string sample: <LINK1>|<LINK2>|<LINK3>||<Notes>
    /// </summary>
    public class AttachmentsHelper
    {
        /// <summary>
        /// Formats the attachments.
        /// </summary>
        /// <param name="notes">The notes.</param>
        /// <param name="links">The links.</param>
        /// <returns></returns>
        public static string FormatAttachments(string notes, ArrayList links)
        {
            string result = string.Empty;
            if (links != null)
            {
                // A link must not contain "|" to split back into the same list in
                // ParseAttachments.
                result += string.Join("|", links.ToArray());
            }
            // The separator is always written. Links a and b with notes n give "a|b||n", and no
            // links with no notes give "||".
            result += "||";
            if (!string.IsNullOrEmpty(notes))
            {
                result += notes;
            }
            return result;
        }

        /// <summary>
        /// Parses the attachments.
        /// </summary>
        /// <param name="attachments">The attachments.</param>
        /// <param name="notes">The notes.</param>
        /// <param name="links">The links.</param>
        public static void ParseAttachments(string attachments, out string notes, out ArrayList links)
        {
            // Only the first "||" divides links from notes, so notes may contain "||". A string
            // without "||" makes sep -1, and Substring then throws.
            int sep = attachments.IndexOf("||");

            string allLinks = attachments.Substring(0, sep);
            notes = attachments.Substring(sep + 2);


            // An empty links part yields an empty list rather than a list holding one empty
            // string.
            if (string.IsNullOrEmpty(allLinks))
            {
                links = new ArrayList();
            }
            else
            {
                links = new ArrayList(allLinks.Split('|'));
            }
        }
    }
}
