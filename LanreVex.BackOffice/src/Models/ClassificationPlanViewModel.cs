/*
 * Wraps the root node of a classification plan tree.
 */
namespace LanreVex.BackOffice.Models
{
    public class ClassificationPlanViewModel
    {
        public ClassificationPlanTreeModel ClassificationPlanTreeModel { get; set; }
    }
}
