namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// These one-letter codes identify a party's role on a case. They are stored, so each letter
    /// must stay unique and unchanged.
    /// </summary>
    public static class CaseSubjectType
    {
        /// <summary>
        /// Pr.stran
        /// </summary>
        public const string OppositeParty = "P";

        /// <summary>
        /// Stranka
        /// </summary>
        public const string Customer = "C";

        /// <summary>
        /// Prvarstvo (Zakonsko zastopnik)
        /// </summary>
        public const string Representative = "R";

        /// <summary>
        /// Prie
        /// </summary>
        public const string Witness = "W";

        /// <summary>
        /// Vetak/izvedenec
        /// </summary>
        public const string Expert = "E";

        /// <summary>
        /// Toenec
        /// </summary>
        public const string Defendant = "D";

        /// <summary>
        /// The employee role uses M, not E, because E is already taken by Expert.
        /// </summary>
        public const string Employee = "M";

        /// <summary>
        /// Delodajalec
        /// </summary>
        public const string Employer = "L";

        /// <summary>
        /// Ako.stranka
        /// </summary>
        public const string InjuredParty = "I";

        /// <summary>
        /// Pristojni organ
        /// </summary>
        public const string AdministrativeBody = "A";
    }
}
