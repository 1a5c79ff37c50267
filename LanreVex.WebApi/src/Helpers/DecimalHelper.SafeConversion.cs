/*
 * Converts double to decimal, clamping values outside decimal's range to MinValue or MaxValue so
 * the cast does not throw OverflowException.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class DecimalHelper
    {
        public static decimal ToDecimalSafe(this double input)
        {
            if (input < (double)decimal.MinValue)
            {
                return decimal.MinValue;
            }
            else if (input > (double)decimal.MaxValue)
            {
                return decimal.MaxValue;
            }

            return (decimal)input;
        }
    }
}
