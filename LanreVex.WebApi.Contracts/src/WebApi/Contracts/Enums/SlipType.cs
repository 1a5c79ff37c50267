/*
 * Payment slip codes: 0 for no slip, 1 to 3 for check, standing order and card, and T for voucher.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SlipType
    {
        public const string NoSlip = "0";
        public const string Check = "1";
        public const string StandingOrder = "2";
        public const string Card = "3";
        public const string TuristVoucher = "T";
    }
}
