using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Repository for Master parameters
    /// </summary>
    public class PRMasterRepository : IPRMasterRepository, System.IDisposable
    {
        private DataFolder _dataFolder;

        private int _fileNum;

        private PREFTSettingsDataMapper _prEFTSettingsDataMapper;

        /// <summary>
        /// Reads the company data folder and master file number for subsequent data access.
        /// </summary>
        /// <param name="dataFolder">The data folder.</param>
        /// <param name="fileNum">The file num.</param>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.None);
            _fileNum = fileNum;
        }

        /// <summary>
        /// Created on first use and reused for every later read.
        /// </summary>
        private PREFTSettingsDataMapper PREFTSettingsDataMapper
        {
            get
            {
                if (_prEFTSettingsDataMapper == null)
                {
                    _prEFTSettingsDataMapper = new PREFTSettingsDataMapper();
                }

                return _prEFTSettingsDataMapper;
            }
        }

        ///<summary>
        ///Given the current data folder, fetches the corresponding EFT Settings from the master file.
        ///</summary>
        ///<returns>The PREFTSettings with this IPREFTSettings assigned to it. The corresponding master file generic header is only fetched once, since it should be one and only one per company.</returns>
        [System.CLSCompliant(false)]
        public IPREFTSettings GetPREFTSettings()
        {
            // Returns null when no file number is set or no header record is found, so callers
            // must handle null.
            if (_fileNum != 0)
            {
                // The settings are held in a header rather than in keyed records, so FetchCurrent
                // reads them without seeding a key.
                GenericHeader<PREFTSettings> eftSettingsHeader = new GenericHeader<PREFTSettings>(_fileNum, _dataFolder, PRMasterDefs.PRControlsHeaderNum, PREFTSettingsDataMapper);
                eftSettingsHeader.Data = new PREFTSettings();
                bool found = eftSettingsHeader.FetchCurrent(false);
                if (found)
                {
                    return eftSettingsHeader.Data;
                }
            }
            return null;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by this Component.
        /// </summary>
        /// <param name="disposing">Indicator to determine if resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }

        #endregion


    }
}
