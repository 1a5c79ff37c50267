/*
 * Collects fixed values for daily allowance handling: counts and prices as numbers, and exchange
 * rate, factor and percentage labels as text.
 */
namespace LanreVex.BackOffice.Enums 
{
    public class DailyAllowTypes 
    {
        public const double DailyAllowNo = 0.0;
        public const double DailyAllowNo025 = 0.25;
        public const int DailyAllowPrice = 25;
        public const int DailyAllowPriceMK = 170;
        public const int DailyAllowNoBAMK = 1;

        public const string MinusTwentyFour = "-24";
        /// <summary>
        /// These strings use a comma as the decimal separator, so parsing them as numbers needs a
        /// culture whose decimal separator is a comma.
        /// </summary>
        public const string DefaultFxRate = "1,00";
        public const string DefaultFactor = "1,00";

		/// <summary>
		/// Each factor is one plus the matching percentage label below. For example, -20% gives 1 -
		/// 0.20 = 0,80 and +70% gives 1 + 0.70 = 1,70.
		/// </summary>
		public const string FactorMinus5 = "0,95";
        public const string FactorMinus20 = "0,80";
        public const string FactorMinus30 = "0,70";
        public const string FactorMinus50 = "0,50";
        public const string FactorMinus80 = "0,20";
        public const string FactorPlus70 = "1,70";

        public const string MinusFive = "-5%";
        public const string MinusTwenty = "-20%";
        public const string MinusThirty = "-30%";
        public const string MinusFifty = "-50%";
        public const string MinusEighty = "-80%";
        public const string PlusSeventy = "+70%";

    }
}
