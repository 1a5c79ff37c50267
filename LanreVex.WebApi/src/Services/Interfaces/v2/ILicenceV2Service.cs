/*
 * One part of a partial licence contract. GetAvailableLicences returns licence responses for a
 * date, username and domain. GetUserLicences takes that same list type and returns UserLicence
 * items, so the two can be chained.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public partial interface ILicenceV2Service
    {
        Task Refresh(WFApiData wfApiData, string domain, string paasApiURL = null);
        Task<string> GetHostStatus(string username);
        List<UserLicence> GetUserLicences(List<GetLicensesResponse> availableLicences);
        Task<List<GetLicensesResponse>> GetAvailableLicences(DateTime date, string username, string domain);
    }
}
