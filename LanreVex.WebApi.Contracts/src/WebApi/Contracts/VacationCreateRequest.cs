/*
 * Request to create a vacation: one VacationInfo plus a list of proportional entries, and an
 * IsProportional flag.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class VacationCreateRequest
    {
        public bool IsProportional { get; set; }
        public VacationInfo VacationInfo { get; set; }
        public List<VacationProportional> VacationProportional { get; set; }
    }
}
