/*
 * Declares serial-number stock access for an item: free serial numbers, optionally narrowed by
 * warehouse, search text and a due-date flag; a stock-on-day listing; a stock test for a quantity;
 * automatic serial-number edition for a user; and a stock-on-day refresh.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using VHeSerialNoFree = LanreVex.WebApiDomain.Models.VHeSerialNoFree;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSerialNoFreeManager
	{
		IQueryable<VHeSerialNoFree> GetSerialNoFree(string ident);
		IQueryable<VHeSerialNoFree> GetFreeSerialNumbers(string ident, string warehouse, string search, bool? searchSerialNoDueDate);
		IEnumerable<VHeSerialNoFree> StockSerialNoOnDay(string warehouse, string ident, string search);
		MoveTestStockResult MoveTestStock(string warehouse, string ident, string acKey, decimal qty);
		SerialNoAutoResponse SerialNoAutoEdition(MoveUpdateSerialNo data, int userId);
		void RefreshStockSerialNoOnDay(string ident, string warehouse, DateTime date);
	}
}
