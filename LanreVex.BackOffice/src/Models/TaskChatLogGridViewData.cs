/*
 * One row of a task chat log grid: the message with its task, workflow, status, user and subject.
 * ParentTaskID, TaskQid and WorkflowInstId are nullable, so a row can lack a parent task, task
 * record or workflow instance.
 */
namespace LanreVex.BackOffice.Models
{
	public class TaskChatLogGridViewData
	{
		public int AnQid { get; set; }

		public string AcKey { get; set; }

		public string AcKeyView { get; set; }

		public string Task { get; set; }

		public string Message { get; set; }

		public string WorkflowName { get; set; }

		public string Status { get; set; }

		public string User { get; set; }

		public string Subject { get; set; }

		public bool Completed { get; set; }

		public string TimeIns { get; set; }

		public int? ParentTaskID { get; set; }

		public string ParentName { get; set; }

		public int? TaskQid { get; set; }

		public int? WorkflowInstId { get; set; }
	}
}
