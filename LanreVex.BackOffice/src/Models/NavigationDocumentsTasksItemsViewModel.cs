
/*
 * Tells the navigation view whether documents and tasks may be opened and whether it is at top
 * level.
 */
namespace LanreVex.BackOffice.Models
{
	public class NavigationDocumentsTasksItemsViewModel
	{
		public bool CanAccessDocuments { get; set; }

		public bool CanAccessTasks { get; set; }

		public bool IsTopLevel { get; set; }

		public MainNavigationItemModel TopItem { get; set; }
	}
}
