using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// One last-number counter of the cash management file: its key and the last number issued.
    /// </summary>
    public class CMLastNumber : ICMLastNumber, INotifyLoadData
    {
        private string _Key;
        private double _Value;
        private bool _loadingData;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public double Value
        {
            get { return _Value; }
            set { _Value = value; }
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
