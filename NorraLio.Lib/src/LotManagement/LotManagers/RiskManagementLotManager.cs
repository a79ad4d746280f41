/*
 * Sizes a lot so that hitting the stop-loss costs a set percentage of equity: lot = equity ×
 * percent / 100 / stop-loss. All three fields go into DataControls and are read on each Calculate
 * call. The result is rounded through RoundLot and formatted with Culture.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraLio.Lib.UserControls;

namespace NorraLio.Lib.LotManagement.LotManagers
{
    /// <summary>
    /// Риск потерять определённый процент с эквити при срабатывании стоплосса для одной сделки
    /// </summary>
    public class RiskManagementLotManager : LotManager
    {
        private readonly NumericTextbox _stopLoss;
        private readonly NumericTextbox _slaveEquity;
        private readonly NumericTextbox _riskPercent;
        
        public RiskManagementLotManager(List<Control> showControls, NumericTextbox stopLoss, NumericTextbox slaveEquity, NumericTextbox riskPercent)
            : base(showControls)
        {
            _stopLoss = stopLoss;
            _riskPercent = riskPercent;
            _slaveEquity = slaveEquity;
            GenerateDataList();
        }

        protected override void GenerateDataList()
        {
            DataControls.Clear();
            DataControls.Add(_stopLoss);
            DataControls.Add(_slaveEquity);
            DataControls.Add(_riskPercent);
        }

        public override String Calculate()
        {
            try
            {
                var stopLoss = _stopLoss.Value;
                // A stop-loss below 1, zero included, returns -1 as text in place of a lot, and
                // the division below is not reached.
                if (stopLoss < 1)
                    return (-1).ToString(Culture);
                stopLoss *= 1;
                var slaveEquity = _slaveEquity.Value;
                var riskPercent = _riskPercent.Value;
                // E.g. equity 10000 at 2% puts 200 at risk, and with a stop-loss of 50 the lot is
                // 4 before RoundLot.
                var moneyAtRisk = slaveEquity * (riskPercent / 100);
                var result = moneyAtRisk / stopLoss;
                return stopLoss != 0 ? RoundLot((float)result).ToString(Culture) : (-1).ToString(Culture);
            }
            catch (Exception)
            {
                // Any exception while reading or converting the values returns ERROR_STRING.
                return ERROR_STRING;
            }
        }
    }
}
