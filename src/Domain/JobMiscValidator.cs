/*
 * Defines the four rules a job miscellaneous compliance record must pass: job, vendor and
 * compliance type must be non-empty, and a received record needs a received date. ValidatorBase
 * runs them in this order, so for a record missing both job and vendor, GetFirstError reports the
 * job message.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System.Collections.Generic;

    public class JobMiscValidator : ValidatorBase<IJobMisc>
    {
        public JobMiscValidator()
        {
            _rules = new List<Rule<IJobMisc>>
            { 
                new Rule<IJobMisc>
                { 
                    // IsNullOrEmpty rejects both null and empty text, but a string of spaces
                    // passes.
                    Test = jm => !string.IsNullOrEmpty(jm.Job),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("[16F] is required.")
                },
                new Rule<IJobMisc>
                { 
                    Test = jm => !string.IsNullOrEmpty(jm.Vendor),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Vendor is required.")
                },
                new Rule<IJobMisc>
                {
                    Test = jm => !jm.Received || jm.DateReceived.HasValue,
                    Message = "The received date must be a valid date."
                },
                new Rule<IJobMisc>
                {
                    Test = jm => !string.IsNullOrEmpty(jm.ComplianceType),
                    Message = RepTermCodeWrapper.ReplaceCustomDescriptions("Compliance item is required.")
                }
            };
        }
    }
}
