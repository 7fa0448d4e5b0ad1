/*
 * Gives the job cost module record-level access to jobs, job compliance, commitments, commitment
 * insurance, lien waivers, miscellaneous job compliance, certified reports and secondary vendors
 * kept in an indexed data folder. OpenSession stores the folder and file number, and later calls
 * pass them to short-lived GenericRecord, GenericHeader or XioRecord objects, usually paired with
 * a mapper that is created on first use and then cached. Lookups seed key fields on a fresh data
 * object and then either fetch one exact primary-key match, or start with a greater-or-equal fetch
 * and scan forward until a key field stops matching. Update and Remove methods lock the stored
 * row, compare its DateTimeStamp with the caller's copy and throw a conflict exception on
 * mismatch. New IDs come from counters in the locked processing-controls header. Most methods do
 * nothing and return an empty, null, false or -1 result while the file number is zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.Accounting.DAL.HelperEntitites;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Implements IJCMasterRepository over a single data folder opened by OpenSession; Dispose
    /// releases that folder through the Dispose(bool) overload below.
    /// </summary>
    public class JCMasterRepository : IJCMasterRepository, IDisposable
    {
        #region ConstantsAndFields
        
        /// <summary>
        /// Index number 0, the primary index of each record type. Every exact lookup, update,
        /// delete and post-insert check in this class fetches on it, so the key fields set before
        /// FetchEQ must be the primary key fields of that record.
        /// </summary>
        private const int PRIMARY_KEY = 0;

        /// <summary>
        /// Status codes compared with JobComboItem.Status: 2 makes JobIsInProgress true, and 3
        /// makes JobIsClosed true and drops the job from GetAllJobComboItems.
        /// </summary>
        private const int JOB_STATUS_IN_PROGRESS = 2;
        private const int JOB_STATUS_CLOSED = 3;
        
        /// <summary>
        /// Null until OpenSession runs; Dispose closes it only when it has been set.
        /// </summary>
        private DataFolder _dataFolder; 
        /// <summary>
        /// Zero means no session is open. Most methods test it first and return an empty list,
        /// null, false or -1 without building any record object.
        /// </summary>
        private int _fileNum;

        /// <summary>
        /// Mapper caches. Each one is filled the first time its private property below is read and
        /// is then reused by every later record object of that type.
        /// </summary>
        private JobComboItemDataMapper _jobComboItemDataMapper;
        private JobDetailDataMapper _jobDetailDataMapper;
        private CommitmentInsuranceFlatDataMapper _commitmentInsuranceDataMapper;
        private CommitmentComboItemDataMapper _commitmentComboItemDataMapper;
        private CommitmentItemDetailDataMapper _commitmentItemDetailDataMapper;
        private LienWaiverComplianceDataMapper _lienWaiverDataMapper;
        private JobMiscDataMapper _jobMiscDataMapper;
        private CertifiedReportDataMapper _jobCertifiedReportDataMapper;
        private JobComplianceDataMapper _jobComplianceDataMapper;
        private CommitmentDataMapper _commitmentDataMapper;
        private CommitmentItemLookupDataMapper _commitmentItemLookupDataMapper;
        private JCProcessingControlsDataMapper _processingControlsDataMapper;
        private JCSecondaryVendorDataMapper _secondaryVendorDataMapper;
        
        #endregion
        
        /// <summary>
        /// Opens a session with the accounting subsystem.
        /// </summary>
        /// <param name="dataFolder">The data folder currently being used with the application</param>
        /// <param name="fileNum">The file number obtained from the AOF during initialization</param>
        public void OpenSession(string dataFolder, int fileNum)
        {
            // The folder is opened in CursorMode.Cursor with empty strings for the last two
            // arguments, and it replaces any folder held from an earlier call.
            _dataFolder = new DataFolder(dataFolder, CursorMode.Cursor, string.Empty, string.Empty);
            _fileNum = fileNum;
        }

        /// <summary>
        /// Returns the current instance of the data folder in use. 
        /// </summary>
        public DataFolder GetDataFolder()
        {
            // Returns null before OpenSession and the shared session folder afterwards; this is
            // the same instance that Dispose closes.
            return _dataFolder;
        }

        /// <summary>
        /// Enables RLS on the database for the Job Cost tables.
        /// </summary>
        /// <param name="listOfFileAndAuthNumbers">ArrayList of int[] containing the file numbers and associated authorization numbers.</param>
        public void EnableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            // RLS is switched through a record bound to the job compliance record ID and given a
            // new dictionary for this file; the caller's list of int[] pairs is passed through
            // unchanged.
            XioRecord xioRecord = new XioRecord(_dataFolder, _fileNum, JobComplianceDataMapper.RecordId,
                new XioDictionary(_dataFolder, _fileNum));
            xioRecord.EnableRLS(listOfFileAndAuthNumbers);
        }

        /// <summary>
        /// Disables RLS on the database for the Job Cost tables.
        /// </summary>
        /// <param name="listOfFileAndAuthNumbers">ArrayList of int[] containing the file numbers and associated authorization numbers.</param>
        public void DisableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            // Same record setup as EnableRLS, so a list that was enabled can be disabled again
            // with the same argument.
            XioRecord xioRecord = new XioRecord(_dataFolder, _fileNum, JobComplianceDataMapper.RecordId,
                new XioDictionary(_dataFolder, _fileNum));
            xioRecord.DisableRLS(listOfFileAndAuthNumbers);
        }

        #region JobComboItem

        /// <summary>
        /// The property shares its type's name, so JobComboItemDataMapper.RecordId and
        /// JobComboItemDataMapper.Indexes resolve to the type's static members, while passing
        /// JobComboItemDataMapper as an argument passes this cached instance. JobIsInProgress and
        /// JobIsClosed read through it too.
        /// </summary>
        private JobComboItemDataMapper JobComboItemDataMapper
        {
            get
            {
                if (_jobComboItemDataMapper == null)
                {
                    _jobComboItemDataMapper = new JobComboItemDataMapper();
                }

                return _jobComboItemDataMapper;
            }
        }

        /// <summary>
        /// Returns all Jobs that are not closed
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IJobComboItem> GetAllJobComboItems()
        {
            List<IJobComboItem> list = new List<IJobComboItem>();

            if (_fileNum != 0)
            {
                // A single record object walks the whole Job index, from FetchFirst to the last
                // FetchNext, reading without locks.
                GenericRecord<JobComboItem> jobRec = new GenericRecord<JobComboItem>(_fileNum, _dataFolder,
                    JobComboItemDataMapper.RecordId, JobComboItemDataMapper);

                jobRec.Data = new JobComboItem();
                bool ok = jobRec.FetchFirst((int) JobComboItemDataMapper.Indexes.Job, false);

                while (ok)
                {
                    // skip closed jobs
                    if (jobRec.Data.Status != JOB_STATUS_CLOSED)
                    {
                        list.Add(jobRec.Data);
                        // The added item is replaced by a fresh object so the next fetch does not
                        // fill the object already in the list. A skipped closed job keeps its
                        // object, and the next fetch reuses it.
                        jobRec.Data = new JobComboItem();
                    }

                    ok = jobRec.FetchNext((int) JobComboItemDataMapper.Indexes.Job, false);
                }
            }

            return list;
        }

        /// <summary>
        /// Get the Job object for the specified Job
        /// </summary>
        /// <returns></returns>
        public IJobComboItem GetJobComboItemByJob(string job)
        {
            if (_fileNum != 0)
            {
                GenericRecord<JobComboItem> jobRec = new GenericRecord<JobComboItem>(_fileNum, _dataFolder,
                    JobComboItemDataMapper.RecordId, JobComboItemDataMapper);

                // The job code is the primary key, so FetchEQ finds at most one row. Null comes
                // back when no session is open or no row matches.
                jobRec.Data = new JobComboItem();
                jobRec.Data.Job = job;

                if (jobRec.FetchEQ(PRIMARY_KEY, false))
                {
                    return jobRec.Data;
                }
            }

            return null;
        }

        #endregion

        #region JobDetail
        private JobDetailDataMapper JobDetailDataMapper
        {
            get
            {
                if (_jobDetailDataMapper == null)
                {
                    _jobDetailDataMapper = new JobDetailDataMapper();
                }

                return _jobDetailDataMapper;
            }
        }

        /// <summary>
        /// Exact primary-key read of a job's detail row, built the same way as
        /// GetJobComboItemByJob; returns null when the row is missing or no session is open.
        /// </summary>
        public IJobDetail GetJobDetail(string job)
        {
            if(_fileNum != 0)
            {
                GenericRecord<JobDetail> jc = new GenericRecord<JobDetail>(_fileNum,_dataFolder,JobDetailDataMapper.RecordId, JobDetailDataMapper);

                jc.Data = new JobDetail();
                jc.Data.Job = job;

                if (jc.FetchEQ(PRIMARY_KEY,false))
                {
                    return jc.Data;
                }
            }

            return null;
        }
        #endregion

        #region JobCompliance

        /// <summary>
        /// Exact primary-key read of a job's compliance row. GetDayOfWeekEndForCertifiedReports
        /// relies on its null result to mean a missing row.
        /// </summary>
        public IJobCompliance GetJobCompliance(string job)
        {
            if(_fileNum != 0)
            {
                GenericRecord<JobCompliance> jc = new GenericRecord<JobCompliance>(_fileNum,_dataFolder,JobComplianceDataMapper.RecordId, JobComplianceDataMapper);

                jc.Data = new JobCompliance();
                jc.Data.Job = job;

                if (jc.FetchEQ(PRIMARY_KEY,false))
                {
                    return jc.Data;
                }
            }
        
            return null;
        }

        /// <summary>
        /// Reads the job's combo row and compares its status with 2. An unknown job, or a call made
        /// with no session, gives false, so false does not prove that the job exists.
        /// </summary>
        public bool JobIsInProgress(string job)
        {
            if(_fileNum != 0)
            {
                GenericRecord<JobComboItem> jc = new GenericRecord<JobComboItem>(_fileNum, _dataFolder, JobComboItemDataMapper.RecordId, JobComboItemDataMapper);
                jc.Data = new JobComboItem();
                jc.Data.Job = job;

                if (jc.FetchEQ(PRIMARY_KEY, false))
                {
                    return (jc.Data.Status == JOB_STATUS_IN_PROGRESS);
                }

            }
            return false;
        }

        /// <summary>
        /// Same read as JobIsInProgress, but compares with 3. Unlike CommitmentIsClosed, an unknown
        /// job here reports false rather than true.
        /// </summary>
        public bool JobIsClosed(string job)
        {
            if (_fileNum != 0)
            {
                GenericRecord<JobComboItem> jc = new GenericRecord<JobComboItem>(_fileNum, _dataFolder, JobComboItemDataMapper.RecordId, JobComboItemDataMapper);
                jc.Data = new JobComboItem();
                jc.Data.Job = job;

                if (jc.FetchEQ(PRIMARY_KEY, false))
                {
                    return (jc.Data.Status == JOB_STATUS_CLOSED);
                }
            }
            return false;
        }

        public DayOfWeek GetDayOfWeekEndForCertifiedReports(string job)
        {
            IJobCompliance jobInfo = GetJobCompliance(job);
            if (jobInfo != null)
            {
                // Values outside 1..7, for example 0 or 9, fall back to Friday, the same default
                // returned when the job has no compliance row at all.
                if (jobInfo.DayofWeekEndCertRpt < 1 || jobInfo.DayofWeekEndCertRpt > 7)
                {
                    return DayOfWeek.Friday;
                }

                // The stored value is 1-based while System.DayOfWeek counts from Sunday = 0, so
                // one is subtracted. A stored 1 gives Sunday, and a stored 6 gives 5, which is
                // Friday.
                return (DayOfWeek) (jobInfo.DayofWeekEndCertRpt - 1);
            }
            return DayOfWeek.Friday;
        }

        /// <summary>
        /// Optimistic update. Returns 0 only when the locked row still carries the caller's
        /// DateTimeStamp and can be re-read after writing. Returns -1 when no session is open or
        /// the re-read fails, and throws DataConflictWithObjectException when the stamps differ or
        /// the job row no longer exists.
        /// </summary>
        public int Update(IJobCompliance comp)
        {
            int updated = -1;

            if(_fileNum != 0)
            {
                // Typed on the interface so that the caller's own IJobCompliance object can be
                // assigned to Data once the stamp check passes.
                GenericRecord<IJobCompliance> jc = new GenericRecord<IJobCompliance>(_fileNum, _dataFolder, JobComplianceDataMapper.RecordId, JobComplianceDataMapper);
                jc.Data = new JobCompliance();
                jc.Data.Job = comp.Job;

                if (jc.FetchEQ(PRIMARY_KEY,true)) // Lock the Job
                {
                    // The stamp stored with the row must equal the one on the caller's copy; any
                    // difference is treated as a change made since the caller read it.
                    if (jc.Data.DateTimeStamp.Equals(comp.DateTimeStamp))
                    {
                        // The caller's object becomes the data that Update writes, so all of its
                        // fields are saved, not only the ones that changed.
                        jc.Data = comp;
                        jc.Update();

                        if(jc.FetchEQ(PRIMARY_KEY, false)) //If the update was successful we should be able to re-find this record.
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        // The lock taken by FetchEQ is released before throwing, and the exception
                        // carries the row as it is currently stored.
                        jc.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Job Compliance has changed."), jc.Data);

                    }
                }
                else
                {
                    // Reached when no row exists for the job. Nothing was fetched, so the
                    // exception carries null instead of a stored row.
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Job Compliance has changed."), null);

                }
            }
            return updated;
        }


        /// <summary>
        /// Deletes under the same lock-and-stamp check as Update. A row that no longer exists, or a
        /// call made with no session, is silently ignored.
        /// </summary>
        public void Remove(IJobCompliance comp)
        {
            if (_fileNum != 0)
            {
                GenericRecord<IJobCompliance> jc = new GenericRecord<IJobCompliance>(_fileNum, _dataFolder, JobComplianceDataMapper.RecordId, JobComplianceDataMapper);
                jc.Data = new JobCompliance();
                jc.Data.Job = comp.Job;

                if (jc.FetchEQ(PRIMARY_KEY, true)) //Lock the Job
                {
                    if (jc.Data.DateTimeStamp.Equals(comp.DateTimeStamp))
                    {
                        jc.Delete();
                    }
                    else
                    {
                        jc.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Job Compliance has changed."), jc.Data);

                    }
                }
            }
        }
        #endregion

        #region CommitmentInsuranceFlat

        /// <summary>
        /// The property name differs from its type, so CommitmentInsuranceFlatDataMapper.RecordId
        /// below names the type's member, while CommitmentInsuranceDataMapper is this cached
        /// instance.
        /// </summary>
        private CommitmentInsuranceFlatDataMapper CommitmentInsuranceDataMapper
        {
            get
            {
                if (_commitmentInsuranceDataMapper == null)
                {
                    _commitmentInsuranceDataMapper = new CommitmentInsuranceFlatDataMapper();
                }
                return _commitmentInsuranceDataMapper;
            }
        }

        /// <summary>
        /// Exact lookup of the insurance row keyed by commitment; returns null when the row is
        /// absent or no session is open.
        /// </summary>
        public ICommitmentInsuranceFlat GetCommitmentInsuranceByCommitment(string commitment)
        {
            if (_fileNum != 0)
            {
                GenericRecord<CommitmentInsuranceFlat> cif = new GenericRecord<CommitmentInsuranceFlat>(_fileNum,
                                                                                                            _dataFolder,
                                                                                                            CommitmentInsuranceFlatDataMapper
                                                                                                                .RecordId,
                                                                                                            CommitmentInsuranceDataMapper);
                cif.Data = new CommitmentInsuranceFlat();
                cif.Data.Commitment = commitment;

                if (cif.FetchEQ(PRIMARY_KEY, false))
                {
                    return cif.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same lock-and-stamp check as the other Update overloads. A stamp mismatch
        /// raises a plain DataException whose message is passed through
        /// RepTermCodeWrapper.ReplaceCustomDescriptions. A missing row returns -1 instead of
        /// throwing.
        /// </summary>
        public int Update(ICommitmentInsuranceFlat cif)
        {
            int updated = -1;

            if (_fileNum != 0)
            {
                GenericRecord<ICommitmentInsuranceFlat> thisCIF = new GenericRecord<ICommitmentInsuranceFlat>(_fileNum,
                                                                                                                    _dataFolder,
                                                                                                                    CommitmentInsuranceFlatDataMapper
                                                                                                                        .
                                                                                                                        RecordId,
                                                                                                                    CommitmentInsuranceDataMapper);
                thisCIF.Data = new CommitmentInsuranceFlat();
                thisCIF.Data.Commitment = cif.Commitment;

                if (thisCIF.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisCIF.Data.DateTimeStamp.Equals(cif.DateTimeStamp))
                    {
                        thisCIF.Data = cif;
                        thisCIF.Update();

                        if (thisCIF.FetchEQ(PRIMARY_KEY, false))
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        thisCIF.UnlockAllRecords();
                        // Unlike the other conflict paths in this class, this exception does not
                        // carry the stored row.
                        throw new DataException(RepTermCodeWrapper.ReplaceCustomDescriptions(string.Format(@"Data Conflict:  [20I] {0} has changed.", cif.Commitment)));
                    }
                }
            }
            return updated;
        }

        /// <summary>
        /// CommitmentInsuranceMgr can only be populated at the time it is asked for and will not detect updates of existing data
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public CommitmentInsuranceMgr GetCommitmentInsuranceForJob(string job)
        {
            CommitmentInsuranceMgr commitmentMgr = new CommitmentInsuranceMgr(this);
           
            // This method has no file-number check. A new job-search mapper is built for each
            // call, while the insurance record uses the cached mapper.
            GenericRecord<CommitmentItemJobSearch> ciJobs = new GenericRecord<CommitmentItemJobSearch>(_fileNum, _dataFolder,
                     CommitmentItemJobSearchDataMapper.RecordId, new CommitmentItemJobSearchDataMapper());
            
            GenericRecord<ICommitmentInsuranceFlat> thisCIF = new GenericRecord<ICommitmentInsuranceFlat>(_fileNum, _dataFolder,
                        CommitmentInsuranceFlatDataMapper.RecordId, CommitmentInsuranceDataMapper);
            thisCIF.Data = new CommitmentInsuranceFlat();

            ciJobs.Data = new CommitmentItemJobSearch();
            ciJobs.Data.Job = job;
            // FetchGE on the Job index positions at the first job-search entry at or after the
            // job. The loop runs while the entry's Job equals the argument, compared
            // case-sensitively.
            bool ok = ciJobs.FetchGE((int) CommitmentItemJobSearchDataMapper.Indexes.Job, false);
            while (ok && ciJobs.Data.Job.Equals(job))
            {
                // Looks up the insurance record for the commitment found in the job-search record.
                // A commitment without one is passed over.
                thisCIF.Data.Commitment = ciJobs.Data.Commitment;
                ok = thisCIF.FetchEQ(PRIMARY_KEY, false);
                if (ok)
                {
                    commitmentMgr.Add(thisCIF.Data);
                    // A fresh object is given only after a successful add, so the object held by
                    // the manager is not refilled by the next lookup.
                    thisCIF.Data = new CommitmentInsuranceFlat();
                }
                // The job-search scan advances with FetchGT whatever the insurance lookup
                // returned, because ok is reassigned here; a commitment with no insurance row
                // therefore does not end the scan.
                ok = ciJobs.FetchGT((int)CommitmentItemJobSearchDataMapper.Indexes.Job, false);
            } 

            return commitmentMgr;
        }

        #endregion

        #region CommitmentComboItem

        private CommitmentComboItemDataMapper CommitmentComboItemDataMapper
        {
            get
            {
                if (_commitmentComboItemDataMapper == null)
                {
                    _commitmentComboItemDataMapper = new CommitmentComboItemDataMapper();
                }
                return _commitmentComboItemDataMapper;
            }
        }

        /// <summary>
        /// This method returns the commitment that is passed as a param.
        /// </summary>
        /// <param name="commitment">The actual commitment</param>
        /// <returns>A commitmentComboItem by commitment</returns>
        public ICommitmentComboItem GetCommitmentComboItemByCommitment(string commitment)
        {
            // Stays null unless a session is open and the commitment exists as a primary key.
            ICommitmentComboItem commitmentObj = null;

            if (_fileNum != 0)
            {
                GenericRecord<ICommitmentComboItem> commitmentRec = new GenericRecord<ICommitmentComboItem>(_fileNum,
                                                                                                            _dataFolder,
                                                                                                            CommitmentComboItemDataMapper
                                                                                                                .RecordId,
                                                                                                            CommitmentComboItemDataMapper);
                commitmentRec.Data = new CommitmentComboItem();
                commitmentRec.Data.Commitment = commitment;

                if (commitmentRec.FetchEQ(PRIMARY_KEY, false))
                {
                    commitmentObj = commitmentRec.Data;
                }
            }
            return commitmentObj;
        }

        /// <summary>
        /// Returns commitments for a given vendor
        /// </summary>
        /// <param name="vendor"></param>
        /// <returns></returns>
        public IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForVendor(string vendor)
        {
            List<ICommitmentComboItem> commitmentComboItem = new List<ICommitmentComboItem>();

            if (_fileNum != 0)
            {
                GenericRecord<ICommitmentComboItem> commitment = new GenericRecord<ICommitmentComboItem>(_fileNum,
                                                                                                            _dataFolder,
                                                                                                            CommitmentComboItemDataMapper
                                                                                                                .RecordId,
                                                                                                            CommitmentComboItemDataMapper);
                commitment.Data = new CommitmentComboItem();
                commitment.Data.Vendor = vendor;
                // Only Vendor is seeded, and FetchGE on the Vendor index lands on the first entry
                // at or after it. The loop ends when the vendor differs, compared ignoring case
                // under the current culture.
                bool ok = commitment.FetchGE((int) CommitmentComboItemDataMapper.Indexes.Vendor, false);

                while (ok && commitment.Data.Vendor.Equals(vendor, StringComparison.CurrentCultureIgnoreCase))
                {
                    commitmentComboItem.Add(commitment.Data);
                    commitment.Data = new CommitmentComboItem();
                    ok = commitment.FetchNext((int) CommitmentComboItemDataMapper.Indexes.Vendor, false);
                }
            }
            return commitmentComboItem;
        }

        /// <summary>
        /// Returns a list of ICommitmentComboItem for a given Job and Vendor by joining CommitmentItemLookup
        /// </summary>
        /// <param name="job"></param>
        /// <param name="vendor"></param>
        /// <returns></returns>
        public IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForJobAndVendor(string job, string vendor)
        {
            // Walks the vendor's commitments and keeps each one that has at least one commitment
            // item lookup entry for the given job, using a single positioning fetch per
            // commitment.
            List<ICommitmentComboItem> commitmentsForVendor = new List<ICommitmentComboItem>();

            if (_fileNum != 0)
            {
                GenericRecord<CommitmentItemLookup> ciRec = new GenericRecord<CommitmentItemLookup>(_fileNum,
                                                                                                        _dataFolder,
                                                                                                        CommitmentItemLookupDataMapper
                                                                                                            .RecordId,
                                                                                                        new
                                                                                                            CommitmentItemLookupDataMapper
                                                                                                            ());

                GenericRecord<ICommitmentComboItem> commitment = new GenericRecord<ICommitmentComboItem>(_fileNum,
                                                                                                            _dataFolder,
                                                                                                            CommitmentComboItemDataMapper
                                                                                                                .RecordId,
                                                                                                            CommitmentComboItemDataMapper);

                commitment.Data = new CommitmentComboItem();
                commitment.Data.Vendor = vendor;
                bool ok = commitment.FetchGE((int) CommitmentComboItemDataMapper.Indexes.Vendor, false);

                while (ok && commitment.Data.Vendor.Equals(vendor, StringComparison.CurrentCultureIgnoreCase))
                {
                    ciRec.Data = new CommitmentItemLookup();
                    ciRec.Data.Job = job;
                    ciRec.Data.Commitment = commitment.Data.Commitment;

                    // FetchGE on the job-commitment-item index finds the first entry at or after
                    // the job and commitment. The test below accepts it only when both match, the
                    // job case-sensitively and the commitment ignoring case.
                    ok = ciRec.FetchGE((int) CommitmentItemLookupDataMapper.Indexes.JobCommitmentItem, false);

                    if (ok && ciRec.Data.Job.Equals(job) &&
                        ciRec.Data.Commitment.Equals(commitment.Data.Commitment, StringComparison.CurrentCultureIgnoreCase))
                    {
                        commitmentsForVendor.Add(commitment.Data);
                        // Only an accepted commitment gets a fresh object; a rejected one is
                        // overwritten by the next FetchNext.
                        commitment.Data = new CommitmentComboItem();
                    }

                    // The vendor scan's result overwrites ok, so a failed item lookup skips only
                    // this commitment and does not end the loop.
                    ok = commitment.FetchNext((int) CommitmentComboItemDataMapper.Indexes.Vendor, false);
                }
            }
            return commitmentsForVendor;
        }
        #endregion

        #region CommitmentItemDetail

        private CommitmentItemDetailDataMapper CommitmentItemDetailDataMapper
        {
            get
            {
                if (_commitmentItemDetailDataMapper == null)
                {
                    _commitmentItemDetailDataMapper = new CommitmentItemDetailDataMapper();
                }
                return _commitmentItemDetailDataMapper;
            }
        }

        /// <summary>
        /// Returns the CommitmentItemDetail records for the passed in Commitment
        /// </summary>
        /// <param name="commitment">The Commitment number</param>
        /// <returns>The CommitmentItemDetail records found for the commitment, otherwise an empty list</returns>
        public IEnumerable<ICommitmentItemDetail> GetAllCommitmentItemDetailForCommitment(string commitment)
        {
            List<ICommitmentItemDetail> commitmentItemDetail = new List<ICommitmentItemDetail>();

            if (_fileNum != 0)
            {
                GenericRecord<ICommitmentItemDetail> ciDtl = new GenericRecord<ICommitmentItemDetail>(_fileNum,
                                                                                                    _dataFolder,
                                                                                                    CommitmentItemDetailDataMapper
                                                                                                        .RecordId,
                                                                                                    CommitmentItemDetailDataMapper);

                ciDtl.Data = new CommitmentItemDetail();
                ciDtl.Data.Commitment = commitment;
                // The commitment is seeded with item number 0 for FetchGE on the primary key.
                // FetchNext then follows primary-key order until the commitment differs, ignoring
                // case.
                ciDtl.Data.ItemNumber = 0;

                bool ok = ciDtl.FetchGE(PRIMARY_KEY, false);

                while (ok && ciDtl.Data.Commitment.Equals(commitment, StringComparison.CurrentCultureIgnoreCase))
                {
                    commitmentItemDetail.Add(ciDtl.Data);
                    ciDtl.Data = new CommitmentItemDetail();

                    ok = ciDtl.FetchNext(PRIMARY_KEY, false);
                }
            }

            return commitmentItemDetail;
        }

        /// <summary>
        /// Returns all commitment combo items for a given Job.
        /// Performs lookup from job to commitment to commitment combo detail and returns first commitment combo detail match
        /// discovered from CommitmentItemJobSearch record
        /// </summary>
        /// <param name="job">The Job associated with the CommitmentItemJobSearch record</param>
        /// <returns>IEnumerable<ICommitmentComboItem> for the given Job</returns>
        public IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForJob(string job)
        {
            List<ICommitmentComboItem> commitmentComboItems = new List<ICommitmentComboItem>();

            if (_fileNum != 0)
            {
                GenericRecord<CommitmentItemJobSearch> ciJobs =
                    new GenericRecord<CommitmentItemJobSearch>(
                        _fileNum,
                        _dataFolder,
                        CommitmentItemJobSearchDataMapper.RecordId,
                        new CommitmentItemJobSearchDataMapper());

                ciJobs.Data = new CommitmentItemJobSearch();
                ciJobs.Data.Job = job;
                //Get a commitment record based on which commitment has been found for this job
                GenericRecord<ICommitmentComboItem> comboItemRec = new GenericRecord<ICommitmentComboItem>(_fileNum, _dataFolder,
                        CommitmentComboItemDataMapper.RecordId, CommitmentComboItemDataMapper);
                comboItemRec.Data = new CommitmentComboItem();

                // The scan starts at the first job-search entry at or after the job and runs while
                // Job equals the argument, compared case-sensitively. Each entry's commitment is
                // looked up by exact primary key on the combo record.
                bool ok = ciJobs.FetchGE((int)CommitmentItemJobSearchDataMapper.Indexes.Job, false);
                while (ok && ciJobs.Data.Job.Equals(job))
                {
                    comboItemRec.Data.Commitment = ciJobs.Data.Commitment;
                    ok = comboItemRec.FetchEQ(PRIMARY_KEY, false);
                    if (ok)
                    {
                        commitmentComboItems.Add(comboItemRec.Data);
                        comboItemRec.Data = new CommitmentComboItem();
                        ok = ciJobs.FetchGT((int)CommitmentItemJobSearchDataMapper.Indexes.Job, false);
                    }
                } 

            }
            return commitmentComboItems;
        }
        #endregion

        #region LienWaiverCompliance

        /// <summary>
        /// LienWaiverComplianceDataMapper.RecordId and .Indexes in this region refer to the type;
        /// LienWaiverDataMapper is the cached instance.
        /// </summary>
        private LienWaiverComplianceDataMapper LienWaiverDataMapper
        {
            get
            {
                if (_lienWaiverDataMapper == null)
                {
                    _lienWaiverDataMapper = new LienWaiverComplianceDataMapper();
                }
                return _lienWaiverDataMapper;
            }
        }

        [CLSCompliant(false)]
        public ILienWaiverCompliance GetLienWaiver(double lienWaiverID)
        {
            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.LienWaiverId = lienWaiverID;

                // After FetchEQ, the fetched row must also carry exactly the requested ID before
                // it is returned; otherwise the method falls through to null.
                if (lw.FetchEQ(PRIMARY_KEY, false) && lw.Data.LienWaiverId == lienWaiverID)
                {
                    return lw.Data;
                }
            }

            return null;
        }

        public IEnumerable<ILienWaiverCompliance> GetLienWaiversByJob(string job, bool includeVoided)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.Job = job;
                // The job is seeded with ID 0 for FetchGE on the Job index. Rows are taken while
                // Job matches, ignoring case.
                lw.Data.LienWaiverId = 0;

                bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.Job, false); 

                while (ok && String.Compare(lw.Data.Job, job, true) == 0)
                {
                    // Voided waivers are left out unless includeVoided is true. A skipped row
                    // keeps its object, and the next fetch reuses it.
                    if (includeVoided || (!lw.Data.Voided))
                    {
                        lwList.Add(lw.Data);
                        lw.Data = new LienWaiverCompliance();
                    }
                    ok = lw.FetchNext((int)LienWaiverComplianceDataMapper.Indexes.Job, false);
                }
            }

            return lwList;
        }

        public IEnumerable<ILienWaiverCompliance> GetAllLienWaiversByJobVendor(string job, string vendor, bool includeVoided)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.PrimaryVendor = vendor;
                lw.Data.Job = job;
                lw.Data.LienWaiverId = 0;

                // Vendor, job and ID 0 are seeded for the Job_Vendor index. The loop ends at the
                // first entry whose vendor or job differs, both compared ignoring case.
                bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.Job_Vendor, false); 

                while (ok && String.Compare(lw.Data.PrimaryVendor, vendor, true) == 0 
                    && String.Compare(lw.Data.Job, job, true) == 0)
                {
                    if (includeVoided || (!lw.Data.Voided))
                    {
                        lwList.Add(lw.Data);
                        lw.Data = new LienWaiverCompliance();
                    }
                    ok = lw.FetchNext((int)LienWaiverComplianceDataMapper.Indexes.Job_Vendor, false);
                }
            }

            return lwList;
        }

        /// <summary>
        /// Return LW's from Job, Vendor that are either received or not received.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ILienWaiverCompliance> GetLienWaiversByJobVendorReceived(string job, string vendor, bool received, bool includeVoided)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.PrimaryVendor = vendor;
                lw.Data.Job = job;
                lw.Data.Received = received;
                lw.Data.LienWaiverId = 0;

                int indexToUse = (int)LienWaiverComplianceDataMapper.Indexes.Job_VendorReceived;
                // With a null or empty vendor, the Job_Received index is used and the vendor test
                // in the loop always passes. For example, an empty vendor with received true
                // returns every received waiver of the job, subject to includeVoided.
                if (String.IsNullOrEmpty(vendor))
                {
                    indexToUse = (int)LienWaiverComplianceDataMapper.Indexes.Job_Received;
                }

                bool ok = lw.FetchGE(indexToUse, false); 

                // The scan ends at the first row whose vendor (when one is given), job or Received
                // flag differs.
                while (ok && 
                    (String.IsNullOrEmpty(vendor) || String.Compare(lw.Data.PrimaryVendor, vendor, true) == 0)
                    && String.Compare(lw.Data.Job, job, true) == 0 
                    && lw.Data.Received.Equals(received))
                {
                    if (includeVoided || (!lw.Data.Voided))
                    {
                        lwList.Add(lw.Data);
                        lw.Data = new LienWaiverCompliance();
                    }
                    ok = lw.FetchNext(indexToUse, false);
                }
            }

            return lwList;
        }

        /// <summary>
        /// Return LW's from Job, Vendor that are either voided or not voided.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ILienWaiverCompliance> GetLienWaiversByJobVendorVoided(string job, string vendor, bool voided)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.PrimaryVendor = vendor;
                lw.Data.Job = job;
                lw.Data.Voided = voided;
                lw.Data.LienWaiverId = 0;

                int indexToUse = (int)LienWaiverComplianceDataMapper.Indexes.Job_VendorVoided;
                // Index choice follows the same rule as the received variant. There is no
                // includeVoided argument here: the voided flag itself selects which rows come
                // back, and every row in the matching run is added.
                if (String.IsNullOrEmpty(vendor))
                {
                    indexToUse = (int)LienWaiverComplianceDataMapper.Indexes.Job_Voided;
                }
                bool ok = lw.FetchGE(indexToUse, false);

                while (ok && 
                    (String.IsNullOrEmpty(vendor) || String.Compare(lw.Data.PrimaryVendor, vendor, true) == 0)
                    && String.Compare(lw.Data.Job, job, true) == 0
                    && lw.Data.Voided.Equals(voided))
                {
                    lwList.Add(lw.Data);
                    lw.Data = new LienWaiverCompliance();
                    ok = lw.FetchNext(indexToUse, false);
                }
            }

            return lwList;
        }

        public IEnumerable<ILienWaiverCompliance> GetLienWaiversByVendor(string vendor)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.PrimaryVendor = vendor;
                // Job and type are seeded with empty and zero values before FetchGE on
                // Vendor_JobLWType. The scan then continues while the vendor matches ignoring
                // case, whatever the job or type.
                lw.Data.Job = "";
                lw.Data.LienWaiverType = 0;
                lw.Data.LienWaiverId = 0;

                bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.Vendor_JobLWType, false);

                while (ok && String.Compare(lw.Data.PrimaryVendor, vendor, true) == 0)
                {
                    lwList.Add(lw.Data);
                    lw.Data = new LienWaiverCompliance();
                    ok = lw.FetchNext((int)LienWaiverComplianceDataMapper.Indexes.Vendor_JobLWType, false);
                }
            }

            return lwList;
        }


        public IEnumerable<ILienWaiverCompliance> GetSecondaryLienWaivers(double lienWaiverId, bool includeVoided)
        {
            List<ILienWaiverCompliance> lwList = new List<ILienWaiverCompliance>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                lw.Data = new LienWaiverCompliance();
                lw.Data.PrimaryLienWaiverId = lienWaiverId;
                lw.Data.LienWaiverId = 0;

                // Scans the PrimaryLienWaiverId index for waivers linked to the given primary
                // waiver. The double ID must match exactly for a row to stay in the run.
                bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.PrimaryLienWaiverId, false); 

                while (ok && lw.Data.PrimaryLienWaiverId == lienWaiverId)
                {
                    if (includeVoided || (!lw.Data.Voided))
                    {
                        lwList.Add(lw.Data);
                        lw.Data = new LienWaiverCompliance();
                    }
                    ok = lw.FetchNext((int)LienWaiverComplianceDataMapper.Indexes.PrimaryLienWaiverId, false); 
                }
            }

            return lwList;
        }

        public bool FinalLienWaiverExists(string primaryVendor, string job, string commitment, bool isConditional, double secondaryID)
        {
            // Runs even when no session is open. The key seeds vendor, job, commitment and the
            // chosen final type on Vendor_JobLWType.
            GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
            lw.Data = new LienWaiverCompliance();
            lw.Data.PrimaryVendor = primaryVendor;
            lw.Data.Job = job;
            lw.Data.Commitment = commitment;
            // isConditional picks the type to look for: ConditionalFinal when true,
            // UnconditionalFinal when false.
            short lwType = LienWaiverCompliance.LienWaiverTypeItems.ConditionalFinal;
            if (!isConditional)
                lwType = LienWaiverCompliance.LienWaiverTypeItems.UnconditionalFinal;
            lw.Data.LienWaiverType = lwType;
            lw.Data.LienWaiverId = 0;

            bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.Vendor_JobLWType, false);
            // Vendor and commitment are compared ignoring case and the job case-sensitively; the
            // scan stops once the waiver type differs from the chosen final type.
            while (ok && 
                lw.Data.PrimaryVendor.Equals(primaryVendor, StringComparison.CurrentCultureIgnoreCase)
                && lw.Data.Job.Equals(job)
                && lw.Data.Commitment.Equals(commitment, StringComparison.CurrentCultureIgnoreCase)
                && lw.Data.LienWaiverType == lwType)
            {
                // Returns true at the first non-voided waiver whose secondary vendor ID equals
                // secondaryID. Voided matches and other secondary vendors are passed over, and the
                // scan continues.
                if (!lw.Data.Voided && lw.Data.SecondaryVendorId == secondaryID)
                {
                    return true;
                }
                ok = lw.FetchNext((int)LienWaiverComplianceDataMapper.Indexes.Vendor_JobLWType, false);
            }

            return false;
        }

        /// <summary>
        /// Checks only the first entry at or after the ID on the SecondaryVendorId index, so true
        /// means at least one waiver references that secondary vendor.
        /// </summary>
        public bool SecondaryVendorLienWaiverExists(double secondaryVendorID)
        {
            GenericRecord<LienWaiverCompliance> lw = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
            lw.Data = new LienWaiverCompliance();
            lw.Data.SecondaryVendorId = secondaryVendorID;
            bool ok = lw.FetchGE((int)LienWaiverComplianceDataMapper.Indexes.SecondaryVendorId, false);
            if (ok)
                return (lw.Data.SecondaryVendorId.Equals(secondaryVendorID));
            return false;
        }

        public int ReserveLienWaiverID(ref LienWaiverCompliance newLienWaiver)
        {
            int result = -1;
            if (_fileNum != 0)
            {
                GenericHeader<JCProcessingControls> lienWaiverProcessingControlsHeader = new GenericHeader<JCProcessingControls>(_fileNum, _dataFolder, JCProcessingControlsDataMapper.RecordId, ProcessingControlsDataMapper);
                lienWaiverProcessingControlsHeader.Data = new JCProcessingControls();

                // FetchCurrent(true) fetches the processing-controls header with a lock. The
                // counter is then incremented, copied into the waiver, written back and released,
                // all while the header is held. Returns -1 only when no session is open.
                if (lienWaiverProcessingControlsHeader.FetchCurrent(true))
                {
                    // Example: a stored LastLienWaiver of 41 becomes 42, and the waiver receives
                    // ID 42.
                    lienWaiverProcessingControlsHeader.Data.LastLienWaiver = lienWaiverProcessingControlsHeader.Data.LastLienWaiver + 1;
                    newLienWaiver.LienWaiverId = lienWaiverProcessingControlsHeader.Data.LastLienWaiver;
                    lienWaiverProcessingControlsHeader.Update();
                    lienWaiverProcessingControlsHeader.ReleaseCurrent();
                    result = 0;
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Lien Waiver ID.");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when no session is open.
        /// </summary>
        public bool GetJCProhibClosedJob()
        {
            bool prohibAdjustment = false;
            if (_fileNum != 0)
            {
                GenericHeader<JCCostControls> costControlsHeader = new GenericHeader<JCCostControls>(_fileNum, _dataFolder, JCCostControlsDataMapper.RecordId, new JCCostControlsDataMapper());
                costControlsHeader.Data = new JCCostControls();

                // The cost-controls header is read without a lock. A header that cannot be fetched
                // throws instead of returning false.
                if (costControlsHeader.FetchCurrent(false))
                {
                    prohibAdjustment = costControlsHeader.Data.ProbhibClosedJob;
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Prohib closed job.");
                }
            }
            return prohibAdjustment;
        }

        [CLSCompliant(false)]
        public int Update(ILienWaiverCompliance lienWaiver)
        {
            int updated = -1;

            if (_fileNum != 0)
            {
                // Keyed by LienWaiverId on the primary index. Conflict handling matches the other
                // Update overloads, and the messages name the waiver ID, including a separate
                // message when the row has been deleted.
                GenericRecord<ILienWaiverCompliance> thisLW = new GenericRecord<ILienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                thisLW.Data = new LienWaiverCompliance();
                thisLW.Data.LienWaiverId = lienWaiver.LienWaiverId;

                if (thisLW.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisLW.Data.DateTimeStamp.Equals(lienWaiver.DateTimeStamp))
                    {
                        thisLW.Data = lienWaiver;
                        thisLW.Update();

                        if (thisLW.FetchEQ(PRIMARY_KEY, false))
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        thisLW.UnlockAllRecords();
                        throw new DataConflictWithObjectException(RepTermCodeWrapper.ReplaceCustomDescriptions(string.Format(@"Data Conflict:  Lien Waiver {0} has changed.", lienWaiver.LienWaiverId)), thisLW.Data);
                    }
                }
                else
                {
                    throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Lien Waiver {0} has been deleted.", lienWaiver.LienWaiverId), null);
                }
            }
            return updated;
        }

        public void WriteLienWaiver(LienWaiverCompliance newLienWaiver)
        {
            // An ID of 0 means none has been reserved yet, so one is taken from the processing
            // controls before inserting. A waiver prepared by Initialize already has its ID and
            // keeps it.
            if (newLienWaiver.LienWaiverId == 0)
            {
                ReserveLienWaiverID(ref newLienWaiver);
            }

            // This method has no file-number check; Add performs that check before calling here.
            GenericRecord<LienWaiverCompliance> newLW = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
            newLW.Data = newLienWaiver;

            //Insert the new record to the database
            newLW.Insert();

            //Once data is inserted find the record that was inserted.
            if (!newLW.FetchEQ(PRIMARY_KEY, false))
            {
                //If we could not find the record it's because it was not inserted or an error occured during the insert statement. 
                throw new DataException("Data Conflict:  Lien Waiver could not be added.");
            }
        }

        /// <summary>
        /// Gives a new waiver its defaults (conditional partial type, no payment type, primary
        /// vendor level) and reserves its ID, so a later Add inserts it under that ID without
        /// reserving again.
        /// </summary>
        public void Initialize(LienWaiverCompliance lw)
        {
            if (_fileNum != 0)
            {
                // These defaults are set only when a session is open; with no session the waiver
                // is left untouched and keeps ID 0.
                lw.LienWaiverType = LienWaiverCompliance.LienWaiverTypeItems.ConditionalPartial;
                lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.None;
                lw.VendorLevel = LienWaiverCompliance.VendorLevelItems.Primary;
                ReserveLienWaiverID(ref lw);
            }
        }

        /// <summary>
        /// Delete under the same lock-and-stamp check as the other Remove overloads. A waiver that
        /// is already gone is ignored, and a stamp mismatch throws with the stored row.
        /// </summary>
        public void Remove(LienWaiverCompliance lw)
        {
            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverCompliance> thisLW = new GenericRecord<LienWaiverCompliance>(_fileNum, _dataFolder, LienWaiverComplianceDataMapper.RecordId, LienWaiverDataMapper);
                thisLW.Data = new LienWaiverCompliance();
                thisLW.Data.LienWaiverId = lw.LienWaiverId;

                if (thisLW.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisLW.Data.DateTimeStamp.Equals(lw.DateTimeStamp))
                    {
                        thisLW.Delete();
                    }
                    else
                    {
                        thisLW.UnlockAllRecords();
                        throw new DataConflictWithObjectException(RepTermCodeWrapper.ReplaceCustomDescriptions(string.Format(@"Data Conflict:  Lien Waiver {0} has changed.", lw.LienWaiverId)), thisLW.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Writes only when a session is open. WriteLienWaiver reserves an ID if the waiver has
        /// none and throws if the inserted row cannot be re-read.
        /// </summary>
        public void Add(LienWaiverCompliance lw)
        {
            if (_fileNum != 0)
            {
                WriteLienWaiver(lw);
            }
        }
        #endregion

        #region JobMiscCompliance
        private JobMiscDataMapper JobMiscDataMapper
        {
            get
            {
                if (_jobMiscDataMapper == null)
                {
                    _jobMiscDataMapper = new JobMiscDataMapper();
                }
                return _jobMiscDataMapper;
            }
        }

        public IEnumerable<IJobMisc> GetAllJobMiscByJob(string job)
        {
            List<IJobMisc> result = new List<IJobMisc>();

            if (_fileNum != 0)
            {
                GenericRecord<JobMisc> jm = new GenericRecord<JobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                jm.Data = new JobMisc();
                jm.Data.Job = job;
                jm.Data.Vendor = "";
                // The key is seeded with the job, an empty vendor and ID 0 for FetchGE on
                // Job_Vendor. Rows are then taken while the job matches ignoring case, whatever
                // their vendor.
                jm.Data.JobMiscComplianceId = 0;
                bool ok = jm.FetchGE((int)JobMiscDataMapper.Indexes.Job_Vendor, false);

                while (ok && String.Compare(jm.Data.Job, job, true) == 0)
                {
                    result.Add(jm.Data);
                    jm.Data = new JobMisc();
                    ok = jm.FetchNext((int)JobMiscDataMapper.Indexes.Job_Vendor, false);
                }
            }

            return result;
        }

        public IEnumerable<IJobMisc> GetAllJobMiscByJobVendor(string job, string vendor)
        {
            List<IJobMisc> result = new List<IJobMisc>();

            if (_fileNum != 0)
            {
                GenericRecord<JobMisc> jm = new GenericRecord<JobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                jm.Data = new JobMisc();
                jm.Data.Job = job;
                jm.Data.Vendor = vendor;
                jm.Data.JobMiscComplianceId = 0;
                bool ok = jm.FetchGE((int)JobMiscDataMapper.Indexes.Job_Vendor, false);

                // Both job and vendor must keep matching, ignoring case; the first row that
                // differs in either one ends the list.
                while (ok && String.Compare(jm.Data.Job, job, true) == 0 && String.Compare(jm.Data.Vendor, vendor, true) == 0)
                {
                    result.Add(jm.Data);
                    jm.Data = new JobMisc();
                    ok = jm.FetchNext((int)JobMiscDataMapper.Indexes.Job_Vendor, false);
                }
            }

            return result;
        }

        public IEnumerable<IJobMisc> GetAllJobMiscByPrimaryVendor(string vendor)
        {
            List<IJobMisc> result = new List<IJobMisc>();

            if (_fileNum != 0)
            {
                GenericRecord<JobMisc> jm = new GenericRecord<JobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                jm.Data = new JobMisc();
                jm.Data.Vendor = vendor;
                jm.Data.JobMiscComplianceId = 0;
                // Seeds vendor and ID 0 on the Vendor index and collects rows while the vendor
                // matches, ignoring case, across all jobs.
                bool ok = jm.FetchGE((int)JobMiscDataMapper.Indexes.Vendor, false);

                while (ok && String.Compare(jm.Data.Vendor, vendor, true) == 0)
                {
                    result.Add(jm.Data);
                    jm.Data = new JobMisc();
                    ok = jm.FetchNext((int)JobMiscDataMapper.Indexes.Vendor, false);
                }
            }

            return result;
        }

        public void Initialize(IJobMisc jm)
        {
            if (_fileNum != 0)
            {
                // Opens the processing-controls header with
                // JCProcessingControlsDataMapper.SingleRecordNumber and a new mapper rather than
                // the cached one.
                GenericHeader<JCProcessingControls> jmPCCHeader = new GenericHeader<JCProcessingControls>(_fileNum, _dataFolder, JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper());
                jmPCCHeader.Data = new JCProcessingControls();

                // Increments LastJobMiscCompliance under the header lock and assigns the result,
                // cast to uint, as the record's ID; for example, 7 becomes 8. A header that cannot
                // be fetched throws DataException.
                if (jmPCCHeader.FetchCurrent(true))
                {
                    jmPCCHeader.Data.LastJobMiscCompliance = jmPCCHeader.Data.LastJobMiscCompliance + 1;
                    jm.JobMiscComplianceId = (uint)jmPCCHeader.Data.LastJobMiscCompliance;
                    jmPCCHeader.Update();
                    jmPCCHeader.ReleaseCurrent();
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Job Misc Compliance ID.");
                }
            }
        }

        /// <summary>
        /// Lock-and-stamp delete keyed by JobMiscComplianceId. A missing row is ignored, and a
        /// changed row throws with the stored copy.
        /// </summary>
        public void Remove(IJobMisc jm)
        {
            if (_fileNum != 0)
            {
                GenericRecord<IJobMisc> thisJM = new GenericRecord<IJobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                thisJM.Data = new JobMisc();
                thisJM.Data.JobMiscComplianceId = jm.JobMiscComplianceId;

                if (thisJM.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisJM.Data.DateTimeStamp.Equals(jm.DateTimeStamp))
                    {
                        thisJM.Delete();
                    }
                    else
                    {
                        thisJM.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Job Misc Compliance has changed."), thisJM.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Optimistic update keyed by JobMiscComplianceId. Returns 0 after a successful write and
        /// re-read, -1 with no session or when the re-read fails, and throws on a stamp mismatch.
        /// </summary>
        public int Update(IJobMisc jm)
        {
            int updated = -1;

            if (_fileNum != 0)
            {
                GenericRecord<IJobMisc> thisJM = new GenericRecord<IJobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                thisJM.Data = new JobMisc();
                thisJM.Data.JobMiscComplianceId = jm.JobMiscComplianceId;

                if (thisJM.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisJM.Data.DateTimeStamp.Equals(jm.DateTimeStamp))
                    {
                        thisJM.Data = jm;
                        thisJM.Update();

                        if (thisJM.FetchEQ(PRIMARY_KEY, false))
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        thisJM.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Job Misc Compliance has changed."), thisJM.Data);
                    }
                }
                else
                {
                    // A missing row throws with the same "has changed" message as a stamp
                    // mismatch, but it carries null instead of a stored row.
                    throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Job Misc Compliance has changed."), null);
                }
            }
            return updated;
        }


        /// <summary>
        /// Inserts only when the record already has a positive ID, which Initialize supplies; a
        /// record with ID 0 is silently not written. The re-read by primary key confirms the insert
        /// and throws DataException when it fails.
        /// </summary>
        public void Add(IJobMisc jm)
        {
            if (_fileNum != 0 && jm.JobMiscComplianceId > 0)
            {
                GenericRecord<IJobMisc> newJM = new GenericRecord<IJobMisc>(_fileNum, _dataFolder, JobMiscDataMapper.RecordId, JobMiscDataMapper);
                newJM.Data = jm;

                newJM.Insert();

                if (!newJM.FetchEQ(PRIMARY_KEY, false))
                {
                    throw new DataException(string.Format(@"Data Conflict: Job Misc Compliance could not be added."));
                }
            }
        }
        #endregion

        #region CertifiedReport

        private CertifiedReportDataMapper CertifiedReportDataMapper
        {
            get
            {
                if (_jobCertifiedReportDataMapper == null)
                {
                    _jobCertifiedReportDataMapper = new CertifiedReportDataMapper();
                }
                return _jobCertifiedReportDataMapper;
            }
        }
        
        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJob(string job)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Job = job;
                cr.Data.PrimaryVendor = "";
                cr.Data.Final = false;
                // Job, empty vendor, Final false and ID 0 seed FetchGE on the Job index; rows are
                // taken while the job matches, ignoring case.
                cr.Data.CertifiedReportId = 0;
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.Job, false);

                while (ok && String.Compare(cr.Data.Job, job, true) == 0)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.Job, false);
                }
            }

            return result;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendor(string job, string vendor)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Job = job;
                cr.Data.PrimaryVendor = vendor;
                cr.Data.Final = false;
                cr.Data.CertifiedReportId = 0;
                // Uses the same Job index and seed as GetAllCertifiedReportsByJob, with the vendor
                // filled in.
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.Job, false);

                // The scan stops at the first entry whose job or primary vendor differs, so only
                // the run that begins at the seeded key is returned.
                while (ok && String.Compare(cr.Data.Job, job, true) == 0 && String.Compare(cr.Data.PrimaryVendor, vendor, true) == 0)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.Job, false);
                }
            }

            return result;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByPrimaryVendor(string vendor)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.PrimaryVendor = vendor;
                cr.Data.CertifiedReportId = 0;
                // Seeds vendor and ID 0 on the Vendor index and collects reports while the primary
                // vendor matches, ignoring case.
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.Vendor, false);

                while (ok && String.Compare(cr.Data.PrimaryVendor, vendor, true) == 0)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.Vendor, false);
                }
            }

            return result;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByCommitment(string commitment)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Commitment = commitment;
                cr.Data.CertifiedReportId = 0;
                // Seeds commitment and ID 0 on the CertifiedCommitment index and collects reports
                // while the commitment matches, ignoring case.
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.CertifiedCommitment, false);

                while (ok && String.Compare(cr.Data.Commitment, commitment, true) == 0)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.CertifiedCommitment, false);
                }
            }

            return result;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendorFinal(string job, string vendor, bool final)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Job = job;
                cr.Data.PrimaryVendor = vendor;
                cr.Data.Final = final;
                cr.Data.CertifiedReportId = 0;
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.Job, false);

                // The final flag is part of both the seed and the loop test, so the scan also ends
                // at the first entry whose Final value differs.
                while (ok && String.Compare(cr.Data.Job, job, true) == 0 && String.Compare(cr.Data.PrimaryVendor, vendor, true) == 0 && cr.Data.Final == final)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.Job, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs without the _fileNum check. It looks at only the first index entry at or after the
        /// key, which must be a final report of this commitment, primary vendor, secondary vendor
        /// and job.
        /// </summary>
        public bool FinalCertifiedReportExists(string commitment, string primaryVendor, double secondaryVendor, string job)
        {
            GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
            cr.Data = new CertifiedReport();
            cr.Data.Commitment = commitment;
            cr.Data.PrimaryVendor = primaryVendor;
            cr.Data.SecondaryVendorId = secondaryVendor;
            cr.Data.Job = job;
            cr.Data.Final = true;
            bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.CertifiedCommitmentPrimaryVendorVendorJobFinal, false);
            // The commitment and the primary vendor are compared ignoring case, the job
            // case-sensitively, and the secondary vendor ID must be exactly equal.
            return ok && cr.Data.Commitment.Equals(commitment, StringComparison.CurrentCultureIgnoreCase)
                   && cr.Data.PrimaryVendor.Equals(primaryVendor, StringComparison.CurrentCultureIgnoreCase) && cr.Data.Final
                   && cr.Data.SecondaryVendorId == secondaryVendor && cr.Data.Job.Equals(job);
        }

        public bool SecondaryVendorCertifiedReportExists(double secondaryVendorID)
        {
            GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
            cr.Data = new CertifiedReport();
            cr.Data.SecondaryVendorId = secondaryVendorID;
            // Only the first entry at or after the ID on the SecondaryVendor index is checked, so
            // true means at least one report references that secondary vendor. This method has no
            // file-number check.
            bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.SecondaryVendor, false);
            if (ok)
                return (cr.Data.SecondaryVendorId.Equals(secondaryVendorID));
            return false;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobCompliant(string job, bool compliant)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Job = job;
                cr.Data.Compliant = compliant;
                cr.Data.PrimaryVendor = "";
                cr.Data.CertifiedReportId = 0;
                // Job, compliant flag, empty vendor and ID 0 seed the JobCompliant index. Rows are
                // taken while the job matches ignoring case and the compliant flag is equal.
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.JobCompliant, false);

                while (ok && String.Compare(cr.Data.Job, job, true) == 0 && cr.Data.Compliant == compliant)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.JobCompliant, false);
                }
            }

            return result;
        }

        public IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendorCompliant(string job, string vendor,bool compliant)
        {
            List<ICertifiedReport> result = new List<ICertifiedReport>();

            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> cr = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                cr.Data = new CertifiedReport();
                cr.Data.Job = job;
                cr.Data.PrimaryVendor = vendor;
                cr.Data.Compliant = compliant;
                cr.Data.CertifiedReportId = 0;
                // Same as the job-compliant query, with the vendor added to the seed and to the
                // loop test on the JobVendorCompliant index.
                bool ok = cr.FetchGE((int)CertifiedReportDataMapper.Indexes.JobVendorCompliant, false);

                while (ok && String.Compare(cr.Data.Job, job, true) == 0 && String.Compare(cr.Data.PrimaryVendor, vendor, true) == 0  && cr.Data.Compliant == compliant)
                {
                    result.Add(cr.Data);
                    cr.Data = new CertifiedReport();
                    ok = cr.FetchNext((int)CertifiedReportDataMapper.Indexes.JobVendorCompliant, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets primary vendor level, then reserves an ID from LastCertifiedReport under the header
        /// lock; for example, 100 becomes 101. CreateCertifiedReport advances the same counter, and
        /// a header that cannot be fetched throws.
        /// </summary>
        public void Initialize(ICertifiedReport cr)
        {
            if (_fileNum != 0)
            {
                cr.VendorLevel = CertifiedReport.VendorLevelItems.Primary;

                GenericHeader<JCProcessingControls> crPCCHeader = new GenericHeader<JCProcessingControls>(_fileNum, _dataFolder, JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper());
                crPCCHeader.Data = new JCProcessingControls();

                if (crPCCHeader.FetchCurrent(true))
                {
                    crPCCHeader.Data.LastCertifiedReport = crPCCHeader.Data.LastCertifiedReport + 1;
                    cr.CertifiedReportId = (uint)crPCCHeader.Data.LastCertifiedReport;
                    crPCCHeader.Update();
                    crPCCHeader.ReleaseCurrent();
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Certified Report ID.");
                }
            }
        }

        /// <summary>
        /// Lock-and-stamp delete keyed by CertifiedReportId. A missing report is ignored, and a
        /// changed one throws with the stored row.
        /// </summary>
        public void Remove(ICertifiedReport cr)
        {
            if (_fileNum != 0)
            {
                GenericRecord<ICertifiedReport> thisCR = new GenericRecord<ICertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                thisCR.Data = new CertifiedReport();
                thisCR.Data.CertifiedReportId = cr.CertifiedReportId;

                if (thisCR.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisCR.Data.DateTimeStamp.Equals(cr.DateTimeStamp))
                    {
                        thisCR.Delete();
                    }
                    else
                    {
                        thisCR.UnlockAllRecords();
                        throw new DataConflictWithObjectException(@"Data Conflict:  Certified Report has changed.", thisCR.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Optimistic update keyed by CertifiedReportId. Returns 0 after a successful write and
        /// re-read, and -1 with no session or when the re-read fails.
        /// </summary>
        public int Update(ICertifiedReport cr)
        {
            int updated = -1;

            if (_fileNum != 0)
            {
                GenericRecord<ICertifiedReport> thisCR = new GenericRecord<ICertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                thisCR.Data = new CertifiedReport();
                thisCR.Data.CertifiedReportId = cr.CertifiedReportId;

                if (thisCR.FetchEQ(PRIMARY_KEY, true)) // Lock the record
                {
                    if (thisCR.Data.DateTimeStamp.Equals(cr.DateTimeStamp))
                    {
                        thisCR.Data = cr;
                        thisCR.Update();

                        if (thisCR.FetchEQ(PRIMARY_KEY, false))
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        thisCR.UnlockAllRecords();
                        throw new DataConflictWithObjectException(@"Data Conflict:  Certified Report has changed.", thisCR.Data);
                    }
                }
                else
                {
                    // A report that no longer exists throws with a "deleted" message and null in
                    // place of a stored row.
                    throw new DataConflictWithObjectException(@"Data Conflict:  Certified Report has been deleted.", null);
                }
            }
            return updated;
        }

        /// <summary>
        /// Inserts only reports that already hold a positive ID from Initialize, and confirms the
        /// insert by re-reading on the primary key.
        /// </summary>
        public void Add(ICertifiedReport cr)
        {
            if (_fileNum != 0 && cr.CertifiedReportId > 0)
            {
                GenericRecord<ICertifiedReport> newCR = new GenericRecord<ICertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                newCR.Data = cr;

                newCR.Insert();

                if (!newCR.FetchEQ(PRIMARY_KEY, false))
                {
                    throw new DataException(string.Format(@"Data Conflict: Certified Report could not be added."));
                }
            }
        }

        #endregion

        #region Job Compilance Detail

        /// <summary>
        /// Cached mapper used by GetJobCompliance and by the compliance Update and Remove. Its
        /// type's RecordId also binds the RLS record in EnableRLS and DisableRLS.
        /// </summary>
        private JobComplianceDataMapper JobComplianceDataMapper
        {
            get
            {
                if (_jobComplianceDataMapper == null)
                {
                    _jobComplianceDataMapper = new JobComplianceDataMapper();
                }
                return _jobComplianceDataMapper;
            }
        }

        #endregion

        #region Commitment Details

        /// <summary>
        /// Returns the last date of the last Certified Report generation for the specified commitment.
        /// </summary>
        /// <param name="commitment">A commitment key composed of a string.</param>
        /// <returns>Last date of the last Certified Report generation for the specified commitment.</returns>
        public DateTime? GetLastCertifiedReportGenDate(string commitment)
        {
            // Each commitment date read fetches the whole Commitment row by CommitmentKey and
            // returns one field of it; null comes back when no session is open or the commitment
            // is not found.
            if (_fileNum != 0)
            {
                GenericRecord<Commitment> commitmentRec = new GenericRecord<Commitment>(_fileNum, _dataFolder, CommitmentDataMapper.RecordId, CommitmentDataMapper);
                commitmentRec.Data = new Commitment();
                commitmentRec.Data.CommitmentKey = commitment;

                if (commitmentRec.FetchEQ(PRIMARY_KEY, false))
                {
                    return commitmentRec.Data.CertReportLastGenDate;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the start date of the specified commitment.
        /// </summary>
        /// <param name="commitment">A commitment key composed of a string.</param>
        /// <returns>The start date of the specified commitment.</returns>
        public DateTime? GetCommitmentStart(string commitment)
        {
            if (_fileNum != 0)
            {
                GenericRecord<Commitment> commitmentRec = new GenericRecord<Commitment>(_fileNum, _dataFolder,
                                                                                        CommitmentDataMapper.RecordId,
                                                                                        CommitmentDataMapper);
                commitmentRec.Data = new Commitment();
                commitmentRec.Data.CommitmentKey = commitment;

                if (commitmentRec.FetchEQ(PRIMARY_KEY, false))
                {
                    return commitmentRec.Data.ActualStartDate;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the completion date of the specified commitment.
        /// </summary>
        /// <param name="commitment">A commitment key composed of a string.</param>
        /// <returns>The completion date of the specified commitment.</returns>
        public DateTime? GetCommitmentCompletionDate(string commitment)
        {
            if (_fileNum != 0)
            {
                GenericRecord<Commitment> commitmentRec = new GenericRecord<Commitment>(_fileNum, _dataFolder,
                                                                                        CommitmentDataMapper.RecordId,
                                                                                        CommitmentDataMapper);
                commitmentRec.Data = new Commitment();
                commitmentRec.Data.CommitmentKey = commitment;

                if (commitmentRec.FetchEQ(PRIMARY_KEY, false))
                {
                    return commitmentRec.Data.ActualCompletionDate;
                }
            }

            return null;
        }

        private CommitmentDataMapper CommitmentDataMapper
        {
            get
            {
                if (_commitmentDataMapper == null)
                {
                    _commitmentDataMapper = new CommitmentDataMapper();
                }
                return _commitmentDataMapper;
            }
        }

        /// <summary>
        /// Returns the vendor number for the specified commitment.
        /// </summary>
        /// <param name="commitment">A commitment key composed of a string.</param>
        /// <returns>The vendor for the commitment.</returns>
        public string GetPrimaryVendor(string commitment)
        {
            // Returns exactly what GetVendorOnCommitment returns, including null for an unknown
            // commitment.
            return GetVendorOnCommitment(commitment);
        }

        /// <summary>
        /// Returns a CommitmentDetail object for the specified commitment.
        /// </summary>
        /// <param name="commitment">Idenitifer for the commitment in the format commitment##CST in which ## is the commitment's sequence number and CST is the cost type that it resides in.</param>
        /// <returns>CommitmentDetail object for the specified commitment.</returns>
        public ICommitment GetCommitmentDetail(string commitment)
        {
            // Exact read of the full Commitment row keyed by CommitmentKey; GetVendorOnCommitment
            // builds on it.
            if (_fileNum != 0)
            {
                GenericRecord<Commitment> commitmentRec = new GenericRecord<Commitment>(_fileNum, _dataFolder, CommitmentDataMapper.RecordId, CommitmentDataMapper);
                commitmentRec.Data = new Commitment();
                commitmentRec.Data.CommitmentKey = commitment;

                if (commitmentRec.FetchEQ(PRIMARY_KEY, false))
                {
                    return commitmentRec.Data;
                }
            }
            return null;
        }

        /// <summary>
        /// The vendor is null both for a missing commitment and when no session is open, because
        /// GetCommitmentDetail returns null in both cases.
        /// </summary>
        public string GetVendorOnCommitment(string commitment)
        {
            ICommitment commitmentObj = GetCommitmentDetail(commitment);
            if (commitmentObj != null)
            {
                return commitmentObj.Vendor;
            }

            return null;
        }

        public bool CommitmentIsClosed(string commitment)
        {
            if (_fileNum != 0)
            {
                // The Closed flag is read from the commitment combo row, not from the Commitment
                // row.
                GenericRecord<CommitmentComboItem> combo = new GenericRecord<CommitmentComboItem>(_fileNum, _dataFolder,
                                                                                            CommitmentComboItemDataMapper.RecordId, CommitmentComboItemDataMapper);
                combo.Data = new CommitmentComboItem();
                combo.Data.Commitment = commitment;

                if (combo.FetchEQ(PRIMARY_KEY, false))
                {
                    return combo.Data.Closed;
                }
            }
            // A commitment that cannot be found, and any call made with no session, is reported as
            // closed.
            return true;
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Updates the Last Certified Report date generated for the specified commitment, which is used to get the delta on commitment item's JTD at the first of the date range.
        /// </summary>
        /// <param name="commitment">Idenitifer for the commitment in the format commitment##CST in which ## is the commitment's sequence number and CST is the cost type that it resides in.</param>
        /// <param name="newLastGenDate">The newest generation date to be used during the certified report generation.</param>
        /// <returns>0 if the commitment was found and updated, otherwise -1.</returns>
        public int UpdateLastCertifiedReportGenDate(string commitment, DateTime newLastGenDate)
        {
            int result = -1;

            GenericRecord<Commitment> comm = new GenericRecord<Commitment>(_fileNum, _dataFolder, CommitmentDataMapper.RecordId, CommitmentDataMapper);
            comm.Data = new Commitment();
            comm.Data.CommitmentKey = commitment;

            // No file-number check and no DateTimeStamp comparison are made: the row is locked,
            // CertReportLastGenDate is overwritten and the row is written back. The result is -1
            // only when the commitment is not found.
            if (comm.FetchEQ(PRIMARY_KEY, true))
            {
                comm.Data.CertReportLastGenDate = newLastGenDate;
                comm.Update();
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Certified Report Generation exists here in JCMasterRepository only because we want a streamlined back-end function to be callable from Sage.CRE300.AP without needing to reference the Sage.CRE300.AP server-side
        /// </summary>
        /// <param name="generatorCallback"></param>
        /// <param name="jcmr"></param>
        /// <param name="apmr"></param>
        public static void GenerateCertifiedReportsForAllCommitments(CommitmentCertifiedReportGenerator generatorCallback, JCMasterRepository jcmr, APMasterRepository apmr)
        {
            // Static, so it reaches the session through jcmr's private folder, file number and
            // cached mapper. Every commitment is visited in primary-key order.
            GenericRecord<Commitment> commitments = new GenericRecord<Commitment>(jcmr._fileNum, jcmr._dataFolder, CommitmentDataMapper.RecordId, jcmr.CommitmentDataMapper);
            commitments.Data = new Commitment();

            bool ok = commitments.FetchFirst(PRIMARY_KEY, false);
            while (ok)
            {
                // Only the commitment key is read from each row; it is handed to the callback
                // together with both repositories.
                generatorCallback(commitments.Data.CommitmentKey, jcmr, apmr);
                ok = commitments.FetchNext(PRIMARY_KEY, false);
            }
        }
        #endregion

        #region CommitmentItemLookup

        private CommitmentItemLookupDataMapper CommitmentItemLookupDataMapper
        {
            get
            {
                if (_commitmentItemLookupDataMapper == null)
                {
                    _commitmentItemLookupDataMapper = new CommitmentItemLookupDataMapper();
                }
                return _commitmentItemLookupDataMapper;
            }
        }

        public IEnumerable<string> GetJobsOnCommitment(string commitment)
        {
            List<string> result = new List<string>();

            GenericRecord<CommitmentItemLookup> commitmentItemLookup = new GenericRecord<CommitmentItemLookup>(_fileNum, _dataFolder, CommitmentItemLookupDataMapper.RecordId, CommitmentItemLookupDataMapper);
            commitmentItemLookup.Data = new CommitmentItemLookup();
            commitmentItemLookup.Data.Commitment = commitment;
            // No file-number check. The commitment and an empty job seed the JobCommitmentItem
            // index for the first positioning fetch.
            commitmentItemLookup.Data.Job = string.Empty;

            bool ok = false;
            
            // Any exception from this first fetch is swallowed and leaves ok false, so the method
            // returns an empty list instead of failing.
            try
            {
                ok = commitmentItemLookup.FetchGE((int)CommitmentItemLookupDataMapper.Indexes.JobCommitmentItem, false);
            }
            catch (Exception)
            {
                           
            }
            
            while (ok && commitmentItemLookup.Data.Commitment.Equals(commitment, StringComparison.CurrentCultureIgnoreCase))
            {
                result.Add(commitmentItemLookup.Data.Job);
                // FetchGT moves past the current entry, and each entry's job is added as it is
                // read. The loop ends when the commitment differs, ignoring case.
                ok = commitmentItemLookup.FetchGT((int)CommitmentItemLookupDataMapper.Indexes.JobCommitmentItem, false);
            }

            return result;
        }

        #endregion

        #region JCProcessingControls

        /// <summary>
        /// Cached mapper for the processing-controls header, used by ReserveLienWaiverID and
        /// CreateCertifiedReport; the other Initialize methods build a new mapper each time.
        /// </summary>
        private JCProcessingControlsDataMapper ProcessingControlsDataMapper
        {
            get
            {
                if (_processingControlsDataMapper == null)
                {
                    _processingControlsDataMapper = new JCProcessingControlsDataMapper();
                }
                return _processingControlsDataMapper;
            }
        }

        #endregion

        #region CreateCertifiedReport

        public void CreateCertifiedReport(CertifiedReport jcr)
        {
            if (_fileNum != 0)
            {
                GenericRecord<CertifiedReport> reportRec = new GenericRecord<CertifiedReport>(_fileNum, _dataFolder, CertifiedReportDataMapper.RecordId, CertifiedReportDataMapper);
                reportRec.Data = jcr;
                
                // Reserves a certified report ID from the locked control record and inserts the
                // report with it. The ID is written to the passed-in report object.
                GenericHeader<JCProcessingControls> certifiedReportProcessingControlsHeader = new GenericHeader<JCProcessingControls>(_fileNum, _dataFolder, JCProcessingControlsDataMapper.RecordId, ProcessingControlsDataMapper);
                certifiedReportProcessingControlsHeader.Data = new JCProcessingControls();
                if (!certifiedReportProcessingControlsHeader.FetchCurrent(true))
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Certified Report ID.");
                }
                // Example: a stored LastCertifiedReport of 100 becomes 101, and the report is
                // given ID 101 before the header is written back and released.
                certifiedReportProcessingControlsHeader.Data.LastCertifiedReport = certifiedReportProcessingControlsHeader.Data.LastCertifiedReport + 1;
                reportRec.Data.CertifiedReportId = certifiedReportProcessingControlsHeader.Data.LastCertifiedReport;
                certifiedReportProcessingControlsHeader.Update();
                certifiedReportProcessingControlsHeader.ReleaseCurrent();
                // The report is inserted after the header is released, with no re-read afterwards.
                // The ID taken above stays consumed whatever the insert does.
                reportRec.Insert();
            }
        }

        #endregion

        #region JCSecondaryVendor

        private JCSecondaryVendorDataMapper SecondaryVendorDataMapper
        {
            get
            {
                if (_secondaryVendorDataMapper == null)
                {
                    _secondaryVendorDataMapper = new JCSecondaryVendorDataMapper();
                }
                return _secondaryVendorDataMapper;
            }
        }

        public IEnumerable<JCSecondaryVendor> GetSecondaryVendors(string commitment)
        {
            List<JCSecondaryVendor> result = new List<JCSecondaryVendor>();
            if (_fileNum != 0)
            {
                GenericRecord<JCSecondaryVendor> scndryRec = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                scndryRec.Data = new JCSecondaryVendor();
                scndryRec.Data.Commitment = commitment;

                // Seeds only the commitment for the Commitment index and collects secondary
                // vendors while the commitment matches, ignoring case.
                bool ok = scndryRec.FetchGE((int)JCSecondaryVendorDataMapper.Indexes.Commitment, false);
                while (ok && scndryRec.Data.Commitment.Equals(commitment, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Add(scndryRec.Data);
                    scndryRec.Data = new JCSecondaryVendor();
                    ok = scndryRec.FetchNext((int)JCSecondaryVendorDataMapper.Indexes.Commitment, false);
                }
            }
            return result;
        }

        public IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForJob(string job)
        {
            return _GetSecondaryVendorsForJobAndOptionalVendor(job);
        }

        /// <summary>
        /// Walks the commitment item lookup entries for the job and, for each commitment found,
        /// collects that commitment's secondary vendor rows. When optionalVendor is set, each inner
        /// scan stops at the first row whose primary vendor does not match.
        /// </summary>
        private List<JCSecondaryVendor> _GetSecondaryVendorsForJobAndOptionalVendor(string job, string optionalVendor = "")
        {
            List<JCSecondaryVendor> result = new List<JCSecondaryVendor>();
            if (_fileNum != 0)
            {
                GenericRecord<CommitmentItemLookup> ciInJobRec = new GenericRecord<CommitmentItemLookup>(_fileNum, _dataFolder, CommitmentItemLookupDataMapper.RecordId, new CommitmentItemLookupDataMapper());
                GenericRecord<JCSecondaryVendor> scndryRec = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);

                ciInJobRec.Data = new CommitmentItemLookup();
                ciInJobRec.Data.Job = job;

                bool ok = ciInJobRec.FetchGE((int)CommitmentItemJobSearchDataMapper.Indexes.Job, false); 
                // The outer loop compares the job case-sensitively, while commitments in the inner
                // loop are matched ignoring case.
                while (ok && ciInJobRec.Data.Job.Equals(job))
                {
                    scndryRec.Data = new JCSecondaryVendor();
                    scndryRec.Data.Commitment = ciInJobRec.Data.Commitment;
                    ok = scndryRec.FetchGE((int)JCSecondaryVendorDataMapper.Indexes.Commitment, false);
                    while (ok && scndryRec.Data.Commitment.Equals(ciInJobRec.Data.Commitment, StringComparison.CurrentCultureIgnoreCase) && _VendorsMatch(scndryRec.Data.PrimaryVendor, optionalVendor))
                    {
                        result.Add(scndryRec.Data);
                        scndryRec.Data = new JCSecondaryVendor();
                        ok = scndryRec.FetchNext((int)JCSecondaryVendorDataMapper.Indexes.Commitment, false);
                    }
                    // FetchGT advances the outer scan on its own record object; the inner loop's
                    // final ok value is discarded here.
                    ok = ciInJobRec.FetchGT((int)CommitmentItemJobSearchDataMapper.Indexes.Job, false);
                }
            }
            return result;
        }

        /// <summary>
        /// A null or empty optionalVendor matches every vendor. Otherwise the vendors are compared
        /// ignoring case, so "abc" matches "ABC".
        /// </summary>
        private bool _VendorsMatch(string vendorToMatch, string optionalVendor)
        {
            bool match = true;
            if (!String.IsNullOrEmpty(optionalVendor))
            {
                match = (0 == String.Compare(vendorToMatch, optionalVendor, true));
            }
            return match;
        }

        public IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForPrimary(string vendor)
        {
            List<JCSecondaryVendor> result = new List<JCSecondaryVendor>();
            if (_fileNum != 0)
            {
                GenericRecord<JCSecondaryVendor> scndryRec = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                
                scndryRec.Data = new JCSecondaryVendor();
                scndryRec.Data.PrimaryVendor = vendor;

                // Seeds the primary vendor on the Vendor index and collects rows while it matches,
                // ignoring case.
                bool ok = scndryRec.FetchGE((int)JCSecondaryVendorDataMapper.Indexes.Vendor, false);
                while (ok && scndryRec.Data.PrimaryVendor.Equals(vendor, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Add(scndryRec.Data);
                    scndryRec.Data = new JCSecondaryVendor();
                    ok = scndryRec.FetchNext((int)JCSecondaryVendorDataMapper.Indexes.Vendor, false);
                }
            }
            return result;
        }

        public IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForJobAndVendor(string job, string vendor)
        {
            return _GetSecondaryVendorsForJobAndOptionalVendor(job, vendor);
        }

        public JCSecondaryVendor GetSecondaryVendor(double secondaryVendorID)
        {
            if (_fileNum != 0)
            {
                GenericRecord<JCSecondaryVendor> scndryRec = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                scndryRec.Data = new JCSecondaryVendor();
                scndryRec.Data.SecondaryVendorId = secondaryVendorID;

                // The primary key is the secondary vendor ID.
                bool ok = scndryRec.FetchEQ(PRIMARY_KEY, false);
                if (ok)
                {
                    return scndryRec.Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Increments LastSecondaryVendor under the header lock and assigns the result, cast to
        /// uint, as the vendor's ID; Add requires that ID to be positive. A header that cannot be
        /// fetched throws.
        /// </summary>
        public void Initialize(JCSecondaryVendor scdv)
        {
            if (_fileNum != 0)
            {
                GenericHeader<JCProcessingControls> scdvPCCHeader = new GenericHeader<JCProcessingControls>(_fileNum, _dataFolder, JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper());
                scdvPCCHeader.Data = new JCProcessingControls();

                if (scdvPCCHeader.FetchCurrent(true))
                {
                    scdvPCCHeader.Data.LastSecondaryVendor = scdvPCCHeader.Data.LastSecondaryVendor + 1;
                    scdv.SecondaryVendorId = (uint)scdvPCCHeader.Data.LastSecondaryVendor;
                    scdvPCCHeader.Update();
                    scdvPCCHeader.ReleaseCurrent();
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Secondary Vendor ID.");
                }
            }
        }

        /// <summary>
        /// Lock-and-stamp delete keyed by SecondaryVendorId. A missing row is ignored, and the
        /// conflict message names the secondary vendor.
        /// </summary>
        public void Remove(JCSecondaryVendor scdv)
        {
            if (_fileNum != 0)
            {
                GenericRecord<JCSecondaryVendor> thisSCDV = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                thisSCDV.Data = new JCSecondaryVendor();
                thisSCDV.Data.SecondaryVendorId = scdv.SecondaryVendorId;

                bool ok = thisSCDV.FetchEQ(PRIMARY_KEY, true);
                if (ok)
                {
                    if (thisSCDV.Data.DateTimeStamp.Equals(scdv.DateTimeStamp))
                    {
                        thisSCDV.Delete();
                    }
                    else
                    {
                        thisSCDV.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Secondary Vendor {0} has changed.", scdv.SecondaryVendorName), thisSCDV.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Optimistic update keyed by SecondaryVendorId. Returns 0 after a successful write and
        /// re-read, and -1 with no session or when the re-read fails.
        /// </summary>
        public int Update(JCSecondaryVendor scdv)
        {
            int updated = -1;

            if (_fileNum != 0)
            {
                GenericRecord<JCSecondaryVendor> thisSCDV = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                thisSCDV.Data = new JCSecondaryVendor();
                thisSCDV.Data.SecondaryVendorId = scdv.SecondaryVendorId;

                if (thisSCDV.FetchEQ(PRIMARY_KEY, true))
                {
                    if (thisSCDV.Data.DateTimeStamp.Equals(scdv.DateTimeStamp))
                    {
                        thisSCDV.Data = scdv;
                        thisSCDV.Update();

                        if (thisSCDV.FetchEQ(PRIMARY_KEY, false))
                        {
                            updated = 0;
                        }
                    }
                    else
                    {
                        thisSCDV.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Secondary Vendor {0} has changed.", scdv.SecondaryVendorName), thisSCDV.Data);
                    }
                }
                else
                {
                    // A secondary vendor that no longer exists throws with a "deleted" message and
                    // null in place of a stored row.
                    throw new DataConflictWithObjectException(string.Format(@"Data Conflict:  Secondary Vendor {0} has been deleted.", scdv.SecondaryVendorName), null);
                }
            }
            return updated;
        }

        /// <summary>
        /// Inserts only vendors that already hold a positive ID from Initialize, and confirms the
        /// insert by re-reading on the primary key.
        /// </summary>
        public void Add(JCSecondaryVendor scdv)
        {
            if (_fileNum != 0 && scdv.SecondaryVendorId > 0)
            {
                GenericRecord<JCSecondaryVendor> newSCDV = new GenericRecord<JCSecondaryVendor>(_fileNum, _dataFolder, JCSecondaryVendorDataMapper.RecordId, SecondaryVendorDataMapper);
                newSCDV.Data = scdv;

                newSCDV.Insert();

                if (!newSCDV.FetchEQ(PRIMARY_KEY, false))
                {
                    throw new DataException(string.Format(@"Data Conflict:  Secondary Vendor {0} could not be added.", scdv.SecondaryVendorName));
                }
            }
        }
        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            // Calls the virtual overload with true, then tells the runtime not to finalize this
            // object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the data folder that OpenSession opened; the mappers hold nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Does nothing when disposing is false or when OpenSession was never called, since the
            // folder is still null in that case.
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }
        #endregion
        
    }
}
