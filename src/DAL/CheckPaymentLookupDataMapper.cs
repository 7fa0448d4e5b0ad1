using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for CheckPaymentLookup objects
  /// </summary>
  public class CheckPaymentLookupDataMapper : IDataMapper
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
        "CBANK",
        "CHECK",
        "CPMTID"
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
      // The key is composite, with bank account first and then check number; check numbers are
      // looked up per bank account, and callers must give key values in this order.
      switch (keyNum)
      {
          case 0:
              keyFields.Add("CBANK");
              keyFields.Add("CHECK");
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
      // Try ICheckPaymentLookup
      ICheckPaymentLookup instance = dataObject as ICheckPaymentLookup;
      // Other object types and unknown field names are ignored without an error.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "CBANK":
              instance.BankAccount = (System.String)value;
              break;
          
          // The check number is unboxed as UInt32 and the payment ID as Double, so an Int32 value
          // throws InvalidCastException.
          case "CHECK":
              instance.Check = (System.UInt32)value;
              break;
          
          case "CPMTID":
              instance.PaymentID = (System.Double)value;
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

      // Try ICheckPaymentLookup
      ICheckPaymentLookup instance = dataObject as ICheckPaymentLookup;
      if (instance != null)
      {
        switch (fieldName)
        {
          case "CBANK":
              value = instance.BankAccount;
              break;
          
          case "CHECK":
              value = instance.Check;
              break;
          
          case "CPMTID":
              value = instance.PaymentID;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an ICheckPaymentLookup.
      return value;
    }

    #endregion
  }
}
