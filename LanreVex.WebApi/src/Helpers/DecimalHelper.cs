/*
 * Converts a double to decimal, clamping values outside decimal's range to its minimum or maximum
 * instead of letting the cast throw.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class DecimalHelper
    {
        public static decimal ToDecimalSafe(this double input)
        {
            if (input < (double)decimal.MinValue)
                return decimal.MinValue;
            if (input > (double)decimal.MaxValue)
                return decimal.MaxValue;
            return (decimal)input;
        }
    }
}
