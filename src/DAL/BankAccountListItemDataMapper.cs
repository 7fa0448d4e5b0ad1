using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for BankAccountListItem objects
  /// </summary>
  public class BankAccountListItemDataMapper : IDataMapper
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
        "BPRVALD",
        "BRECVLD",
        "BAPVALD",
        "BPMVALD",
        "BRMVALD"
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
      // Try IBankAccountListItem
      IBankAccountListItem instance = dataObject as IBankAccountListItem;
      // This mapper shares the BANKACC, BDESC and BRECVLD names with the GL-accounts mapper but
      // writes them into IBankAccountListItem properties.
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
          
          // Each validity flag is unboxed as Boolean, so a null or non-Boolean value throws.
          case "BPRVALD":
              instance.ValidPRBankAccount = (System.Boolean)value;
              break;
          
          case "BRECVLD":
              instance.ValidRcvblsBankAcct = (System.Boolean)value;
              break;
          
          case "BAPVALD":
              instance.ValidAPBankAccount = (System.Boolean)value;
              break;
          
          case "BPMVALD":
              instance.ValidPMBankAccount = (System.Boolean)value;
              break;
          
          case "BRMVALD":
              instance.ValidRMBankAccount = (System.Boolean)value;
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

      // Try IBankAccountListItem
      IBankAccountListItem instance = dataObject as IBankAccountListItem;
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
          
          case "BPRVALD":
              value = instance.ValidPRBankAccount;
              break;
          
          case "BRECVLD":
              value = instance.ValidRcvblsBankAcct;
              break;
          
          case "BAPVALD":
              value = instance.ValidAPBankAccount;
              break;
          
          case "BPMVALD":
              value = instance.ValidPMBankAccount;
              break;
          
          case "BRMVALD":
              value = instance.ValidRMBankAccount;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an IBankAccountListItem.
      return value;
    }

    #endregion
  }
}
