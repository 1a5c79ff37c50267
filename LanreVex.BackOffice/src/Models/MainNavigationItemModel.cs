/*
 * Read-only node of the main navigation tree. Each item stores an id, a granted flag, optional
 * route data and license list, and its children keyed by id. IsGranted combines the stored flag
 * with a license check against the current user, evaluated on every read. Child lookups never
 * return null: an unknown id yields a fresh Fallback item that is not granted, so calls like
 * Child(a).Child(b).IsGranted need no null checks.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;

namespace LanreVex.BackOffice.Models
{
    public class MainNavigationItemModel
    {
        public MainNavigationItemModel(MainNavigationItemId id, bool isGranted, string path = null, string controller = null, string controllerAction = null, object routeParams = null, List<LicenseType> licences = null, List<MainNavigationItemModel> children = null)
        {
            Id = id;
            _isGranted = isGranted;
            Path = path;
            Controller = controller;
            ControllerAction = controllerAction;
            RouteParams = routeParams;
            Licences = licences;

            // Null entries in children are skipped. Duplicate ids overwrite the earlier child
            // through the indexer instead of throwing, so the last one wins.
            if (children != null)
            {
                foreach (var child in children)
                {
                    if (child != null)
                    {
                        _children[child.Id] = child;
                    }
                }
            }
        }

        private bool _isGranted;
        /// <summary>
        /// Filled only by the constructor; the class exposes it read-only through Children.
        /// </summary>
        private readonly Dictionary<MainNavigationItemId, MainNavigationItemModel> _children = new Dictionary<MainNavigationItemId, MainNavigationItemModel>();

        public MainNavigationItemId Id { get; }
        /// <summary>
        /// A null or empty license list leaves only _isGranted to decide. Example: Licences = [A]
        /// with a user license of B gives false even when _isGranted is true. Because the check is
        /// recomputed on each access, it reflects the user at the time of the call.
        /// </summary>
        public bool IsGranted => (Licences == null || Licences.Count == 0 || Licences.Contains(CurrentUser.LicenseType())) && _isGranted;

        public string Path { get; }
        public string Controller { get;}
        public string ControllerAction { get; }
        public object RouteParams { get; }
        public List<LicenseType> Licences { get; }
        public IReadOnlyDictionary<MainNavigationItemId, MainNavigationItemModel> Children => _children;
        /// <summary>
        /// Calls ChildGranted for each key, which looks the child up again, and counts those whose
        /// IsGranted is true.
        /// </summary>
        public int GrantedChildrenCount => _children.Where(x => ChildGranted(x.Key)).Count();

        /// <summary>
        /// Returns a new instance on each call, with Id None, no children, and a granted flag of
        /// false, so IsGranted is always false.
        /// </summary>
        public static MainNavigationItemModel Fallback() {
            return new MainNavigationItemModel(MainNavigationItemId.None, false);
        }

        public MainNavigationItemModel Child(MainNavigationItemId childId)
        {
            // Returns the fallback when there are no children or the id is not present, instead of
            // throwing KeyNotFoundException.
            if (_children == null || _children.Count == 0 || !_children.ContainsKey(childId))
            {
                return Fallback();
            }

            return _children[childId];
        }

        /// <summary>
        /// Goes through Child, so an unknown id returns false rather than failing.
        /// </summary>
        public bool ChildGranted(MainNavigationItemId childId)
        {
            return Child(childId).IsGranted;
        }
    }
}
