/*
 * Groups one Education record with the registered educations and a list of currency strings.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EducationData
    {
        public Education Education { get; set; }

        public IEnumerable<Education> RegisteredForEducation { get; set; }

        public IEnumerable<string> Currencies { get; set; }
    }
}
