/*
 * Contract for THeOrderPrSt rows addressed by acKey, anNo and ident or subNo: queries, an
 * OrderPrStTree view, create, update, delete, recalculation, and per-item price calculation.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeOrderPrStManager
{
    IQueryable<THeOrderPrSt> Get(string acKey, int anNo, string ident);
    IQueryable<OrderPrStTree> GetTree(string acKey, int anNo);
    THeOrderPrSt GetById(int id);
    THeOrderPrSt Get(string acKey, int anNo, int subNo);
    THeOrderPrSt Create(THeOrderPrSt model);
    THeOrderPrSt Update(THeOrderPrSt model, int userId);
    bool Delete(string ackey, int anNo, int subNo);
    /// <summary>
    /// Both recalculations take isRound as a string and a decimal roundT, and return a double.
    /// </summary>
    double OrderPrStRecalcCurrent(THeOrderPrSt data, string isRound, decimal roundT);
    double OrderPrStRecalcAll(THeOrderPrSt data, string isRound, decimal roundT);
    PriceCalcForItem PriceCalcForItem(string acKey, int anNo, string identChild, double qty);
}
