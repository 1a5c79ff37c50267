/*
 * Lower camel case view type names for product price items.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class ProductPriceItemViewType
{
    public const string Subject = "subject";
    public const string SubjectType = "subjectType";
}
