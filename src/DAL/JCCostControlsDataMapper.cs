/*
 * Maps the cost-controls record, whose single named column is read into ProbhibClosedJob, to and
 * from an IJCCostControls object. No keys are defined, so GetKeyFields throws for every key
 * number, and all reads and writes go through SetField and GetField by column name. RecordId
 * exposes JCMasterDefs.JCCostControlsHeaderNum as a public constant.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class JCCostControlsDataMapper : IDataMapper
	{
	    /// <summary>
	    /// The header number in the job cost master file.
	    /// </summary>
	    public const int RecordId = JCMasterDefs.JCCostControlsHeaderNum;

		public void BeginLoadData(object dataObject)
		{

			INotifyLoadData notifyLoadData = dataObject as INotifyLoadData;
			if (notifyLoadData != null)
			{
				notifyLoadData.BeginLoadData();
			}
		}

		public void EndLoadData(object dataObject)
		{

			INotifyLoadData notifyLoadData = dataObject as INotifyLoadData;
			if (notifyLoadData != null)
			{
				notifyLoadData.EndLoadData();
			}
		}

		public IEnumerable<string> GetFields()
		{
			return new List<string>(new string[]{
				"CPROHIB"});
		}

		/// <summary>
		/// The switch has only a default branch, so every key number, 0 included, throws
		/// NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			switch (keyNum)
			{
				default:
					throw new NotImplementedException();
			}
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			IJCCostControls costControls = dataObject as IJCCostControls;
			if (costControls != null)
			{
				switch (fieldName)
				{
					case "CPROHIB":
						// The value must be a boxed bool; any other boxed type throws
						// InvalidCastException.
						costControls.ProbhibClosedJob = (bool)value;
						break;
					default:
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
			IJCCostControls costControls = dataObject as IJCCostControls;
			object value = null;
			if (costControls != null)
			{
				switch (fieldName)
				{
					case "CPROHIB":
						value = costControls.ProbhibClosedJob;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
