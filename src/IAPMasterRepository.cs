/*
 * Provides payables data access. It covers compliance and EFT settings, vendor lookups and
 * locking, vendor insurance and misc records, invoices, credit cards and payment-ID lookups. It
 * also covers open and paid distributions and removing a lien waiver ID from an invoice. Vendor
 * misc records use the Initialize, Add, Update and Remove set, and only Update returns a value.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Non-CLS-compliant because GetPaymentIdForBankAccountAndCheck takes a uint check number.
    /// </summary>
    [CLSCompliant(false)]
    public interface IAPMasterRepository
    {
        IAPComplianceSettings GetAPComplianceSettings();
        IAPEFTSettings GetAPEFTSettings();

        IEnumerable<IVendorComboItem> GetVendorComboItems();
        IVendorComboItem GetVendorComboItemByVendor(string vendor);
        int Update(IVendorInsuranceFlat vif);
        /// <summary>
        /// Vendor insurance comes back as a manager object for a job (with a file number) or a
        /// vendor, or as a flat record for one vendor.
        /// </summary>
        VendorInsuranceMgr GetVendorInsuranceForJob(string job, int jcmFileNum);
        VendorInsuranceMgr GetVendorInsuranceMgrByVendor(string vendor);
        IVendorInsuranceFlat GetVendorInsuranceByVendor(string vendor);
        short GetVendorType(string vendor);
        /// <summary>
        /// Both emails come back through out parameters rather than a return value.
        /// </summary>
        void GetVendorContactEmails(string vendor, out string email1, out string email2);
        string GetVendorABGUID(string vendor);
        bool LockVendor(string vendor);

        IVendorMiscFlat GetVendorMiscByID(double id);
        IEnumerable<IVendorMiscFlat> GetVendorMiscByVendor(string vendor);
        void Initialize(IVendorMiscFlat vm);
        void Remove(IVendorMiscFlat vm);
        int Update(IVendorMiscFlat vm);
        void Add(IVendorMiscFlat vm);

        //AP Invoice
        IAPInvoice GetAPInvoice(string vendor, string invoice);
        IEnumerable<IAPInvoice> GetAPInvoicesByDate(DateTime cutoffDate);

        //Bank Accounts and Payments
        IEnumerable<ICreditCardListItem> GetCreditCardListItems();
        ICreditCardListItem GetCreditCardListItemByCreditCardId(double creditCardId);
        ICreditCardListItem GetCreditCardListItemByCreditCard(string creditCard);
        [CLSCompliant(false)]
        double GetPaymentIdForBankAccountAndCheck(string bankAccount, uint check);
        double GetPaymentIdForCreditCardPaymentByCreditCardIdAndReference(double creditCardId, string reference);
        double GetPaymentIdForElectronicPaymentByBankAccountAndReference(string bankAccount, string reference);
        IEnumerable<IOpenDistribution> GetOpenDistributions(string vendor, string invoice);
        IEnumerable<IPaidDistribution> GetPaidDistributions(string vendor, string invoice);

        void RemoveLienWaiverIdFromInvoice(string invoice, string vendor, double lienWaiverId);

    }
}
