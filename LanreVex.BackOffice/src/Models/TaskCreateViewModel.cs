/*
 * Defines the data of a task form. TaskCreateData holds the task, the chosen action among
 * AvailableActions, optional subject, worker, document and next task ids, a document model and
 * workflow variables. ScanTaskCreateData adds scan details, TaskMetadata describes one metadata
 * field, and TaskVariable one named value with its source.
 */
using LanreVex.BackOffice.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
	public class TaskCreateData
	{
		public int Id { get; set; }

		public string TaskName { get; set; }

		public bool IsTaskCompleted { get; set; }

		public List<string> AvailableActions { get; set; }

		public string Action { get; set; }

		public int? SubjectId { get; set; }

		public string SubjectName { get; set; }

		public string Comment { get; set; }

		public DocumentCreateDataModel Document { get; set; }

		public string TaskDescription { get; set; }

		public ScanTaskCreateData ScanData { get; set; }

		public int? WorkerId { get; set; }

		public string DocumentKey { get; set; }

		public int? DocumentQId { get; set; }

		public bool IsNoteRequired { get; set; }

		public int TaskUserId { get; set; }

		public int? NextTask { get; set; }

		public List<TaskVariable> Variables { get; set; }
	}

	public class ScanTaskCreateData
	{
		/// <summary>
		/// Defaults to today's local date at midnight, taken when the object is created.
		/// </summary>
		public DateTime ScanDate { get; set; } = DateTime.Now.Date;

		public string DocType { get; set; }

		public bool IsDepartmentObligatory { get; set; }

		public string SubjectId { get; set; }

		public string SubjectName { get; set; }

		public string WarehouseId { get; set; }

		public string DepartmentId { get; set; }
	}

	public class TaskMetadata
	{
		public int MetadataId { get; set; }
		
		public string OutputName { get; set; }
		
		public bool Obligatory { get; set; }
		
		public string Message { get; set; }
		
		public string Value { get; set; }
		
		public string Display { get; set; }

		public string Type { get; set; }
		
		public string Setter { get; set; }

		/// <summary>
		/// Unlike MetadataId this is a plain int, so an unset link reads as zero.
		/// </summary>
		public int ClassificationMetaQId { get; set; }
	}

	public class TaskVariable
	{
		public string Name { get; set; }

		public string Value { get; set; }

		public string WfVariable { get; set; }

		public string Group { get; set; }

		public string Source { get; set; }

		public string Data { get; set; }

		/// <summary>
		/// Order and Importance are nullable, so a variable may lack either.
		/// </summary>
		public int? Order { get; set; }

		public int? Importance { get; set; }
	}
}
