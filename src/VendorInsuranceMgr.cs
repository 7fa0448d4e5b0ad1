/*
 * Keeps an editable list of per-type vendor insurance rows that are split out of flat vendor
 * records, and writes edits back to those records under an optimistic concurrency check.
 * Add(IVendorInsuranceFlat) breaks one flat record into up to six rows, one per insurance type
 * present, and keeps that record as the vendor's snapshot in _originalVendors. Update,
 * Add(VendorInsurance) and Remove reread the record from the repository and compare the fields of
 * the row's type, and the attachments, against the snapshot. They throw a data conflict when these
 * differ; otherwise they copy the row into the flat record, save it and refresh the snapshot for
 * that type. Notes and links belong to the whole vendor record, so a change to them is copied onto
 * the vendor's other rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
	public class VendorInsuranceMgr
	{
		/// <summary>
		/// Repository used for every read and for saves of every vendor except the locked one.
		/// </summary>
		private IAPMasterRepository _apmRepository;
		/// <summary>
		/// Set only through SetVendorLockInformation and used by SaveFlatData for saves of
		/// _lockedVendor.
		/// </summary>
		private IAPMasterRepository _apmRepositoryVendorLock;
		/// <summary>
		/// One row per vendor and insurance type; VendorInsurances hands out this list itself.
		/// </summary>
		private List<VendorInsurance> _VendorInsuranceList = new List<VendorInsurance>();
		/// <summary>
		/// Snapshot of each vendor's flat record, keyed by vendor and refreshed type by type after
		/// each save; HasDataChangedUnderneath compares fresh reads against it to detect edits made
		/// elsewhere.
		/// </summary>
		private Dictionary<string, IVendorInsuranceFlat> _originalVendors = new Dictionary<string, IVendorInsuranceFlat>();

		/// <summary>
		/// When set, saves for this vendor go through the lock repository. See SaveFlatData.
		/// </summary>
		private string _lockedVendor = string.Empty;

		/// <summary>
		/// Only the main repository is set here; until SetVendorLockInformation is called,
		/// _lockedVendor stays empty and every save goes through _apmRepository.
		/// </summary>
		[System.CLSCompliant(false)]
		public VendorInsuranceMgr(IAPMasterRepository apmRepository)
		{
			_apmRepository = apmRepository;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so its contents follow later Add, Remove and
		/// Refresh calls.
		/// </summary>
		public IEnumerable<VendorInsurance> VendorInsurances
		{
			get { return _VendorInsuranceList; }
		}

		/// <summary>
		/// Replaces any earlier lock vendor and lock repository.
		/// </summary>
		[System.CLSCompliant(false)]
		public void SetVendorLockInformation(string vendor, IAPMasterRepository apmRepositoryVendorLock)
		{
			_lockedVendor = vendor;
			_apmRepositoryVendorLock = apmRepositoryVendorLock;
		}

		/// <summary>
		/// Prefers the snapshot already held for the vendor and reads the repository only for an
		/// untracked vendor; returns an empty string when neither has a record.
		/// </summary>
		public string GetVendorAttachments(string vendor)
		{
			string attachments = string.Empty;

			if (_originalVendors.Keys.Contains(vendor))
			{
				attachments = AttachmentsHelper.FormatAttachments(_originalVendors[vendor].Notes, _originalVendors[vendor].Links);
			}
			else
			{
				IVendorInsuranceFlat vfi = _apmRepository.GetVendorInsuranceByVendor(vendor);
				
				if (vfi != null)
				{
					attachments = AttachmentsHelper.FormatAttachments(vfi.Notes, vfi.Links);
				}
			}

			return attachments;
		}

		/// <summary>
		/// Ignores a vendor already tracked. Each of the six Has checks that passes appends one row
		/// of that type, and all of these rows share the record's notes, links and timestamp. The
		/// record becomes the snapshot only if at least one row was made, so a vendor with no
		/// insurance stays untracked and Add(VendorInsurance) stores its snapshot later.
		/// </summary>
		public void Add(IVendorInsuranceFlat vfi)
		{
			if (!_originalVendors.ContainsKey(vfi.Vendor))
			{
				bool hasInsurance = false;
				if (vfi.HasWorkersCompInsurance())
				{
					_VendorInsuranceList.Add(GetWorkersCompInsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (vfi.HasAutomobileInsurance())
				{
					_VendorInsuranceList.Add(GetAutomobileInsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (vfi.HasGeneralLiabilityInsurance())
				{
					_VendorInsuranceList.Add(GetGeneralLiabilityInsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (vfi.HasUmbrellaInsurance())
				{
					_VendorInsuranceList.Add(GetUmbrellaInsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (vfi.HasMisc1Insurance())
				{
					_VendorInsuranceList.Add(GetMisc1InsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (vfi.HasMisc2Insurance())
				{
					_VendorInsuranceList.Add(GetMisc2InsuranceFromVendor(vfi));
					hasInsurance = true;
				}

				if (hasInsurance)
				{
					_originalVendors.Add(vfi.Vendor, vfi);
				}
			}
		}

		/// <summary>
		/// Gives a new row the GeneralLiability type and returns 0 in every case.
		/// </summary>
		public int Initialize(VendorInsurance vi)
		{
			vi.Type = VendorInsurance.VendorInsuranceType.GeneralLiability;

			return 0;
		}

		public void Remove(VendorInsurance vi)
		{
			// A row whose DateTimeStamp is DateTime.MinValue returns here without reading or
			// writing the repository.
			if (vi.DateTimeStamp.Equals(DateTime.MinValue))
			{
				return;
			}

			IVendorInsuranceFlat vfi = _apmRepository.GetVendorInsuranceByVendor(vi.Vendor);

			// If the vendor record is gone, nothing is removed; a changed record throws from
			// HasDataChangedUnderneath, so the body runs only when disk matches the snapshot.
			if (vfi != null && !HasDataChangedUnderneath(vfi, vi, true))
			{
				// A new row with only Type set is pushed without attachments, so this type's
				// columns take that row's values while the other types' columns, notes and links
				// stay as they are.
				VendorInsurance viNew = new VendorInsurance();
				viNew.Type = vi.Type;
				
				PushChangesToFlatData(viNew, vfi, false);
				SaveFlatData(vfi);
				
				// The snapshot for this type is rebuilt from vfi after the save, so the next
				// conflict check compares against the values just written.
				UpdateOriginalVendor(vi, _originalVendors[vi.Vendor], vfi, false);

				// Removes every list row with this vendor and type, not only vi itself.
				_VendorInsuranceList.RemoveAll(ins => ins.Vendor == vi.Vendor && ins.Type == vi.Type);
			}
		}

		public void Update(VendorInsurance vi)
		{
			// Works on a fresh read; a missing record goes to the data conflict below.
			IVendorInsuranceFlat vfi = _apmRepository.GetVendorInsuranceByVendor(vi.Vendor);
			
			if (vfi != null)
			{
				if (!HasDataChangedUnderneath(vfi, vi, true))
				{
					// Both strings are taken before PushChangesToFlatData overwrites vfi's notes
					// and links, so vfiAttachments holds what was on disk before this save.
					string viAttachments = AttachmentsHelper.FormatAttachments(vi.Notes, vi.Links);
					string vfiAttachments = AttachmentsHelper.FormatAttachments(vfi.Notes, vfi.Links);

					PushChangesToFlatData(vi, vfi, true);
					SaveFlatData(vfi);
					UpdateOriginalVendor(vi, _originalVendors[vi.Vendor], vfi, true);
					// Copies the flat record's DateTimeStamp, as it stands after the save, onto
					// the edited row.
					vi.DateTimeStamp = vfi.DateTimeStamp;
					
					IEnumerable<VendorInsurance> viAry = _VendorInsuranceList.Where(ins => ins.Vendor == vi.Vendor && ins.Type == vi.Type);
					if (viAry.Count() == 1)
					{
						VendorInsurance origVi = viAry.First();
					}

					// Notes and links live once on the vendor record, so when this save changed
					// them the vendor's rows of other types are given the same values.
					if (!viAttachments.Equals(vfiAttachments))
					{
						UpdateAttachmentsOnOtherVendorInsuranceItems(vi, viAttachments);
					}
				}
			}
			else
			{
				// A missing vendor record is reported as a data conflict that carries no row.
				throw new DataConflictWithObjectException(
					RepTermCodeWrapper.ReplaceCustomDescriptions(
						string.Format("Data Conflict:  Vendor {0} no longer exists.", 
							vi.Vendor)),
					null);
			}
		}
		
		/// <summary>
		/// For each row of the same vendor but another type, parses the formatted string back into
		/// stripped notes and a links list and replaces that row's Notes and Links; the row of vi's
		/// own type is left alone.
		/// </summary>
		private void UpdateAttachmentsOnOtherVendorInsuranceItems(VendorInsurance vi, string attachments)
		{
			IEnumerable<VendorInsurance> viAry = _VendorInsuranceList.Where(ins => ins.Vendor == vi.Vendor && !ins.Type.Equals(vi.Type));
			
			foreach (VendorInsurance ins in viAry)
			{
				string strippedNotes = string.Empty;
				ArrayList linksArray = new ArrayList();

				AttachmentsHelper.ParseAttachments(attachments, out strippedNotes, out linksArray);
				ins.Links = linksArray;
				ins.Notes = strippedNotes;
			}
		}

		/// <summary>
		/// Adds a row of a type the vendor does not have yet and saves it into the vendor's flat
		/// record.
		/// </summary>
		public void Add(VendorInsurance vi)
		{
            IVendorInsuranceFlat vfi = _apmRepository.GetVendorInsuranceByVendor(vi.Vendor);
            
            if (vfi != null)
			{
				// For a vendor not yet tracked, the rows are split from a second read rather than
				// from vfi, which PushChangesToFlatData modifies below.
				if (!_originalVendors.ContainsKey(vfi.Vendor))
				{
                    IVendorInsuranceFlat newVFI = _apmRepository.GetVendorInsuranceByVendor(vi.Vendor);
					Add(newVFI);
					// Add(IVendorInsuranceFlat) stores no snapshot when the vendor has no
					// insurance yet; storing it here lets the _originalVendors lookups below
					// succeed either way.
					if (!_originalVendors.ContainsKey(newVFI.Vendor))
					{
						_originalVendors.Add(newVFI.Vendor, newVFI);
					}
				}
				
				// A row of this vendor and type already in the list, including one just split from
				// the record, blocks the add with ConstraintException before anything is written.
				IEnumerable<VendorInsurance> viAry = _VendorInsuranceList.Where(ins => ins.Vendor == vi.Vendor && ins.Type == vi.Type);
				if (viAry.Count() > 0)
				{
					string message = "An insurance certificate of this type already exists.";
					throw new ConstraintException(message);
				}
				
				if (!HasDataChangedUnderneath(vfi, vi, true))
				{
					// Both strings are taken before the push, so a difference means this save
					// changed the vendor's notes or links.
					string viAttachments = AttachmentsHelper.FormatAttachments(vi.Notes, vi.Links);
					string vfiAttachments = AttachmentsHelper.FormatAttachments(vfi.Notes, vfi.Links);

					PushChangesToFlatData(vi, vfi, true);
					SaveFlatData(vfi);
					UpdateOriginalVendor(vi, _originalVendors[vi.Vendor], vfi, true);
					vi.DateTimeStamp = vfi.DateTimeStamp;
					// Unlike Update, the row itself is appended to the list once the save has gone
					// through.
					_VendorInsuranceList.Add(vi);
					
					if (!viAttachments.Equals(vfiAttachments))
					{
						UpdateAttachmentsOnOtherVendorInsuranceItems(vi, viAttachments);
					}
				}
			}
			else
			{
				// Unlike Update, a missing vendor record here throws DataException rather than
				// DataConflictWithObjectException.
				throw new DataException(
					RepTermCodeWrapper.ReplaceCustomDescriptions(250,
						string.Format("Data Conflict:  Vendor {0} no longer exists.", 
							vi.Vendor)));
			}
		}

		/// <summary>
		/// The vendor-name comparison ignores case. Saves for the locked vendor go through the lock
		/// repository, and the lock is taken again after the write. Every other vendor uses the
		/// normal repository. A write the repository refuses throws a data conflict.
		/// </summary>
		private void SaveFlatData(IVendorInsuranceFlat vfi)
		{
			int rc;

			if (string.IsNullOrEmpty(_lockedVendor) ||
			    !_lockedVendor.Equals(vfi.Vendor, StringComparison.InvariantCultureIgnoreCase))
			{
				rc = _apmRepository.Update(vfi);
			}
			else
			{
				rc = _apmRepositoryVendorLock.Update(vfi);
				_apmRepositoryVendorLock.LockVendor(vfi.Vendor);
			}

			if (rc != 0)
			{
				throw new DataConflictWithObjectException(
					RepTermCodeWrapper.ReplaceCustomDescriptions(
						string.Format("Data Conflict:  Vendor {0} has changed.", vfi.Vendor)), null);
			}
		}
		/// <summary>
		/// Copies vi's fields for its type into the vendor's snapshot, and its notes and links too
		/// when includeAttachments is set, without touching the repository. It then appends vi to
		/// the list if no row of that vendor and type is there. The vendor must already be a key of
		/// _originalVendors, as the indexer throws KeyNotFoundException otherwise.
		/// </summary>
		public void RefreshOriginalVendorInsurance(VendorInsurance vi, bool includeAttachments)
		{
			if (_originalVendors[vi.Vendor] != null)
			{
				PushChangesToFlatData(vi, _originalVendors[vi.Vendor], includeAttachments);
				IEnumerable<VendorInsurance> viAry = _VendorInsuranceList.Where(ins => ins.Vendor == vi.Vendor && ins.Type == vi.Type);
				if (viAry.Count() == 0)
				{
					_VendorInsuranceList.Add(vi);
				}
			}
		}

		/// <summary>
		/// Without saving anything, resets the snapshot's fields for vi's type to the values now in
		/// the repository and drops the matching rows from the list. Snapshot notes and links are
		/// left alone, and if the repository returns no record, nothing changes.
		/// </summary>
		public void RemoveOriginalVendorInsurance(VendorInsurance vi)
		{
			IVendorInsuranceFlat vfi = _apmRepository.GetVendorInsuranceByVendor(vi.Vendor);

			if (vfi != null)
			{
				UpdateOriginalVendor(vi, _originalVendors[vi.Vendor], vfi, false);
				
				_VendorInsuranceList.RemoveAll(ins => ins.Vendor == vi.Vendor && ins.Type == vi.Type);
			}
		}

		/// <summary>
		/// Builds a row of vi's type from vfiFromDisk and writes it into origVfi, so the snapshot's
		/// columns for that type match the disk while its other types keep their earlier values.
		/// Only vi.Type is read from vi. With includeAttachments the disk record's notes and links
		/// also replace the snapshot's. A type outside the six listed throws
		/// NotFiniteNumberException.
		/// </summary>
		private void UpdateOriginalVendor(VendorInsurance vi, IVendorInsuranceFlat origVfi, IVendorInsuranceFlat vfiFromDisk, bool includeAttachments)
		{
			VendorInsurance updatedVi = null;

			if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Automobile))
			{
				updatedVi = GetAutomobileInsuranceFromVendor(vfiFromDisk);
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.GeneralLiability))
			{
				updatedVi = GetGeneralLiabilityInsuranceFromVendor(vfiFromDisk);
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Miscellaneous1))
			{
				updatedVi = GetMisc1InsuranceFromVendor(vfiFromDisk);
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Miscellaneous2))
			{
				updatedVi = GetMisc2InsuranceFromVendor(vfiFromDisk);
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Umbrella))
			{
				updatedVi = GetUmbrellaInsuranceFromVendor(vfiFromDisk);
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.WorkersComp))
			{
				updatedVi = GetWorkersCompInsuranceFromVendor(vfiFromDisk);
			}
			else
			{
				throw new NotFiniteNumberException();
			}

			PushChangesToFlatData(updatedVi, origVfi, includeAttachments);
		}

		/// <summary>
		/// Builds the WorkersComp row from the WorkComp columns. Received is derived rather than
		/// stored: a null WorkCompInsReceivedDt gives false and any date gives true. Notes, links
		/// and timestamp are the record's vendor-wide values.
		/// </summary>
		private VendorInsurance GetWorkersCompInsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
				Type = VendorInsurance.VendorInsuranceType.WorkersComp,
                Vendor = vfi.Vendor,
                Company = vfi.WorkCompInsCmpany,
                EffectiveDate = vfi.WorkCompEffectDt,
                ExpirationDate = vfi.WorkCompExpirDt,
                Limit = vfi.WorkCompInsLimit,
                Policy = vfi.WorkCompPolicyNum,
                Received = vfi.WorkCompInsReceivedDt.HasValue,
                Required = vfi.WorkCompInsProofReq,
                RequiredPerCommitment = vfi.WorkCompRequirePerCommitment,
                Override = vfi.WorkCompInsOverride,
                ReceivedDate = vfi.WorkCompInsReceivedDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes = vfi.Notes
            };
		}

		/// <summary>
		/// Same mapping as the WorkersComp builder, over the AutoIns columns; Received again
		/// follows whether AutoInsReceivedDt has a value.
		/// </summary>
		private VendorInsurance GetAutomobileInsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
                Type = VendorInsurance.VendorInsuranceType.Automobile,
                Vendor = vfi.Vendor,
                Company = vfi.AutoInsCompany,
                EffectiveDate = vfi.AutoInsEffectDt,
                ExpirationDate = vfi.AutoInsExpirDt,
                Limit = vfi.AutoInsLimit,
                Policy = vfi.AutoInsPolicyNum,
                Received = vfi.AutoInsReceivedDt.HasValue,
                Required = vfi.AutoInsProofReq,
                RequiredPerCommitment = vfi.AutoInsRequirePerCommitment,
                Override = vfi.AutoInsOverride,
                ReceivedDate = vfi.AutoInsReceivedDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes = vfi.Notes
            };
		}

		/// <summary>
		/// Same mapping over the GL and GenLiab columns; Received follows whether
		/// GenLiabInsReceivedDt has a value.
		/// </summary>
		private VendorInsurance GetGeneralLiabilityInsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
                Type = VendorInsurance.VendorInsuranceType.GeneralLiability,
                Vendor = vfi.Vendor,
                Company = vfi.GLInsCompany,
                EffectiveDate = vfi.GLInsEffectiveDt,
                ExpirationDate = vfi.GLInsExpirationDt,
                Limit = vfi.GLInsLimit,
                Policy = vfi.GLInsPolicyNumber,
                Received = vfi.GenLiabInsReceivedDt.HasValue,
                Required = vfi.GenLiabInsProofReq,
                RequiredPerCommitment = vfi.GenLiabInsReqPerCommitment,
                Override =vfi.GenLiabInsOverride,
                ReceivedDate = vfi.GenLiabInsReceivedDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes =vfi.Notes
            };
		}

		/// <summary>
		/// Same mapping over the Umbrella and Umb columns; Received follows whether
		/// UmbInsReceivedDt has a value.
		/// </summary>
		private VendorInsurance GetUmbrellaInsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
                Type = VendorInsurance.VendorInsuranceType.Umbrella,
                Vendor = vfi.Vendor,
                Company = vfi.UmbrellaInsCompany,
                EffectiveDate = vfi.UmbInsEffectiveDt,
                ExpirationDate = vfi.UmbInsExpirDt,
                Limit = vfi.UmbrellaInsLimit,
                Policy = vfi.UmbInsPolicyNum,
                Received = vfi.UmbInsReceivedDt.HasValue,
                Required = vfi.UmbrellaInsProofReq,
                RequiredPerCommitment = vfi.UmbRequirePerCommitment,
                Override = vfi.UmbrellaInsOverride,
                ReceivedDate = vfi.UmbInsReceivedDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes = vfi.Notes
            };
		}

		/// <summary>
		/// Same mapping over the Miscellaneous1 columns; Received follows whether
		/// Miscellans1InsRecvdDt has a value.
		/// </summary>
		private VendorInsurance GetMisc1InsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
                Type = VendorInsurance.VendorInsuranceType.Miscellaneous1,
                Vendor = vfi.Vendor,
                Company = vfi.Miscellaneous1InsCmpny,
                EffectiveDate = vfi.Miscellns1InsEffctvDt,
                ExpirationDate = vfi.Miscellanes1InsExprDt,
                Limit = vfi.Miscellaneous1InsLimit,
                Policy = vfi.Miscellns1InsPolcyNum,
                Received = vfi.Miscellans1InsRecvdDt.HasValue,
                Required = vfi.Miscellanes1InsPrfReq,
                RequiredPerCommitment = vfi.Misclln1InsReqperCmp,
                Override = vfi.Miscellaneous1InsOvrrd,
                ReceivedDate = vfi.Miscellans1InsRecvdDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes = vfi.Notes
            };
		}

		/// <summary>
		/// Same mapping over the Miscellaneous2 columns; Received follows whether
		/// Miscellans2InsRecvdDt has a value.
		/// </summary>
		private VendorInsurance GetMisc2InsuranceFromVendor(IVendorInsuranceFlat vfi)
		{
			return new VendorInsurance()
			{
                Type = VendorInsurance.VendorInsuranceType.Miscellaneous2,
                Vendor = vfi.Vendor,
                Company = vfi.Miscellaneous2InsCmpny,
                EffectiveDate = vfi.Miscellns2InsEffctvDt,
                ExpirationDate = vfi.Miscellanes2InsExprDt,
                Limit = vfi.Miscellaneous2InsLimit,
                Policy = vfi.Miscellns2InsPolcyNum,
                Received = vfi.Miscellans2InsRecvdDt.HasValue,
                Required = vfi.Miscellanes2InsPrfReq,
                RequiredPerCommitment = vfi.Misclln2InsReqperCmp,
                Override = vfi.Miscellaneous2InsOvrrd,
                ReceivedDate = vfi.Miscellans2InsRecvdDt,
                DateTimeStamp = vfi.DateTimeStamp,
                Links = vfi.Links,
                Notes = vfi.Notes
            };
		}

		/// <summary>
		/// Writes the nine columns of vi's type into vfi and leaves the other types' columns alone.
		/// Received is not written, only ReceivedDate, so a row's Received flag reaches the record
		/// only through its date; DateTimeStamp is not written either. Notes and links are copied
		/// only when includeAttachments is true, which Remove passes as false. Any other type
		/// throws NotImplementedException.
		/// </summary>
		private void PushChangesToFlatData(VendorInsurance vi, IVendorInsuranceFlat vfi, bool includeAttachments)
		{
			if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Automobile))
			{
				vfi.AutoInsCompany = vi.Company;
				vfi.AutoInsEffectDt = vi.EffectiveDate;
				vfi.AutoInsExpirDt = vi.ExpirationDate;
				vfi.AutoInsLimit = vi.Limit;
				vfi.AutoInsPolicyNum = vi.Policy;
				vfi.AutoInsProofReq = vi.Required;
				vfi.AutoInsRequirePerCommitment = vi.RequiredPerCommitment;
				vfi.AutoInsReceivedDt = vi.ReceivedDate;
				vfi.AutoInsOverride = vi.Override;
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.GeneralLiability))
			{
				vfi.GLInsCompany = vi.Company;
				vfi.GLInsLimit = vi.Limit;
				vfi.GLInsPolicyNumber = vi.Policy;
				vfi.GLInsEffectiveDt = vi.EffectiveDate;
				vfi.GLInsExpirationDt = vi.ExpirationDate;
				vfi.GenLiabInsProofReq = vi.Required;
				vfi.GenLiabInsReqPerCommitment = vi.RequiredPerCommitment;
				vfi.GenLiabInsReceivedDt = vi.ReceivedDate;
				vfi.GenLiabInsOverride = vi.Override;
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Umbrella))
			{
				vfi.UmbrellaInsCompany = vi.Company;
				vfi.UmbInsEffectiveDt = vi.EffectiveDate;
				vfi.UmbInsExpirDt = vi.ExpirationDate;
				vfi.UmbrellaInsLimit = vi.Limit;
				vfi.UmbInsPolicyNum = vi.Policy;
				vfi.UmbrellaInsProofReq = vi.Required;
				vfi.UmbRequirePerCommitment = vi.RequiredPerCommitment;
				vfi.UmbInsReceivedDt = vi.ReceivedDate;
				vfi.UmbrellaInsOverride = vi.Override;
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.WorkersComp))
			{
				vfi.WorkCompInsCmpany = vi.Company;
				vfi.WorkCompEffectDt = vi.EffectiveDate;
				vfi.WorkCompExpirDt = vi.ExpirationDate;
				vfi.WorkCompInsLimit = vi.Limit;
				vfi.WorkCompPolicyNum = vi.Policy;
				vfi.WorkCompInsReceivedDt = vi.ReceivedDate;
				vfi.WorkCompInsProofReq = vi.Required;
				vfi.WorkCompRequirePerCommitment = vi.RequiredPerCommitment;
				vfi.WorkCompInsOverride = vi.Override;
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Miscellaneous1))
			{
				vfi.Miscellaneous1InsCmpny = vi.Company;
				vfi.Miscellaneous1InsLimit = vi.Limit;
				vfi.Miscellns1InsPolcyNum = vi.Policy;
				vfi.Miscellans1InsRecvdDt = vi.ReceivedDate;
				vfi.Miscellanes1InsPrfReq = vi.Required;
				vfi.Misclln1InsReqperCmp = vi.RequiredPerCommitment;
				vfi.Miscellns1InsEffctvDt = vi.EffectiveDate;
				vfi.Miscellanes1InsExprDt = vi.ExpirationDate;
				vfi.Miscellaneous1InsOvrrd = vi.Override;
			}
			else if (vi.Type.Equals(VendorInsurance.VendorInsuranceType.Miscellaneous2))
			{
				vfi.Miscellaneous2InsCmpny = vi.Company;
				vfi.Miscellaneous2InsLimit = vi.Limit;
				vfi.Miscellns2InsPolcyNum = vi.Policy;
				vfi.Miscellans2InsRecvdDt = vi.ReceivedDate;
				vfi.Miscellanes2InsPrfReq = vi.Required;
				vfi.Misclln2InsReqperCmp = vi.RequiredPerCommitment;
				vfi.Miscellns2InsEffctvDt = vi.EffectiveDate;
				vfi.Miscellanes2InsExprDt = vi.ExpirationDate;
				vfi.Miscellaneous2InsOvrrd = vi.Override;
			}
			else
			{
				throw new NotImplementedException();
			}

			if (includeAttachments)
			{
				vfi.Links = vi.Links;
				vfi.Notes = vi.Notes;
			}
		}

		/// <summary>
		/// Reports whether the vendor's record on disk differs from the snapshot in the fields of
		/// vi's type or in its attachments. When throwIfDataConflict is set it throws
		/// DataConflictWithObjectException instead of returning true. Only vi.Type is read from vi;
		/// the row's own values play no part.
		/// </summary>
		private bool HasDataChangedUnderneath(IVendorInsuranceFlat vfi, VendorInsurance vi, bool throwIfDataConflict)
		{
			// Starts as true so that a vendor key mapped to a null snapshot counts as changed.
			bool hasDataChanged = true;
			VendorInsurance.VendorInsuranceType type = vi.Type;
			IVendorInsuranceFlat origVfi = null;
			VendorInsurance vendInsFromDisk = null;

			if (_originalVendors.TryGetValue(vfi.Vendor, out origVfi))
			{
				if (origVfi != null)
				{
					hasDataChanged = false;

					if (type == VendorInsurance.VendorInsuranceType.Automobile)
					{
						// All nine Automobile columns must match. For example, a snapshot
						// AutoInsLimit of 1000 against 2000 on disk sends this to the else branch,
						// and the exception then carries an Automobile row with limit 2000.
						if (vfi.AutoInsCompany.Equals(origVfi.AutoInsCompany) &&
						    vfi.AutoInsEffectDt.Equals(origVfi.AutoInsEffectDt) &&
						    vfi.AutoInsExpirDt.Equals(origVfi.AutoInsExpirDt) &&
						    vfi.AutoInsLimit.Equals(origVfi.AutoInsLimit) &&
						    vfi.AutoInsOverride.Equals(origVfi.AutoInsOverride) &&
						    vfi.AutoInsReceivedDt.Equals(origVfi.AutoInsReceivedDt) &&
						    vfi.AutoInsProofReq.Equals(origVfi.AutoInsProofReq) &&
						    vfi.AutoInsRequirePerCommitment.Equals(origVfi.AutoInsRequirePerCommitment) &&
						    vfi.AutoInsPolicyNum.Equals(origVfi.AutoInsPolicyNum))
						{
						}
						else
						{
							hasDataChanged = true;

							// The exception carries the disk's row only when the disk still has
							// this insurance type; otherwise vendInsFromDisk stays null.
							if (vfi.HasAutomobileInsurance())
							{
								vendInsFromDisk = GetAutomobileInsuranceFromVendor(vfi);
							}
						}
					}

					if (type == VendorInsurance.VendorInsuranceType.GeneralLiability)
					{
						if (vfi.GLInsCompany.Equals(origVfi.GLInsCompany) &&
						    vfi.GLInsLimit.Equals(origVfi.GLInsLimit) &&
						    vfi.GLInsPolicyNumber.Equals(origVfi.GLInsPolicyNumber) &&
						    vfi.GenLiabInsOverride.Equals(origVfi.GenLiabInsOverride) &&
						    vfi.GenLiabInsProofReq.Equals(origVfi.GenLiabInsProofReq) &&
						    vfi.GenLiabInsReqPerCommitment.Equals(origVfi.GenLiabInsReqPerCommitment) &&
						    vfi.GenLiabInsReceivedDt.Equals(origVfi.GenLiabInsReceivedDt) &&
						    vfi.GLInsEffectiveDt.Equals(origVfi.GLInsEffectiveDt) &&
						    vfi.GLInsExpirationDt.Equals(origVfi.GLInsExpirationDt))
						{
						}
						else
						{
							hasDataChanged = true;

							if (vfi.HasGeneralLiabilityInsurance())
							{
								vendInsFromDisk = GetGeneralLiabilityInsuranceFromVendor(vfi);
							}
						}
					}

					if (type == VendorInsurance.VendorInsuranceType.Umbrella)
					{
						if (vfi.UmbrellaInsCompany.Equals(origVfi.UmbrellaInsCompany) &&
						    vfi.UmbInsEffectiveDt.Equals(origVfi.UmbInsEffectiveDt) &&
						    vfi.UmbInsExpirDt.Equals(origVfi.UmbInsExpirDt) &&
						    vfi.UmbrellaInsLimit.Equals(origVfi.UmbrellaInsLimit) &&
						    vfi.UmbrellaInsOverride.Equals(origVfi.UmbrellaInsOverride) &&
						    vfi.UmbInsReceivedDt.Equals(origVfi.UmbInsReceivedDt) &&
						    vfi.UmbrellaInsProofReq.Equals(origVfi.UmbrellaInsProofReq) &&
						    vfi.UmbRequirePerCommitment.Equals(origVfi.UmbRequirePerCommitment) &&
						    vfi.UmbInsPolicyNum.Equals(origVfi.UmbInsPolicyNum))
						{
						}
						else
						{
							hasDataChanged = true;

							if (vfi.HasUmbrellaInsurance())
							{
								vendInsFromDisk = GetUmbrellaInsuranceFromVendor(vfi);
							}
						}
					}

					if (type == VendorInsurance.VendorInsuranceType.WorkersComp)
					{
						if (vfi.WorkCompInsCmpany.Equals(origVfi.WorkCompInsCmpany) &&
						    vfi.WorkCompEffectDt.Equals(origVfi.WorkCompEffectDt) &&
						    vfi.WorkCompExpirDt.Equals(origVfi.WorkCompExpirDt) &&
						    vfi.WorkCompInsLimit.Equals(origVfi.WorkCompInsLimit) &&
						    vfi.WorkCompInsReceivedDt.Equals(origVfi.WorkCompInsReceivedDt) &&
						    vfi.WorkCompInsOverride.Equals(origVfi.WorkCompInsOverride) &&
						    vfi.WorkCompInsProofReq.Equals(origVfi.WorkCompInsProofReq) &&
						    vfi.WorkCompRequirePerCommitment.Equals(origVfi.WorkCompRequirePerCommitment) &&
						    vfi.WorkCompPolicyNum.Equals(origVfi.WorkCompPolicyNum))
						{
						}
						else
						{
							hasDataChanged = true;

							if (vfi.HasWorkersCompInsurance())
							{
								vendInsFromDisk = GetWorkersCompInsuranceFromVendor(vfi);
							}
						}
					}

					if (type == VendorInsurance.VendorInsuranceType.Miscellaneous1)
					{
						if (vfi.Miscellaneous1InsCmpny.Equals(origVfi.Miscellaneous1InsCmpny) &&
						    vfi.Miscellns1InsEffctvDt.Equals(origVfi.Miscellns1InsEffctvDt) &&
						    vfi.Miscellanes1InsExprDt.Equals(origVfi.Miscellanes1InsExprDt) &&
						    vfi.Miscellaneous1InsLimit.Equals(origVfi.Miscellaneous1InsLimit) &&
						    vfi.Miscellans1InsRecvdDt.Equals(origVfi.Miscellans1InsRecvdDt) &&
						    vfi.Miscellaneous1InsOvrrd.Equals(origVfi.Miscellaneous1InsOvrrd) &&
						    vfi.Miscellanes1InsPrfReq.Equals(origVfi.Miscellanes1InsPrfReq) &&
						    vfi.Misclln1InsReqperCmp.Equals(origVfi.Misclln1InsReqperCmp) &&
						    vfi.Miscellns1InsPolcyNum.Equals(origVfi.Miscellns1InsPolcyNum))
						{
						}
						else
						{
							hasDataChanged = true;

							if (vfi.HasMisc1Insurance())
							{
								vendInsFromDisk = GetMisc1InsuranceFromVendor(vfi);
							}
						}
					}

					if (type == VendorInsurance.VendorInsuranceType.Miscellaneous2)
					{
						if (vfi.Miscellaneous2InsCmpny.Equals(origVfi.Miscellaneous2InsCmpny) &&
						    vfi.Miscellns2InsEffctvDt.Equals(origVfi.Miscellns2InsEffctvDt) &&
						    vfi.Miscellanes2InsExprDt.Equals(origVfi.Miscellanes2InsExprDt) &&
						    vfi.Miscellaneous2InsLimit.Equals(origVfi.Miscellaneous2InsLimit) &&
						    vfi.Miscellans2InsRecvdDt.Equals(origVfi.Miscellans2InsRecvdDt) &&
						    vfi.Miscellaneous2InsOvrrd.Equals(origVfi.Miscellaneous2InsOvrrd) &&
						    vfi.Miscellanes2InsPrfReq.Equals(origVfi.Miscellanes2InsPrfReq) &&
						    vfi.Misclln2InsReqperCmp.Equals(origVfi.Misclln2InsReqperCmp) &&
						    vfi.Miscellns2InsPolcyNum.Equals(origVfi.Miscellns2InsPolcyNum))
						{
						}
						else
						{
							hasDataChanged = true;

							if (vfi.HasMisc2Insurance())
							{
								vendInsFromDisk = GetMisc2InsuranceFromVendor(vfi);
							}
						}
					}

					// Attachments are compared only when the type's fields match, as strings built
					// by FormatAttachments, so a change to notes or links counts as a conflict
					// whatever the row's type.
					if (!hasDataChanged)
					{
						string vfiAttachments = AttachmentsHelper.FormatAttachments(vfi.Notes, vfi.Links);
						string origVfiAttachments = AttachmentsHelper.FormatAttachments(origVfi.Notes, origVfi.Links);

						if (!vfiAttachments.Equals(origVfiAttachments))
						{
							hasDataChanged = true;
						}
					}
				}
			}
			else
			{
				// A vendor with no snapshot at all is treated as unchanged, since there is nothing
				// to compare.
				hasDataChanged = false;
			}

			// With throwIfDataConflict false the method just returns true; Remove, Update and Add
			// all pass true, so for them a returned value is always false.
			if (hasDataChanged)
			{
				if (throwIfDataConflict)
				{
					throw new DataConflictWithObjectException(
						RepTermCodeWrapper.ReplaceCustomDescriptions(
							string.Format("Data Conflict:  Vendor {0} has changed.", vfi.Vendor)), vendInsFromDisk);
				}
			}

			return hasDataChanged;
		}
	}
}
