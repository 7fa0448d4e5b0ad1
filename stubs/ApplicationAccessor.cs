// Stand-in for the host product's installation registry (Sage.STO.ApplicationAccessor). The
// installed applications are read from the comma-separated environment variable
// CRE_INSTALLED_APPLICATIONS; unset, none is installed.
using System;
using System.Linq;

namespace Sage.STO.ApplicationAccessor
{
    public static class ApplicationAccessor
    {
        public static bool IsApplicationInstalled(string application)
        {
            string installed = Environment.GetEnvironmentVariable("CRE_INSTALLED_APPLICATIONS") ?? string.Empty;
            return installed.Split(',').Any(name => string.Equals(name.Trim(), application, StringComparison.OrdinalIgnoreCase));
        }
    }
}
