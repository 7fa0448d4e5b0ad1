// Stand-in for the host product's record engine: the plain-text storage under a DataFolder.
// One file a record type, "<fileNum>-<recordNum>.txt", and one a header, "<fileNum>-H<headerNum>.txt".
// Each line is a record: tab-separated cells "FIELD=Type:value" (Type is the .NET type name, such
// as String, Int16 or DateTime), led by "#=<id>" once the engine has written the file; backslash,
// tab and line breaks in a value are written \\, \t, \n and \r.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Sage.Data.CRE;

namespace Sage.Data.CRE.Transactional
{
    /// <summary>
    /// A record as stored: its id (its place in the order of writing) and its fields by name.
    /// </summary>
    internal sealed class StoredRecord
    {
        internal const string NotesField = "#NOTES";
        internal const string LinksField = "#LINKS";

        public int Id;
        public Dictionary<string, object> Fields = new Dictionary<string, object>();
    }

    /// <summary>
    /// Reads and writes the record files, holds the session locks, and moves fields between
    /// records and mappers.
    /// </summary>
    internal static class RecordStore
    {
        private static readonly Dictionary<string, DataFolder> Locks = new Dictionary<string, DataFolder>();

        public static string FileName(DataFolder folder, int fileNum, string part)
        {
            return Path.Combine(folder.Path, fileNum.ToString(CultureInfo.InvariantCulture) + "-" + part + ".txt");
        }

        public static List<StoredRecord> Load(string file)
        {
            var records = new List<StoredRecord>();
            if (!File.Exists(file))
            {
                return records;
            }
            int lastId = 0;
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
            {
                var record = new StoredRecord { Id = lastId + 1 };
                foreach (string cell in line.Split('\t'))
                {
                    int eq = cell.IndexOf('=');
                    string name = cell.Substring(0, eq);
                    if (name == "#")
                    {
                        record.Id = int.Parse(cell.Substring(eq + 1), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        record.Fields[name] = Parse(cell.Substring(eq + 1));
                    }
                }
                lastId = Math.Max(lastId, record.Id);
                records.Add(record);
            }
            return records;
        }

        public static void Save(string file, List<StoredRecord> records)
        {
            File.WriteAllLines(file, records.Select(r =>
                "#=" + r.Id.ToString(CultureInfo.InvariantCulture) +
                string.Concat(r.Fields.Select(f => "\t" + f.Key + "=" + Format(f.Value)))));
        }

        private static string Format(object value)
        {
            string text;
            if (value is DateTime)
            {
                text = ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            text = text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
            return value.GetType().Name + ":" + text;
        }

        private static object Parse(string cell)
        {
            int colon = cell.IndexOf(':');
            string typeName = cell.Substring(0, colon);
            var text = new StringBuilder();
            for (int i = colon + 1; i < cell.Length; i++)
            {
                char c = cell[i];
                if (c == '\\' && i + 1 < cell.Length)
                {
                    c = cell[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                text.Append(c);
            }
            switch (typeName)
            {
                case "DBNull":
                    return DBNull.Value;
                case "DateTime":
                    return DateTime.Parse(text.ToString(), CultureInfo.InvariantCulture);
                default:
                    return Convert.ChangeType(text.ToString(), Type.GetType("System." + typeName, true), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The fields a mapper writes, taken from the object.
        /// </summary>
        public static Dictionary<string, object> FieldsOf(IDataMapper mapper, object data)
        {
            var fields = new Dictionary<string, object>();
            foreach (string name in mapper.GetFields())
            {
                object value = mapper.GetField(data, name);
                if (value is Enum)
                {
                    value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
                }
                fields[name] = value;
            }
            var notes = mapper as IDataMapperNotesAndAttachments;
            if (notes != null)
            {
                fields[StoredRecord.NotesField] = notes.GetNotes(data);
                ArrayList links = notes.GetLinks(data);
                fields[StoredRecord.LinksField] = links == null ? null : string.Join("\n", links.ToArray());
            }
            return fields;
        }

        /// <summary>
        /// Writes a mapper's fields over a stored record, keeping the fields it does not map, and
        /// stamps the date and time fields. A null value is stored blank, as DBNull.
        /// </summary>
        public static void Write(StoredRecord record, Dictionary<string, object> fields)
        {
            DateTime now = DateTime.Now;
            foreach (KeyValuePair<string, object> field in fields)
            {
                object value = field.Value;
                if (field.Key.EndsWith("DSTMP") || field.Key.EndsWith("DSTAMP"))
                {
                    value = now.Date;
                }
                else if (field.Key.EndsWith("TSTMP") || field.Key.EndsWith("TSTAMP"))
                {
                    value = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                }
                record.Fields[field.Key] = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Loads the fields a record holds into the object through its mapper.
        /// </summary>
        public static void Read(IDataMapper mapper, object data, Dictionary<string, object> fields)
        {
            mapper.BeginLoadData(data);
            foreach (string name in mapper.GetFields())
            {
                object value;
                if (fields.TryGetValue(name, out value) && value is DBNull)
                {
                    SetBlank(mapper, data, name);
                }
                else if (value != null)
                {
                    mapper.SetField(data, name, value);
                }
            }
            var notes = mapper as IDataMapperNotesAndAttachments;
            if (notes != null)
            {
                object value;
                notes.SetNotes(data, fields.TryGetValue(StoredRecord.NotesField, out value) ? value as string ?? string.Empty : string.Empty);
                string links = fields.TryGetValue(StoredRecord.LinksField, out value) ? value as string : null;
                notes.SetLinks(data, string.IsNullOrEmpty(links) ? new ArrayList() : new ArrayList(links.Split('\n')));
            }
            mapper.EndLoadData(data);
        }

        /// <summary>
        /// A blank field reads as empty text, or as DBNull where the field does not take text.
        /// </summary>
        private static void SetBlank(IDataMapper mapper, object data, string name)
        {
            try
            {
                mapper.SetField(data, name, string.Empty);
            }
            catch (InvalidCastException)
            {
                mapper.SetField(data, name, DBNull.Value);
            }
        }

        /// <summary>
        /// Locks a record, or a header with id 0, for the session; false when another session
        /// holds it.
        /// </summary>
        public static bool Lock(DataFolder session, string file, int id)
        {
            lock (Locks)
            {
                DataFolder owner;
                string key = LockKey(file, id);
                if (Locks.TryGetValue(key, out owner) && owner != session)
                {
                    return false;
                }
                Locks[key] = session;
                return true;
            }
        }

        private static string LockKey(string file, int id)
        {
            return file + "#" + id.ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsLockedByOther(DataFolder session, string file, int id)
        {
            lock (Locks)
            {
                DataFolder owner;
                return Locks.TryGetValue(LockKey(file, id), out owner) && owner != session;
            }
        }

        /// <summary>
        /// Releases the session's locks: on one record, on every record of a file (id null), or
        /// everywhere (file null).
        /// </summary>
        public static void Unlock(DataFolder session, string file, int? id)
        {
            lock (Locks)
            {
                foreach (string key in Locks.Where(l => l.Value == session).Select(l => l.Key).ToList())
                {
                    if (file == null || (id == null ? key.StartsWith(file + "#") : key == LockKey(file, id.Value)))
                    {
                        Locks.Remove(key);
                    }
                }
            }
        }
    }
}
