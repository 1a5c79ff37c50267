/*
 * Bundles one EducationDto with the educations registered for and a sequence of currency strings.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    public class EducationDataDto
    {
        public EducationDto Education { get; set; }
        public IEnumerable<EducationDto> RegisteredForEducation { get; set; }
        public IEnumerable<string> Currencies { get; set; }
    }
}
