using System;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// This attribute indicates that a sorted collection should use the Section Number
    /// in order to sort the collection.
    /// </summary>
    public class UseSectionedComparerForSortAttribute : Attribute
    {
    }
}
