/*
 * Base for each menu section definition: it holds the shared tree definition, whose granule flags
 * and access checks subclasses read in Define.
 */
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Helpers
{
    public abstract class MainNavigationItemDef
    {
        public readonly MainNavigationTreeDef TreeDef;

        public abstract MainNavigationItemModel Define();

        public MainNavigationItemDef(MainNavigationTreeDef treeDef)
        {
            TreeDef = treeDef;
        }
    }
}
