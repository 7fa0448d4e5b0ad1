using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// A collection of static methods to help display lien waiver information.
	/// </summary>
	public static class LienWaiverComplianceHelper
	{

		/// <summary>
        /// Gets the display text for a lien waiver type
		/// </summary>
		/// <param name="item">
        /// Lien waiver type
        /// i.e. ConditionalPartial, UnconditionalFinal, etc.
        /// </param>
		/// <returns>
        /// Display Text for Lienwaiver Type
        /// For a pre-lien, ReplaceCustomDescriptions returns the custom term or the default text
        /// </returns>
        public static string GetLienWaiverTypeItemText(short item)
        {
            // Uses an if chain because the type codes are static fields, not constants, and cannot
            // be switch labels. Any code not listed, including the 0 of a new record, returns an
            // empty string rather than throwing.
            if (item == LienWaiverCompliance.LienWaiverTypeItems.ConditionalPartial)
            {
               return "Conditional Partial";
    		}         
            else if (item == LienWaiverCompliance.LienWaiverTypeItems.UnconditionalPartial)
            {
                return "Unconditional Partial";
            }
            else if (item == LienWaiverCompliance.LienWaiverTypeItems.ConditionalFinal)
            {
                return "Conditional Final";
            }
            else if (item == LienWaiverCompliance.LienWaiverTypeItems.UnconditionalFinal) 
            {
                return "Unconditional Final";
            }
            else if (item == LienWaiverCompliance.LienWaiverTypeItems.PreLien)
            {
				// The pre-lien label goes through term replacement, so a custom term can take the
				// place of the default text.
				return RepTermCodeWrapper.ReplaceCustomDescriptions("[567I]"); //Pre-lien
			}
			else 
			{
				// This should never happen.
				return "";
			}
		}
	}
}
