// Stand-in for the host product's record engine (Sage.Data.CRE.Transactional): data folders,
// keyed records, headers and session locks over the plain-text files of RecordStore.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sage.Data.CRE;

namespace Sage.Data.CRE.Transactional
{
    /// <summary>
    /// Keeps each record type and each header as a text file in the folder through RecordStore, and
    /// keeps session locks in one process-wide table keyed by file and record id, where the owner
    /// is the DataFolder instance that took the lock. Every fetch sorts the loaded records by key
    /// and then by id, and copies the record it finds into Data and into the folder's record
    /// buffer. Update and Delete act on the record last fetched or inserted. The mode, user and
    /// password given to DataFolder are not used.
    /// </summary>
    public enum CursorMode
    {
        None,
        Cursor,
        Share,
        Local
    }

    /// <summary>
    /// A session on a data folder. Locks belong to the session that took them; the mode and the
    /// credentials change nothing here.
    /// </summary>
    public class DataFolder
    {
        internal readonly Dictionary<string, Dictionary<string, object>> RecordBuffers = new Dictionary<string, Dictionary<string, object>>();

        internal readonly HashSet<string> RowLevelSecurity = new HashSet<string>();

        public DataFolder(string path)
            : this(path, CursorMode.None)
        {
        }

        public DataFolder(string path, CursorMode mode)
        {
            Path = System.IO.Path.GetFullPath(path);
        }

        public DataFolder(string path, CursorMode mode, string user, string password)
            : this(path, mode)
        {
        }

        internal string Path { get; private set; }

        /// <summary>
        /// Releases every lock the session holds.
        /// </summary>
        public void Close()
        {
            RecordStore.Unlock(this, null, null);
        }
    }

    /// <summary>
    /// The keyed records of one record type in a data file, read into and written from Data.
    /// </summary>
    public class GenericRecord<T>
    {
        private readonly DataFolder _folder;
        private readonly IDataMapper _mapper;
        private readonly string _file;
        private readonly Dictionary<int, List<string>> _keyFields = new Dictionary<int, List<string>>();
        private StoredRecord _current;
        private int _lastKey;

        public GenericRecord(int fileNum, DataFolder dataFolder, int recordNum, IDataMapper mapper)
        {
            _folder = dataFolder;
            _mapper = mapper;
            _file = RecordStore.FileName(dataFolder, fileNum, recordNum.ToString(CultureInfo.InvariantCulture));
        }

        public T Data { get; set; }

        public bool FetchEQ(int keyNum)
        {
            return FetchEQ(keyNum, false);
        }

        public bool FetchEQ(int keyNum, bool lockRecord)
        {
            return Fetch(keyNum, lockRecord, (records, key) => records.FirstOrDefault(r => Compare(key, Values(keyNum, r.Fields)) == 0));
        }

        public bool FetchGE(int keyNum, bool lockRecord)
        {
            return Fetch(keyNum, lockRecord, (records, key) => records.FirstOrDefault(r => Compare(Values(keyNum, r.Fields), key) >= 0));
        }

        public bool FetchGT(int keyNum, bool lockRecord)
        {
            return Fetch(keyNum, lockRecord, (records, key) => records.FirstOrDefault(r => Compare(Values(keyNum, r.Fields), key) > 0));
        }

        public bool FetchFirst(int keyNum, bool lockRecord)
        {
            return Fetch(keyNum, lockRecord, (records, key) => records.FirstOrDefault());
        }

        public bool FetchNext()
        {
            return FetchNext(_lastKey, false);
        }

        /// <summary>
        /// The record after the last one fetched, in the order of the key.
        /// </summary>
        public bool FetchNext(int keyNum, bool lockRecord)
        {
            if (_current == null)
            {
                return false;
            }
            object[] currentKey = Values(keyNum, _current.Fields);
            return Fetch(keyNum, lockRecord, (records, key) => records.FirstOrDefault(r =>
            {
                int order = Compare(Values(keyNum, r.Fields), currentKey);
                return order > 0 || (order == 0 && r.Id > _current.Id);
            }));
        }

