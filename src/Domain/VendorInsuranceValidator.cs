/*
 * Accepts a vendor insurance record only when its Vendor is neither null nor empty, so IsValid
 * depends on that single check.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System.Collections.Generic;

    public class VendorInsuranceValidator : ValidatorBase<IVendorInsurance>
    {
        public VendorInsuranceValidator()
        {
            _rules = new List<Rule<IVendorInsurance>>
            { 
                new Rule<IVendorInsurance>
                { 
                    Test = vi => !string.IsNullOrEmpty(vi.Vendor),
                    Message = "Vendor cannot be empty."
                }
            };
        }
    }
}
