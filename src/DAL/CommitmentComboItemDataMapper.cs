using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for CommitmentComboItem objects
  /// </summary>
  public class CommitmentComboItemDataMapper : IDataMapper
  {
      /// <summary>
      /// The record number in the job cost master file.
      /// </summary>
      public const int RecordId = JCMasterDefs.CommitmentRecordNum;

      /// <summary>
      /// The keys the repository reads this record by.
      /// </summary>
      public enum Indexes
      {
          Vendor = JCMasterDefs.CommitmentByVendorCommitmentAlternateKey
      }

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
        "SUB",
        "SDESC",
        "SVENDOR",
        "SCLOSED"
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
      // Key 1 has no case and throws like any other key number not handled here.
      switch (keyNum)
      {
          case 0:
              keyFields.Add("SUB");
              break;
          // Key 2 orders by vendor first and then commitment, which lets a vendor's commitments be
          // read together; the order of the two fields matters.
          case JCMasterDefs.CommitmentByVendorCommitmentAlternateKey:
              keyFields.Add("SVENDOR");
              keyFields.Add("SUB");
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
      // Try ICommitmentComboItem
      ICommitmentComboItem instance = dataObject as ICommitmentComboItem;
      // Other object types and unknown field names are ignored without an error.
      if (instance != null)
      {
        switch (fieldName)
        {
          case "SUB":
              instance.Commitment = (System.String)value;
              break;
          
          case "SDESC":
              instance.Description = (System.String)value;
              break;
          
          case "SVENDOR":
              instance.Vendor = (System.String)value;
              break;
          
          // Closed is unboxed as Boolean, so a null value throws.
          case "SCLOSED":
              instance.Closed = (System.Boolean)value;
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

      // Try ICommitmentComboItem
      ICommitmentComboItem instance = dataObject as ICommitmentComboItem;
      if (instance != null)
      {
        switch (fieldName)
        {
          case "SUB":
              value = instance.Commitment;
              break;
          
          case "SDESC":
              value = instance.Description;
              break;
          
          case "SVENDOR":
              value = instance.Vendor;
              break;
          
          case "SCLOSED":
              value = instance.Closed;
              break;
        }
      }
      // Null is returned for unknown names or for an object that is not an ICommitmentComboItem.
      return value;
    }

    #endregion
  }
}
