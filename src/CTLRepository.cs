namespace Sage.CRE300.Accounting
{
    using Sage.CRE300.Accounting.DAL;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE.Transactional;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reads the file locations of the control file. Nothing is read while the file number is 0.
    /// </summary>
    public class CTLRepository : ICTLRepository, IDisposable
    {
        private const int FileLocationIndex = 1;

        private const int PrimaryKey = 0;

        private DataFolder _dataFolder;
        private int _fileNum;
        private ControlFileLocationsDataMapper _controlFileLocationsDataMapper;

        /// <summary>
        /// Must be called before any other member. Until then _fileNum stays 0 and nothing is read.
        /// </summary>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder);
            _fileNum = fileNum;
        }

        private ControlFileLocationsDataMapper ControlFileLocationsDataMapper
        {
            get
            {
                if (_controlFileLocationsDataMapper == null)
                {
                    _controlFileLocationsDataMapper = new ControlFileLocationsDataMapper();
                }

                return _controlFileLocationsDataMapper;
            }
        }

        /// <summary>
        /// Every file location, in file abbreviation order.
        /// </summary>
        public IEnumerable<IControlFileLocations> GetFileLocations()
        {
            var locations = new List<IControlFileLocations>();

            if (_fileNum != 0)
            {
                var loc = new GenericRecord<IControlFileLocations>(_fileNum, _dataFolder, FileLocationIndex, ControlFileLocationsDataMapper) { Data = new ControlFileLocations() };
                var found = loc.FetchFirst(PrimaryKey, false);

                while (found)
                {
                    locations.Add(loc.Data);
                    loc.Data = new ControlFileLocations();
                    found = loc.FetchNext(PrimaryKey, false);
                }
            }

            return locations;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the data folder OpenSession opened. The override point is kept for derived types.
        /// </summary>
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
