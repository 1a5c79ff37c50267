/*
 * Collects a form's toolbar sections. It has one FormButtonGroup per action kind, a nested print
 * menu, wizard, confirm and fiscal printer visibility flags, print settings and an optional active
 * task.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class FormButtonsViewModel
    {
        public string BackUrl { get; set; }
        public FormButtonGroup SaveButtonGroup { get; set; }
        public FormButtonGroup PrintButtonGroup { get; set; }
        public FormButtonGroup ConfirmButtonGroup { get; set; }
        public FormButtonGroup WizardButtonGroup { get; set; }
        public FormButtonGroup CreateButtonGroup { get; set; }
        public FormButtonGroup DeleteButtonGroup { get; set; }
        public FormButtonGroup DuplicateButtonGroup { get; set; }
        public FormButtonGroup ExportXmlButtonGroup { get; set; }
        public FormButtonGroup BackButtonGroup { get; set; }
        public FormButtonGroup ForwardButtonGroup { get; set; }
        public FormButtonGroup AdditionalFunctionalitiesGroup { get; set; }

        public FormButtonPrintGroup PrintMenuButtonGroup { get; set; }

        /// <summary>
        /// IsWizardHidden and IsWizardVisible are independent bools, so both can be true at once.
        /// The model itself does not reconcile them.
        /// </summary>
        public bool IsWizardHidden { get; set; }
        public bool IsWizardVisible { get; set; }
        public bool IsWizardDisabled { get; set; }
        public bool IsConfirmVisible { get; set; }
        public bool IsFiscalPrinterWizardVisible { get; set; }
        public List<string> PrintSettings { get; set; }
        public string PrintType { get; set; }
        public TaskCreateData ActiveTask { get; set; }
        /// <summary>
        /// The close button is shown by default and uses the element id form-close-btn unless a
        /// caller overrides it.
        /// </summary>
        public bool ShowCloseBtn { get; set; } = true;
        public string CloseBtnId { get; set; } = "form-close-btn";
    }
}
