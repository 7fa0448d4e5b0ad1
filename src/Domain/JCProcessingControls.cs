/*
 * Plain holder for the last-used or next values of several counters and a batch. Each property
 * only reads or writes its own private field, with no validation and no change events.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// Summary description for JCProcessingControls.
	/// </summary>
	public class JCProcessingControls : IJCProcessingControls
	{
		#region Private Fields
		private string _LastBatch;
		private uint _LastAdjustmentID;
		private double _NextDocID;
		private double _LastLienWaiver; 
		private double _LastCertifiedReport;
		private double _LastJobMiscCompliance;
		private double _LastSecondaryVendor; 
		#endregion

		#region Public Properties
		public string LastBatch
		{
			get {return _LastBatch;}
			set{_LastBatch = value;}
		}

		/// <summary>
		/// uint is not a CLS-compliant type, so this attribute is required on a public member of
		/// that type. Languages limited to the CLS may not be able to use this property.
		/// </summary>
		[CLSCompliant(false)]
		public uint LastAdjustmentID
		{
			get {return _LastAdjustmentID;}
			set{_LastAdjustmentID = value;}
		}

		public double NextDocID
		{
			get {return _NextDocID;}
			set{_NextDocID = value;}
		}

		public double LastLienWaiver
		{
			get {return _LastLienWaiver;}
			set{_LastLienWaiver = value;}
		}

		public double LastCertifiedReport
		{
			get {return _LastCertifiedReport;}
			set{_LastCertifiedReport = value;}
		}

		public double LastJobMiscCompliance
		{
			get {return _LastJobMiscCompliance;}
			set{_LastJobMiscCompliance = value;}
		}

		public double LastSecondaryVendor
		{
			get {return _LastSecondaryVendor;}
			set{_LastSecondaryVendor = value;}
		}

	#endregion

	}
}