        public void Insert()
        {
            List<StoredRecord> records = RecordStore.Load(_file);
            var record = new StoredRecord { Id = records.Count == 0 ? 1 : records.Max(r => r.Id) + 1 };
            RecordStore.Write(record, RecordStore.FieldsOf(_mapper, Data));
            if (KeyFields(0) != null && records.Any(r => Compare(Values(0, r.Fields), Values(0, record.Fields)) == 0))
            {
                throw new InvalidOperationException("A record with this key already exists.");
            }
            records.Add(record);
            RecordStore.Save(_file, records);
            _current = record;
        }

        public void Update()
        {
            List<StoredRecord> records = RecordStore.Load(_file);
            StoredRecord record = Stored(records);
            RecordStore.Write(record, RecordStore.FieldsOf(_mapper, Data));
            RecordStore.Save(_file, records);
            RecordStore.Unlock(_folder, _file, record.Id);
            _current = record;
        }

        public void Delete()
        {
            List<StoredRecord> records = RecordStore.Load(_file);
            StoredRecord record = Stored(records);
            records.Remove(record);
            RecordStore.Save(_file, records);
            RecordStore.Unlock(_folder, _file, record.Id);
        }

        /// <summary>
        /// Locks the record whose key 0 is set in Data; false when there is none or another
        /// session holds it.
        /// </summary>
        public bool LockRecord()
        {
            object[] key = KeyOfData(0);
            StoredRecord record = RecordStore.Load(_file).FirstOrDefault(r => Compare(key, Values(0, r.Fields)) == 0);
            return record != null && RecordStore.Lock(_folder, _file, record.Id);
        }

        public void UnlockAllRecords()
        {
            RecordStore.Unlock(_folder, _file, null);
        }

        public void GetDataFromRecordBuffer()
        {
            Dictionary<string, object> buffer;
            if (_folder.RecordBuffers.TryGetValue(_file, out buffer))
            {
                RecordStore.Read(_mapper, Data, buffer);
            }
        }

        public void PutDataToRecordBuffer()
        {
            Dictionary<string, object> buffer;
            if (!_folder.RecordBuffers.TryGetValue(_file, out buffer))
            {
                buffer = _folder.RecordBuffers[_file] = new Dictionary<string, object>();
            }
            foreach (KeyValuePair<string, object> field in RecordStore.FieldsOf(_mapper, Data))
            {
                buffer[field.Key] = field.Value ?? DBNull.Value;
            }
        }

        private bool Fetch(int keyNum, bool lockRecord, Func<List<StoredRecord>, object[], StoredRecord> find)
        {
            object[] key = KeyOfData(keyNum);
            List<StoredRecord> records = RecordStore.Load(_file);
            records = records.OrderBy(r => Values(keyNum, r.Fields), Comparer<object[]>.Create(Compare)).ThenBy(r => r.Id).ToList();
            StoredRecord record = find(records, key);
            if (record == null || (lockRecord && !RecordStore.Lock(_folder, _file, record.Id)))
            {
                return false;
            }
            RecordStore.Read(_mapper, Data, record.Fields);
            _folder.RecordBuffers[_file] = new Dictionary<string, object>(record.Fields);
            _current = record;
            _lastKey = keyNum;
            return true;
        }

        private StoredRecord Stored(List<StoredRecord> records)
        {
            StoredRecord record = _current == null ? null : records.FirstOrDefault(r => r.Id == _current.Id);
            if (record == null)
            {
                throw new InvalidOperationException("No current record.");
            }
            if (RecordStore.IsLockedByOther(_folder, _file, record.Id))
            {
                throw new InvalidOperationException("The record is locked by another session.");
            }
            return record;
        }

        /// <summary>
        /// The key's fields, or null for a key the mapper does not declare.
        /// </summary>
        private List<string> KeyFields(int keyNum)
        {
            List<string> fields;
            if (!_keyFields.TryGetValue(keyNum, out fields))
            {
                try
                {
                    fields = _mapper.GetKeyFields(keyNum).ToList();
                }
                catch (NotImplementedException)
                {
                    fields = null;
                }
                _keyFields[keyNum] = fields;
            }
            return fields;
        }

