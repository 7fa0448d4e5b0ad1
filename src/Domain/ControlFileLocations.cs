/*
 * Stores one data file's location record as plain settable properties with no path checks, so
 * DataPath is kept exactly as given. A mapper brackets loads with BeginLoadData and EndLoadData.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Where one data file lives: its abbreviation, file code and data path.
    /// </summary>
    public class ControlFileLocations : IControlFileLocations, INotifyLoadData
    {
        private string _FileAbbreviation;
        /// <summary>
        /// A ushort code from 0 to 65,535. The property carries CLSCompliant(false) because
        /// unsigned types are not CLS-compliant, though the class itself is not marked.
        /// </summary>
        private ushort _FileCode;
        private bool _AskName;
        private string _DataPath;
        private bool _loadingData;

        public string FileAbbreviation
        {
            get { return _FileAbbreviation; }
            set { _FileAbbreviation = value; }
        }
        [CLSCompliant(false)]
        public ushort FileCode
        {
            get { return _FileCode; }
            set { _FileCode = value; }
        }
        public bool AskName
        {
            get { return _AskName; }
            set { _AskName = value; }
        }
        public string DataPath
        {
            get { return _DataPath; }
            set { _DataPath = value; }
        }

        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }
    }
}
