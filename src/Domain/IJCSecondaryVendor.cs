/*
 * Records a secondary vendor tied to a primary vendor and a commitment. It holds contact details
 * and flags for lien waivers, certified reports and joint checks. It also has an amount, the part
 * of it paid by joint check, and a release-received flag and date.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface IJCSecondaryVendor
    {
        double SecondaryVendorId { get; set; }
        string PrimaryVendor { get; set; }
        string Commitment { get; set; }
        string SecondaryVendorName { get; set; }
        string Relationship { get; set; }
        string ABContactId { get; set; }
        bool CreateLienWaivers { get; set; }
        bool RequireCertifiedReports { get; set; }
        bool RequireJointCheck { get; set; }
        double Amount { get; set; }
        /// <summary>
        /// AmountPaidviaJoint is a separate double from Amount, and the interface does not keep it
        /// at or below Amount.
        /// </summary>
        double AmountPaidviaJoint { get; set; }
        string Description { get; set; }
        System.Nullable<DateTime> Date { get; set; }
        bool ReleaseRecvd { get; set; }
        System.Nullable<DateTime> ReleaseRecvdDate { get; set; }
        string EmailAddress { get; set; }
        string PhoneNumber { get; set; }
        bool Miscellaneous { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Links is an untyped ArrayList, so readers must cast its items.
        /// </summary>
        ArrayList Links { get; set; }
        string Notes { get; set; }

    }
}
