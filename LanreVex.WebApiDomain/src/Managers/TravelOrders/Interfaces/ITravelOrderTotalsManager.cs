/*
 * Declares travel order values in primary currency, both keyed by the same order key: one
 * form-level value, and a list of per-position values.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITravelOrderTotalsManager
{
    VHrTrvlValueFormPrimCurrency Get(string acKey);
    IList<VHrTrvlValueItemPrimCurrency> GetPositionTotals(string acKey);
}
