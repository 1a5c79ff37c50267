/*
 * Groups one current EmployeeEducation with a history sequence and FunctionalKnowledge entries.
 * Either sequence is null until assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    public class EmployeeEducationData
    {
        public EmployeeEducation CurrentEducation { get; set; }
        public IEnumerable<EmployeeEducation> EducationsHistory { get; set; }
        public IEnumerable<FunctionalKnowledge> FunctionalKnowledge { get; set; }
    }
}
