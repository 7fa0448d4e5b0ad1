/*
 * Maps a file abbreviation and unsigned numeric code to a data path, with an AskName flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IControlFileLocations
    {
        string FileAbbreviation { get; set; }
        ushort FileCode { get; set; }
        bool AskName { get; set; }
        string DataPath { get; set; }

    }
}
