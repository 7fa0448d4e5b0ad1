/*
 * Replaces custom descriptions in text and reports field widths.
 */
namespace Sage.CRE300.Accounting
{
    public interface ICustomDescriptionsRepository
    {
        string ReplaceCustomDescriptions(string source);
        int GetFieldWidth(int fieldCode, int sectionNumber);
     }
}
