/*
 * Keeps an in-memory list of per-type insurance records for commitments and writes edits back to
 * the store. In the store, each commitment has one flat record that holds six insurance types
 * (workers' comp, automobile, general liability, umbrella and two miscellaneous) plus notes and
 * links shared by all of them. Add(ICommitmentInsuranceFlat) splits a flat record into one
 * CommitmentInsurance per type that has data, and caches the flat record by commitment as the
 * baseline. Update, Add(CommitmentInsurance) and Remove reread the stored record and compare the
 * edited type's columns and the attachments against that baseline; a difference throws a data
 * conflict. Otherwise they copy the typed values into the stored record, save it through the
 * repository and copy the saved values back into the baseline. The write paths index the cache by
 * commitment, so a commitment must be cached before its records are updated or removed.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.Data.CRE;

#endregion

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    ///     The commitment Insurance Manager.
    /// </summary>
    public class CommitmentInsuranceMgr
    {
        /// <summary>
        ///     The _CommitmentInsurance List.
        /// </summary>
        private readonly List<CommitmentInsurance> _CommitmentInsuranceList = new List<CommitmentInsurance>();

        /// <summary>
        ///     The _jcm Repository.
        /// </summary>
        private readonly IJCMasterRepository _jcmRepository;

        /// <summary>
        ///     The original commitment insurance records, keyed by commitment.
        /// </summary>
        private readonly Dictionary<string, ICommitmentInsuranceFlat> _originalCommitments =
            new Dictionary<string, ICommitmentInsuranceFlat>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="CommitmentInsuranceMgr" /> class.
        /// </summary>
        /// <param name="jcmRepository">
        ///     The jcm repository.
        /// </param>
        [CLSCompliant(false)]
        public CommitmentInsuranceMgr(IJCMasterRepository jcmRepository)
        {
            // The repository is the only way this class reaches stored flat records; each method
            // that saves (Update, both Add overloads' write path and Remove) rereads the record
            // through it before writing.
            _jcmRepository = jcmRepository;
        }

        /// <summary>
        ///     Gets the commitment insurances.
        /// </summary>
        /// <value>
        ///     The commitment insurances.
        /// </value>
        public IEnumerable<CommitmentInsurance> CommitmentInsurances
        {
            // Returns the live list itself rather than a snapshot, so callers see entries added or
            // removed by later calls; enumerating it while Add, Update or Remove changes the list
            // throws InvalidOperationException.
            get { return _CommitmentInsuranceList; }
        }

        /// <summary>
        /// Gets the commitment attachments.
        /// </summary>
        /// <param name="commitment">The commitment.</param>
        /// <returns></returns>
        public string GetCommitmentAttachments(string commitment)
        {
            // Attachments come from the cached baseline when the commitment has one and otherwise
            // straight from the store; an uncached commitment whose store lookup returns null
            // yields this empty string.
            var commitmentAttachments = string.Empty;

            if (_originalCommitments.Keys.Contains(commitment))
            {
                // The cached baseline wins over the store, so attachments saved elsewhere after
                // the baseline was cached are not shown; Update and Add keep the baseline's notes
                // in step with their own saves.
                commitmentAttachments = AttachmentsHelper.FormatAttachments(_originalCommitments[commitment].Notes, _originalCommitments[commitment].Links);
            }
            else
            {
                // No baseline yet, so the stored flat record is read directly; the result is only
                // formatted and is not put into the cache.
                var cfiFromRepo = _jcmRepository.GetCommitmentInsuranceByCommitment(commitment);

                if (cfiFromRepo != null)
                {
                    commitmentAttachments = AttachmentsHelper.FormatAttachments(cfiFromRepo.Notes, cfiFromRepo.Links);
                }
            }

            return commitmentAttachments;
        }

        /// <summary>
        ///     Adds the specified commitment insurance record.
        /// </summary>
        /// <param name="cfi">
        ///     The commitment insurance record.
        /// </param>
        public void Add(ICommitmentInsuranceFlat cfi)
        {
            // Set once any type produced a record; a flat record with no insurance data of any
            // type leaves both the list and the cache untouched.
            var dataAdded = false;

            // only create an insurance object if there's at least some data for it
            if (cfi.HasWorkersCompInsurance())
            {
                // Each of the six checks is independent, so one flat record can yield up to six
                // list entries, all sharing its commitment, vendor, stamp, notes and links.
                _CommitmentInsuranceList.Add(GetWorkersCompInsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            if (cfi.HasAutomobileInsurance())
            {
                _CommitmentInsuranceList.Add(GetAutomobileInsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            if (cfi.HasGeneralLiabilityInsurance())
            {
                _CommitmentInsuranceList.Add(GetGeneralLiabilityInsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            if (cfi.HasUmbrellaInsurance())
            {
                _CommitmentInsuranceList.Add(GetUmbrellaInsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            // The two miscellaneous types follow the same rule as the named types: a list entry
            // only when the flat record reports data for that slot.
            if (cfi.HasMisc1Insurance())
            {
                _CommitmentInsuranceList.Add(GetMisc1InsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            if (cfi.HasMisc2Insurance())
            {
                _CommitmentInsuranceList.Add(GetMisc2InsuranceFromCommitment(cfi));
                dataAdded = true;
            }

            //*Only add it if we found some CommitmentInsurance Records*
            if (dataAdded)
            {
                // Dictionary.Add throws ArgumentException if the commitment is already cached, so
                // a flat record with data can be added only once per commitment; the type-level
                // Add checks the cache before calling this overload.
                _originalCommitments.Add(cfi.Commitment, cfi);
            }
        }

        /// <summary>
        ///     Initializes the specified commitment insurance.
        /// </summary>
        /// <param name="ci">
        ///     The commitment insurance.
        /// </param>
        /// <returns>
        ///     Always zero.
        /// </returns>
        public int Initialize(CommitmentInsurance ci)
        {
            // Only the type is defaulted, to GeneralLiability; every other field keeps the value a
            // new CommitmentInsurance has, and the fixed zero return carries no status.
            ci.Type = CommitmentInsurance.CommitmentInsuranceType.GeneralLiability;
            return 0;
        }

        /// <summary>
        ///     Removes the specified commitment insurance.
        /// </summary>
        /// <param name="ci">
        ///     The Commitment Insurance.
        /// </param>
        public void Remove(CommitmentInsurance ci)
        {
            // A record whose DateTimeStamp is still DateTime.MinValue is treated as never stored,
            // so there is nothing to clear; it returns without touching the store, the cache or
            // the list.
            if (ci.DateTimeStamp.Equals(DateTime.MinValue))
            {
                return;
            }

            // Reread the current stored record; if the commitment no longer exists the lookup is
            // null and Remove does nothing, leaving the entry in the list.
            var flatData = _jcmRepository.GetCommitmentInsuranceByCommitment(ci.Commitment);
            if (flatData != null)
            {
                // Passing true makes a conflict throw DataConflictWithObjectException, so this
                // branch runs only when the stored values for ci.Type and the shared attachments
                // still match the cached baseline.
                if (!HasDataChangedUnderneath(flatData, ci, true))
                {
                    // Clearing works by pushing a blank record of the same type: its ten fields
                    // overwrite that type's columns with the values a new CommitmentInsurance
                    // holds, while the other five types in the flat record are left alone.
                    var emptyCommitmentInsurance = new CommitmentInsurance();
                    emptyCommitmentInsurance.Type = ci.Type;

                    // includeAttachments is false because notes and links belong to the whole flat
                    // record and are still shown by the commitment's other types.
                    PushChangesToFlatData(emptyCommitmentInsurance, flatData, false);
                    // Saving comes first, so a failing repository Update leaves the cache and list
                    // unchanged; the baseline refresh that follows indexes the cache and throws
                    // KeyNotFoundException when the commitment was never cached.
                    _jcmRepository.Update(flatData);

                    // update the _originalCommitments
                    UpdateOriginalCommitments(ci, _originalCommitments[ci.Commitment], flatData, false);

                    // RemoveAll drops every list entry matching both commitment and type, so any
                    // duplicates of this type go together.
                    _CommitmentInsuranceList.RemoveAll(ins => ins.Commitment == ci.Commitment && ins.Type == ci.Type);
                }
                //if data changed, do nothing because we don't need to do anything(since this only removes data)
            }
        }

        /// <summary>
        ///     Updates the specified commitment insurance.
        /// </summary>
        /// <param name="ci">
        ///     The commitment insurance.
        /// </param>
        public void Update(CommitmentInsurance ci)
        {
            // Reread the stored record; a missing commitment is reported in the else branch as a
            // DataConflictWithObjectException with no current object.
            var flatData = _jcmRepository.GetCommitmentInsuranceByCommitment(ci.Commitment);

            if (flatData != null)
            {
                // A conflict throws inside the check, so the write below runs only when nobody
                // else changed this type's columns or the attachments since the baseline was
                // cached.
                if (!HasDataChangedUnderneath(flatData, ci, true))
                {
                    // Both attachment strings are built before PushChangesToFlatData overwrites
                    // flatData's notes and links with ci's; formatting oldNotes afterwards would
                    // compare ci's attachments with themselves and skip the sync of the other
                    // types below.
                    var newNotes = AttachmentsHelper.FormatAttachments(ci.Notes, ci.Links);
                    var oldNotes = AttachmentsHelper.FormatAttachments(flatData.Notes, flatData.Links);

                    // Writes ci's ten typed fields plus its notes and links into the stored
                    // record, then saves it; the baseline is refreshed from the same saved record,
                    // attachments included.
                    PushChangesToFlatData(ci, flatData, true);
                    _jcmRepository.Update(flatData);

                    //* Update Other Insurance Records *
                    UpdateOriginalCommitments(ci, _originalCommitments[ci.Commitment], flatData, true);
                    // ci takes flatData's stamp as it stands after the save and the baseline
                    // refresh, so the edited record and the flat record carry the same stamp.
                    ci.DateTimeStamp = flatData.DateTimeStamp;

                    //* Update current Record*
                    var matchingRecordsInList =(_CommitmentInsuranceList.Where(ins => ins.Commitment == ci.Commitment && ins.Type == ci.Type));

                    if (matchingRecordsInList.Count() == 1)
                    {
                        var matchingRecord = matchingRecordsInList.First();
                    }

                    // only update Attachments if they have changed
                    if (!newNotes.Equals(oldNotes))
                    {
                        //* Update Other Records *
                        var otherRecordsInList = _CommitmentInsuranceList.Where(ins => ins.Commitment == ci.Commitment
                                                                                       && ins.Type != ci.Type);
                        // Notes and links are stored once per flat record, so when they changed
                        // every other type of this commitment in the list receives the new
                        // attachments; ci's own type is excluded by the Type filter.
                        foreach (var otherRecord in otherRecordsInList)
                        {
                            string notesToStore;
                            var linksToStore = new ArrayList();

                            // ParseAttachments splits the formatted string back into notes and
                            // links; because linksToStore is an out argument, its initial
                            // ArrayList is replaced by whatever the call returns, and each record
                            // gets the result of its own call.
                            AttachmentsHelper.ParseAttachments(newNotes, out notesToStore, out linksToStore);
                            otherRecord.Links = linksToStore;
                            otherRecord.Notes = notesToStore;
                        }
                    }
                }
                
            }
            else
            {
                // The record disappeared from the store after it was loaded; the exception carries
                // null instead of a current record because there is nothing stored to show.
                throw new DataConflictWithObjectException(
                    RepTermCodeWrapper.ReplaceCustomDescriptions(250,
                                                                 string.Format(
                                                                     "Data Conflict:  [20I] {0} no longer exists.",
                                                                     ci.Commitment)), null);
            }
        }

        /// <summary>
        ///     Adds the specified commitment insurance.
        /// </summary>
        /// <param name="ci">
        ///     The commitment insurance.
        /// </param>
        public void Add(CommitmentInsurance ci)
        {
            // Reread the stored record; adding a type only fills columns in an existing flat
            // record, so a missing commitment throws DataException in the else branch.
            var flatData = _jcmRepository.GetCommitmentInsuranceByCommitment(ci.Commitment);

            if (flatData != null)
            {
                // A commitment seen for the first time is loaded fully: its existing types join
                // the list and the flat record becomes the baseline that the cache indexer further
                // down requires.
                if (!_originalCommitments.ContainsKey(flatData.Commitment))
                {
                    // This is a separate repository read from flatData, and the cached baseline
                    // comes from this result.
                    var newData = _jcmRepository.GetCommitmentInsuranceByCommitment(ci.Commitment);
                    Add(newData);

                    // Add(ICommitmentInsuranceFlat) caches only when some type had data, so this
                    // covers a flat record with no insurance yet and guarantees the baseline
                    // exists either way.
                    if (!_originalCommitments.ContainsKey(newData.Commitment))
                    {
                        _originalCommitments.Add(newData.Commitment, newData);
                    }
                }

                // The duplicate check runs after loading, so a type already present in the stored
                // record, which the load just put into the list, is caught as well as one added
                // earlier in the session.
                var matchingRecords =
                    _CommitmentInsuranceList.Where(ins => ins.Commitment == ci.Commitment && ins.Type == ci.Type);
                if (matchingRecords.Count() > 0)
                {
                    const string Message = "An insurance certificate of this type already exists.";
                    // The duplicate is reported as a ConstraintException before anything is
                    // written to the store, the cache or the list.
                    throw new ConstraintException(Message);
                }

                // When the baseline was cached just above from a separate read, a conflict here
                // means the stored values for ci.Type or the attachments differ between the two
                // reads.
                if (!HasDataChangedUnderneath(flatData, ci, true))
                {
                    // Capture both attachment strings before the push overwrites flatData's notes
                    // and links, for the same reason as in Update.
                    var newNotes = AttachmentsHelper.FormatAttachments(ci.Notes, ci.Links);
                    var oldNotes = AttachmentsHelper.FormatAttachments(flatData.Notes, flatData.Links);

                    // Same write sequence as Update: push typed fields and attachments, save,
                    // refresh the baseline from the saved record, then copy the stamp onto ci.
                    PushChangesToFlatData(ci, flatData, true);
                    _jcmRepository.Update(flatData);

                    //* Update Other Insurance Records *
                    UpdateOriginalCommitments(ci, _originalCommitments[ci.Commitment], flatData, true);
                    ci.DateTimeStamp = flatData.DateTimeStamp;

                    //* Update current Record*
                    _CommitmentInsuranceList.Add(ci);

                    // only update Attachments if they have changed
                    if (!newNotes.Equals(oldNotes))
                    {
                        //* Update Other Records *
                        var otherRecordsInList = _CommitmentInsuranceList.Where(ins => ins.Commitment == ci.Commitment
                                                                                       && ins.Type != ci.Type);
                        // As in Update, changed attachments are copied to the commitment's other
                        // types; ci was just appended to the list but is skipped by the Type
                        // filter.
                        foreach (var otherRecord in otherRecordsInList)
                        {
                            string notesToStore;
                            var linksToStore = new ArrayList();

                            AttachmentsHelper.ParseAttachments(newNotes, out notesToStore, out linksToStore);
                            otherRecord.Links = linksToStore;
                            otherRecord.Notes = notesToStore;
                        }
                    }
                }

            }
            else
            {
                // Unlike Update, a missing commitment here raises a plain DataException rather
                // than a DataConflictWithObjectException.
                throw new DataException(
                    RepTermCodeWrapper.ReplaceCustomDescriptions(250,
                                                                 string.Format(
                                                                     "Data Conflict:  [20I] {0} no longer exists.",
                                                                     ci.Commitment)));
            }
        }

        /// <summary>
        /// Refreshes the original commitment insurance.
        /// </summary>
        /// <param name="ci">The commitment insurance.</param>
        /// <param name="includeAttachments">if set to <c>true</c> [include attachments].</param>
        public void RefreshOriginalCommitmentInsurance(CommitmentInsurance ci, bool includeAttachments)
        {
            // The indexer throws KeyNotFoundException if the commitment was never cached; a cached
            // null entry skips the whole method.
            if (_originalCommitments[ci.Commitment] != null)
            {
                // repopulate from previous value
                PushChangesToFlatData(ci, _originalCommitments[ci.Commitment], includeAttachments);

                // Only the cached baseline received ci's values for its type; nothing is saved, so
                // later conflict checks compare the store against ci's values rather than the
                // loaded ones. ci is appended only when no record of its commitment and type is in
                // the list, so this never creates a second entry of that type.
                var matchingRecords =
                    _CommitmentInsuranceList.Where(ins => ins.Commitment == ci.Commitment && ins.Type == ci.Type);
                // add the record to the list if it doesn't already exist
                if (matchingRecords.Count() == 0)
                {
                    _CommitmentInsuranceList.Add(ci);
                }
            }
            
        }

        /// <summary>
        /// Removes the original commitment insurance.
        /// </summary>
        /// <param name="ci">The commitment insurance.</param>
        public void RemoveOriginalCommitmentInsurance(CommitmentInsurance ci)
        {
            // Copies the stored values for ci.Type back into the cached baseline without
            // attachments, discarding values pushed into it earlier; no write to the store
            // happens.
            var origData = _jcmRepository.GetCommitmentInsuranceByCommitment(ci.Commitment);
            if (origData != null)
            {
                // The indexer throws KeyNotFoundException for a commitment that was never cached;
                // a null store result skips both the baseline refresh and the list removal.
                UpdateOriginalCommitments(ci, _originalCommitments[ci.Commitment], origData, false);

                // Removes the entries from the in-memory list only; the stored record still holds
                // this type's data.
                _CommitmentInsuranceList.RemoveAll(
                    insurance => (insurance.Commitment == ci.Commitment) && (insurance.Type == ci.Type));
            }
        }

        /// <summary>
        /// Updates the original commitments.
        /// </summary>
        /// <param name="ci">The commitment insurance.</param>
        /// <param name="origCfi">The orig cfi.</param>
        /// <param name="cfiFromDisk">The cfi from disk.</param>
        /// <param name="includeAttachments">if set to <c>true</c> [include attachments].</param>
        /// <exception cref="NotImplementedException">Thrown if supplied with an unknown insurance type.</exception>
        private void UpdateOriginalCommitments(CommitmentInsurance ci, ICommitmentInsuranceFlat origCfi, 
            ICommitmentInsuranceFlat cfiFromDisk, bool includeAttachments)
        {
            // Builds a typed record from the stored flat record for ci.Type and pushes it into the
            // baseline, so only that type's columns, and the attachments when includeAttachments
            // is true, change in the baseline. ci contributes nothing but its Type.
            CommitmentInsurance curInsurance = null;

            if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Automobile))
            {
                curInsurance = GetAutomobileInsuranceFromCommitment(cfiFromDisk);
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.GeneralLiability))
            {
                curInsurance = GetGeneralLiabilityInsuranceFromCommitment(cfiFromDisk);
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Umbrella))
            {
                curInsurance = GetUmbrellaInsuranceFromCommitment(cfiFromDisk);
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.WorkersComp))
            {
                curInsurance = GetWorkersCompInsuranceFromCommitment(cfiFromDisk);
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous1))
            {
                curInsurance = GetMisc1InsuranceFromCommitment(cfiFromDisk);
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous2))
            {
                curInsurance = GetMisc2InsuranceFromCommitment(cfiFromDisk);
            }
            else
            {
                // A type outside the six known values throws before the baseline is changed.
                throw new NotImplementedException();
            }

            // Example: after saving an umbrella limit of 2000, curInsurance carries 2000 from
            // cfiFromDisk and this push sets origCfi.UmbrellaLimit to 2000, so the next umbrella
            // conflict check compares the store against 2000.
            PushChangesToFlatData(curInsurance, origCfi, includeAttachments);
        }

        /// <summary>
        ///     Pushes the changes to flat data.
        /// </summary>
        /// <param name="ci">
        ///     The commitment insurance.
        /// </param>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data.
        /// </param>
        /// <param name="includeAttachments">
        ///     if set to <c>true</c> [include attachments].
        /// </param>
        /// <exception cref="NotImplementedException">
        /// Thrown when supplied with an unknown type.
        /// </exception>
        private void PushChangesToFlatData(CommitmentInsurance ci, ICommitmentInsuranceFlat cfi, bool includeAttachments)
        {
            // Each branch copies the same ten CommitmentInsurance fields into that type's own
            // columns, whose names vary by type (for general liability, EffectiveDate goes to
            // GenLiabilityEffDate and ReceivedBy to GenLiabReceivedBy); commitment, vendor and
            // stamp are never written.
            if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Automobile))
            {
                cfi.AutomobileCompany = ci.Company;
                cfi.AutomobileEffectiveDate = ci.EffectiveDate;
                cfi.AutomobileExpDate = ci.ExpirationDate;
                cfi.AutomobileLimit = ci.Limit;
                cfi.AutomobilePolicy = ci.Policy;
                cfi.AutomobileRequired = ci.Required;
                cfi.AutomobileReceived = ci.Received;
                cfi.AutomobileReceivedDate = ci.ReceivedDate;
                cfi.AutomobileReceivedBy = ci.ReceivedBy;
                cfi.AutomobileOverride = ci.Override;
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.GeneralLiability))
            {
                cfi.GeneralLiabilityCompany = ci.Company;
                cfi.GeneralLiabilityLimit = ci.Limit;
                cfi.GeneralLiabilityPolicy = ci.Policy;
                cfi.GenLiabilityEffDate = ci.EffectiveDate;
                cfi.GenLiabilityExpDate = ci.ExpirationDate;
                cfi.GenLiabilityRequired = ci.Required;
                cfi.GenLiabilityReceived = ci.Received;
                cfi.GenLiabReceivedBy = ci.ReceivedBy;
                cfi.GenLiabReceivedDate = ci.ReceivedDate;
                cfi.GenLiabilityOverride = ci.Override;
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Umbrella))
            {
                cfi.UmbrellaCompany = ci.Company;
                cfi.UmbrellaEffectiveDate = ci.EffectiveDate;
                cfi.UmbrellaExpirationDate = ci.ExpirationDate;
                cfi.UmbrellaLimit = ci.Limit;
                cfi.UmbrellaPolicy = ci.Policy;
                cfi.UmbrellaRequired = ci.Required;
                cfi.UmbrellaReceived = ci.Received;
                cfi.UmbrellaReceivedBy = ci.ReceivedBy;
                cfi.UmbrellaReceivedDate = ci.ReceivedDate;
                cfi.UmbrellaOverride = ci.Override;
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.WorkersComp))
            {
                cfi.WorkersCompCompany = ci.Company;
                cfi.WorkersCompEffDate = ci.EffectiveDate;
                cfi.WorkersCompExpDate = ci.ExpirationDate;
                cfi.WorkersCompLimit = ci.Limit;
                cfi.WorkersCompPolicy = ci.Policy;
                cfi.WorkCompReceivedDate = ci.ReceivedDate;
                cfi.WorkersCompReceived = ci.Received;
                cfi.WorkersCompReceivedBy = ci.ReceivedBy;
                cfi.WorkersCompRequired = ci.Required;
                cfi.WorkersCompOverride = ci.Override;
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous1))
            {
                cfi.Miscellaneous1Company = ci.Company;
                cfi.Miscellaneous1Limit = ci.Limit;
                cfi.Miscellaneous1Policy = ci.Policy;
                cfi.Miscellaneous1Received = ci.Received;
                cfi.Miscellaneous1RecvdDat = ci.ReceivedDate;
                cfi.Miscellaneous1RecvedBy = ci.ReceivedBy;
                cfi.Miscellaneous1Required = ci.Required;
                cfi.Miscellanes1EffectvDat = ci.EffectiveDate;
                cfi.Miscellanes1ExpirtnDat = ci.ExpirationDate;
                cfi.Miscellaneous1Override = ci.Override;
            }
            else if (ci.Type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous2))
            {
                cfi.Miscellaneous2Company = ci.Company;
                cfi.Miscellaneous2Limit = ci.Limit;
                cfi.Miscellaneous2Policy = ci.Policy;
                cfi.Miscellaneous2Received = ci.Received;
                cfi.Miscellaneous2RecvdDat = ci.ReceivedDate;
                cfi.Miscellaneous2RecvedBy = ci.ReceivedBy;
                cfi.Miscellaneous2Required = ci.Required;
                cfi.Miscellanes2EffectvDat = ci.EffectiveDate;
                cfi.Miscellanes2ExpirtnDat = ci.ExpirationDate;
                cfi.Miscellaneous2Override = ci.Override;
            }
            else
            {
                // An unrecognised type throws here, so neither typed columns nor attachments are
                // written.
                throw new NotImplementedException();
            }

            // Notes and links are shared by every type of the flat record, so they are copied only
            // on request; Remove and RemoveOriginalCommitmentInsurance pass false to leave them in
            // place.
            if (includeAttachments)
            {
                cfi.Links = ci.Links;
                cfi.Notes = ci.Notes;
            }
        }

        /// <summary>
        ///     Has the data changed underneath.
        /// </summary>
        /// <param name="cfi">
        ///     The Flat data from the Repository.
        /// </param>
        /// <param name="ci">
        ///     The commitment insurance.
        /// </param>
        /// <param name="throwIfDataConflict">
        ///     The throw If Data Conflict.
        /// </param>
        /// <returns>
        ///     The has Data Changed Underneath.
        /// </returns>
        private bool HasDataChangedUnderneath(ICommitmentInsuranceFlat cfi, CommitmentInsurance ci, bool throwIfDataConflict)
        {
            // Starts as changed, so a cache entry holding null counts as a conflict; only a
            // missing cache entry or a fully matching comparison clears it.
            bool dataChanged = true;

            // Only the type is taken from ci: the method compares the freshly read stored record
            // with the cached baseline, not with ci's edited values, so it detects changes made
            // elsewhere since the baseline was cached.
            var type = ci.Type;

            //* If _originalCommitments contains data for cfi.Commitment*
            ICommitmentInsuranceFlat origCfi = null;
            CommitmentInsurance currentInsurance = null;

            // A commitment with no cache entry is treated as unchanged, so no conflict is raised
            // for it.
            if (_originalCommitments.TryGetValue(cfi.Commitment, out origCfi))
            {
                // With a baseline present, the result starts as unchanged and each block below
                // runs only when its type equals ci.Type, so at most one block runs and changes to
                // the other five types of the same flat record never count as a conflict.
                if (origCfi != null)
                {
                    //* Determine if the passed in data has changed underneath*
                    dataChanged = false;

                    //*Check if the type is automobile*
                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.Automobile))
                    {
                        //*Check if any automobile data has changed*
                        if (cfi.AutomobileCompany.Equals(origCfi.AutomobileCompany)
                            && cfi.AutomobileEffectiveDate.Equals(origCfi.AutomobileEffectiveDate)
                            && cfi.AutomobileExpDate.Equals(origCfi.AutomobileExpDate)
                            && cfi.AutomobileLimit.Equals(origCfi.AutomobileLimit)
                            && cfi.AutomobileOverride.Equals(origCfi.AutomobileOverride)
                            && cfi.AutomobileReceived.Equals(origCfi.AutomobileReceived)
                            && cfi.AutomobileReceivedBy.Equals(origCfi.AutomobileReceivedBy)
                            && cfi.AutomobileReceivedDate.Equals(origCfi.AutomobileReceivedDate)
                            && cfi.AutomobileRequired.Equals(origCfi.AutomobileRequired)
                            && cfi.AutomobilePolicy.Equals(origCfi.AutomobilePolicy))
                        {
                        }
                        else
                        {
                            // Example: baseline AutomobileLimit 5000, stored 7500, so the chain
                            // fails and dataChanged becomes true; if the store still has
                            // automobile data, currentInsurance holds the stored values, limit
                            // 7500, for the exception.
                            dataChanged = true;
                            if (cfi.HasAutomobileInsurance())
                            {
                                currentInsurance = GetAutomobileInsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.GeneralLiability))
                    {
                        //*Check if any data has changed*
                        if (cfi.GeneralLiabilityCompany.Equals(origCfi.GeneralLiabilityCompany)
                            && cfi.GeneralLiabilityLimit.Equals(origCfi.GeneralLiabilityLimit)
                            && cfi.GeneralLiabilityPolicy.Equals(origCfi.GeneralLiabilityPolicy)
                            && cfi.GenLiabilityOverride.Equals(origCfi.GenLiabilityOverride)
                            && cfi.GenLiabilityReceived.Equals(origCfi.GenLiabilityReceived)
                            && cfi.GenLiabilityRequired.Equals(origCfi.GenLiabilityRequired)
                            && cfi.GenLiabReceivedBy.Equals(origCfi.GenLiabReceivedBy)
                            && cfi.GenLiabReceivedDate.Equals(origCfi.GenLiabReceivedDate)
                            && cfi.GenLiabilityEffDate.Equals(origCfi.GenLiabilityEffDate)
                            && cfi.GenLiabilityExpDate.Equals(origCfi.GenLiabilityExpDate))
                        {
                        }
                        else
                        {
                            // For general liability, a difference in any of the ten columns,
                            // including the two date columns checked last, marks the record as
                            // changed.
                            dataChanged = true;
                            if (cfi.HasGeneralLiabilityInsurance())
                            {
                                currentInsurance = GetGeneralLiabilityInsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.Umbrella))
                    {
                        //*Check if any data has changed*
                        if (cfi.UmbrellaCompany.Equals(origCfi.UmbrellaCompany)
                            && cfi.UmbrellaEffectiveDate.Equals(origCfi.UmbrellaEffectiveDate)
                            && cfi.UmbrellaExpirationDate.Equals(origCfi.UmbrellaExpirationDate)
                            && cfi.UmbrellaLimit.Equals(origCfi.UmbrellaLimit)
                            && cfi.UmbrellaOverride.Equals(origCfi.UmbrellaOverride)
                            && cfi.UmbrellaReceived.Equals(origCfi.UmbrellaReceived)
                            && cfi.UmbrellaReceivedBy.Equals(origCfi.UmbrellaReceivedBy)
                            && cfi.UmbrellaReceivedDate.Equals(origCfi.UmbrellaReceivedDate)
                            && cfi.UmbrellaRequired.Equals(origCfi.UmbrellaRequired)
                            && cfi.UmbrellaPolicy.Equals(origCfi.UmbrellaPolicy))
                        {
                        }
                        else
                        {
                            dataChanged = true;
                            // If the stored umbrella data has been cleared entirely,
                            // HasUmbrellaInsurance is false and the exception carries null instead
                            // of a record.
                            if (cfi.HasUmbrellaInsurance())
                            {
                                currentInsurance = GetUmbrellaInsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.WorkersComp))
                    {
                        //*Check if any data has changed*
                        if (cfi.WorkersCompCompany.Equals(origCfi.WorkersCompCompany)
                            && cfi.WorkersCompEffDate.Equals(origCfi.WorkersCompEffDate)
                            && cfi.WorkersCompExpDate.Equals(origCfi.WorkersCompExpDate)
                            && cfi.WorkersCompLimit.Equals(origCfi.WorkersCompLimit)
                            && cfi.WorkCompReceivedDate.Equals(origCfi.WorkCompReceivedDate)
                            && cfi.WorkersCompOverride.Equals(origCfi.WorkersCompOverride)
                            && cfi.WorkersCompReceived.Equals(origCfi.WorkersCompReceived)
                            && cfi.WorkersCompReceivedBy.Equals(origCfi.WorkersCompReceivedBy)
                            && cfi.WorkersCompRequired.Equals(origCfi.WorkersCompRequired)
                            && cfi.WorkersCompPolicy.Equals(origCfi.WorkersCompPolicy))
                        {
                        }
                        else
                        {
                            dataChanged = true;
                            // The workers' comp comparison checks the received date through
                            // WorkCompReceivedDate, the same column the mapping and push methods
                            // use.
                            if (cfi.HasWorkersCompInsurance())
                            {
                                currentInsurance = GetWorkersCompInsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous1))
                    {
                        //*Check if any data has changed*
                        if (cfi.Miscellaneous1Company.Equals(origCfi.Miscellaneous1Company)
                            && cfi.Miscellanes1EffectvDat.Equals(origCfi.Miscellanes1EffectvDat)
                            && cfi.Miscellanes1ExpirtnDat.Equals(origCfi.Miscellanes1ExpirtnDat)
                            && cfi.Miscellaneous1Limit.Equals(origCfi.Miscellaneous1Limit)
                            && cfi.Miscellaneous1RecvdDat.Equals(origCfi.Miscellaneous1RecvdDat)
                            && cfi.Miscellaneous1Override.Equals(origCfi.Miscellaneous1Override)
                            && cfi.Miscellaneous1Received.Equals(origCfi.Miscellaneous1Received)
                            && cfi.Miscellaneous1RecvedBy.Equals(origCfi.Miscellaneous1RecvedBy)
                            && cfi.Miscellaneous1Required.Equals(origCfi.Miscellaneous1Required)
                            && cfi.Miscellaneous1Policy.Equals(origCfi.Miscellaneous1Policy))
                        {
                        }
                        else
                        {
                            dataChanged = true;
                            // Miscellaneous1 follows the same pattern, with its shortened column
                            // names such as Miscellanes1EffectvDat.
                            if (cfi.HasMisc1Insurance())
                            {
                                currentInsurance = GetMisc1InsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    if (type.Equals(CommitmentInsurance.CommitmentInsuranceType.Miscellaneous2))
                    {
                        //*Check if any data has changed*
                        if (cfi.Miscellaneous2Company.Equals(origCfi.Miscellaneous2Company)
                            && cfi.Miscellanes2EffectvDat.Equals(origCfi.Miscellanes2EffectvDat)
                            && cfi.Miscellanes2ExpirtnDat.Equals(origCfi.Miscellanes2ExpirtnDat)
                            && cfi.Miscellaneous2Limit.Equals(origCfi.Miscellaneous2Limit)
                            && cfi.Miscellaneous2RecvdDat.Equals(origCfi.Miscellaneous2RecvdDat)
                            && cfi.Miscellaneous2Override.Equals(origCfi.Miscellaneous2Override)
                            && cfi.Miscellaneous2Received.Equals(origCfi.Miscellaneous2Received)
                            && cfi.Miscellaneous2RecvedBy.Equals(origCfi.Miscellaneous2RecvedBy)
                            && cfi.Miscellaneous2Required.Equals(origCfi.Miscellaneous2Required)
                            && cfi.Miscellaneous2Policy.Equals(origCfi.Miscellaneous2Policy))
                        {
                        }
                        else
                        {
                            dataChanged = true;
                            // Miscellaneous2 follows the same pattern; a stored record whose
                            // miscellaneous 2 data was emptied again yields a null
                            // currentInsurance.
                            if (cfi.HasMisc2Insurance())
                            {
                                currentInsurance = GetMisc2InsuranceFromCommitment(cfi);
                            }
                        }
                    }

                    // also check to see if the Notes changed
                    if (!dataChanged)
                    {
                        // Attachments are compared only when the typed fields matched, as
                        // formatted strings; notes or links changed elsewhere raise a conflict
                        // whatever type is being edited, and currentInsurance stays null on this
                        // path.
                        var newNotes = AttachmentsHelper.FormatAttachments(cfi.Notes, cfi.Links);
                        var oldNotes = AttachmentsHelper.FormatAttachments(origCfi.Notes, origCfi.Links);

                        // if the new notes are not the same as the old notes
                        if (!newNotes.Equals(oldNotes))
                        {
                            dataChanged = true;
                        }
                    }
                }
            }
            else
            {
                // when the record isn't found, it is considered unchanged
                dataChanged = false;
            }

            // Every call in this class passes true, so a conflict always throws and a call that
            // returns yields false.
            if (dataChanged)
            {
                if (throwIfDataConflict)
                {
                    // The exception carries the stored record of the edited type when one was
                    // built above, or null when the type has no stored data or only the
                    // attachments differed.
                    throw new DataConflictWithObjectException(
                        RepTermCodeWrapper.ReplaceCustomDescriptions(
                            string.Format("Data Conflict:  [20I] {0} has changed.", cfi.Commitment)),
                        currentInsurance);
                }
            }

            return dataChanged;
        }

        /// <summary>
        ///     Gets the work comp insurance from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data
        /// </param>
        /// <returns>
        ///     A new CommitmentInsurance object
        /// </returns>
        private CommitmentInsurance GetWorkersCompInsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // Maps the workers' comp columns onto a typed record; commitment, vendor, stamp, notes
            // and links come from the shared part of the flat record, so all types built from one
            // record share the same stamp and attachments. The received-date column is named
            // WorkCompReceivedDate, unlike the other WorkersComp columns.
            return new CommitmentInsurance
                       {
                           Type = CommitmentInsurance.CommitmentInsuranceType.WorkersComp,
                           Commitment = cfi.Commitment,
                           Vendor = cfi.Vendor,
                           Company = cfi.WorkersCompCompany,
                           EffectiveDate = cfi.WorkersCompEffDate,
                           ExpirationDate = cfi.WorkersCompExpDate,
                           Limit = cfi.WorkersCompLimit,
                           Policy = cfi.WorkersCompPolicy,
                           Received = cfi.WorkersCompReceived,
                           Required = cfi.WorkersCompRequired,
                           Override = cfi.WorkersCompOverride,
                           ReceivedDate = cfi.WorkCompReceivedDate,
                           ReceivedBy = cfi.WorkersCompReceivedBy,
                           DateTimeStamp = cfi.DateTimeStamp,
                           Links = cfi.Links,
                           Notes = cfi.Notes
                       };
        }

        /// <summary>
        ///     Gets the automobile insurance from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data.
        /// </param>
        /// <returns>
        ///     A new CommitmentInsurance Object
        /// </returns>
        private CommitmentInsurance GetAutomobileInsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // Automobile counterpart of the workers' comp mapping; PushChangesToFlatData writes
            // the same ten fields back to these columns, so the two places must be changed
            // together.
            return new CommitmentInsurance
                       {
                           Type = CommitmentInsurance.CommitmentInsuranceType.Automobile,
                           Commitment = cfi.Commitment,
                           Vendor = cfi.Vendor,
                           Company = cfi.AutomobileCompany,
                           EffectiveDate = cfi.AutomobileEffectiveDate,
                           ExpirationDate = cfi.AutomobileExpDate,
                           Limit = cfi.AutomobileLimit,
                           Policy = cfi.AutomobilePolicy,
                           Received = cfi.AutomobileReceived,
                           Required = cfi.AutomobileRequired,
                           Override = cfi.AutomobileOverride,
                           ReceivedDate = cfi.AutomobileReceivedDate,
                           ReceivedBy = cfi.AutomobileReceivedBy,
                           DateTimeStamp = cfi.DateTimeStamp,
                           Links = cfi.Links,
                           Notes = cfi.Notes
                       };
        }

        /// <summary>
        ///     Gets the general liability insurance from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data
        /// </param>
        /// <returns>
        ///     The commitment insurance.
        /// </returns>
        private CommitmentInsurance GetGeneralLiabilityInsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // General liability columns mix the GeneralLiability, GenLiability and GenLiab
            // prefixes; each must match the column written in PushChangesToFlatData and compared
            // in HasDataChangedUnderneath.
            return new CommitmentInsurance
                       {
                           Type = CommitmentInsurance.CommitmentInsuranceType.GeneralLiability,
                           Commitment = cfi.Commitment,
                           Vendor = cfi.Vendor,
                           Company = cfi.GeneralLiabilityCompany,
                           EffectiveDate = cfi.GenLiabilityEffDate,
                           ExpirationDate = cfi.GenLiabilityExpDate,
                           Limit = cfi.GeneralLiabilityLimit,
                           Policy = cfi.GeneralLiabilityPolicy,
                           Received = cfi.GenLiabilityReceived,
                           Required = cfi.GenLiabilityRequired,
                           Override = cfi.GenLiabilityOverride,
                           ReceivedDate = cfi.GenLiabReceivedDate,
                           ReceivedBy = cfi.GenLiabReceivedBy,
                           DateTimeStamp = cfi.DateTimeStamp,
                           Links = cfi.Links,
                           Notes = cfi.Notes
                       };
        }

        /// <summary>
        ///     Gets the umbrella insurance from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data.
        /// </param>
        /// <returns>
        ///     The commitment insurance.
        /// </returns>
        private CommitmentInsurance GetUmbrellaInsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // Umbrella mapping; UpdateOriginalCommitments also uses it to rebuild the baseline's
            // umbrella columns from the saved record.
            return new CommitmentInsurance
                       {
                           Type = CommitmentInsurance.CommitmentInsuranceType.Umbrella,
                           Commitment = cfi.Commitment,
                           Vendor = cfi.Vendor,
                           Company = cfi.UmbrellaCompany,
                           EffectiveDate = cfi.UmbrellaEffectiveDate,
                           ExpirationDate = cfi.UmbrellaExpirationDate,
                           Limit = cfi.UmbrellaLimit,
                           Policy = cfi.UmbrellaPolicy,
                           Received = cfi.UmbrellaReceived,
                           Required = cfi.UmbrellaRequired,
                           Override = cfi.UmbrellaOverride,
                           ReceivedBy = cfi.UmbrellaReceivedBy,
                           ReceivedDate = cfi.UmbrellaReceivedDate,
                           DateTimeStamp = cfi.DateTimeStamp,
                           Links = cfi.Links,
                           Notes = cfi.Notes
                       };
        }

        /// <summary>
        ///     Gets the Misc1 from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data.
        /// </param>
        /// <returns>
        ///     The commitment insurance.
        /// </returns>
        private CommitmentInsurance GetMisc1InsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // Miscellaneous1 columns use shortened names such as Miscellanes1EffectvDat and
            // Miscellaneous1RecvdDat; these are the same names read and written in the push and
            // comparison methods.
            return new CommitmentInsurance
            {
                Type = CommitmentInsurance.CommitmentInsuranceType.Miscellaneous1,
                Commitment = cfi.Commitment,
                Vendor = cfi.Vendor,
                Company = cfi.Miscellaneous1Company,
                EffectiveDate = cfi.Miscellanes1EffectvDat,
                ExpirationDate = cfi.Miscellanes1ExpirtnDat,
                Limit = cfi.Miscellaneous1Limit,
                Policy = cfi.Miscellaneous1Policy,
                Received = cfi.Miscellaneous1Received,
                Required = cfi.Miscellaneous1Required,
                Override = cfi.Miscellaneous1Override,
                ReceivedBy = cfi.Miscellaneous1RecvedBy,
                ReceivedDate = cfi.Miscellaneous1RecvdDat,
                DateTimeStamp = cfi.DateTimeStamp,
                Links = cfi.Links,
                Notes = cfi.Notes
            };
        }

        /// <summary>
        ///     Gets the Misc2 from commitment.
        /// </summary>
        /// <param name="cfi">
        ///     The CommitmentInsurance Flat data.
        /// </param>
        /// <returns>
        ///     The commitment insurance.
        /// </returns>
        private CommitmentInsurance GetMisc2InsuranceFromCommitment(ICommitmentInsuranceFlat cfi)
        {
            // Miscellaneous2 mirrors Miscellaneous1 with its own column set; a seventh insurance
            // type would need matching code here, in PushChangesToFlatData,
            // UpdateOriginalCommitments, HasDataChangedUnderneath and
            // Add(ICommitmentInsuranceFlat).
            return new CommitmentInsurance
            {
                Type = CommitmentInsurance.CommitmentInsuranceType.Miscellaneous2,
                Commitment = cfi.Commitment,
                Vendor = cfi.Vendor,
                Company = cfi.Miscellaneous2Company,
                EffectiveDate = cfi.Miscellanes2EffectvDat,
                ExpirationDate = cfi.Miscellanes2ExpirtnDat,
                Limit = cfi.Miscellaneous2Limit,
                Policy = cfi.Miscellaneous2Policy,
                Received = cfi.Miscellaneous2Received,
                Required = cfi.Miscellaneous2Required,
                Override = cfi.Miscellaneous2Override,
                ReceivedBy = cfi.Miscellaneous2RecvedBy,
                ReceivedDate = cfi.Miscellaneous2RecvdDat,
                DateTimeStamp = cfi.DateTimeStamp,
                Links = cfi.Links,
                Notes = cfi.Notes
            };
        }
    }
}
