/*
 * Reasons a price change fails validation, numbered 1 to 3; 0 has no member.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum PriceChangeValidationError
    {
        AlreadyConfirmed = 1,
        HasLinkedDocuments,
        DuplicatedIdents
    }
}
