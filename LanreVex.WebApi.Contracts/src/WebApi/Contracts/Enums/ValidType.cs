/*
 * Validity period unit codes for day, week and year.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class ValidType
    {
        public const string Day = "D";
        public const string Week = "W";
        public const string Year = "Y";
    }
}
