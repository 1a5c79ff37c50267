/*
 * Work hour row with an id, a code, a name, an optional department id and name, a plan, and a
 * begin date also kept as preformatted text; nothing here keeps the two date forms in step.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SetWorkHourItem
    {
        public int AnQid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int? DepartmentId { get; set; }
        public string Department { get; set; }
        public string WorkPlan { get; set; }
        public DateTime? DateBegin { get; set; }
        public string DateBeginFormatted { get; set; }
    }
}
