/*
 * Three-letter codes naming which part of a subject is being saved.
 */
namespace LanreVex.WebApi.Enums
{
    public sealed class SubjectSavingPart
    {
		public const string Subject = "SUB";
		public const string BankAccounts = "SBA";
		public const string BankLumpContracts = "SLC";
    }
}
