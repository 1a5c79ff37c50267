/*
 * Holds the keys of the subject menu sections as constants, in mixed casing that callers must
 * match exactly.
 */
namespace LanreVex.BackOffice.Enums 
{
    public sealed class SubjectsMenuType
    {
        public const string BasicInfo = "info";
        public const string Institution = "institution";
        public const string Approvals = "approvals";
        public const string EPayments = "ePayments";
        public const string Documents = "documents";
    }
}
