/*
 * Groups education records and safety-at-work records, both typed as Education lists, under a
 * subject id and a type.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectInstitution
    {
        public string Type { get; set; }
        public List<Education> Educations { get; set; }
        public List<Education> SafetyAtWorkRecords { get; set; }
        public string SubjectId { get; set; }
    }
}
