namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SlipType
    {
        /// <summary>
        /// "0" covers both no slip and reverse; "T" is a letter among digit codes.
        /// </summary>
        public const string NoSlip = "0"; // brez/reverse 
        public const string Check = "1"; // cek
        public const string StandingOrder = "2"; // stalno nalogo
        public const string Card = "3"; // kartica
        public const string TuristVoucher = "T"; // bon - normal payment
    }
}
