/*
 * Declares one call taking an approval, period, user and optional request id.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnSurplusHoursManager
{
    int CallSurplusHoursInsert(CalendarApprove model, string period, int userId, int? requestQId = null);
}
