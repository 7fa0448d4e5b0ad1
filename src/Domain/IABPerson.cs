/*
 * Holds an address-book person record with business and mobile phones, fax, email, extension, an
 * inactive flag and stamps.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IABPerson
    {
        string ContactID { get; set; }
        string PersonName { get; set; }
        string SortAs { get; set; }
        string BusinessPhone { get; set; }
        string BusinessFax { get; set; }
        string MobilePhone { get; set; }
        string EmailAddress { get; set; }
        /// <summary>
        /// Links the person to a company through that company's contact ID.
        /// </summary>
        string CompanyContactID { get; set; }
        bool Inactive { get; set; }
        string BusinessExtension { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
    }
}
