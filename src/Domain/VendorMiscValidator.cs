/*
 * Checks a flat vendor miscellaneous record for a vendor, a compliance type and a jurisdiction,
 * and for a received date whenever the record is marked received.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System.Collections.Generic;

    public class VendorMiscValidator : ValidatorBase<IVendorMiscFlat>
    {
        public VendorMiscValidator()
        {
            // Rule order sets GetFirstError's result: with both VMVendor and VMJurisdiction empty,
            // it returns the vendor message, while GetErrorList returns both. The received-date
            // message is used as written, and the others pass through ReplaceCustomDescriptions at
            // construction.
            _rules = new List<Rule<IVendorMiscFlat>>
            { 
                new Rule<IVendorMiscFlat>
                { 
                    Test = vm => !string.IsNullOrEmpty(vm.VMVendor),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Vendor is required.")
                },
                new Rule<IVendorMiscFlat>
                {
                    Test = vm => !vm.VMReceived || vm.VMDateReceived.HasValue,
                    Message = "The received date must be a valid date."
                },
                new Rule<IVendorMiscFlat>
                {
                    Test = vm => !string.IsNullOrEmpty(vm.VMComplianceType),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[206F] is required.")
                },
                new Rule<IVendorMiscFlat>
                {
                    Test = vm => !string.IsNullOrEmpty(vm.VMJurisdiction),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[207F] is required.")
                }
            };
        }
    }
}
