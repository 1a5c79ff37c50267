/*
 * Menu item enum with a single member whose value is set explicitly to 1.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum SetWhMenuItem
    {
        SetCalEntryTypeTitle = 1
    }
}
