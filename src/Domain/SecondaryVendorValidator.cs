/*
 * Requires a secondary vendor record to have a name and a commitment. A primary vendor is also
 * required when ApplicationAccessor reports the "AP" application installed.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using Sage.STO.ApplicationAccessor;
    using System.Collections.Generic;

    public class SecondaryVendorValidator : ValidatorBase<IJCSecondaryVendor>
    {
        public SecondaryVendorValidator()
        {
            _rules = new List<Rule<IJCSecondaryVendor>>
            { 
                new Rule<IJCSecondaryVendor>
                {
                    // The installation check in the second rule runs inside the lambda, so it is
                    // queried again each time the rule is tested, not once at construction.
                    Test = sv => !string.IsNullOrEmpty(sv.SecondaryVendorName),
                    Message = "Secondary Vendor is required."
                },
                new Rule<IJCSecondaryVendor>
                {
                    Test = sv => !ApplicationAccessor.IsApplicationInstalled("AP") || !string.IsNullOrEmpty(sv.PrimaryVendor),
                    Message = "Vendor is required."
                },
                new Rule<IJCSecondaryVendor>
                {
                    Test = sv => !string.IsNullOrEmpty(sv.Commitment),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[20F] is required.")
                }
            };
        }
    }
}
