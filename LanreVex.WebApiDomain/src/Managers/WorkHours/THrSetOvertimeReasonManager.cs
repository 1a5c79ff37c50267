/*
 * Returns overtime reasons that have both a code and a name, as code-and-name lookup items sorted
 * by code, optionally narrowed by a search term; the query runs when enumerated.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.WorkHours
{
    public class THrSetOvertimeReasonManager : BaseManager<THrSetOvertimeReason>, ITHrSetOvertimeReasonManager
    {
        public THrSetOvertimeReasonManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<LookupItemResponse> GetOvertimeReasons(string searchTerm = "")
        {
            return DbEntitySet
                .Where(q => !string.IsNullOrEmpty(q.AcCode))
                .Where(q => !string.IsNullOrEmpty(q.AcName))
                .Where(q => string.IsNullOrEmpty(searchTerm)
                            || q.AcName.ToLower().Contains(searchTerm.ToLower())
                            || q.AcCode.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(o => o.AcCode)
                .Select(q => new LookupItemResponse(q.AcCode, q.AcName));
        }
    }
}
