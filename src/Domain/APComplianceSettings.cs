/*
 * Holds the payables compliance settings as one flat record of settable fields with no validation.
 * The short fields are option codes whose values this class does not define. The four format
 * strings cover conditional or unconditional and partial or final. The booleans form a grid: each
 * of the four kinds LW, CR, Ins and Misc has a warn-at-invoice-entry flag, a warn-at-select-to-pay
 * flag and an error-at-payment flag. A mapper brackets loads with BeginLoadData and EndLoadData
 * through INotifyLoadData.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// The payables compliance settings: lien waiver generation and where each kind of compliance warns or stops.
    /// </summary>
    public class APComplianceSettings : IAPComplianceSettings, INotifyLoadData
    {
        /// <summary>
        /// A short code rather than a DateTime; nothing here converts it to a date, and it is 0
        /// until set.
        /// </summary>
        private short _CRComplianceCutoffDate;
        private bool _OverrideVendorLW;
        /// <summary>
        /// The conditional codes here pair with GenerateUncondLW, FinalUncondLWAmt and
        /// UncondLWThruDate below. Each one is a short stored as given, with no range check.
        /// </summary>
        private short _GenerateCondLW;
        private short _FinalCondLWAmt;
        private short _ConditionalLWThruDate;
        private short _GenerateUncondLW;
        private short _FinalUncondLWAmt;
        private short _UncondLWThruDate;
        /// <summary>
        /// The four format strings are independent, so setting one leaves the others null until
        /// they are set as well.
        /// </summary>
        private string _ConditionalPartialFormat;
        private string _ConditionalFinalFormat;
        private string _UnconditionalPartialFormat;
        private string _UnconditionalFinalFormat;
        /// <summary>
        /// Every kind follows the same order: warn at invoice entry, warn at select to pay, then
        /// error at payment. All twelve flags are false until set.
        /// </summary>
        private bool _WarnLWAtInvoiceEntry;
        private bool _WarnLWAtSelectToPay;
        private bool _ErrorLWAtPayment;
        private bool _WarnCRAtInvoiceEntry;
        private bool _WarnCRAtSelectToPay;
        private bool _ErrorCRAtPayment;
        private bool _WarnInsAtInvoiceEntry;
        private bool _WarnInsAtSelectToPay;
        private bool _ErrorInsAtPayment;
        private bool _WarnMiscAtInvoiceEntry;
        private bool _WarnMiscAtSelectToPay;
        private bool _ErrorMiscAtPayment;
        /// <summary>
        /// Toggled only by BeginLoadData and EndLoadData.
        /// </summary>
        private bool _loadingData;

        public short CRComplianceCutoffDate
        {
            get { return _CRComplianceCutoffDate; }
            set { _CRComplianceCutoffDate = value; }
        }
        public bool OverrideVendorLW
        {
            get { return _OverrideVendorLW; }
            set { _OverrideVendorLW = value; }
        }
        public short GenerateCondLW
        {
            get { return _GenerateCondLW; }
            set { _GenerateCondLW = value; }
        }
        public short FinalCondLWAmt
        {
            get { return _FinalCondLWAmt; }
            set { _FinalCondLWAmt = value; }
        }
        public short ConditionalLWThruDate
        {
            get { return _ConditionalLWThruDate; }
            set { _ConditionalLWThruDate = value; }
        }
        public short GenerateUncondLW
        {
            get { return _GenerateUncondLW; }
            set { _GenerateUncondLW = value; }
        }
        public short FinalUncondLWAmt
        {
            get { return _FinalUncondLWAmt; }
            set { _FinalUncondLWAmt = value; }
        }
        public short UncondLWThruDate
        {
            get { return _UncondLWThruDate; }
            set { _UncondLWThruDate = value; }
        }
        public string ConditionalPartialFormat
        {
            get { return _ConditionalPartialFormat; }
            set { _ConditionalPartialFormat = value; }
        }
        public string ConditionalFinalFormat
        {
            get { return _ConditionalFinalFormat; }
            set { _ConditionalFinalFormat = value; }
        }
        public string UnconditionalPartialFormat
        {
            get { return _UnconditionalPartialFormat; }
            set { _UnconditionalPartialFormat = value; }
        }
        public string UnconditionalFinalFormat
        {
            get { return _UnconditionalFinalFormat; }
            set { _UnconditionalFinalFormat = value; }
        }
        public bool WarnLWAtInvoiceEntry
        {
            get { return _WarnLWAtInvoiceEntry; }
            set { _WarnLWAtInvoiceEntry = value; }
        }
        public bool WarnLWAtSelectToPay
        {
            get { return _WarnLWAtSelectToPay; }
            set { _WarnLWAtSelectToPay = value; }
        }
        public bool ErrorLWAtPayment
        {
            get { return _ErrorLWAtPayment; }
            set { _ErrorLWAtPayment = value; }
        }
        public bool WarnCRAtInvoiceEntry
        {
            get { return _WarnCRAtInvoiceEntry; }
            set { _WarnCRAtInvoiceEntry = value; }
        }
        public bool WarnCRAtSelectToPay
        {
            get { return _WarnCRAtSelectToPay; }
            set { _WarnCRAtSelectToPay = value; }
        }
        public bool ErrorCRAtPayment
        {
            get { return _ErrorCRAtPayment; }
            set { _ErrorCRAtPayment = value; }
        }
        public bool WarnInsAtInvoiceEntry
        {
            get { return _WarnInsAtInvoiceEntry; }
            set { _WarnInsAtInvoiceEntry = value; }
        }
        public bool WarnInsAtSelectToPay
        {
            get { return _WarnInsAtSelectToPay; }
            set { _WarnInsAtSelectToPay = value; }
        }
        public bool ErrorInsAtPayment
        {
            get { return _ErrorInsAtPayment; }
            set { _ErrorInsAtPayment = value; }
        }
        public bool WarnMiscAtInvoiceEntry
        {
            get { return _WarnMiscAtInvoiceEntry; }
            set { _WarnMiscAtInvoiceEntry = value; }
        }
        public bool WarnMiscAtSelectToPay
        {
            get { return _WarnMiscAtSelectToPay; }
            set { _WarnMiscAtSelectToPay = value; }
        }
        public bool ErrorMiscAtPayment
        {
            get { return _ErrorMiscAtPayment; }
            set { _ErrorMiscAtPayment = value; }
        }

        /// <summary>
        /// Sets the loading flag; every settings field keeps its current value until the mapper
        /// sets it.
        /// </summary>
        public void BeginLoadData()
        {
            _loadingData = true;
        }

        /// <summary>
        /// Clears the flag without checking that BeginLoadData was called first.
        /// </summary>
        public void EndLoadData()
        {
            _loadingData = false;
        }
    }
}
