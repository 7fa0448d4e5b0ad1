/*
 * Lists the checks a certified report must pass before ValidatorBase treats it as valid. A job, a
 * primary vendor and a week-ending date must be present, and a received report needs its received
 * date. A secondary vendor level also requires a commitment and a nonzero secondary vendor ID.
 * Rules run in list order, so GetFirstError returns the message of the earliest failing rule.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System.Collections.Generic;

    public class CertifiedReportValidator : ValidatorBase<ICertifiedReport>
    {
        public CertifiedReportValidator()
        {
            // Most messages pass through RepTermCodeWrapper.ReplaceCustomDescriptions here in the
            // constructor, and each rule keeps the resulting text. The received-date message is
            // used as written.
            _rules = new List<Rule<ICertifiedReport>>
            { 
                new Rule<ICertifiedReport>
                { 
                    // IsNullOrEmpty rejects both null and "", but a job of only spaces passes.
                    Test = cr => !string.IsNullOrEmpty(cr.Job),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[16F] is required.")
                },
                new Rule<ICertifiedReport>
                { 
                    Test = cr => !string.IsNullOrEmpty(cr.PrimaryVendor),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Vendor is required.")
                },
                new Rule<ICertifiedReport>
                {
                    Test = cr => !cr.Received || cr.DateReceived.HasValue,
                    Message = "The received date must be a valid date."
                },
                new Rule<ICertifiedReport>
                {
                    Test = cr => cr.VendorLevel == LienWaiverCompliance.VendorLevelItems.Secondary ? !string.IsNullOrEmpty(cr.Commitment) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[20F] is required when the vendor level is secondary.")
                },
                new Rule<ICertifiedReport>
                {
                    Test = cr => cr.VendorLevel == LienWaiverCompliance.VendorLevelItems.Secondary ? (cr.SecondaryVendorId != 0) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Secondary vendor is required.")
                },
                new Rule<ICertifiedReport>
                {
                    Test = cr => cr.WeekEndingDate.HasValue,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Week ending date is required.")
                }
            };
        }
    }
}
