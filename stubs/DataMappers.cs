// Stand-in for the host product's data-mapping contracts (Sage.Data.CRE). The real assembly ships
// with the host application; only the members the library implements or calls are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sage.Data.CRE
{
    /// <summary>
    /// Moves field values between a domain object and a record of the engine.
    /// </summary>
    public interface IDataMapper
    {
        void BeginLoadData(object dataObject);
        void EndLoadData(object dataObject);
        IEnumerable<string> GetFields();
        IEnumerable<string> GetKeyFields(int keyNum);
        void SetField(object dataObject, string fieldName, object value);
        object GetField(object dataObject, string fieldName);
    }

    /// <summary>
    /// A mapper whose records carry notes and attachment links besides their fields.
    /// </summary>
    public interface IDataMapperNotesAndAttachments
    {
        ArrayList GetLinks(object dataObject);
        string GetNotes(object dataObject);
        void SetLinks(object dataObject, ArrayList value);
        void SetNotes(object dataObject, string value);
    }

    /// <summary>
    /// Told by a mapper before and after the engine loads a record into the object.
    /// </summary>
    public interface INotifyLoadData
    {
        void BeginLoadData();
        void EndLoadData();
    }

    /// <summary>
    /// A record changed or went away since the caller read it. Carries the stored record, or null
    /// when it is gone.
    /// </summary>
    public class DataConflictWithObjectException : Exception
    {
        private readonly object _dataObject;

        public DataConflictWithObjectException(string message, object data)
            : base(message)
        {
            _dataObject = data;
        }

        public object DataObject
        {
            get { return _dataObject; }
        }
    }
}
