/*
 * Gives the human resources navigation its permission tree, top item and top-level flag.
 */
namespace LanreVex.BackOffice.Models
{
	public class NavigationHumanResourcesItemsViewModel
	{
		public MainNavigationTreeModel Permissions { get; set; }

		public MainNavigationItemModel TopItem { get; set; }

		public bool IsTopLevel { get; set; }
	}
}
