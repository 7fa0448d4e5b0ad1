/*
 * Holds one job's compliance settings. These cover a start date, month-end and through-date
 * settings, jurisdiction and tolerance, and which party kinds must file certified reports. Four
 * parallel groups then configure each party kind in the same order as the report flags:
 * subcontractor, supplier, other, then equipment supplier.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    public interface IJobCompliance
    {
        string Job { get; set; }
        System.Nullable<DateTime> ActualStartDate { get; set; }
        /// <summary>
        /// LastDayofMonth is a byte and the through-date settings are shorts, all with no declared
        /// range or encoding.
        /// </summary>
        byte LastDayofMonth { get; set; }
        short LWConditionalThruDate { get; set; }
        short LWUncondThruDate { get; set; }
        string Jurisdiction { get; set; }
        double MasterCmplncTolerance { get; set; }
        /// <summary>
        /// These four report flags follow the same party order as the four groups below.
        /// </summary>
        bool ReqSubcntrctrCrtfdRpts { get; set; }
        bool ReqSupplierCertifdRpts { get; set; }
        bool ReqOtherCertifiedRpts { get; set; }
        bool ReqEqpSupplrCrtfdRpts { get; set; }
        /// <summary>
        /// DayofWeekEndCertRpt is a short with no day encoding declared.
        /// </summary>
        short DayofWeekEndCertRpt { get; set; }
        /// <summary>
        /// Each group has five members in the same order: produce flag, use-commitment-amount flag,
        /// commitment minimum, plain minimum and master approval flag. Editing one group usually
        /// means editing all four.
        /// </summary>
        bool ProduceSubcntrctrLnWvr { get; set; }
        bool UseSbcntrctrCommLWAmn { get; set; }
        double MinSbcntrctrCommLWAmn { get; set; }
        double MinSubcontractorLWAmnt { get; set; }
        bool ReqSbcntrctrMstrApprvl { get; set; }
        bool ProduceSupplierLienWvr { get; set; }
        bool UseSupplrCommtmnLWAmn { get; set; }
        double MinSupplrCommtmnLWAmn { get; set; }
        double MinSupplierLWAmount { get; set; }
        bool ReqSupplierMastrApprvl { get; set; }
        bool ProduceOtherLienWaiver { get; set; }
        bool UseOthrCommtmntLWAmnt { get; set; }
        double MinOthrCommtmntLWAmnt { get; set; }
        double MinOtherLWAmount { get; set; }
        bool ReqOtherMasterApproval { get; set; }
        bool ProduceEqpSupplrLnWvr { get; set; }
        bool UseEqpSupplrComLWAmn { get; set; }
        double MinEqpSupplrComLWAmn { get; set; }
        double MinEquipSupplrLWAmunt { get; set; }
        bool ReqEqpSupplrMstrApprv { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
