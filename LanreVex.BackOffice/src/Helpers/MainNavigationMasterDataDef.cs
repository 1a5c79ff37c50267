using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// The MasterData section of the menu. Its entries and rights stand nowhere in the code, so it is
    /// the top item alone, not granted.
    /// </summary>
    public class MainNavigationMasterDataDef : MainNavigationItemDef
    {
        public MainNavigationMasterDataDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            return new MainNavigationItemModel(MainNavigationItemId.MasterData, false);
        }
    }
}
