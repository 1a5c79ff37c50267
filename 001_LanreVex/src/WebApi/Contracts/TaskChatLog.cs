/*
 * One chat message logged against a workflow task, carrying the task, workflow and status as
 * strings; AbCompleted and AdTimeIns are nullable, so either can be left unset.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TaskChatLog
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcTask { get; set; }
        public string AcMessage { get; set; }
        public string AcWorkflowName { get; set; }
        public string AcStatus { get; set; }
        public string AcUser { get; set; }
        public string AcSubject { get; set; }
        public bool? AbCompleted { get; set; }
        public DateTime? AdTimeIns { get; set; }
    }
}
