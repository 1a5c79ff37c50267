/*
 * Static helpers that check a request path against a built navigation tree, pick the first granted
 * item, and turn an item into a URL. CanAccessPath rejects a fixed list of paths, splits the rest
 * into controller and action, and searches the tree's Children lookup for a matching entry. When
 * nothing matches, access is granted. Only items found in the lookup can deny a path.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Configuration.POSConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Helpers
{
    public static class MainNavigationHelper
    {
        /// <summary>
        /// Drops any query or fragment, trims slashes and reads the first two segments as
        /// controller and action. "/Transfer/Create?id=3" gives ("Transfer", "Create") and
        /// "Wholesale/" gives ("Wholesale", null). An empty path or "/" returns the site's
        /// configured default controller and action.
        /// </summary>
        private static (string controller, string action) GetControllerActionFromPath(
            string path,
            bool ignorePath = false)
        {
            if (ignorePath)
            {
                return (null, null);
            }

            if (string.IsNullOrEmpty(path) || (path == "/"))
            {
                return (
                    WebPOSConfig.SiteConfig.DefaultController,
                    WebPOSConfig.SiteConfig.DefaultAction
                );
            }

            // Cuts at whichever of '?' or '#' comes first.
            var indexOfQuestionAmpersand = path.IndexOfAny(new[] { '?', '#' });

            var fixedPath = (indexOfQuestionAmpersand == -1) ? path :
                            path.Substring(0, indexOfQuestionAmpersand);

            fixedPath = fixedPath.Trim('/');

            // RemoveEmptyEntries skips doubled slashes, so "A//B" gives the tokens "A" and "B".
            var pathTokens = fixedPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            if (pathTokens.Length >= 1)
            {
                var controller = pathTokens[0];
                var action = default(string);

                if (pathTokens.Length >= 2)
                {
                    action = pathTokens[1];
                }

                return (controller, action);
            }
            else
            {
                if (!string.IsNullOrEmpty(fixedPath))
                {
                    return (fixedPath, null);
                }

                // Reached when nothing remains after trimming, for example "//" or "?page=2".
                return (null, null);
            }
        }

        /// <summary>
        /// Matched after trimming slashes with ordinal, case-sensitive string equality;
        /// CanAccessPath denies these outright.
        /// </summary>
        private static List<string> _ignorePaths = new List<string>
        {
            "Error",
            "Error/Error404",
            "Account/NoPermissions",
        };

        public static bool CanAccessPath(MainNavigationTreeModel navTree, string path)
        {
            // "/Error/" trims to "Error" and matches, but "Error?x=1" does not, because the query
            // is not stripped at this step.
            var ignorePath = (path != null) && _ignorePaths.Contains(path.Trim('/'));

            if (ignorePath)
            {
                return false;
            }

            var (controller, action) = GetControllerActionFromPath(path, ignorePath);

            var found = default(IEnumerable<KeyValuePair<MainNavigationItemId, MainNavigationItemModel>>);

            // With both parts known, the match needs the same controller and the same action.
            if ((controller != null) && (action != null))
            {
                found = navTree.Children.Where(x => (x.Value.Controller == controller) &&
                                                     (x.Value.ControllerAction == action));
            }
            else if (controller == null && action == null)
            {
                // Both parts are null only for paths that reduce to nothing, or when the site
                // defaults are null. Such a path is then looked up by the item's Path: "/" for an
                // empty path, otherwise the raw path string.
                string key = ((string.IsNullOrEmpty(path) || (path == "/")) || ignorePath) ? "/" : path;

                found = navTree.Children.Where(x => x.Value.Path == key);
            }
            else if (controller != null)
            {
                // With only a controller, the first entry having that controller is used, whatever
                // its action.
                found = navTree.Children.Where(x => (x.Value.Controller == controller));
            }
            else
            {
                // Reached only with a null controller and a non-null action, which can come only
                // from the site defaults; access is granted.
                return true;
            }

            // An empty match yields a default pair whose Value is null, which grants access below.
            var item = found.FirstOrDefault().Value;

            return (item == null) ? true : item.IsGranted;
        }

        public static MainNavigationItemModel GetFirstAuthItem(MainNavigationTreeModel navTree)
        {
            // Takes the first granted entry in the lookup's enumeration order. The default pair
            // has a null Value, which leads to the fallback model.
            var firstChild = navTree.Children
                                    .Where(x => x.Value.IsGranted)
                                    .FirstOrDefault();

            if (firstChild.Value != null)
            {
                return firstChild.Value;
            }

            return MainNavigationItemModel.Fallback();
        }

        /// <summary>
        /// Returns an empty string for a null item or one with no controller, action or path. An
        /// explicit Path is returned as-is, ahead of controller and action. Any exception thrown
        /// while building the URL also yields an empty string.
        /// </summary>
        public static string AuthAction(this UrlHelper urlHelper, MainNavigationItemModel navItem)
        {
            if ((navItem is null) ||
                ((navItem.Controller == null) && (navItem.ControllerAction == null) && (navItem.Path == null))
                )
            {
                return string.Empty;
            }

            if (navItem.Path != null)
            {
                return navItem.Path;
            }

            try
            {
                if (navItem.RouteParams is null)
                {
                    return urlHelper.Action(navItem.ControllerAction, navItem.Controller);
                }
                else
                {
                    return urlHelper.Action(
                        navItem.ControllerAction,
                        navItem.Controller,
                        navItem.RouteParams
                    );
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
