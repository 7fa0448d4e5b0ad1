using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Thin wrappers over native term code routines reached through SafeNativeMethods.
    /// </summary>
    public class RepTermCodeWrapper : ICustomDescriptionsRepository
    {
        
        /// <summary>
        /// This function takes a string and tries to replace any COM Term Codes or custom
        /// field/window/view number codes if they exist. Only syntatically correct codes will be replaced.
        /// The buffer size is initially two times the length of the provided input string plus 100 characters
        /// and is increased two-fold for each recall of the function due to a higher length
        /// replacement of the Term Code than that of the characters for the Term Code itself. (e.g. "D1," replaced by
        /// "Some long Income Category description"). For more information on what are termcodes, and what Custom Description
        /// Codes are, please see the COM 300 help file.
        /// </summary>
        /// <param name="input">The string input to be replaced for custom or term codes</param>
        /// <returns>The replaced input</returns>
        public static string ReplaceCustomDescriptions(string input)
        {
            // For a 10-character input, the first pass allows 120 characters, then 240, 480 and so
            // on.
            int maxCharsAllowed = input.Length * 2 + 100;
            StringBuilder strBuilder;
            int result;

            do
            {
                // Rebuilt from the original input on each pass, so a retry never works on text the
                // last call already replaced.
                strBuilder = new StringBuilder(input, 0, input.Length, maxCharsAllowed);
                result = SafeNativeMethods.tclPInvokeWrapperRepTermCode(maxCharsAllowed, strBuilder);

                // Keeps retrying for as long as the native call returns 1, with no upper limit.
                // Any other result ends the loop.
                maxCharsAllowed *= 2;
            } while (result == 1); // buffer size too small

            return strBuilder.ToString();

        }

        /// <summary>
        /// This function takes a string and tries to replace any COM Term Codes or custom
        /// field/window/view number codes if they exist. Only syntatically correct codes will be replaced.
        /// The MaximumChars parameter determines how large of a string can be returned. If the MaximumChars property length is lower
        /// than the replaced length, then the MaximumChars
        /// length will be returned. (e.g. "D1," replaced by
        /// "Some long Income Category description"). For more information on what are termcodes, and what Custom Description
        /// Codes are, please see the COM 300 help file.
        /// </summary>
        /// <param name="maxCharsAllowed">The maximum number of chars in the replaced return (i.e. 
        /// asking for 20 chars will return at most a string of 19 chars plus the terminating '\0').</param>
        /// <param name="input">The string input to be replaced for custom or term codes</param>
        /// <returns>The replaced input</returns>
        public static string ReplaceCustomDescriptions(int maxCharsAllowed, string input)
        {
            StringBuilder strBuilder = new StringBuilder(input, 0, input.Length, maxCharsAllowed);
            // Called only once and the result is ignored, so text longer than maxCharsAllowed
            // comes back cut short.
            SafeNativeMethods.tclPInvokeWrapperRepTermCode(maxCharsAllowed, strBuilder);
            return strBuilder.ToString();
        }

        /// <summary>
        /// This method gets the custom list elements and the default custom list item description.
        /// </summary>
        /// <param name="fieldCode">The field code for the com v2.x that maps to v300 field.</param>
        /// <param name="defaultCustomListItem">This is the default custom list item as an out parameter.</param>
        /// <returns></returns>
        public static List<string> GetCustomList(int fieldCode, out string defaultCustomListItem)
        {
            List<string> returnList = new List<string>();
            // v2.x returns this until the list is good
            int maxCharsAllowed = 1000;
            StringBuilder strBuilder;
            // default is not more than char 50 in v2.x
            StringBuilder strDefault = new StringBuilder(50);

            int returnValue = 0;
            // keep getting the list until the buffer size is sufficient
            do
            {
                strBuilder = new StringBuilder(maxCharsAllowed);
                returnValue = SafeNativeMethods.tclPInvokeWrapperGetCustomList(maxCharsAllowed, fieldCode, strBuilder, strDefault);
                //Increase the maxCharsAllowed so we usually only have to iterate once.
                maxCharsAllowed = maxCharsAllowed * 2;
            } while (returnValue == 2); // custom list buffer too small
            defaultCustomListItem = strDefault.ToString();
            // An empty list buffer yields an empty list. Items are split on commas, so an item
            // that holds a comma becomes two entries.
            if (strBuilder.ToString().Length > 0)
            {
                returnList = strBuilder.ToString().Split(',').ToList<string>();
            }
            return returnList;

        }

        /// <summary>
        /// Passes the arguments straight to the native routine and returns its width unchanged.
        /// </summary>
        public static int GetFieldWidth(int fieldCode, int sectionNumber)
        {
            return SafeNativeMethods.tclPInvokeWrapperGetFieldWidth(fieldCode, sectionNumber);
        }

        #region ICustomDescriptionsRepository Members

        string ICustomDescriptionsRepository.ReplaceCustomDescriptions(string source)
        {
            return ReplaceCustomDescriptions(source);
        }

        int ICustomDescriptionsRepository.GetFieldWidth(int fieldCode, int sectionNumber)
        {
            return GetFieldWidth(fieldCode, sectionNumber);
        }

        #endregion
    }
}
