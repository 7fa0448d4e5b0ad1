using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL.DataMappers
{
  /// <summary>
  /// Implements mapping for ARCustomer objects
  /// </summary>
  public class ARCustomerDataMapper : IDataMapper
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
        "CUST",
        "CNAME",
        "CSTATUS"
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
      // Key 0 is the customer code alone; other key numbers throw NotImplementedException.
      switch (keyNum)
      {
          case 0:
              keyFields.Add("CUST");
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
      // Try IARCustomer
      IARCustomer instance = dataObject as IARCustomer;
      // Other object types and unknown field names are ignored without an error.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "CUST":
              instance.Customer = (System.String) value;
              break;
          case "CNAME":
              instance.Name = (System.String) value;
              break;
          // Status is unboxed as Int16, so a null or differently typed value throws
          // InvalidCastException.
          case "CSTATUS":
              instance.Status = (System.Int16) value;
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

      // Try IARCustomer
      IARCustomer instance = dataObject as IARCustomer;
      if (instance != null)
      {
        switch (fieldName)
        {
          case "CUST":
            value = instance.Customer;
            break;
          case "CNAME":
            value = instance.Name;
            break;
          case "CSTATUS":
            value = instance.Status;
            break;
        }
      }
      // Null is returned for unknown names or for an object that is not an IARCustomer.
      return value;
    }

    #endregion
  }
}
