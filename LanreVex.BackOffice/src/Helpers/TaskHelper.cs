/*
 * Maps workflow task type names to what the UI does for a task: render a named partial view, offer
 * no action, or build a link through a delegate given a UrlHelper and the task. The table is built
 * once in a static field and read only through GetTaskAction.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using SELTATIX.Contracts.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Helpers
{
    public static class TaskHelper
    {
        /// <summary>
        /// Keys are compared with the dictionary's default case-sensitive string comparison, so a
        /// task type must match exactly.
        /// </summary>
        private static readonly Dictionary<string, TaskAction> _supportedTaskAction = new Dictionary<string, TaskAction>
        {
            {"TPAWorkFlowTaskMessage", new TaskAction
                {
                    View = "_TPAWorkFlowTaskMessage"
                }},
            {"TPAMailJournalWork", new TaskAction
            {
                HasNoAction = true
            }},
            {"TMNDocuments", new TaskAction
            {
                HasNoAction = true
            }},
            {"TMNemoScan", new TaskAction
            {
                HasNoAction = true
            }},
            {"TPAWorkFlowTaskUser", new TaskAction
                {
                    View = "_TPAWorkFlowTaskUser"
                }},
            {"THECreateDocument", new TaskAction
                {
                    View = "_THECreateDocument"
                }},
            {"TSifForm_NoviDopust", new TaskAction
                {
                    Url = (urlHelper, task) =>
                     {
                         // Links to the TimeRecords Index action with the task id and the workflow
                         // instance key; the key is passed as null when WorkflowVariables is null.
                         return urlHelper.Action("Index", "TimeRecords", new
                         {
                             workInstKey = task.WorkflowVariables?.WorkInstKey,
                             taskId = task.Id
                         });
                     }
                }},
            {"dlWF_60", new TaskAction
                {
                    Url = (urlHelper, task) =>
                    {
                        // Without a linked document type there is no link. Otherwise the IsDoc and
                        // IsInternal flags are passed on as "T" or "F", with null counting as "F".
                        if (task.LinkedDocumentType == null)
                        {
                            return null;
                        }

                       var typeOfDocument= DocTypeHelper.GetTypeOfDocument(task.LinkedDocumentType?.SetOf, task.LinkedDocumentType?.Type,
                           task.LinkedDocumentType?.TypeOfDoc, task.LinkedDocumentType?.IsDoc==true? "T": "F", task.LinkedDocumentType?.IsInternal==true? "T": "F");
                        return InvoiceUrlHelper.GenerateInvoiceUrl(urlHelper, typeOfDocument, task.LinkedInvoice);
                    }
                }},
        };

        /// <summary>
        /// Returns null for a null or empty type and for any type that is not in the table.
        /// </summary>
        public static TaskAction GetTaskAction(string taskType)
        {
            if (string.IsNullOrEmpty(taskType))
            {
                return null;
            }

            _supportedTaskAction.TryGetValue(taskType, out var result);
            return result;
        }
    }

    public class TaskAction
    {
        private FuncDelegate _url;

        public FuncDelegate Url
        {
            // Url never returns a null delegate: an unset one is replaced by a delegate that
            // returns a null URL, so callers can invoke it without a check.
            get => _url ?? ((urlHelper, task) => null);
            set => _url = value;
        }

        public string View { get; set; }

        public bool HasNoAction { get; set; }

        public delegate string FuncDelegate(UrlHelper urlHelper, PaTask task);
    }
}
