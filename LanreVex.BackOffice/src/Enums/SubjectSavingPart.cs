// ReSharper disable InconsistentNaming

namespace LanreVex.BackOffice.Enums 
{
    /// <summary>
    /// Holds codes naming which part of a subject is saved: the subject itself or its bank
    /// accounts.
    /// </summary>
    public sealed class SubjectSavingPart
    {
        public const string Subject = "SUB";
        public const string BankAccounts = "SBA";
    }
}
