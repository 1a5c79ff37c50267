using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// The Settings section of the menu. Its entries and rights stand nowhere in the code, so it is
    /// the top item alone, not granted.
    /// </summary>
    public class MainNavigationSettingsDef : MainNavigationItemDef
    {
        public MainNavigationSettingsDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            return new MainNavigationItemModel(MainNavigationItemId.Settings, false);
        }
    }
}
