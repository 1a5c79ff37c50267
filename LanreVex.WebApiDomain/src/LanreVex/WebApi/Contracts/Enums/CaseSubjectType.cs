namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Single-letter codes for the roles a subject plays in a case; each value must stay unique.
    /// </summary>
    public static class CaseSubjectType
    {
        /// <summary>
        /// Nasprotna stranka
        /// </summary>
        public const string OppositeParty = "P";
        /// <summary>
        /// Stranka
        /// </summary>
        public const string Customer = "C";
        /// <summary>
        /// Zastopnik stranke
        /// </summary>
        public const string Representative = "R";
        /// <summary>
        /// Pricevalec
        /// </summary>
        public const string Witness = "W";
        /// <summary>
        /// Strokovnjak
        /// </summary>
        public const string Expert = "E";
        /// <summary>
        /// Tozenec
        /// </summary>
        public const string Defendant = "D";
        /// <summary>
        /// Employee and Employer have no summary; their letters "M" and "L" do not match the names'
        /// first letters.
        /// </summary>
        public const string Employee = "M";
        public const string Employer = "L";
        /// <summary>
        /// Ostecena stranka
        /// </summary>
        public const string InjuredParty = "I";
        /// <summary>
        /// Organ, telo
        /// </summary>
        public const string AdministrativeBody = "A";
    }
}
