namespace Sage.CRE300.Accounting.DAL
{

    /// <summary>
    /// Job Cost Master File Definititions
    /// </summary>
    public class JCMasterDefs
    {
        /// <summary>
        /// Job Cost Processing Controls - Record 1
        /// </summary>
        public const int JCProcessingControlsHeaderNum = 1;

        /// <summary>
        /// Job Cost Defaults and Options - Record 2
        /// </summary>
        public const int JCCostControlsHeaderNum = 2;

        /// <summary>
        /// Job Master File - Record 1
        /// </summary>
        public const int JobRecordNum = 1;

        /// <summary>
        /// Job Master File - Job Description alternate key - ACD
        /// </summary>
        public const int JobByDescriptionAlternateKey = 23;

        /// <summary>
        /// Job Commitment Master File - Record 12
        /// </summary>
        public const int CommitmentRecordNum = 12;

        /// <summary>
        /// Job Commitment Master File - Vendor's Commitment alternate key - ACD
        /// </summary>
        public const int CommitmentByVendorCommitmentAlternateKey = 2;

        /// <summary>
        /// Job Commitment Item Master File - Record 13
        /// </summary>
        public const int CommitmentItemRecordNum = 13;

        /// <summary>
        /// Job Commitment Item Master File - Commitment Item by Job number : Commitment number alternate key - ACD
        /// </summary>
        public const int CommitmentItemByJobCommitmentAlternateKey = 30;

        /// <summary>
        /// Job Commitment Item Master File - Commitment Item by Commitment number : Job number alternate key - ACD
        /// </summary>
        public const int CommitmentItemByCommitmentJobAlternateKey = 38;

        /// <summary>
        /// LienWaiver Master Flat File - Record 30
        /// </summary>
        public const int LienWaiverRecordNum = 30;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job and Vendor Id alternate key - ACD
        /// </summary>
        public const int LienWaiverByJobVendor = 33;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job alternate key - ACD
        /// </summary>
        public const int LienWaiverByJob = 41;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job and Received alternate key - ACD
        /// </summary>
        public const int LienWaiverByJobReceived = 42;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job, Vendor and Received alternate key - ACD
        /// </summary>
        public const int LienWaiverByJobVendorReceived = 43;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job and Voided alternate key - ACD
        /// </summary>
        public const int LienWaiverByJobVoided = 44;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job, Vendor and Voided alternate key - ACD
        /// </summary>
        public const int LienWaiverByJobVendorVoided = 45;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Vendor, Job number, Commitment number and Lien Waiver type alternate key - ACD
        /// </summary>
        public const int LienWaiverByVendorJobCommitmentType = 46;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Secondary Vendor Id alternate key - ACD
        /// </summary>
        public const int LienWaiverBySecondaryVendor = 48;

        /// <summary>
        /// LienWaiver Master Flat File - LW by Job number, Vendor number, LW ID alternate key - ACD
        /// </summary>
        public const int LienWaiverByPrimaryLienWaiverID = 50;

        /// <summary>
        /// Certified Report Master Flat File - Record 31
        /// </summary>
        public const int CertifiedReportRecordNum = 31;

        /// <summary>
        /// Certified Report Master Flat File - Record 31, alt key 0, JcdJob + JcdVendor + JcdIsFinal  
        /// </summary>
        public const int CertifiedReportByJobVendorFinal = 35;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 2, JcdJob + JcdVendor + JcdCompliant  
        /// </summary>
        public const int CertifiedReportByJobVendorCompliant = 36;

        /// <summary>
        /// Certified Report Master Flat File - Record 31, alt key 3, JcdJob + JcdCommitment + JcdVendor + JcdCompliant  
        /// </summary>
        public const int CertifiedReportByJobCommitmentVendorCompliant = 37;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 6, JcdJob + JcdCommitment + JcdVendor + JcdSecondaryVendor + JcdIsFinal  
        /// </summary>
        public const int CertifiedReportByJobCommitmentVendorSecondaryVendorFinal = 40;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 5, JcdSecondaryVendor  
        /// </summary>
        public const int CertifiedReportBySecondaryVendor = 49;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 8, JcdJob + JcdVendor + JcdCompliantJcdSecondaryVendor  
        /// </summary>
        public const int CertifiedReportByJobCompliantVendor = 51;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 9, JcdVendor  
        /// </summary>
        public const int CertifiedReportByPrimaryVendor = 52;

        /// <summary>
        /// CertifiedReportMaster.xml  Record 31, alt 11, JcdCommitment  
        /// </summary>
        public const int CertifiedReportByCommitment = 54;

        /// <summary>
        /// SecondaryVendorMaster.xml  Record 33
        /// </summary>
        public const int SecondaryVendorRecordNum = 33;

        /// <summary>
        /// SecondaryVendorMaster.xml  Record 33, alt 2, JcsCommitment  
        /// </summary>
        public const int SecondaryVendorByCommitment = 39;
        
        /// <summary>
        /// SecondaryVendorMaster.xml  Record 33, alt 5, JcsVendor  
        /// </summary>
        public const int SecondaryVendorByPrimaryVendor = 47;

        /// <summary>
        /// Job Miscellaneous Flat File - JobMiscellaneous Record 32
        /// </summary>
        public const int JobMiscRecordNum = 32;

        /// <summary>
        /// Job Miscellaneous Flat File - JobMiscellaneous record number 32, VendMiscellaneousByJobVendorAlternateKey
        /// </summary>
        public const int JobMiscByJobVendor = 34;

        /// <summary>
        /// Job Miscellaneous Flat File - JobMiscellaneous record number 32, AltK-XREF to associate Vendor Id to Job Misc Record by the Job and Misc Text
        /// </summary>
        public const int JobMiscByPrimaryVendor = 53;

        /// <summary>
        /// Job by Job Number alternate key 1.
        /// </summary>
        public const int JCM_JOB_AJOB = 1;
        
        /// <summary>
        /// Job by Job Pay Plan Number alternate key 2.
        /// </summary>
        public const int JCM_JOB_AEXTRA = 2;
        
        /// <summary>
        /// Job by Phase Number alternate key 3.
        /// </summary>
        public const int JCM_JOB_APHASE = 3;
        
        /// <summary>
        /// Job by Cost Category number alternate key 4.
        /// </summary>
        public const int JCM_JOB_ACAT = 4;
        
        /// <summary>
        /// Job by Bill number alternate key 5.
        /// </summary>
        public const int JCM_JOB_ABILL = 5;
        
        /// <summary>
        /// Job by Change Order number alternate key 6.
        /// </summary>
        public const int JCM_JOB_ACO = 6;
        
        /// <summary>
        /// Job by Change Order Item number alternate key 7.
        /// </summary>
        public const int JCM_JOB_ACOITEM = 7;
        
        /// <summary>
        /// Job Change Order Item by Detail number alternate key.
        /// </summary>
        public const int JCM_JOB_ACOITEMDETAIL = 8;
        
        /// <summary>
        /// Job Commitment by Vendor Commitment number alternate key.
        /// </summary>
        public const int JCM_JOB_ACMTMT = 9;
        
        /// <summary>
        /// Job Commitment by Commitment number and Job Number alternate key.
        /// </summary>
        public const int JCM_JOB_ACMTMTITEM = 10;
        
        /// <summary>
        /// Job Commitment Change order by Vendor Commitment number and Change order number alternate key.
        /// </summary>
        public const int JCM_JOB_ACMTMTCO = 11;
        
        /// <summary>
        /// Job Commitment Change order by Job number and Commitment number alternate key.
        /// </summary>
        public const int JCM_JOB_ACMTMTCOITEM = 12;
    }
}
