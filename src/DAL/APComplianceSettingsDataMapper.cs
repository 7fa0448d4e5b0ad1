using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
  /// <summary>
  /// Implements mapping for APComplianceSettings objects
  /// </summary>
  public class APComplianceSettingsDataMapper : IDataMapper
  {
    #region IDataMapper Members

    /// <summary>
    /// Notifies the object that data is about to be loaded into it.
    /// </summary>
    /// <param name="dataObject">The object being notified.</param>
    /// <remarks>Whether or not this is called depends on whether the underlying data provider supports notification or not</remarks>
    public void BeginLoadData(object dataObject)
    {
      // Objects that do not implement INotifyLoadData are skipped silently, so a mapper can fill
      // plain objects as well as notifying ones.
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
      // EndLoadData pairs with BeginLoadData; if a load fails between them, this is never reached
      // and the object stays in its loading state.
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
        "SCCRCDT",
        "SCLWORV",
        "SCLWGC",
        "SCLWFC",
        "SCLWCTD",
        "SCLWGU",
        "SCLWFU",
        "SCLWUTD",
        "SCLWCPF",
        "SCLWCFF",
        "SCLWUPF",
        "SCLWUFF",
        "SCLWPIW",
        "SCLWSPW",
        "SCLWPYE",
        "SCCRPIW",
        "SCCRSPW",
        "SCCRPYE",
        "SCINPIW",
        "SCINSPW",
        "SCINPYE",
        "SCMCPIW",
        "SCMCSPW",
        "SCMCPYE"
      });
    }

    /// <summary>
    /// Gets the names of all the fields in a given key.
    /// </summary>
    /// <param name="keyNum">The key number to get the field names for.</param>
    /// <returns></returns>
    public IEnumerable<string> GetKeyFields(int keyNum)
    {
      // This record has no lookup keys, so every key number, including 0, throws
      // NotImplementedException.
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
      // Try IAPComplianceSettings
      IAPComplianceSettings instance = dataObject as IAPComplianceSettings;
      // An object that is not an IAPComplianceSettings is ignored, and so is an unknown field
      // name; neither throws.
      if (instance != null)
      {
        switch (fieldName)
        {
          // The casts unbox, so the stored value must be exactly Int16, Boolean or String as
          // written; a boxed int for an Int16 field throws InvalidCastException. A null value
          // throws for the value-type fields but sets null for the String fields.
          case "SCCRCDT":
              instance.CRComplianceCutoffDate = (System.Int16)value;
              break;
          
          case "SCLWORV":
              instance.OverrideVendorLW = (System.Boolean)value;
              break;
          
          case "SCLWGC":
              instance.GenerateCondLW = (System.Int16)value;
              break;
          
          case "SCLWFC":
              instance.FinalCondLWAmt = (System.Int16)value;
              break;
          
          case "SCLWCTD":
              instance.ConditionalLWThruDate = (System.Int16)value;
              break;
          
          case "SCLWGU":
              instance.GenerateUncondLW = (System.Int16)value;
              break;
          
          case "SCLWFU":
              instance.FinalUncondLWAmt = (System.Int16)value;
              break;
          
          case "SCLWUTD":
              instance.UncondLWThruDate = (System.Int16)value;
              break;
          
          case "SCLWCPF":
              instance.ConditionalPartialFormat = (System.String)value;
              break;
          
          case "SCLWCFF":
              instance.ConditionalFinalFormat = (System.String)value;
              break;
          
          case "SCLWUPF":
              instance.UnconditionalPartialFormat = (System.String)value;
              break;
          
          case "SCLWUFF":
              instance.UnconditionalFinalFormat = (System.String)value;
              break;
          
          case "SCLWPIW":
              instance.WarnLWAtInvoiceEntry = (System.Boolean)value;
              break;
          
          case "SCLWSPW":
              instance.WarnLWAtSelectToPay = (System.Boolean)value;
              break;
          
          case "SCLWPYE":
              instance.ErrorLWAtPayment = (System.Boolean)value;
              break;
          
          case "SCCRPIW":
              instance.WarnCRAtInvoiceEntry = (System.Boolean)value;
              break;
          
          case "SCCRSPW":
              instance.WarnCRAtSelectToPay = (System.Boolean)value;
              break;
          
          case "SCCRPYE":
              instance.ErrorCRAtPayment = (System.Boolean)value;
              break;
          
          case "SCINPIW":
              instance.WarnInsAtInvoiceEntry = (System.Boolean)value;
              break;
          
          case "SCINSPW":
              instance.WarnInsAtSelectToPay = (System.Boolean)value;
              break;
          
          case "SCINPYE":
              instance.ErrorInsAtPayment = (System.Boolean)value;
              break;
          
          case "SCMCPIW":
              instance.WarnMiscAtInvoiceEntry = (System.Boolean)value;
              break;
          
          case "SCMCSPW":
              instance.WarnMiscAtSelectToPay = (System.Boolean)value;
              break;
          
          case "SCMCPYE":
              instance.ErrorMiscAtPayment = (System.Boolean)value;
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

      // Try IAPComplianceSettings
      IAPComplianceSettings instance = dataObject as IAPComplianceSettings;
      if (instance != null)
      {
        // This switch must cover the same names as SetField and GetFields so that a round trip
        // keeps every field.
        switch (fieldName)
        {
          case "SCCRCDT":
              value = instance.CRComplianceCutoffDate;
              break;
          
          case "SCLWORV":
              value = instance.OverrideVendorLW;
              break;
          
          case "SCLWGC":
              value = instance.GenerateCondLW;
              break;
          
          case "SCLWFC":
              value = instance.FinalCondLWAmt;
              break;
          
          case "SCLWCTD":
              value = instance.ConditionalLWThruDate;
              break;
          
          case "SCLWGU":
              value = instance.GenerateUncondLW;
              break;
          
          case "SCLWFU":
              value = instance.FinalUncondLWAmt;
              break;
          
          case "SCLWUTD":
              value = instance.UncondLWThruDate;
              break;
          
          case "SCLWCPF":
              value = instance.ConditionalPartialFormat;
              break;
          
          case "SCLWCFF":
              value = instance.ConditionalFinalFormat;
              break;
          
          case "SCLWUPF":
              value = instance.UnconditionalPartialFormat;
              break;
          
          case "SCLWUFF":
              value = instance.UnconditionalFinalFormat;
              break;
          
          case "SCLWPIW":
              value = instance.WarnLWAtInvoiceEntry;
              break;
          
          case "SCLWSPW":
              value = instance.WarnLWAtSelectToPay;
              break;
          
          case "SCLWPYE":
              value = instance.ErrorLWAtPayment;
              break;
          
          case "SCCRPIW":
              value = instance.WarnCRAtInvoiceEntry;
              break;
          
          case "SCCRSPW":
              value = instance.WarnCRAtSelectToPay;
              break;
          
          case "SCCRPYE":
              value = instance.ErrorCRAtPayment;
              break;
          
          case "SCINPIW":
              value = instance.WarnInsAtInvoiceEntry;
              break;
          
          case "SCINSPW":
              value = instance.WarnInsAtSelectToPay;
              break;
          
          case "SCINPYE":
              value = instance.ErrorInsAtPayment;
              break;
          
          case "SCMCPIW":
              value = instance.WarnMiscAtInvoiceEntry;
              break;
          
          case "SCMCSPW":
              value = instance.WarnMiscAtSelectToPay;
              break;
          
          case "SCMCPYE":
              value = instance.ErrorMiscAtPayment;
              break;
        }
      }
      // Null is returned for an unknown field name or the wrong object type, and that cannot be
      // told apart from a String field that holds null.
      return value;
    }

    #endregion
  }
}
