/*
 * Gives the main navigation tree for the caller's auth info, taken from MainNavigationCache, and
 * the root item of that tree.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Implementations;

namespace LanreVex.BackOffice
{
    public static class MainNavigation
    {
        public static MainNavigationItemModel RootItem(IAuthInfo authInfo) => NavigationTree(authInfo).Item;

        public static MainNavigationTreeModel NavigationTree(IAuthInfo authInfo) => MainNavigationCache.Get(authInfo);
    }
}
