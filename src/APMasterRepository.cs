/*
 * Reads and writes accounts-payable records through GenericRecord and GenericHeader wrappers, each
 * built from a file number, a DataFolder, an index number and a data mapper. OpenSession must run
 * first because it stores the folder and file number every accessor uses. Most public methods do
 * nothing while that file number is 0 and then return null, an empty list, 0 or -1. Each call
 * builds a fresh wrapper, writes key fields into its Data object and fetches by exact key, by a
 * first/next walk, or by a greater-or-equal search followed by a loop that stops once the key
 * fields stop matching. Several writes re-read the stored row under lock and compare its
 * DateTimeStamp with the caller's copy before changing it, and Dispose closes the folder opened by
 * OpenSession.
 */
namespace Sage.CRE300.Accounting
{
    using Sage.CRE300.Accounting.DAL;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;
    using Sage.Data.CRE.Transactional;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Holds one session's folder and file number plus one lazily created mapper per record kind,
    /// reused by every call that reads that kind.
    /// </summary>
    public class APMasterRepository : Sage.CRE300.Accounting.IAPMasterRepository, IDisposable
    {
        /// <summary>
        /// Index numbers passed unchanged to the wrapper constructors to pick the record set each
        /// kind is read from; some kinds share a value, so each constant must stay tied to its own
        /// kind.
        /// </summary>
        private const int ComplianceSettingsIndex = 2;
        private const int EFTSettingsIndex = 2;
        private const int VendorIndex = 9;
        private const int VendorMiscIndex = 22;
        private const int InvoiceIndex = 1;
        private const int OpenDistributionIndex = 2;
        private const int PaidDistributionIndex = 6;
        private const int CreditCardIndex = 19;
        private const int CheckPaymentIndex = 4;
        private const int CreditCardPaymentIndex = 17;
        private const int ElectronicPaymentIndex = 18;
        private const int CommitmentItemLookupIndex = 13;
        private const int CommitmentComboItemIndex = 12;

        /// <summary>
        /// Key numbers passed to the Fetch calls. PrimaryKey (0) is used for exact lookups and
        /// ordered walks on each record's main key; the others select alternate orderings used by
        /// the searches below.
        /// </summary>
        private const int PrimaryKey = 0;
        private const int CommitmentJobKey = 30;
        private const int VendorMiscVendorKey = 54;
        private const int CreditCardDescKey = 43;
        private const int CreditCardRefNumKey = 45;
        private const int ElectronicRefNumKey = 47;

        /// <summary>
        /// Null until OpenSession runs; Dispose closes it only when it has been set.
        /// </summary>
        private DataFolder _dataFolder;
        /// <summary>
        /// A value of 0 is what the guards in the public methods test for, so before OpenSession
        /// those methods return their empty results.
        /// </summary>
        private int _fileNum;
        private APComplianceSettingsDataMapper _apComplianceSettingsDataMapper;
        private APEFTSettingsDataMapper _apEFTSettingsDataMapper;
        private VendorComboItemDataMapper _vendorComboItemDataMapper;
        private VendorInsuranceFlatDataMapper _vendorInsuranceDataMapper;
        private APVendorDataMapper _vendorDataMapper;
        private VendorMiscFlatDataMapper _vendorMiscDataMapper;
        private APInvoiceDataMapper _apInvoiceDataMapper;
        private CreditCardListItemDataMapper _creditCardListItemMapper;
        private CheckPaymentLookupDataMapper _checkPaymentLookupDataMapper;
        private CreditCardPaymentLookupDataMapper _creditCardPaymentLookupDataMapper;
        private ElectronicPaymentLookupDataMapper _electronicPaymentLookupDataMapper;
        private PaidDistributionDataMapper _paidDistributionDataMapper;
        private OpenDistributionDataMapper _openDistributionDataMapper;

        /// <summary>
        /// Only stores the values; no record is read until a lookup runs. Calling it again points
        /// later calls at the new folder and file.
        /// </summary>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder);
            _fileNum = fileNum;
        }

        #region AP_COMPIDX

        /// <summary>
        /// Created on first use and then kept for the life of the repository, so every
        /// compliance-settings read shares one mapper instance; the other mapper properties below
        /// follow the same pattern.
        /// </summary>
        private APComplianceSettingsDataMapper APComplianceSettingsDataMapper
        {
            get
            {
                if (_apComplianceSettingsDataMapper == null)
                {
                    _apComplianceSettingsDataMapper = new APComplianceSettingsDataMapper();
                }

                return _apComplianceSettingsDataMapper;
            }
        }

        /// <summary>
        /// Returns null when no file number is set or when the header fetch fails, so callers must
        /// handle a missing settings record.
        /// </summary>
        public IAPComplianceSettings GetAPComplianceSettings()
        { 
            if (_fileNum != 0)
            {
                // GenericHeader reads a single header record rather than walking keys;
                // FetchCurrent(false) reads it without taking the lock that the true form takes in
                // Initialize.
                var apCompFile = new GenericHeader<APComplianceSettings>(_fileNum, _dataFolder, ComplianceSettingsIndex, APComplianceSettingsDataMapper) { Data = new APComplianceSettings() };
                if (apCompFile.FetchCurrent(false))
                {
                    return apCompFile.Data;
                }
            }

            return null;
        }

