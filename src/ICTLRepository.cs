/*
 * Returns the list of control file locations.
 */
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface ICTLRepository
    {
        IEnumerable<IControlFileLocations> GetFileLocations();
    }

}
