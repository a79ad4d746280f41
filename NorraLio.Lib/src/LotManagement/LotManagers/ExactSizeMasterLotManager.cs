/*
 * Sizes each signal's lot from one master lot field, multiplied by a second field only while that
 * field is enabled. Only the master lot field goes into DataControls. Calculate reads both fields
 * at call time and rounds the result through RoundLot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraLio.Lib.UserControls;

namespace NorraLio.Lib.LotManagement.LotManagers
{
    /// <summary>
    /// Варіант розрахунку по ексактному унікальному лоту для кожного сигналу та повторювати його красиво на інших підписниках
    /// </summary>
    public class ExactSizeMasterLotManager : LotManager
    {
        private readonly NumericTextbox _masterLotSize;
        private readonly NumericTextbox _multiplier;

        public ExactSizeMasterLotManager(List<Control> showControls, NumericTextbox masterLotSize, NumericTextbox multiplier)
            : base(showControls)
        {
            _masterLotSize = masterLotSize;
            _multiplier = multiplier;
            // Runs after the fields are assigned, because GenerateDataList reads them.
            GenerateDataList();
        }

        protected override void GenerateDataList()
        {
            DataControls.Clear();
            DataControls.Add(_masterLotSize);
        }

        public override String Calculate()
        {
            try
            {
                // E.g. master 0.5 with the multiplier enabled at 3 gives 1.5 before RoundLot; when
                // it is disabled, 0.5 is used as is.
                var volume = !_multiplier.Enabled ? _masterLotSize.Value : _masterLotSize.Value * _multiplier.Value;
                var result = RoundLot((float)volume.Value);
                return result.ToString(Culture);
            }
            catch (Exception)
            {
                // Any exception while reading or converting the values returns ERROR_STRING in
                // place of a number.
                return ERROR_STRING;
            }
        }
    }
}
