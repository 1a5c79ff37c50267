namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Single-letter codes whose names equal their values; "T" also appears in ActiveStatus with a
    /// different meaning.
    /// </summary>
    public static class EmploymentType
    {
        public const string T = "T"; // Zaposlitev za določen čas s krajšim delovnim časom
        public const string V = "V"; // Druge oblike zaposlitev in druga verzija in druga podlaga
        public const string F = "F"; // Podjemna pogodba
        public const string U = "U"; // Zaposlitev za nedoločen čas s krajšim delovnim časom
        public const string N = "N"; // Zaposlitev za nedoločen čas s polnim delovnim časom
        public const string R = "R"; // Zaposlitev za nedoločen čas za osebe s trajno minimalno delovno zmožnostjo
        public const string S = "S"; // Zaposlitev za nedoločen čas za osebe s trajno delno zmožnostjo
    }
}
