/*
 * Fixed lengths of employee tax and identification numbers, given per SL or HR suffix.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class EmployeeFieldsLength
    {
        public const int TaxIdSL = 8;
        public const int IdentificationNumberSL = 13;

        public const int TaxIdHR = 11;
        public const int IdentificationNumberHR = 13;
    }
}
