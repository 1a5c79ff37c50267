/*
 * Declares the single value the optional closingTagType request field can take.
 */
namespace FiscalizationLibrary.Common
{
    public enum ClosingTagType
    {
        Z
    }
}
