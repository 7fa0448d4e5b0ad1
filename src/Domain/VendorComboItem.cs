namespace Sage.CRE300.Accounting.Domain
{
    using System;

    /// <summary>
    /// A reusable object for a vendor combo box item that will be used to populate a vendor combo box.
    /// </summary>
    public class VendorComboItem : IVendorComboItem
    {
        private string _Vendor;
        private string _Name;
        private short _Type;
        private bool _Inactive;

        /// <summary>
        /// Sorts vendor codes with the sectioned comparer rather than a plain string comparison.
        /// </summary>
        [UseSectionedComparerForSort]
        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public short Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public bool Inactive
        {
            get { return _Inactive; }
            set { _Inactive = value; }
        }

        public string VendorDisplayMember
        {
            // Shows name then code, so name "Acme" and vendor "100" give "Acme (100)"; a null part
            // prints as empty.
            get { return string.Format("{0} ({1})", _Name, _Vendor); }
        }
    }
}
