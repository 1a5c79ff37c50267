/*
 * Grid toolbar: one add button plus a group of grid actions.
 */
namespace LanreVex.BackOffice.Models
{
    public class GridButtonsViewModel
    {
        public FormButton AddButton { get; set; }
        public FormButtonGroup GridActionsGroup { get; set; }
    }
}
