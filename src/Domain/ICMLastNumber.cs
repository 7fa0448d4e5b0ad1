/*
 * Pairs a string key with a double value as a last-number record.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface ICMLastNumber
    {
        string Key { get; set; }
        double Value { get; set; }
    }
}
