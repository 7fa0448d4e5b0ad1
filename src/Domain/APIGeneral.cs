using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// The invoice file's general header: the last quick-receive lien waiver id issued.
    /// </summary>
    public class APIGeneral : IAPIGeneral, INotifyLoadData
    {
        private double _LastInvLWQuickReceive;
        private bool _loadingData;

        public double LastInvLWQuickReceive
        {
            get { return _LastInvLWQuickReceive; }
            set { _LastInvLWQuickReceive = value; }
        }

        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }
    }
}
