using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for APVendor objects
  /// </summary>
  public class APVendorDataMapper : IDataMapper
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
        "VENDOR",
        "VNAME",
        "VCEML1",
        "VCEML2",
        "VTYPE",
        "VCOMPID"
      });
    }

    /// <summary>
    /// Gets the names of all the fields in a given key.
    /// </summary>
    /// <param name="keyNum">The key number to get the field names for.</param>
    /// <returns></returns>
    public IEnumerable<string> GetKeyFields(int keyNum)
    {
      // Create list of key fields
      List<string> keyFields = new List<string>();
      // Key 0 is the vendor code alone; every other key number throws NotImplementedException.
      switch (keyNum)
      {
          case 0:
              keyFields.Add("VENDOR");
              break;
          default:
            throw new NotImplementedException();
      }
      return keyFields;
    }

    /// <summary>
    /// Maps one of the fields for a given object.
    /// </summary>
    /// <param name="dataObject">The object being mapped.</param>
    /// <param name="fieldName">The name of the field being mapped.</param>
    /// <param name="value">The value of the field being mapped.</param>
    public void SetField(object dataObject, string fieldName, object value)
    {
      // Try IAPVendor
      IAPVendor instance = dataObject as IAPVendor;
      // Other object types and unknown field names are ignored without an error.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "VENDOR":
              instance.Vendor = (System.String)value;
              break;
          
          case "VNAME":
              instance.Name = (System.String)value;
              break;
          
          case "VCEML1":
              instance.Contact1Email = (System.String)value;
              break;
          
          case "VCEML2":
              instance.Contact2Email = (System.String)value;
              break;
          
          // Type is unboxed as Int16; the other fields are strings and accept null.
          case "VTYPE":
              instance.Type = (System.Int16)value;
              break;
          
          case "VCOMPID":
              instance.ABCompanyID = (System.String)value;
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

      // Try IAPVendor
      IAPVendor instance = dataObject as IAPVendor;
      if (instance != null)
      {
        // The names must match SetField and GetFields so that a round trip keeps every field.
        switch (fieldName)
        {
          case "VENDOR":
              value = instance.Vendor;
              break;
          
          case "VNAME":
              value = instance.Name;
              break;
          
          case "VCEML1":
              value = instance.Contact1Email;
              break;
          
          case "VCEML2":
              value = instance.Contact2Email;
              break;
          
          case "VTYPE":
              value = instance.Type;
              break;
          
          case "VCOMPID":
              value = instance.ABCompanyID;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an IAPVendor.
      return value;
    }

    #endregion
  }
}
