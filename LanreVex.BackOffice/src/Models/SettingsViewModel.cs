/*
 * Carries the state of a settings page for document types and classifications: the current
 * dropdown values, the lists behind both dropdowns, a title, a type, a classification plan tree
 * and the selected classification. It is a data holder only, with no constructor, so the lists and
 * the tree stay null until assigned.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SettingsViewModel
    {
        public string DocumentDropDownCurrentValue { get; set; }
        /// <summary>
        /// AnQid is a plain int, so it reads 0 when not set.
        /// </summary>
        public int AnQid { get; set; }
        public string ClassificationDropDownCurrentValue { get; set; }
        public IEnumerable<DocumentType> DocumentTypesList { get; set; }
        public IEnumerable<Classification> ClasificationList { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public ClassificationPlanTreeModel ClassificationPlanTreeModel { get; set; }
        public string SelectedClassification { get; set; }
    }
}
