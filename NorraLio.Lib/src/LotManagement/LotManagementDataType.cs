/*
 * Kinds of lot-sizing data, numbered implicitly from 0 in declaration order.
 */
namespace NorraLio.Lib.LotManagement
{
    public enum LotManagementDataType
    {
        AutoAdjustBalance,
        AutoAdjustEquity,
        UseFixedLot,
        UseRiskManagement,
        UseExactLotSize,
        UseLotMultiplier
    }
}
