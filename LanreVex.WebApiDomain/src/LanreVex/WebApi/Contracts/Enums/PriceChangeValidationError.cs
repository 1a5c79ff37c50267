/*
 * Reasons a price change fails validation, numbered from 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum PriceChangeValidationError
    {
        AlreadyConfirmed = 1,
        HasLinkedDocuments = 2,
        DuplicatedIdents = 3
    }
}
