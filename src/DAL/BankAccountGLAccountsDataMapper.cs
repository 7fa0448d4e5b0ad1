using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for BankAccountGLAccounts objects
  /// </summary>
  public class BankAccountGLAccountsDataMapper : IDataMapper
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
        "BANKACC",
        "BDESC",
        "BRECVLD",
        "BRCCASH",
        "BMLTCSH",
        "BGENCSH"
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
      // Key 0 is the bank account code alone; other key numbers throw.
      switch (keyNum)
      {
          case 0:
              keyFields.Add("BANKACC");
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
      // Try IBankAccountGLAccounts
      IBankAccountGLAccounts instance = dataObject as IBankAccountGLAccounts;
      // The cases come in a different order from GetFields (BGENCSH before BMLTCSH); lookup is by
      // name, so the order has no effect.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "BANKACC":
              instance.BankAccount = (System.String)value;
              break;
          
          case "BDESC":
              instance.Description = (System.String)value;
              break;
          
          // The flag fields are unboxed as Boolean and throw if the value is null.
          case "BRECVLD":
              instance.ValidReceivablesBankAcct = (System.Boolean)value;
              break;
          
          case "BRCCASH":
              instance.ReceivablesGLAccount = (System.String)value;
              break;
          
          case "BGENCSH":
              instance.GeneralGLAccount = (System.String)value;
              break;
          
          case "BMLTCSH":
              instance.MultipleCashAccounts = (System.Boolean)value;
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

      // Try IBankAccountGLAccounts
      IBankAccountGLAccounts instance = dataObject as IBankAccountGLAccounts;
      if (instance != null)
      {
        // The names must match SetField so that each value round-trips.
        switch (fieldName)
        {
          case "BANKACC":
              value = instance.BankAccount;
              break;
          
          case "BDESC":
              value = instance.Description;
              break;
          
          case "BRECVLD":
              value = instance.ValidReceivablesBankAcct;
              break;
          
          case "BRCCASH":
              value = instance.ReceivablesGLAccount;
              break;
          
          case "BGENCSH":
              value = instance.GeneralGLAccount;
              break;
          
          case "BMLTCSH":
              value = instance.MultipleCashAccounts;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an IBankAccountGLAccounts.
      return value;
    }

    #endregion
  }
}
