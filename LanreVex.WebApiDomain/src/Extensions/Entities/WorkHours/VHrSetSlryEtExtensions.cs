/*
 * Projects salary entry type rows to SalaryEntryTypeDto, keeping only AcEt, AcPhase and AcName;
 * the mapping is deferred and runs again on each enumeration.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities.WorkHours
{
    public static class VHrSetSlryEtExtensions
    {
        public static IEnumerable<SalaryEntryTypeDto> ToResponseModels(this IEnumerable<VHrSetSlryEt> items)
        {
            return items
                .Select(q => new SalaryEntryTypeDto
                {
                    AcEt = q.AcEt,

                    AcPhase = q.AcPhase,

                    AcName = q.AcName
                });
        }
    }
}
