/*
 * Tests secondary-vendor records in the job-cost master repository. Commitment item lookup rows
 * seeded into file 1 tie commitments to jobs. The repository's queries by commitment, by job, by
 * job and primary vendor, and by primary vendor are checked against those ties. Each record is
 * initialised before it is added, then updated, fetched by id and removed. A second test passes
 * JobMiscTests a stale-copy check for the same record type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class SecondaryVendorTests
    {
        /// <summary>
        /// Initialises and then adds, the same two calls the first test makes by hand for Alpha. It
        /// returns the added object so its SecondaryVendorId can be used for lookups.
        /// </summary>
        private static JCSecondaryVendor Add(JCMasterRepository repository, string name, string vendor, string commitment)
        {
            var sv = new JCSecondaryVendor { SecondaryVendorName = name, PrimaryVendor = vendor, Commitment = commitment };
            repository.Initialize(sv);
            repository.Add(sv);
            return sv;
        }

        private static string[] Names(IEnumerable<JCSecondaryVendor> vendors)
        {
            return vendors.Select(v => v.SecondaryVendorName).ToArray();
        }

        [Fact]
        public void SecondaryVendorsAreAddedListedUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                var items = new CommitmentItemLookupDataMapper();
                // C1 has two item rows and C2 one, all under job J1; C3 belongs to job J2. That is
                // why Gamma, on C3, is absent from the J1 query.
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, items, new CommitmentItemLookup { Commitment = "C1", ItemNumber = 1, Job = "J1" });
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, items, new CommitmentItemLookup { Commitment = "C1", ItemNumber = 2, Job = "J1" });
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, items, new CommitmentItemLookup { Commitment = "C2", ItemNumber = 1, Job = "J1" });
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, items, new CommitmentItemLookup { Commitment = "C3", ItemNumber = 1, Job = "J2" });
                JCMasterRepository repository = JobMiscTests.Open(folder);
                var alpha = new JCSecondaryVendor { SecondaryVendorName = "Alpha", PrimaryVendor = "V1", Commitment = "C1" };
                Assert.True(new SecondaryVendorValidator().IsValid(alpha));
                repository.Initialize(alpha);
                repository.Add(alpha);
                JCSecondaryVendor beta = Add(repository, "Beta", "V2", "C2");
                Add(repository, "Gamma", "V1", "C3");
                Add(repository, "Delta", "V1", "C1");

                Assert.Equal(new[] { "Alpha", "Delta" }, Names(repository.GetSecondaryVendors("C1")));
                // For job J1, Alpha and Delta (commitment C1) come before Beta (C2). Alpha appears
                // once even though C1 has two item rows.
                Assert.Equal(new[] { "Alpha", "Delta", "Beta" }, Names(repository.GetSecondaryVendorsForJob("J1")));
                Assert.Equal(new[] { "Beta" }, Names(repository.GetSecondaryVendorsForJobAndVendor("J1", "V2")));
                // All three V1 vendors, across commitments C1 and C3, are returned in the order
                // they were added.
                Assert.Equal(new[] { "Alpha", "Gamma", "Delta" }, Names(repository.GetSecondaryVendorsForPrimary("V1")));
                Assert.Equal("Beta", repository.GetSecondaryVendor(beta.SecondaryVendorId).SecondaryVendorName);

                alpha.Relationship = "Supplier";
                Assert.Equal(0, repository.Update(alpha));
                Assert.Equal("Supplier", repository.GetSecondaryVendor(alpha.SecondaryVendorId).Relationship);
                repository.Remove(alpha);
                Assert.Null(repository.GetSecondaryVendor(alpha.SecondaryVendorId));
                Assert.Equal(new[] { "Delta" }, Names(repository.GetSecondaryVendors("C1")));
            }
        }

        [Fact]
        public void StaleSecondaryVendorIsRefusedWithTheStoredRecord()
        {
            using (var folder = new TestFolder())
            {
                Add(JobMiscTests.Open(folder), "Alpha", "V1", "C1");

                // The arguments tell the shared helper how to fetch the single stored record for
                // C1, how to change its Relationship, how to update and remove it, and which field
                // to read back.
                JobMiscTests.AssertStaleCopyRefused<JCSecondaryVendor>(folder, r => r.GetSecondaryVendors("C1").SingleOrDefault(), sv => sv.Relationship = "Supplier",
                    (r, sv) => r.Update(sv), (r, sv) => r.Remove(sv), sv => sv.Relationship);
            }
        }
    }
}
