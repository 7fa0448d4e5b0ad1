using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for APIGeneral objects
  /// </summary>
  public class APIGeneralDataMapper : IDataMapper
  {
    #region IDataMapper Members

    /// <summary>
    /// Notifies the object that data is about to be loaded into it.
    /// </summary>
    /// <param name="dataObject">The object being notified.</param>
    /// <remarks>Whether or not this is called depends on whether the underlying data provider supports notification or not</remarks>
    public void BeginLoadData(object dataObject)
    {
      INotifyLoadData notifier = dataObject as INotifyLoadData;
      if (notifier != null)
      {
        // Notify the object
        notifier.BeginLoadData();
      }
    }

    /// <summary>
    /// Notifies the object that all the data has been loaded into it.
    /// </summary>
    /// <param name="dataObject">The object being notified.</param>
    /// <remarks>Whether or not this is called depends on whether the underlying data provider supports notification or not</remarks>
    public void EndLoadData(object dataObject)
    {
      INotifyLoadData notifier = dataObject as INotifyLoadData;
      if (notifier != null)
      {
        // Notify the object
        notifier.EndLoadData();
      }
    }

    /// <summary>
    /// Gets the names of all the fields in the type of objects this data mapper maps.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetFields()
    {
      // List all the fields
      return new List<string>(new string[]
      {
        "LASTQR"
      });
    }

    /// <summary>
    /// Gets the names of all the fields in a given key.
    /// </summary>
    /// <param name="keyNum">The key number to get the field names for.</param>
    /// <returns></returns>
    public IEnumerable<string> GetKeyFields(int keyNum)
    {
      // This single-field record has no lookup keys, so every key number throws.
      switch (keyNum)
      {
          default:
            throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Maps one of the fields for a given object.
    /// </summary>
    /// <param name="dataObject">The object being mapped.</param>
    /// <param name="fieldName">The name of the field being mapped.</param>
    /// <param name="value">The value of the field being mapped.</param>
    public void SetField(object dataObject, string fieldName, object value)
    {
      // Try IAPIGeneral
      IAPIGeneral instance = dataObject as IAPIGeneral;
      // Ignored when the object is not an IAPIGeneral; a null or non-Double value throws on
      // unboxing.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "LASTQR":
              instance.LastInvLWQuickReceive = (System.Double)value;
              break;
        }
      }
    }

    /// <summary>
    /// Returns the value for a given field.
    /// </summary>
    /// <param name="dataObject">The object being mapped from.</param>
    /// <param name="fieldName">The name of the field being requested.</param>
    /// <returns></returns>
    public object GetField(object dataObject, string fieldName)
    {
      // Stub out value to return
      object value = null;

      // Try IAPIGeneral
      IAPIGeneral instance = dataObject as IAPIGeneral;
      if (instance != null)
      {
        switch (fieldName)
        {
          case "LASTQR":
              value = instance.LastInvLWQuickReceive;
              break;
        }
      }
      // Null means either an unknown field or the wrong object type.
      return value;
    }

    #endregion
  }
}
