/*
 * Validation failures for price changes, numbered from 1, each tagged with a Description code from
 * RS_01 to RS_03; since no member is 0, the default value matches none of them.
 */
using System.ComponentModel;

namespace LanreVex.WebApi.Contracts.Enums
{
    public enum PriceChangeValidationError
    {
        [Description("RS_01")]
        AlreadyConfirmed = 1,

        [Description("RS_02")]
        HasLinkedDocuments = 2,

        [Description("RS_03")]
        DuplicatedIdents = 3
    }
}
