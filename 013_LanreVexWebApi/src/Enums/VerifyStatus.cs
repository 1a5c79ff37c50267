namespace LanreVex.WebApi.Enums
{
    public class VerifyStatus
    {
        public const string Confirmed = "P";
        public const string NotConfirmed = "N";
        public const string Open = "O";

    }
}
