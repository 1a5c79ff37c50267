/*
 * Turns a flat list of classifications, each pointing to its parent through AnTopId, into one tree
 * under a synthetic root with QId 0. A dictionary keyed by the QId text holds every node built so
 * far, so each id is created once and a child can find its parent. When an item comes before its
 * parent, the missing ancestors are built first, from the top down. An item whose parent id no
 * entry in the list carries hangs off the root.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    public static class ClassificationPlanHelper
    {
        /// <summary>
        /// Returns the root, whose children are the top-level entries. Children appear under a
        /// parent in the order they were attached, which can differ from input order when ancestors
        /// are built ahead of time.
        /// </summary>
        public static ClassificationPlanTreeModel FormatClassificationPlanTree(List<WebApi.Contracts.Classification> classifications)
        {
            ClassificationPlanTreeModel treeModel = new ClassificationPlanTreeModel { QId = 0 };

            // The root is registered under "0", which is also the key used for a null AnTopId, so
            // parentless items land on it.
            Dictionary<string, ClassificationPlanTreeModel> lookup = new Dictionary<string, ClassificationPlanTreeModel>
    {
        { treeModel.QId.ToString(), treeModel }
    };

            for (int i = 0; i < classifications.Count; i++)
            {
                ClassificationPlanTreeModel model = new ClassificationPlanTreeModel();
                ClassificationPlanTreeModel node = new ClassificationPlanTreeModel { QId = classifications[i].AnQid, TopId = classifications[i].AnTopId, Id = classifications[i].AcType, Text = classifications[i].AcDescription };

                // An id already in the lookup was built earlier, as an ancestor or as a duplicate
                // entry, and is skipped, so no id appears twice in the tree.
                if (!lookup.TryGetValue(classifications[i].AnQid.ToString(), out model))
                {
                    lookup.Add(classifications[i].AnQid.ToString(), node);

                    lookup.TryGetValue(classifications[i].AnTopId == null ? "0" : classifications[i].AnTopId.ToString(), out model);
                    // A parent id that no entry in the list carries can never be resolved, so the
                    // item goes straight to the root.
                    if (model == null && !classifications.Any(x => x.AnQid == node.TopId))
                    {
                        model = treeModel;
                    }
                    // Example: for C(3→2), B(2→1), A(1→none) in that order, C's first pass climbs
                    // to A and hangs it on the root, the second pass hangs B on A, and then the
                    // lookup for 2 finds B.
                    if (model == null)
                    {
                        WebApi.Contracts.Classification item = new WebApi.Contracts.Classification();
                        while (model == null)
                        {
                            // The highest ancestor whose own parent is already in the lookup is added
                            // first; one whose parent is missing from the list goes to the root.
                            item = classifications.FirstOrDefault(x => x.AnQid == node.TopId);
                            // An ancestor without a parent is attached to the root.
                            while (!lookup.TryGetValue(item.AnTopId != null ? item.AnTopId.ToString() : "0", out model))
                            {
                                WebApi.Contracts.Classification next = classifications.FirstOrDefault(x => x.AnQid == item.AnTopId);
                                if (next == null)
                                {
                                    model = treeModel;
                                    break;
                                }
                                item = next;
                            }

                            ClassificationPlanTreeModel parent = new ClassificationPlanTreeModel
                            {
                                QId = item.AnQid,
                                TopId = item.AnTopId,
                                Id = item.AcType,
                                Text = item.AcDescription
                            };

                            lookup.Add(item.AnQid.ToString(), parent);

                            if (model != null)
                            {
                                model.Classifications.Add(parent);
                            }

                            lookup.TryGetValue(node.TopId.ToString(), out model);
                        }

                        lookup.TryGetValue(classifications[i].AnTopId == null ? "0" : classifications[i].AnTopId.ToString(), out model);
                    }

                    model.Classifications.Add(node);
                }
            }

            return treeModel;
        }
    }
}
