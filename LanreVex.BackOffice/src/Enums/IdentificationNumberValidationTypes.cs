namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// These are one-letter result codes from an identification number check, and T is the only one
    /// that means the number passed.
    /// </summary>
    public static class IdentificationNumberValidationTypes
    {
        // T = OK
        public const string Correct = "T";
        // L = Incorrect length
        public const string WrongLength = "L";
        // N = Not a number = Some character is not a number
        public const string WrongNumber = "N";
        // C = Incorrect control number
        public const string WrongControlNumber = "C";
        // D = Incorrect date
        public const string WrongDate = "D";
    }

    /// <summary>
    /// These are one-letter institution codes, and F stands for no institution.
    /// </summary>
    public static class InstitutionType
    {
        public const string NoInstitution = "F";
        public const string Educational = "I";
        public const string CertifiedEdu = "C";
        public const string VZD = "V";
    }
}
