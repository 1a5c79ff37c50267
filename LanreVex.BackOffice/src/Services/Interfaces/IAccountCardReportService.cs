/*
 * Builds an account card report as a byte array from a filter, system parameters and account card
 * rows that the caller supplies.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IAccountCardReportService
    {
        byte[] GetBytes(AccountCardFilterModel filterModel, PaSysParams sysParams,
            IEnumerable<AccountCard> accountCardData);
    }
}
