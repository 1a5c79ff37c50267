/*
 * One-letter codes for sales versus purchase direction, and the two views a product price item
 * list can be grouped by.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class ProductInOutType
    {
        public const string Sales = "P";
        public const string Purchase = "N";
    }

    public sealed class ProductPriceItemViewType
    {
        public const string Subject = "subject";
        public const string SubjectType = "subjectType";
    } 
}
