/*
 * Holds the keys of the settings menu sections as constants. The basic info key is the same text
 * as in the product and subject menus.
 */
namespace LanreVex.BackOffice.Enums 
{
    public sealed class SettingsMenuType 
    {
        public const string BasicInfo = "info";
        public const string Mailboxes = "Mailboxes";
        public const string Classifications = "Classifications";
        public const string WorkFlowOverview = "WorkFlowOverview";
    }
}
