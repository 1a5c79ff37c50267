/*
 * Recursive classification-plan tree node. The children list starts empty, so nodes can be
 * appended without a null check.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class ClassificationPlanTreeModel
    {
        public int QId { get; set; }

        public int? TopId { get; set; }

        public string Id { get; set; }

        public string Text { get; set; }

        public int Level { get; set; }

        /// <summary>
        /// Padding defaults to 20 unless set otherwise.
        /// </summary>
        public int Padding { get; set; } = 20;

        public int LastIndex { get; set; }

        public List<ClassificationPlanTreeModel> Classifications { get; set; } = new List<ClassificationPlanTreeModel>();
    }
}
