namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// General Ledger transaction definitions in AccountingEngine.
    /// </summary>
    /// <remarks>
    /// For the definition structure of GL transaction collection.
    /// </remarks>
    public class GLTransactionDefs
    {
        /// <summary>
        /// General ledger journal entry transaction definitions.
        /// </summary>
        public const int TransactionRecordNum = 1;
    }
}
