/*
 * Holds payables compliance settings. Int16 members hold coded options whose values this interface
 * does not define. String members name formats for conditional and unconditional documents, each
 * in partial and final form. The booleans choose the response at each processing stage.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IAPComplianceSettings
    {
        Int16 CRComplianceCutoffDate{set; get;}
        bool OverrideVendorLW{set; get;}
        Int16 GenerateCondLW{set; get;}
        Int16 FinalCondLWAmt{set; get;}
        Int16 ConditionalLWThruDate{set; get;}
        Int16 GenerateUncondLW{set; get;}
        Int16 FinalUncondLWAmt{set; get;}
        Int16 UncondLWThruDate{set; get;} 
        string ConditionalPartialFormat{set; get;} 
        string ConditionalFinalFormat{set; get;} 
        string UnconditionalPartialFormat{set; get;} 
        string UnconditionalFinalFormat{set; get;} 
        /// <summary>
        /// Each category (LW, CR, Ins, Misc) has the same three switches: warn at invoice entry,
        /// warn at select to pay, and error at payment.
        /// </summary>
        bool WarnLWAtInvoiceEntry{set; get;} 
        bool WarnLWAtSelectToPay{set; get;} 
        bool ErrorLWAtPayment{set; get;} 
        bool WarnCRAtInvoiceEntry{set; get;} 
        bool WarnCRAtSelectToPay{set; get;} 
        bool ErrorCRAtPayment{set; get;} 
        bool WarnInsAtInvoiceEntry{set; get;} 
        bool WarnInsAtSelectToPay{set; get;} 
        bool ErrorInsAtPayment{set; get;} 
        bool WarnMiscAtInvoiceEntry { set; get; }
        bool WarnMiscAtSelectToPay { set; get; }
        bool ErrorMiscAtPayment { set; get; }
    }
}