        #endregion

        #region AP_EFTIDX

        private APEFTSettingsDataMapper APEFTSettingsDataMapper
        {
            get
            {
                if (_apEFTSettingsDataMapper == null)
                {
                    _apEFTSettingsDataMapper = new APEFTSettingsDataMapper();
                }

                return _apEFTSettingsDataMapper;
            }
        }

        [CLSCompliant(false)]
        public IAPEFTSettings GetAPEFTSettings()
        {
            if (_fileNum != 0)
            {
                var apEftSettingsFile = new GenericHeader<APEFTSettings>(_fileNum, _dataFolder, EFTSettingsIndex, APEFTSettingsDataMapper) { Data = new APEFTSettings() };
                if (apEftSettingsFile.FetchCurrent(false))
                {
                    return apEftSettingsFile.Data;
                }
            }

            return null;
        }

        #endregion

        #region AP_VCBIDX

        private VendorComboItemDataMapper VendorComboItemDataMapper
        {
            get
            {
                if (_vendorComboItemDataMapper == null)
                {
                    _vendorComboItemDataMapper = new VendorComboItemDataMapper();
                }

                return _vendorComboItemDataMapper;
            }
        }

        /// <summary>
        /// Builds the vendor list by walking the whole vendor set in the order of key 28, so the
        /// result comes back in that key's order.
        /// </summary>
        public IEnumerable<IVendorComboItem> GetVendorComboItems()
        {
            var comboItems = new List<IVendorComboItem>();

            if (_fileNum != 0)
            {
                var apVendorCombo = new GenericRecord<VendorComboItem>(_fileNum, _dataFolder, VendorIndex, VendorComboItemDataMapper) { Data = new VendorComboItem() };
                var found = apVendorCombo.FetchFirst(28, false);

                while (found)
                {
                    // Rows of type 6 and inactive rows are skipped, so they never appear in the
                    // list even though the walk visits them.
                    if (apVendorCombo.Data.Type != 6 && !apVendorCombo.Data.Inactive)
                    {
                        comboItems.Add(apVendorCombo.Data);
                        // A fresh Data object is attached only after a row is kept; otherwise the
                        // next fetch would overwrite the item just added. A skipped row leaves its
                        // object in place to be reused.
                        apVendorCombo.Data = new VendorComboItem();
                    }

                    found = apVendorCombo.FetchNext(28, false);
                }
            }

            return comboItems;
        }

        /// <summary>
        /// Exact match on the vendor code; null when the file number is 0 or no vendor has that
        /// code.
        /// </summary>
        public IVendorComboItem GetVendorComboItemByVendor(string vendor)
        {
            if (_fileNum != 0)
            {
                var vc = new GenericRecord<VendorComboItem>(_fileNum, _dataFolder, VendorIndex, VendorComboItemDataMapper) { Data = new VendorComboItem() };

                vc.Data.Vendor = vendor;
                var found = vc.FetchEQ(PrimaryKey, false);
                if (found)
                {
                    return vc.Data;
                }
            }

            return null;
        }

        #endregion

        #region AP_VENINSIX

        private VendorInsuranceFlatDataMapper VendorInsuranceDataMapper
        {
            get
            {
                if (_vendorInsuranceDataMapper == null)
                {
                    _vendorInsuranceDataMapper = new VendorInsuranceFlatDataMapper();
                }

                return _vendorInsuranceDataMapper;
            }
        }

