using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for APEFTSettings objects
  /// </summary>
  public class APEFTSettingsDataMapper : IDataMapper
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
        "DDCORIG",
        "DDCDDC",
        "DDCRII",
        "DDCRBR",
        "DDCRACC",
        "DDCSII",
        "DDCSBR",
        "DDCSACC",
        "DDCOHR",
        "DDCITR"
      });
    }

    /// <summary>
    /// Gets the names of all the fields in a given key.
    /// </summary>
    /// <param name="keyNum">The key number to get the field names for.</param>
    /// <returns></returns>
    public IEnumerable<string> GetKeyFields(int keyNum)
    {
      // This record has no lookup keys, so every key number throws NotImplementedException.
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
      // Try IAPEFTSettings
      IAPEFTSettings instance = dataObject as IAPEFTSettings;
      // The unboxing casts need exact types: UInt32 and UInt16 here are not interchangeable with
      // Int32, and a mismatched boxed value throws InvalidCastException.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "DDCORIG":
              instance.OriginatorsID = (System.String)value;
              break;
          
          case "DDCDDC":
              instance.DestinationDataCentre = (System.UInt32)value;
              break;
          
          case "DDCRII":
              instance.ReturnsInstitutionID = (System.UInt16)value;
              break;
          
          case "DDCRBR":
              instance.ReturnsBranchRoutingNumber = (System.UInt32)value;
              break;
          
          case "DDCRACC":
              instance.ReturnsAccountNumber = (System.String)value;
              break;
          
          case "DDCSII":
              instance.SettlementInstitutionID = (System.UInt16)value;
              break;
          
          case "DDCSBR":
              instance.SettlementBranchRoutingNumber = (System.UInt32)value;
              break;
          
          // Unlike DDCRACC, which is read as a String, this field is unboxed as a Byte, so the
          // stored value must be boxed as a Byte.
          case "DDCSACC":
              instance.SettlementAccountNumber = (System.Byte)value;
              break;
          
          case "DDCOHR":
              instance.IncludeOptionalHardReturn = (System.Boolean)value;
              break;
          
          case "DDCITR":
              instance.IncludeItemTrace = (System.Boolean)value;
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

      // Try IAPEFTSettings
      IAPEFTSettings instance = dataObject as IAPEFTSettings;
      if (instance != null)
      {
        // The names here must match SetField so that values read in can be written back under the
        // same names.
        switch (fieldName)
        {
          case "DDCORIG":
              value = instance.OriginatorsID;
              break;
          
          case "DDCDDC":
              value = instance.DestinationDataCentre;
              break;
          
          case "DDCRII":
              value = instance.ReturnsInstitutionID;
              break;
          
          case "DDCRBR":
              value = instance.ReturnsBranchRoutingNumber;
              break;
          
          case "DDCRACC":
              value = instance.ReturnsAccountNumber;
              break;
          
          case "DDCSII":
              value = instance.SettlementInstitutionID;
              break;
          
          case "DDCSBR":
              value = instance.SettlementBranchRoutingNumber;
              break;
          
          case "DDCSACC":
              value = instance.SettlementAccountNumber;
              break;
          
          case "DDCOHR":
              value = instance.IncludeOptionalHardReturn;
              break;
          
          case "DDCITR":
              value = instance.IncludeItemTrace;
              break;
        }
      }
      // Null comes back for unknown names or for an object that is not an IAPEFTSettings.
      return value;
    }

    #endregion
  }
}
