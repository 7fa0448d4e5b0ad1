/*
 * Provides job cost data access for jobs, commitments and their compliance records. Jobs and
 * commitments come as combo items, detail and compliance objects. Commitments also expose
 * insurance, item detail, a primary vendor, secondary vendors and a last certified-report
 * generation date. Certified reports, lien waivers and job misc records are queried by job, vendor
 * and status flags, and each has Initialize, Add, Update and Remove members. Existence checks say
 * whether a final report or waiver already exists and whether a secondary vendor is referenced.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.Accounting.DAL;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.Accounting
{
    [CLSCompliant(false)]
    public interface IJCMasterRepository
    {
        DataFolder GetDataFolder();

        /// <summary>
        /// Returns the single job-cost flag named JCProhibClosedJob.
        /// </summary>
        bool GetJCProhibClosedJob();

        #region Page Level Security Enabled Only
        /// <summary>
        /// EnableRLS and DisableRLS take the same kind of ArrayList of file and auth numbers; the
        /// region limits them to page-level security.
        /// </summary>
        void EnableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers);
        void DisableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers);
        #endregion

        IEnumerable<IJobComboItem> GetAllJobComboItems();
        IJobComboItem GetJobComboItemByJob(string job);
        IJobDetail GetJobDetail(string job);
        IJobCompliance GetJobCompliance(string job);
        bool JobIsInProgress(string job);
        /// <summary>
        /// Returns the weekday that ends a certified-report week for the job, as a DayOfWeek.
        /// </summary>
        DayOfWeek GetDayOfWeekEndForCertifiedReports(string job);
        void Remove(IJobCompliance comp);
        int Update(IJobCompliance comp);

        ICommitment GetCommitmentDetail(string commitment);
        ICommitmentInsuranceFlat GetCommitmentInsuranceByCommitment(string commitment);
        /// <summary>
        /// A commitment's insurance comes back as a flat record, while a whole job's insurance
        /// comes through a manager object.
        /// </summary>
        CommitmentInsuranceMgr GetCommitmentInsuranceForJob(string job);
        int Update(ICommitmentInsuranceFlat cif);
        IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForVendor(string vendor);
        IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForJobAndVendor(string job, string vendor);
        IEnumerable<ICommitmentComboItem> GetAllCommitmentComboItemsForJob(string job);
        ICommitmentComboItem GetCommitmentComboItemByCommitment(string commitment);
        /// <summary>
        /// Both dates are nullable, so a commitment can lack either one.
        /// </summary>
        Nullable<DateTime> GetLastCertifiedReportGenDate(string commitment);
        Nullable<DateTime> GetCommitmentStart(string commitment);
        string GetPrimaryVendor(string commitment);
        bool CommitmentIsClosed(string commitment);
        int UpdateLastCertifiedReportGenDate(string commitment, DateTime newLastGenDate);

        IEnumerable<ICommitmentItemDetail> GetAllCommitmentItemDetailForCommitment(string commitment);
        string GetVendorOnCommitment(string commitment);

        /// <summary>
        /// Secondary vendors are listed by commitment, job, primary vendor, or job and vendor, or
        /// fetched singly by numeric ID.
        /// </summary>
        IEnumerable<JCSecondaryVendor> GetSecondaryVendors(string commitment);
        IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForJob(string job);
        IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForPrimary(string vendor);
        IEnumerable<JCSecondaryVendor> GetSecondaryVendorsForJobAndVendor(string job, string vendor);
        JCSecondaryVendor GetSecondaryVendor(double secondaryVendorID);
        void Initialize(JCSecondaryVendor scdv);
        void Remove(JCSecondaryVendor scdv);
        int Update(JCSecondaryVendor scdv);
        void Add(JCSecondaryVendor scdv);

        IEnumerable<string> GetJobsOnCommitment(string commitment);
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJob(string job);
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendor(string job, string vendor);
        /// <summary>
        /// Certified-report queries filter by job plus vendor, final flag or compliant flag, or by
        /// primary vendor alone.
        /// </summary>
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendorFinal(string job, string vendor, bool final);
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobCompliant(string job, bool compliant);
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByJobVendorCompliant(string job, string vendor, bool compliant);
        IEnumerable<ICertifiedReport> GetAllCertifiedReportsByPrimaryVendor(string vendor);
        void Initialize(ICertifiedReport cr);
        void Remove(ICertifiedReport cr);
        int Update(ICertifiedReport cr);
        void Add(ICertifiedReport cr);

        //for JobCompliance
        bool FinalCertifiedReportExists(string commitment, string primaryVendor, double secondaryVendor, string job);
        bool SecondaryVendorCertifiedReportExists(double secondaryVendorID);

        [CLSCompliant(false)]
        ILienWaiverCompliance GetLienWaiver(double lienWaiverID);
        /// <summary>
        /// Most lien-waiver queries take an includeVoided flag; GetLienWaiversByJobVendorVoided
        /// filters on the voided state instead.
        /// </summary>
        IEnumerable<ILienWaiverCompliance> GetLienWaiversByJob(string job, bool includeVoided);
        IEnumerable<ILienWaiverCompliance> GetAllLienWaiversByJobVendor(string job, string vendor, bool includeVoided);
        IEnumerable<ILienWaiverCompliance> GetLienWaiversByJobVendorReceived(string job, string vendor, bool received, bool includeVoided);
        IEnumerable<ILienWaiverCompliance> GetLienWaiversByJobVendorVoided(string job, string vendor, bool voided);
        IEnumerable<ILienWaiverCompliance> GetLienWaiversByVendor(string vendor);
        /// <summary>
        /// Lists the secondary waivers under one waiver ID.
        /// </summary>
        IEnumerable<ILienWaiverCompliance> GetSecondaryLienWaivers(double lienWaiverId, bool includeVoided);
        /// <summary>
        /// Checks for an existing final waiver by vendor, job and commitment, split by conditional
        /// or not and by secondary ID.
        /// </summary>
        bool FinalLienWaiverExists(string primaryVendor, string job, string commitment, bool isConditional, double secondaryID);
        bool SecondaryVendorLienWaiverExists(double secondaryVendorID);
        /// <summary>
        /// The waiver is passed by ref, so the implementation can replace the caller's object; the
        /// method also returns an int.
        /// </summary>
        [CLSCompliant(false)]
        int ReserveLienWaiverID(ref LienWaiverCompliance newLienWaiver);
        [CLSCompliant(false)]
        int Update(ILienWaiverCompliance lienWaiver);
        /// <summary>
        /// WriteLienWaiver, Initialize, Remove and Add take the concrete LienWaiverCompliance
        /// class, while Update takes the interface.
        /// </summary>
        void WriteLienWaiver(LienWaiverCompliance newLienWaiver);
        void Initialize(LienWaiverCompliance lw);
        void Remove(LienWaiverCompliance lw);
        void Add(LienWaiverCompliance lw);

        IEnumerable<IJobMisc> GetAllJobMiscByJob(string job);
        IEnumerable<IJobMisc> GetAllJobMiscByJobVendor(string job, string vendor);
        IEnumerable<IJobMisc> GetAllJobMiscByPrimaryVendor(string vendor);
        void Initialize(IJobMisc jm);
        void Remove(IJobMisc jm);
        int Update(IJobMisc jm);
        void Add(IJobMisc jm);
    }


}
