/*
 * Requires a commitment insurance record to name a commitment and, when it is marked received, to
 * carry a received date.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System.Collections.Generic;

    public class CommitmentInsuranceValidator : ValidatorBase<ICommitmentInsurance>
    {
        public CommitmentInsuranceValidator()
        {
            _rules = new List<Rule<ICommitmentInsurance>>
            { 
                new Rule<ICommitmentInsurance>
                { 
                    // A record with Received false and no ReceivedDate still passes. Only Received
                    // true with a null date fails the second rule.
                    Test = ci => !string.IsNullOrEmpty(ci.Commitment),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[20I] cannot be empty.")
                },
                new Rule<ICommitmentInsurance>
                {
                    Test = ci => !ci.Received || ci.ReceivedDate.HasValue,
                    Message = "The received date must be a valid date."
                }
            };
        }
    }
}
