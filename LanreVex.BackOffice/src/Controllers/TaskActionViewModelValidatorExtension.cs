using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class TaskActionViewModelValidatorExtension
    {
        /// <summary>
        /// Validates task metadata, the scan department and the comment; variables must not be null
        /// when the document has metadata.
        /// </summary>
        public static void ValidateTaskActionInstance(this Controller controller, TaskCreateData viewModel, List<PaTaskVariable> variables)
        {
            // metadata
            if (viewModel.Document != null && viewModel.Document.Metadata != null)
            {
                // check if variable list has group = S, name = actFormSetupMandInputsCheckExecute and value = viewModel.Action
                bool isCheck = variables.Where(x => x.Group == "S" && x.Name == "actFormSetupMandInputsCheckExecute" && x.Value == viewModel.Action).Any();

                // When the signal matches the current action, every metadata entry becomes
                // mandatory, not only those flagged Obligatory.
                for (int i = 0; i < viewModel.Document.Metadata.Count; i++)
                {
                    // if(metadata j je full obavezan ili se na formi nalazi signal sa grupom S, nazivom actFormSetupMandInputsCheckExecute i vrednošću brojčanog polja istom kao i Action IDsignala i ako i je prazna
                    if ((viewModel.Document.Metadata[i].Obligatory || isCheck) && (string.IsNullOrEmpty(viewModel.Document.Metadata[i].Value)))
                    {
                        // The key uses indexer syntax so the error binds to the matching metadata
                        // input in the posted form.
                        controller.ModelState.AddModelError($"Document.Metadata[{i}]", Localizer.Loc.RequiredInput);
                    }
                }
            }

            // Department rules apply only when scan data was posted.
            if (viewModel.ScanData != null)
            {
                // departments
                if (viewModel.ScanData.IsDepartmentObligatory && string.IsNullOrEmpty(viewModel.ScanData.DepartmentId))
                {
                    controller.ModelState.AddModelError($"{nameof(viewModel.ScanData)}.{nameof(viewModel.ScanData.DepartmentId)}", Localizer.Loc.RequiredInput);
                }
            }

            // note
            if (viewModel.IsNoteRequired && string.IsNullOrEmpty(viewModel.Comment))
            {
                controller.ModelState.AddModelError(nameof(viewModel.Comment), Localizer.Loc.RequiredInput);
            }
        }
    }
}
