/*
 * Holds a trading system's name, risk percentage and active flag. The constructor sets all three,
 * and each property reads or writes its backing field without checks.
 */
namespace NorraLio.Lib.Experts.FieldTypes
{
    public class TradingSystemInfo
    {
        double _riskPercentage;
        bool _isActive;
        string _systemName;

        public TradingSystemInfo(string systemName, double riskPercentage, bool isActive)
        {
            _riskPercentage = riskPercentage;
            _isActive = isActive;
            _systemName = systemName;
        }

        public double RiskPercentage
        {
            get { return _riskPercentage; }
            set { _riskPercentage = value; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public string SystemName
        {
            get { return _systemName; }
            set { _systemName = value; }
        }
    }
}