        private object[] KeyOfData(int keyNum)
        {
            return (KeyFields(keyNum) ?? new List<string>()).Select(f => _mapper.GetField(Data, f)).ToArray();
        }

        private object[] Values(int keyNum, Dictionary<string, object> fields)
        {
            return (KeyFields(keyNum) ?? new List<string>()).Select(f =>
            {
                object value;
                return fields.TryGetValue(f, out value) ? value : null;
            }).ToArray();
        }

        private static int Compare(object[] left, object[] right)
        {
            for (int i = 0; i < left.Length; i++)
            {
                int order = CompareValue(left[i], right[i]);
                if (order != 0)
                {
                    return order;
                }
            }
            return 0;
        }

        private static int CompareValue(object left, object right)
        {
            left = left == null || left is DBNull ? string.Empty : left;
            right = right == null || right is DBNull ? string.Empty : right;
            if (left is string || right is string)
            {
                return string.CompareOrdinal(left.ToString(), right.ToString());
            }
            if (left.GetType() == right.GetType())
            {
                return ((IComparable)left).CompareTo(right);
            }
            return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The one record of a header in a data file. A header never written reads as blank.
    /// </summary>
    public class GenericHeader<T>
    {
        private readonly DataFolder _folder;
        private readonly IDataMapper _mapper;
        private readonly string _file;

        public GenericHeader(int fileNum, DataFolder dataFolder, int headerNum, IDataMapper mapper)
        {
            _folder = dataFolder;
            _mapper = mapper;
            _file = RecordStore.FileName(dataFolder, fileNum, "H" + headerNum.ToString(CultureInfo.InvariantCulture));
        }

        public T Data { get; set; }

        public bool FetchCurrent(bool lockRecord)
        {
            if (lockRecord && !RecordStore.Lock(_folder, _file, 0))
            {
                return false;
            }
            StoredRecord header = RecordStore.Load(_file).FirstOrDefault();
            if (header != null)
            {
                RecordStore.Read(_mapper, Data, header.Fields);
            }
            return true;
        }

        public void Update()
        {
            if (RecordStore.IsLockedByOther(_folder, _file, 0))
            {
                throw new InvalidOperationException("The header is locked by another session.");
            }
            StoredRecord header = RecordStore.Load(_file).FirstOrDefault() ?? new StoredRecord { Id = 1 };
            RecordStore.Write(header, RecordStore.FieldsOf(_mapper, Data));
            RecordStore.Save(_file, new List<StoredRecord> { header });
            ReleaseCurrent();
        }

        public void ReleaseCurrent()
        {
            RecordStore.Unlock(_folder, _file, 0);
        }
    }

    /// <summary>
    /// The field dictionary of a data file.
    /// </summary>
    public class XioDictionary
    {
        public XioDictionary(DataFolder dataFolder, int fileNum)
        {
        }
    }

    /// <summary>
    /// A record type seen as a whole: its count, and the row-level security switch of the folder.
    /// </summary>
    public class XioRecord
    {
        private readonly DataFolder _folder;
        private readonly string _file;

        public XioRecord(DataFolder dataFolder, int fileNum, int recordNum, XioDictionary dictionary)
        {
            _folder = dataFolder;
            _file = RecordStore.FileName(dataFolder, fileNum, recordNum.ToString(CultureInfo.InvariantCulture));
        }

        public int NumRecords
        {
            get { return RecordStore.Load(_file).Count; }
        }

        /// <summary>
        /// Switches row-level security on for each pair of file number and authorisation number
        /// (int[2]). No record here carries authorisation data, so reads are not filtered.
        /// </summary>
        public void EnableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            foreach (int[] pair in listOfFileAndAuthNumbers)
            {
                _folder.RowLevelSecurity.Add(pair[0] + "/" + pair[1]);
            }
        }

        public void DisableRLS(ArrayList listOfFileAndAuthNumbers)
        {
            foreach (int[] pair in listOfFileAndAuthNumbers)
            {
                _folder.RowLevelSecurity.Remove(pair[0] + "/" + pair[1]);
            }
        }
    }
}
