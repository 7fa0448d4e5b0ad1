/*
 * Lists the checks a lien waiver must pass before it is treated as valid. Job, primary vendor, and
 * a received date for received waivers are needed in every case, and issued and through dates are
 * needed for every waiver type except PreLien. The payment type selects which payment fields
 * apply: a check needs a bank account and a nonzero check number, an electronic payment needs a
 * bank account and a reference number, and a credit card payment needs a nonzero card ID and a
 * reference. A secondary vendor level adds a commitment and a nonzero secondary vendor ID.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A validator class to validate that a Lien Waiver entity is valid before saving it to the database.
    /// This will ensure that the user cannot save a lien waiver that does not have the required fields with the
    /// correct values entered.
    /// </summary>
    [CLSCompliant(false)]
    public class LienWaiverValidator : ValidatorBase<ILienWaiverCompliance>
    {
        public LienWaiverValidator()
        {
            // Each conditional rule has the form "condition ? field check : true", so it passes
            // for any record the condition does not cover. PaymentType is compared for equality,
            // so only one payment group can fail per record. For example, a check payment with an
            // empty bank account and check number 0 fails two rules: GetErrorList returns both
            // messages, and GetFirstError returns the bank account one because it comes earlier.
            // The check and electronic bank account rules share the same message text.
            _rules = new List<Rule<ILienWaiverCompliance>>()
           { 
                new Rule<ILienWaiverCompliance>
                { 
                    // Messages with bracketed tokens pass through
                    // RepTermCodeWrapper.ReplaceCustomDescriptions when the validator is
                    // constructed. The received-date, issued-date and through-date messages are
                    // used as written.
                    Test = lw => !string.IsNullOrEmpty(lw.Job),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[16F] is required.")
                },
                new Rule<ILienWaiverCompliance>
                { 
                    Test = lw => !string.IsNullOrEmpty(lw.PrimaryVendor),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Vendor is required.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => !lw.Received || lw.DateReceived.HasValue,
                    Message = "The received date must be a valid date."
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.DateIssued.HasValue || lw.LienWaiverType == LienWaiverCompliance.LienWaiverTypeItems.PreLien,
                    Message = "Date issued must be a valid date."
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.ThroughDate.HasValue || lw.LienWaiverType == LienWaiverCompliance.LienWaiverTypeItems.PreLien,
                    Message = "Through date must be a valid date."
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.Check ? !string.IsNullOrEmpty(lw.BankAccount) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("When the '[203I]' is 'Check' or 'Electronic,' you must enter a bank account.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.Check ? (lw.Check !=0) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("When the '[203I]' is 'Check,' you must enter the [8] number for the payment. The number must be a number from 1 through 999999999.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.Electronic ? !string.IsNullOrEmpty(lw.BankAccount) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("When the '[203I]' is 'Check' or 'Electronic,' you must enter a bank account.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.Electronic ? !string.IsNullOrEmpty(lw.EFTRefNum) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("When the '[203I]' is 'Electronic,' you must enter the electronic reference number for the payment.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.CreditCard ? (lw.CreditCardID != 0) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[200F] is required.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.PaymentType == LienWaiverCompliance.PaymentTypeItems.CreditCard ? !string.IsNullOrEmpty(lw.CreditCardRefNum) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[200F] reference is required.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.VendorLevel == LienWaiverCompliance.VendorLevelItems.Secondary ? !string.IsNullOrEmpty(lw.Commitment) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[20F] is required when the vendor level is secondary.")
                },
                new Rule<ILienWaiverCompliance>
                {
                    Test = lw => lw.VendorLevel == LienWaiverCompliance.VendorLevelItems.Secondary ? (lw.SecondaryVendorId != 0) : true,
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Secondary Vendor is required.")
                }
            };
        }
    }
}
