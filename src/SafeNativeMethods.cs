/*
 * Declares native entry points in tcl.dll for replacing description text, reading a custom list
 * with its default value, and reading a field width. Strings cross as ANSI through StringBuilder
 * buffers the caller allocates. A character with no ANSI mapping throws instead of taking a
 * best-fit substitute.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Security;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Skips the unmanaged code permission stack walk on each call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        private const string m_tclDllName = "tcl.dll";

        // Because R&T is a Windows-1252 codepage environment (not Latin-1), we need to use CharSet.Ansi.
        [DllImport(m_tclDllName, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int tclPInvokeWrapperRepTermCode(
            int maxCharsAllowed,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder inoutDescToReplace);

        /// <summary>
        /// The native side fills both buffers, so each StringBuilder's capacity must hold what it
        /// writes, up to intMaxCharsAllowed characters for the list.
        /// </summary>
        [DllImport(m_tclDllName, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int tclPInvokeWrapperGetCustomList(
            int intMaxCharsAllowed,
            int fieldCode,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder outCustomListCommaDelimited,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder out50CharDefaultValue);


        /// <summary>
        /// Takes only integers, so no string marshaling is involved.
        /// </summary>
        [DllImport(m_tclDllName, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int tclPInvokeWrapperGetFieldWidth(
            int fieldCode,
            int sectionNumber);
    }
}
