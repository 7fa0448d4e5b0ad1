namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Record and key numbers for the job cost transaction file. Because the class is internal,
    /// these are visible only inside this assembly.
    /// </summary>
    internal class JCTransactionDefs
    {
        /// <summary>
        /// Job Cost Transaction
        /// </summary>
        public const int JCTransactionRecordNum = 1;
        
        /// <summary>
        /// Job Cost Transaction Types, TranType - Dollars Paid
        /// </summary>
        public const int JCT_TransactionType_DollarsPaid = 15;
        
        /// <summary>
        /// Job Cost Transaction File by Commitment, Item and Tran Type - ACD
        /// </summary>
        public const int JCT_AltKey_Commitment_Item_TranType = 4;
    }
}