        /// <summary>
        /// Reads the insurance view of the vendor row by exact vendor code, using the vendor index;
        /// null when not found or when no file number is set.
        /// </summary>
        public IVendorInsuranceFlat GetVendorInsuranceByVendor(string vendor)
        {
            if (_fileNum != 0)
            {
                var vif = new GenericRecord<VendorInsuranceFlat>(_fileNum, _dataFolder, VendorIndex, VendorInsuranceDataMapper) { Data = new VendorInsuranceFlat() };

                vif.Data.Vendor = vendor;
                var found = vif.FetchEQ(PrimaryKey, false);
                if (found)
                {
                    return vif.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies whatever the wrapper's record buffer holds into a new object without fetching, so
        /// the result depends on what last filled that buffer, for example a call to
        /// PutDataToRecordBuffer. Any exception from the read reaches the caller.
        /// </summary>
        public IVendorInsuranceFlat GetVendorInsuranceFromRecordBuffer()
        {
            IVendorInsuranceFlat vif;

            if (_fileNum != 0)
            {
                try
                {
                    var vifo = new GenericRecord<VendorInsuranceFlat>(_fileNum, _dataFolder, VendorIndex, VendorInsuranceDataMapper) { Data = new VendorInsuranceFlat() };

                    vifo.GetDataFromRecordBuffer();
                    vif = vifo.Data;
                }
                catch (Exception)
                {
                    throw;
                }
                
            }
            else
            {
                return null;
            }

            return vif;
        }

        /// <summary>
        /// Writes the given object into the record buffer without inserting or updating a row; it
        /// does nothing while the file number is 0.
        /// </summary>
        public void PutDataToRecordBuffer(VendorInsuranceFlat vif)
        {
            if (_fileNum != 0)
            {
                var vifo = new GenericRecord<VendorInsuranceFlat>(_fileNum, _dataFolder, VendorIndex, VendorInsuranceDataMapper) { Data = vif };

                vifo.PutDataToRecordBuffer();
            }
        }

        /// <summary>
        /// Returns 0 only when the vendor row exists, its stored timestamp equals
        /// vif.DateTimeStamp, the update runs and the row is found again. Every other path,
        /// including a file number of 0 or an unknown vendor, returns -1. For example, if the
        /// caller read the row at stamp T1 and another writer has since saved T2, the stamps differ
        /// and -1 comes back with nothing written.
        /// </summary>
        public int Update(IVendorInsuranceFlat vif)
        {
            int result = -1;

            if (_fileNum != 0)
            {
                var insVIF = new GenericRecord<IVendorInsuranceFlat>(_fileNum, _dataFolder, VendorIndex, VendorInsuranceDataMapper) { Data = new VendorInsuranceFlat() };

                insVIF.Data.Vendor = vif.Vendor;
                // The true argument takes a lock on the row so it cannot change between the
                // timestamp check and the write.
                var rv = insVIF.FetchEQ(PrimaryKey, true);

                if (rv)
                {
                    // Optimistic concurrency check. The update is written only when the stored
                    // timestamp still equals the caller's copy. Otherwise the lock taken by the
                    // fetch is released and -1 is returned.
                    rv = insVIF.Data.DateTimeStamp.Equals(vif.DateTimeStamp);

                    if (rv)
                    {
                        // Swaps in the caller's object so that Update writes the caller's values
                        // rather than the stored copy just used for the check.
                        insVIF.Data = vif;
                        insVIF.Update();
                        // Unlocked re-read that confirms the row still exists after the write; the
                        // method returns 0 only if this read succeeds.
                        rv = insVIF.FetchEQ(PrimaryKey, false);

                        if (rv)
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        insVIF.UnlockAllRecords();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Collects insurance for every vendor with a commitment on the job. It walks commitment
        /// lookups for the job in the jcmFileNum file, reads each commitment's vendor, then reads
        /// that vendor's insurance row from this repository's file.
        /// </summary>
        public VendorInsuranceMgr GetVendorInsuranceForJob(string job, int jcmFileNum)
        {
            var vifs = new VendorInsuranceMgr(this);
            var jcLookVS = new GenericRecord<CommitmentItemLookup>(jcmFileNum, _dataFolder, CommitmentItemLookupIndex, new CommitmentItemLookupDataMapper());
            var jcmVS = new GenericRecord<CommitmentComboItem>(jcmFileNum, _dataFolder, CommitmentComboItemIndex, new CommitmentComboItemDataMapper());
            var insurVS = new GenericRecord<IVendorInsuranceFlat>(_fileNum, _dataFolder, VendorIndex, VendorInsuranceDataMapper) { Data = new VendorInsuranceFlat() };

            jcmVS.Data = new CommitmentComboItem();
            jcLookVS.Data = new CommitmentItemLookup();
            jcLookVS.Data.Job = job;

            // Positions on the first lookup whose job key is at or after job; the loop condition
            // then stops at the first lookup for a different job.
            var found = jcLookVS.FetchGE(CommitmentJobKey, false);

            while (found && jcLookVS.Data.Job.Equals(job))
            {
                // The lookup supplies only the commitment number; the commitment record is read to
                // learn which vendor holds it.
                jcmVS.Data.Commitment = jcLookVS.Data.Commitment;
                found = jcmVS.FetchEQ(PrimaryKey, false);

                // When the commitment is not found, found stays false, FetchGT is not reached and
                // the loop ends. A missing insurance row, by contrast, is overwritten by the
                // FetchGT result below, so the walk moves on.
                if (found)
                {
                    insurVS.Data.Vendor = jcmVS.Data.Vendor;
                    found = insurVS.FetchEQ(PrimaryKey, false);

                    if (found)
                    {
                        // A vendor holding several commitments on the job is passed to Add once
                        // for each commitment. A fresh object is attached afterwards so the next
                        // read does not overwrite the one just added.
                        vifs.Add(insurVS.Data);
                        insurVS.Data = new VendorInsuranceFlat();
                    }
                    
                    // FetchGT moves strictly past the current job-key position, so the same lookup
                    // is never read twice.
                    found = jcLookVS.FetchGT(CommitmentJobKey, false);
                }
            }

            return vifs;
        }

        /// <summary>
        /// Wraps the single-vendor lookup in a manager, which stays empty when the vendor has no
        /// row.
        /// </summary>
        public VendorInsuranceMgr GetVendorInsuranceMgrByVendor(string vendor)
        {
            var vifs = new VendorInsuranceMgr(this);

            var vif = GetVendorInsuranceByVendor(vendor);

            if (vif != null)
            {
                vifs.Add(vif);
            }

            return vifs;
        }

        #endregion

        #region AP_VENIDX

        private APVendorDataMapper VendorDataMapper
        {
            get
            {
                if (_vendorDataMapper == null)
                {
                    _vendorDataMapper = new APVendorDataMapper();
                }

                return _vendorDataMapper;
            }
        }

        /// <summary>
        /// Uses FetchGE, not FetchEQ, so it returns the type of the first vendor at or after the
        /// given code. For example, if "ABC" does not exist but "ABD" does, ABD's type comes back.
        /// It returns -1 only when no vendor sorts at or after the code.
        /// </summary>
        public short GetVendorType(string vendor)
        {
            var ap = new GenericRecord<APVendor>(_fileNum, _dataFolder, VendorIndex, VendorDataMapper) { Data = new APVendor() };

            ap.Data.Vendor = vendor;
            var found = ap.FetchGE(PrimaryKey, false);
            if (found)
            {
                return ap.Data.Type;
            }

            return -1;
        }

        /// <summary>
        /// Reads the type from the record buffer without fetching, so it reflects whichever vendor
        /// row last filled that buffer.
        /// </summary>
        public short GetVendorTypeFromRecordBuffer()
        {
            var vo = new GenericRecord<APVendor>(_fileNum, _dataFolder, VendorIndex, VendorDataMapper) { Data = new APVendor() };

            vo.GetDataFromRecordBuffer();
            return vo.Data.Type;
        }

        /// <summary>
        /// Both out values are always assigned: the two contact emails of the first vendor at or
        /// after the code, or empty strings when the search finds nothing. The GE search means a
        /// near miss returns the next vendor's emails.
        /// </summary>
        public void GetVendorContactEmails(string vendor, out string email1, out string email2)
        {
            var ap = new GenericRecord<APVendor>(_fileNum, _dataFolder, VendorIndex, VendorDataMapper) { Data = new APVendor() };

            ap.Data.Vendor = vendor;
            
            if (ap.FetchGE(PrimaryKey, false))
            {
                email1 = ap.Data.Contact1Email;
                email2 = ap.Data.Contact2Email;
            }
            else
            {
                email1 = email2 = string.Empty;
            }
        }

        /// <summary>
        /// Returns ABCompanyID of the first vendor at or after the code via the same GE search, or
        /// an empty string when nothing is found.
        /// </summary>
        public string GetVendorABGUID(string vendor)
        {
            var ap = new GenericRecord<APVendor>(_fileNum, _dataFolder, VendorIndex, VendorDataMapper) { Data = new APVendor() };

            ap.Data.Vendor = vendor;

            if (ap.FetchGE(PrimaryKey, false))
            {
                return ap.Data.ABCompanyID;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets only the vendor key and asks the wrapper to lock that row; true means the lock was
        /// taken. It returns false without trying when the file number is 0.
        /// </summary>
        public bool LockVendor(string vendor)
        {
            bool result = false;

            if (_fileNum != 0)
            {
                var ap = new GenericRecord<APVendor>(_fileNum, _dataFolder, VendorIndex, VendorDataMapper) { Data = new APVendor() };

                ap.Data.Vendor = vendor;
                result = ap.LockRecord();
            }

            return result;
        }

        #endregion

        #region AP_VENMISC

        private VendorMiscFlatDataMapper VendorMiscDataMapper
        {
            get
            {
                if (_vendorMiscDataMapper == null)
                {
                    _vendorMiscDataMapper = new VendorMiscFlatDataMapper();
                }

                return _vendorMiscDataMapper;
            }
        }

        /// <summary>
        /// Exact lookup on the numeric VMId; null when the file number is 0 or no row has that id.
        /// </summary>
        public IVendorMiscFlat GetVendorMiscByID(double id)
        {
            if (_fileNum != 0)
            {
                var vmf = new GenericRecord<VendorMiscFlat>(_fileNum, _dataFolder, VendorMiscIndex, VendorMiscDataMapper) { Data = new VendorMiscFlat() };

                vmf.Data.VMId = id;
                var found = vmf.FetchEQ(PrimaryKey, false);
                if (found)
                {
                    return vmf.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every misc row for a vendor in VendorMiscVendorKey order, compared
        /// case-insensitively; the list is empty when none match or no file number is set.
        /// </summary>
        public IEnumerable<IVendorMiscFlat> GetVendorMiscByVendor(string vendor)
        {
            var miscs = new List<IVendorMiscFlat>();

            if (_fileNum != 0)
            {
                var vmf = new GenericRecord<VendorMiscFlat>(_fileNum, _dataFolder, VendorMiscIndex, VendorMiscDataMapper) { Data = new VendorMiscFlat() };

                vmf.Data.VMVendor = vendor;
                // VMId is cleared so the greater-or-equal search starts from the lowest id value
                // for this vendor instead of a value left in the object.
                vmf.Data.VMId = 0;
                var found = vmf.FetchGE(VendorMiscVendorKey, false);
                // The GE search can land on the next vendor's rows, so each row's vendor is
                // checked and the walk ends at the first mismatch.
                while (found && string.Compare(vmf.Data.VMVendor, vendor, true) == 0)
                {
                    miscs.Add(vmf.Data);
                    vmf.Data = new VendorMiscFlat();
                    found = vmf.FetchNext(VendorMiscVendorKey, false);
                }
            }

            return miscs;
        }

        /// <summary>
        /// Assigns vm a new id by incrementing LastVendorMiscID in the global header under lock,
        /// writing the header back and releasing it. For example, a stored last id of 41 becomes
        /// 42, and vm.VMId is set to 42. This must run before Add, which ignores any vm whose VMId
        /// is 0.
        /// </summary>
        public void Initialize(IVendorMiscFlat vm)
        {
            if (_fileNum != 0)
            {
                const int GlobalControlIdx = 1;
                var apProcessControlsFile = new GenericHeader<APProcessingControls>(_fileNum, _dataFolder, GlobalControlIdx, new APProcessingControlsDataMapper()) { Data = new APProcessingControls() };

                // The true argument locks the header so two callers cannot read the same last id
                // and hand out duplicates.
                var result = apProcessControlsFile.FetchCurrent(true);
                if (result)
                {
                    apProcessControlsFile.Data.LastVendorMiscID++;
                    vm.VMId = (uint)apProcessControlsFile.Data.LastVendorMiscID;
                    apProcessControlsFile.Update();
                    apProcessControlsFile.ReleaseCurrent();
                }
                else
                {
                    // Throw exception fail to retrieve Last Vendor Misc Compliance Id.
                    throw new DataException("Data Conflict:  Cannot retrieve last Vendor Misc Compliance ID.");
                }
            }
        }

        /// <summary>
        /// Deletes the row only if its stored timestamp still equals vm.DateTimeStamp. On a
        /// mismatch the lock is released and a DataConflictWithObjectException carrying the stored
        /// row is thrown. A missing row, or a file number of 0, leaves the method with no effect
        /// and no error.
        /// </summary>
        public void Remove(IVendorMiscFlat vm)
        {
            if (_fileNum != 0)
            {
                var mnt = new GenericRecord<IVendorMiscFlat>(_fileNum, _dataFolder, VendorMiscIndex, VendorMiscDataMapper) { Data = new VendorMiscFlat() };

                mnt.Data.VMId = vm.VMId;
                var found = mnt.FetchEQ(PrimaryKey, true);

                if (found)
                {
                    // The row is still locked from the fetch above, so nothing can change it
                    // between this comparison and the delete.
                    if (mnt.Data.DateTimeStamp.Equals(vm.DateTimeStamp))
                    {
                        mnt.Delete();
                    }
                    else
                    {
                        mnt.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Vendor Misc Compliance has changed."), mnt.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the vendor-insurance Update, a changed timestamp and a missing row both throw
        /// DataConflictWithObjectException; the missing-row case carries null instead of the stored
        /// row. The method returns 0 after a successful write and re-read, and -1 only when the
        /// file number is 0 or the re-read fails.
        /// </summary>
        public int Update(IVendorMiscFlat vm)
        {
            int result = -1;

            if (_fileNum != 0)
            {
                var updMnt = new GenericRecord<IVendorMiscFlat>(_fileNum, _dataFolder, VendorMiscIndex, VendorMiscDataMapper) { Data = new VendorMiscFlat() };

                updMnt.Data.VMId = vm.VMId;
                var found = updMnt.FetchEQ(PrimaryKey, true);

                if (found)
                {
                    if (updMnt.Data.DateTimeStamp.Equals(vm.DateTimeStamp))
                    {
                        // The caller's object replaces the stored copy so that Update writes the
                        // caller's values under the lock taken by the fetch.
                        updMnt.Data = vm;
                        updMnt.Update();
                        found = updMnt.FetchEQ(PrimaryKey, false);

                        if (found)
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        updMnt.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Vendor Misc Compliance has changed."), updMnt.Data);
                    }
                }
                else
                {
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Vendor Misc Compliance has changed."), null);
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts vm only when a file number is set and VMId is above 0, which Initialize
        /// guarantees. Otherwise it returns silently. After inserting, an exact re-read must find
        /// the row, or a DataException is thrown.
        /// </summary>
        public void Add(IVendorMiscFlat vm)
        {
            if (_fileNum != 0 && vm.VMId > 0)
            {
                var ins = new GenericRecord<IVendorMiscFlat>(_fileNum, _dataFolder, VendorMiscIndex, VendorMiscDataMapper) { Data = vm };

                ins.Insert();
                if (!ins.FetchEQ(PrimaryKey, false))
                {
                    throw new DataException(string.Format("Data Conflict: Vendor Misc Compliance could not be added."));
                }
            }
        }
        #endregion

        #region AP_INVIDX

        private APInvoiceDataMapper InvoiceDataMapper
        {
            get
            {
                if (_apInvoiceDataMapper == null)
                {
                    _apInvoiceDataMapper = new APInvoiceDataMapper();
                }

                return _apInvoiceDataMapper;
            }
        }

        [CLSCompliant(false)]
        public IAPInvoice GetAPInvoice(string vendor, string invoice)
        {
            if (_fileNum != 0)
            {
                var apInvoice = new GenericRecord<APInvoice>(_fileNum, _dataFolder, InvoiceIndex, InvoiceDataMapper) { Data = new APInvoice() };

                apInvoice.Data.Vendor = vendor;
                apInvoice.Data.Invoice = invoice;
                if (apInvoice.FetchEQ(PrimaryKey, false))
                {
                    return apInvoice.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans every invoice in primary-key order and keeps those dated on or after cutoffDate,
        /// since the comparison is inclusive. For example, a cutoff of the 1st keeps an invoice
        /// dated the 1st at midnight. The cost grows with the whole invoice file, not with the
        /// number of matches.
        /// </summary>
        public IEnumerable<IAPInvoice> GetAPInvoicesByDate(DateTime cutoffDate)
        {
            var invoices = new List<IAPInvoice>();

            if (_fileNum != 0)
            {
                var apInvoice = new GenericRecord<IAPInvoice>(_fileNum, _dataFolder, InvoiceIndex, InvoiceDataMapper) { Data = new APInvoice() };

                var found = apInvoice.FetchFirst(PrimaryKey, false);
                while (found)
                {
                    if (apInvoice.Data.InvoiceDate >= cutoffDate)
                    {
                        invoices.Add(apInvoice.Data);
                        // A fresh object is attached only after a kept invoice, so rejected rows
                        // reuse the same object.
                        apInvoice.Data = new APInvoice();
                    }

                    found = apInvoice.FetchNext(PrimaryKey, false);
                }
            }

            return invoices;
        }

        /// <summary>
        /// Clears every lien waiver reference equal to lienWaiverId on both the open and the paid
        /// distributions of one vendor invoice. A matching field is set to 0, and a row is
        /// rewritten only when at least one field changed. No row is left locked.
        /// </summary>
        public void RemoveLienWaiverIdFromInvoice(string invoice, string vendor, double lienWaiverId)
        {
            if (_fileNum != 0)
            {
                var openDistribution = new GenericRecord<IOpenDistribution>(_fileNum, _dataFolder, OpenDistributionIndex, OpenDistributionMapper) { Data = new OpenDistribution() };
                bool found;

                openDistribution.Data.Vendor = vendor;
                openDistribution.Data.Invoice = invoice;

                // Each row visited is read under lock so it can be rewritten in place; the locks
                // are released in bulk after the loop.
                found = openDistribution.FetchGE(PrimaryKey, true);

                // Vendor and invoice are compared ignoring case under the current culture, and the
                // walk ends at the first row for a different invoice or vendor.
                while (found && openDistribution.Data.Invoice.Equals(invoice, StringComparison.CurrentCultureIgnoreCase) && openDistribution.Data.Vendor.Equals(vendor, StringComparison.CurrentCultureIgnoreCase))
                {
                    bool distUpdated = false;

                    // Double values are compared for exact equality. When lienWaiverId is 0, every
                    // field that already holds 0 matches too, so such rows are rewritten with
                    // unchanged values.
                    if (openDistribution.Data.PostCondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.PostCondLienWaiverId = 0;
                    }

                    if (openDistribution.Data.PostUncondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.PostUncondLienWaiverId = 0;
                    }

                    if (openDistribution.Data.SelectCondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.SelectCondLienWaiverId = 0;
                    }

                    if (openDistribution.Data.SelectUncondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.SelectUncondLienWaiverId = 0;
                    }

                    if (openDistribution.Data.OverrideCondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.OverrideCondLienWaiverId = 0;
                    }

                    if (openDistribution.Data.OverrideUncondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        openDistribution.Data.OverrideUncondLienWaiverId = 0;
                    }

                    if (distUpdated)
                    {
                        openDistribution.Update();
                    }

                    found = openDistribution.FetchNext(PrimaryKey, true);
                }
                // Releases the locks on rows left unchanged and on the row that ended the walk.
                openDistribution.UnlockAllRecords();

                // Paid distributions are handled the same way, but only two waiver fields exist on
                // them.
                var paidDistribution = new GenericRecord<IPaidDistribution>(_fileNum, _dataFolder, PaidDistributionIndex, PaidDistributionMapper) { Data = new PaidDistribution() };

                paidDistribution.Data.Vendor = vendor;
                paidDistribution.Data.Invoice = invoice;

                found = paidDistribution.FetchGE(PrimaryKey, true);
                while (found && paidDistribution.Data.Invoice.Equals(invoice, StringComparison.CurrentCultureIgnoreCase) && paidDistribution.Data.Vendor.Equals(vendor, StringComparison.CurrentCultureIgnoreCase))
                {
                    bool distUpdated = false;

                    if (paidDistribution.Data.CondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        paidDistribution.Data.CondLienWaiverId = 0;
                    }

                    if (paidDistribution.Data.UncondLienWaiverId.Equals(lienWaiverId))
                    {
                        distUpdated = true;
                        paidDistribution.Data.UncondLienWaiverId = 0;
                    }

                    if (distUpdated)
                    {
                        paidDistribution.Update();
                    }

                    found = paidDistribution.FetchNext(PrimaryKey, true);
                }
                paidDistribution.UnlockAllRecords();
            }
        }
        #endregion

        #region AP_CRCDIDX

        private CreditCardListItemDataMapper CreditCardListItemMapper
        {
            get
            {
                if (_creditCardListItemMapper == null)
                {
                    _creditCardListItemMapper = new CreditCardListItemDataMapper();
                }

                return _creditCardListItemMapper;
            }
        }

        /// <summary>
        /// Lists active credit cards in description-key order; inactive cards are visited by the
        /// walk but never added.
        /// </summary>
        public IEnumerable<ICreditCardListItem> GetCreditCardListItems()
        {
            var ccs = new List<ICreditCardListItem>();

            if (_fileNum != 0)
            {
                var creditCard = new GenericRecord<ICreditCardListItem>(_fileNum, _dataFolder, CreditCardIndex, CreditCardListItemMapper) { Data = new CreditCardListItem() };
                var found = creditCard.FetchFirst(CreditCardDescKey, false);

                while (found)
                {
                    if (!creditCard.Data.Inactive)
                    {
                        ccs.Add(creditCard.Data);
                        creditCard.Data = new CreditCardListItem();
                    }

                    found = creditCard.FetchNext(CreditCardDescKey, false);
                }
            }

            return ccs;
        }

        /// <summary>
        /// Exact match on the numeric card id; null when not found or when no file number is set.
        /// </summary>
        public ICreditCardListItem GetCreditCardListItemByCreditCardId(double creditCardId)
        {
            if (_fileNum != 0)
            {
                var cc = new GenericRecord<ICreditCardListItem>(_fileNum, _dataFolder, CreditCardIndex, CreditCardListItemMapper) { Data = new CreditCardListItem() };

                cc.Data.CreditCardID = creditCardId;

                var found = cc.FetchEQ(PrimaryKey, false);
                if (found)
                {
                    return cc.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks the card up on the description key by its card string, exact match only; null when
        /// nothing matches.
        /// </summary>
        public ICreditCardListItem GetCreditCardListItemByCreditCard(string creditCard)
        {
            if (_fileNum != 0)
            {
                var cc = new GenericRecord<ICreditCardListItem>(_fileNum, _dataFolder, CreditCardIndex, CreditCardListItemMapper) { Data = new CreditCardListItem() };

                cc.Data.CreditCard = creditCard;

                var found = cc.FetchEQ(CreditCardDescKey, false);
                if (found)
                {
                    return cc.Data;
                }
            }

            return null;
        }

        #endregion

        #region AP_CKPIDX

        private CheckPaymentLookupDataMapper CheckPaymentLookupMapper
        {
            get
            {
                if (_checkPaymentLookupDataMapper == null)
                {
                    _checkPaymentLookupDataMapper = new CheckPaymentLookupDataMapper();
                }

                return _checkPaymentLookupDataMapper;
            }
        }

        [CLSCompliant(false)]
        public double GetPaymentIdForBankAccountAndCheck(string bankAccount, uint check)
        {
            double paymentID = 0;

            if (_fileNum != 0)
            {
                var checkPayment = new GenericRecord<ICheckPaymentLookup>(_fileNum, _dataFolder, CheckPaymentIndex, CheckPaymentLookupMapper) { Data = new CheckPaymentLookup() };

                checkPayment.Data.BankAccount = bankAccount;
                checkPayment.Data.Check = check;
                var found = checkPayment.FetchEQ(PrimaryKey, false);

                if (found)
                {
                    paymentID = checkPayment.Data.PaymentID;
                }
            }

            return paymentID;
        }

        #endregion

        #region AP_CCPIDX

        private CreditCardPaymentLookupDataMapper CreditCardPaymentLookupMapper
        {
            get
            {
                if (_creditCardPaymentLookupDataMapper == null)
                {
                    _creditCardPaymentLookupDataMapper = new CreditCardPaymentLookupDataMapper();
                }

                return _creditCardPaymentLookupDataMapper;
            }
        }

        /// <summary>
        /// Finds a payment by card id and reference through a GE search on the reference key, then
        /// confirms both fields because the search can land on a later row. The card id must match
        /// exactly and the reference ignoring case; 0 means no match.
        /// </summary>
        public double GetPaymentIdForCreditCardPaymentByCreditCardIdAndReference(double creditCardId, string reference)
        {
            double paymentID = 0;

            if (_fileNum != 0)
            {
                var creditCardPayment = new GenericRecord<ICreditCardPaymentLookup>(_fileNum, _dataFolder, CreditCardPaymentIndex, CreditCardPaymentLookupMapper) { Data = new CreditCardPaymentLookup() };

                creditCardPayment.Data.CreditCardID = creditCardId;
                creditCardPayment.Data.CreditCardReferenceNum = reference;
                var found = creditCardPayment.FetchGE(CreditCardRefNumKey, false);

                if (found && creditCardPayment.Data.CreditCardID == creditCardId && creditCardPayment.Data.CreditCardReferenceNum.Equals(reference, StringComparison.CurrentCultureIgnoreCase))
                {
                    paymentID = creditCardPayment.Data.PaymentID;
                }
            }

            return paymentID;
        }
        #endregion

        #region AP_EPYIDX

        private ElectronicPaymentLookupDataMapper ElectronicPaymentLookupMapper
        {
            get
            {
                if (_electronicPaymentLookupDataMapper == null)
                {
                    _electronicPaymentLookupDataMapper = new ElectronicPaymentLookupDataMapper();
                }

                return _electronicPaymentLookupDataMapper;
            }
        }

        /// <summary>
        /// Same approach for electronic payments: a GE search on the reference key, then a
        /// case-insensitive check of both bank account and reference, with 0 returned when they
        /// differ or nothing is found.
        /// </summary>
        public double GetPaymentIdForElectronicPaymentByBankAccountAndReference(string bankAccount, string reference)
        {
            double paymentID = 0;

            if (_fileNum != 0)
            {
                var electronicPayment = new GenericRecord<IElectronicPaymentLookup>(_fileNum, _dataFolder, ElectronicPaymentIndex, ElectronicPaymentLookupMapper) { Data = new ElectronicPaymentLookup() };

                electronicPayment.Data.BankAccount = bankAccount;
                electronicPayment.Data.ElectronicReferenceNum = reference;
                var found = electronicPayment.FetchGE(ElectronicRefNumKey, false);

                if (found && electronicPayment.Data.BankAccount.Equals(bankAccount, StringComparison.CurrentCultureIgnoreCase) && electronicPayment.Data.ElectronicReferenceNum.Equals(reference, StringComparison.CurrentCultureIgnoreCase))
                {
                    paymentID = electronicPayment.Data.PaymentID;
                }
            }

            return paymentID;
        }

        #endregion

        #region AP_PDTIDX

        private PaidDistributionDataMapper PaidDistributionMapper
        {
            get
            {
                if (_paidDistributionDataMapper == null)
                {
                    _paidDistributionDataMapper = new PaidDistributionDataMapper();
                }

                return _paidDistributionDataMapper;
            }
        }

        /// <summary>
        /// Lists paid distributions for one vendor and invoice in primary-key order, comparing both
        /// fields case-insensitively; the list is empty when there are none.
        /// </summary>
        public IEnumerable<IPaidDistribution> GetPaidDistributions(string vendor, string invoice)
        {
            var paidDistributions = new List<IPaidDistribution>();

            if (_fileNum != 0)
            {
                var pdts = new GenericRecord<PaidDistribution>(_fileNum, _dataFolder, PaidDistributionIndex, PaidDistributionMapper) { Data = new PaidDistribution() };
                
                pdts.Data.Vendor = vendor;
                pdts.Data.Invoice = invoice;
                
                // PaymentID and DistSeq are zeroed so the GE search starts from the lowest values
                // of those fields for this vendor and invoice.
                pdts.Data.PaymentID = 0;
                pdts.Data.DistSeq = 0;

                var found = pdts.FetchGE(PrimaryKey, false);
                while (found && string.Compare(pdts.Data.Vendor, vendor, true) == 0 && string.Compare(pdts.Data.Invoice, invoice, true) == 0)
                {
                    paidDistributions.Add(pdts.Data);
                    pdts.Data = new PaidDistribution();
                    found = pdts.FetchNext(PrimaryKey, false);
                }
            }

            return paidDistributions;
        }

        #endregion

        #region AP_DSTIDX

        private OpenDistributionDataMapper OpenDistributionMapper
        {
            get
            {
                if (_openDistributionDataMapper == null)
                {
                    _openDistributionDataMapper = new OpenDistributionDataMapper();
                }

                return _openDistributionDataMapper;
            }
        }

        /// <summary>
        /// Lists open distributions for a vendor and invoice, with DistSequence zeroed so the
        /// search starts at the lowest sequence value, stopping at the first row for another vendor
        /// or invoice.
        /// </summary>
        public IEnumerable<IOpenDistribution> GetOpenDistributions(string vendor, string invoice)
        {
            var openDistributions = new List<IOpenDistribution>();

            if (_fileNum != 0)
            {
                var odt = new GenericRecord<OpenDistribution>(_fileNum, _dataFolder, OpenDistributionIndex, OpenDistributionMapper) { Data = new OpenDistribution() };

                odt.Data.Vendor = vendor;
                odt.Data.Invoice = invoice;
                odt.Data.DistSequence = 0;

                var found = odt.FetchGE(PrimaryKey, false);
                while (found && string.Compare(odt.Data.Vendor, vendor, true) == 0 && string.Compare(odt.Data.Invoice, invoice, true) == 0)
                {
                    openDistributions.Add(odt.Data);
                    odt.Data = new OpenDistribution();
                    found = odt.FetchNext(PrimaryKey, false);
                }
            }

            return openDistributions;
        }

        [CLSCompliant(false)]
        public int Update(IOpenDistribution dist)
        {
            var result = -1;

            if (_fileNum != 0)
            {
                var odt = new GenericRecord<IOpenDistribution>(_fileNum, _dataFolder, OpenDistributionIndex, OpenDistributionMapper) { Data = new OpenDistribution() };

                odt.Data.Vendor = dist.Vendor;
                odt.Data.Invoice = dist.Invoice;
                odt.Data.DistSequence = dist.DistSequence;

                var found = odt.FetchEQ(PrimaryKey, true);

                // The key fields are checked again after the fetch, and the write happens only
                // when the fetched row is the one the caller named.
                if (found && string.Compare(odt.Data.Vendor, dist.Vendor, true) == 0 && string.Compare(odt.Data.Invoice, dist.Invoice, true) == 0 && odt.Data.DistSequence == dist.DistSequence)
                {
                    odt.Data = dist;
                    odt.Update();
                    result = 0;
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Releases the session's folder and skips finalization, since all cleanup is done here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the folder only when called from Dispose and only when OpenSession ever ran;
        /// otherwise there is nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }
    }
}
