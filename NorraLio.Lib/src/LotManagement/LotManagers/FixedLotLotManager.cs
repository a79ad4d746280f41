/*
 * Gives every signal the same lot: the value of one field, rounded through RoundLot and formatted
 * with Culture. That field is the only entry in DataControls and is read again on each Calculate
 * call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraLio.Lib.UserControls;

namespace NorraLio.Lib.LotManagement.LotManagers
{
    /// <summary>
    /// Фіксований лот
    /// </summary>
    public class FixedLotLotManager : LotManager
    {
        private readonly NumericTextbox _fixedLot;

        public FixedLotLotManager(List<Control> showControls, NumericTextbox fixedLotSize) : base(showControls)
        {
            _fixedLot = fixedLotSize;
            GenerateDataList();
        }

        protected override void GenerateDataList()
        {
            DataControls.Clear();
            DataControls.Add(_fixedLot);
        }

        public override String Calculate()
        {
            try
            {
                var lot = _fixedLot.Value;
                var result = RoundLot((float)lot.Value);
                return result.ToString(Culture);
            }
            catch (Exception)
            {
                // Any exception while reading or converting the value returns ERROR_STRING.
                return ERROR_STRING;
            }
        }
    }
}
