/*
 * Password policy parameters: minimum length, entropy, validity days and their check, and an
 * optional auto-logoff value.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PasswordSysParamFields
    {
        public int MinLength { get; set; }
        public int Entropy { get; set; }
        public int ValidityDays { get; set; }
        public int ValidityDaysCheck { get; set; }
        public int? AutoLogoff { get; set; }
    }
}
