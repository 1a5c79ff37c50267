/*
 * Task response shapes: absence variables for a single task, a list of typed variables, and task
 * statuses with comments and the work definition title.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class TaskVariablesResponse
    {
        public TaskVariables Variables { get; set; }
    }

    public class TaskVariables
    {
        public string AbsenceTypeDesc { get; set; }
        public string Worker { get; set; }
        public string AbsenceFrom { get; set; }
        public string AbsenceTo { get; set; }
    }

    /// <summary>
    /// Each variable has a name, a value, a linked workflow variable, a group, a source and data,
    /// with an optional order and importance.
    /// </summary>
    public class TaskTypeVariables
    {
        public string acName { get; set; }

        public string acValue { get; set; }

        public string acWfVariable { get; set; }

        public string acGroup { get; set; }
        
        public string acSource { get; set; }

        public string acData { get; set; }

        public int? anOrder { get; set; }

        public int? anImportance { get; set; }
    }

    public class TaskTypeVariablesResponse
    {
        public List<TaskTypeVariables> Variables { get; set; }

    }

    public class TaskStatusesResponse
    {
        /// <summary>
        /// The statuses come both as one delimited string, along with its delimiter, and as a list.
        /// </summary>
        public string TaskStatusesDelimited { get; set; }
        public string taskStatusesDelimiter { get; set; }
        public string TaskComments { get; set; }
        public string TaskWorkDefTitle { get; set; }
        public List<string> TaskStatuses { get; set; }
        public List<TaskTypeVariables> Variables { get; set; }
    }
}
