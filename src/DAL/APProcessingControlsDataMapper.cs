using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for APProcessingControls objects
  /// </summary>
  public class APProcessingControlsDataMapper : IDataMapper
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
        "LASTRUN",
        "LASTBAT",
        "LASTPMT",
        "LASTCID",
        "LASTLW",
        "LASTVMC",
        "LASTEPR"
      });
    }

    /// <summary>
    /// Gets the names of all the fields in a given key.
    /// </summary>
    /// <param name="keyNum">The key number to get the field names for.</param>
    /// <returns></returns>
    public IEnumerable<string> GetKeyFields(int keyNum)
    {
      // This record has no lookup keys, so every key number throws.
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
      // Try IAPProcessingControls
      IAPProcessingControls instance = dataObject as IAPProcessingControls;
      // The counters are unboxed as stored: LASTRUN as UInt32, the ID fields as Double and LASTBAT
      // and LASTEPR as String. A value boxed as any other numeric type throws
      // InvalidCastException.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "LASTRUN":
              instance.LastRun = (System.UInt32)value;
              break;
          
          case "LASTBAT":
              instance.LastBatch = (System.String)value;
              break;
          
          case "LASTPMT":
              instance.LastPaymentID = (System.Double)value;
              break;
          
          case "LASTCID":
              instance.LastCreditCardID = (System.Double)value;
              break;
          
          case "LASTLW":
              instance.LastLienWaiverID = (System.Double)value;
              break;
          
          case "LASTVMC":
              instance.LastVendorMiscID = (System.Double)value;
              break;
          
          case "LASTEPR":
              instance.LastElectronicPmtRef = (System.String)value;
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

      // Try IAPProcessingControls
      IAPProcessingControls instance = dataObject as IAPProcessingControls;
      if (instance != null)
      {
        // The names must match SetField so that the counters round-trip without loss.
        switch (fieldName)
        {
          case "LASTRUN":
              value = instance.LastRun;
              break;
          
          case "LASTBAT":
              value = instance.LastBatch;
              break;
          
          case "LASTPMT":
              value = instance.LastPaymentID;
              break;
          
          case "LASTCID":
              value = instance.LastCreditCardID;
              break;
          
          case "LASTLW":
              value = instance.LastLienWaiverID;
              break;
          
          case "LASTVMC":
              value = instance.LastVendorMiscID;
              break;
          
          case "LASTEPR":
              value = instance.LastElectronicPmtRef;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an IAPProcessingControls.
      return value;
    }

    #endregion
  }
}
