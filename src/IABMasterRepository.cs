/*
 * Reads address-book entries: search contacts by name, optionally including inactive ones, or
 * fetch a contact, company or person by ID string.
 */
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface IABMasterRepository
    {
        IEnumerable<IABContact> GetABContactsbyContactName(string contactName, bool bIncludeInactive);
        IABContact GetABContact(string abContactGUID);
        IABCompany GetABCompany(string abContactGUID);
        IABPerson GetABPerson(string abContactGUID);
    }

}
