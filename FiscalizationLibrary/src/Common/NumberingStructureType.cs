/*
 * Declares a two-member enumeration for numbering structure types.
 */
namespace FiscalizationLibrary.Common
{
    public enum NumberingStructureType
    {
        B,

        C
    }
}
