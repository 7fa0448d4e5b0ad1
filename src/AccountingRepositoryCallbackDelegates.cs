/*
 * Defines a callback type that receives a commitment string plus JC and AP repositories.
 */
namespace Sage.CRE300.Accounting
{
    public delegate void CommitmentCertifiedReportGenerator(string commitment, JCMasterRepository jcmr, APMasterRepository apmr);

}
