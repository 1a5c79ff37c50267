/*
 * Manages the items of an order, each found by the order key and a line number. It reads items
 * from a view and writes them mainly through stored procedures on the context's own connection.
 * Saving runs in two steps: pHE_OrderItemIdentCh fills defaults for a new line from its order
 * header and item identifier, then pHE_OrderItemUpdate writes the line, and the row is reloaded
 * from the view for the caller. Other members delete an item or its dependent rows, adjust
 * calendar fields and pack quantity, check whether a fixed asset is booked in an overlapping
 * period, and list items for cancelling an invoice through a session temp table. Some methods only
 * change tracked entities and leave saving to the caller, while the procedure calls, the raw
 * delete batch and UpdatePackQty reach the database at once.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Writes go to the THeOrderItem set inherited from the base manager, while reads meant for the
/// client come from the VHeOrderItem view, which carries navigations such as the VAT code and set
/// item.
/// </summary>
public class TheOrderItemManager : BaseManager<THeOrderItem>, ITheOrderItemManager
{

    public TheOrderItemManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Hands out the view's set itself, so callers can build their own queries over it.
    /// </summary>
    public DbSet<VHeOrderItem> GetViewDbSet()
    {
        return Context.VHeOrderItem;
    }

    /// <summary>
    /// Loads the set item navigation with the row; SingleOrDefault returns null when nothing
    /// matches and throws if the key pair matches more than one row.
    /// </summary>
    VHeOrderItem ITheOrderItemManager.GetByAcKey(string acKey, int anNo)
    {
        return Context.VHeOrderItem
            .Include(i => i.TheSetItemNavigation)
            .SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }

    /// <summary>
    /// The query is deferred: nothing runs until the caller enumerates it, and the VAT code, set
    /// item and the set item's type are loaded with each row then.
    /// </summary>
    IQueryable<VHeOrderItem> ITheOrderItemManager.GetItemsByAcKey(string acKey)
    {
        return Context.VHeOrderItem.Include(i => i.AcVatCodeNavigation).Include(i => i.TheSetItemNavigation)
            .ThenInclude(t => t.TypeNavigation).Where(x => x.AcKey == acKey);
    }

    /// <summary>
    /// Deleting a line that does not exist does nothing.
    /// </summary>
    void ITheOrderItemManager.Delete(string acKey, int anNo)
    {
        var item = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
        if (item != null)
        {
            // Only marks the row as deleted in the change tracker; it leaves the database when the
            // context's changes are saved, since this method does not call SaveChanges.
            DbEntitySet.Remove(item);
        }
    }

    /// <summary>
    /// Inserts or updates one line and returns it as read back from the view. The order header is
    /// read by the model's key, and the line counts as new when no row has the same key and line
    /// number. A new line first gets its defaults and next free number, then the update procedure
    /// writes it. Any error text from either procedure is carried on the returned object's Error
    /// instead of being thrown.
    /// </summary>
    VHeOrderItem ITheOrderItemManager.Update(VHeOrderItem model, int userId, bool notCreatePckg, string acWayOfSale)
    {
        // The header is not checked for null; GetDefaults and UpdateItem both read its fields, so
        // the order must exist.
        var order = Context.THeOrder.SingleOrDefault(x => x.AcKey == model.AcKey);
        var isInsert = !DbEntitySet.Any(a => a.AcKey == model.AcKey && a.AnNo == model.AnNo);

        if (isInsert)
        {
            // GetDefaults runs before the new line number is chosen, so @nNo receives the line
            // number the caller sent, not the one assigned just below.
            model = GetDefaults(model, order, userId);
            model.AnNo = DbEntitySet.Any(x => x.AcKey == model.AcKey) ?
                DbEntitySet.Where(x => x.AcKey == model.AcKey).Max(x => x.AnNo) + 1 : 1;
        }

        // A default-lookup error stops here, before anything is written, and the model goes back
        // with its Error text.
        if (!String.IsNullOrEmpty(model.Error))
            return model;

        // tempItem refers to the same object as model, and UpdateItem changes only its Error, so
        // the check below reads the VAT rate that GetDefaults produced.
        var tempItem = model;

        model = UpdateItem(model, order, isInsert, acWayOfSale, notCreatePckg);
        // When a newly inserted line ended up with a VAT rate of 0, the same item is sent a second
        // time with the insert flag off, so the procedure handles it as an update of the row it
        // has just created.
        if (isInsert && String.IsNullOrEmpty(model.Error) && tempItem.AnVat == 0)
        {
            model = UpdateItem(tempItem, order, false, acWayOfSale, notCreatePckg);
        }

        // Detaching keeps the change tracker from handing back this in-memory object for the query
        // below. Identity resolution would otherwise return the tracked instance rather than the
        // values the procedures wrote.
        Context.Entry(model).State = EntityState.Detached;

        // For return full model to the client
        var theItem = Context.VHeOrderItem
            .Include(i => i.AcVatCodeNavigation)
            .Include(i => i.TheSetItemNavigation)
            .SingleOrDefault(x => x.AcKey == model.AcKey && x.AnNo == model.AnNo);
        // The reloaded row gets the procedure's error text copied onto it, so the client still
        // sees any message.
        if (theItem != null)
        {
            theItem.Error = model.Error;
            return theItem;
        }
        else
        {
            // If the view has no such row, for example when the procedure did not create it, the
            // caller gets back the model it sent, with Error set.
            return model;
        }
    }

    /// <summary>
    /// Takes the line number as short, while the other lookups take int; it returns the first match
    /// or null.
    /// </summary>
    public THeOrderItem GetById(string acKey, short anNo)
    {
        return DbEntitySet.FirstOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }

    /// <summary>
    /// Finds the first item of the order whose VAT code is marked "T" in AcVatcalcReceiver, ordered
    /// by item identifier. Items without a VAT code never match, because of the null check. The VAT
    /// code navigation is included and the two out results of Get are discarded.
    /// </summary>
    public THeOrderItem GetByAcKeyVatCalcReceiver(string acKey)
    {
        return Get(out _, out _,
            x => x.AcKey == acKey && (x.AcVatCodeNavigation != null ? x.AcVatCodeNavigation.AcVatcalcReceiver == "T" : false),
            null,
            x =>
            {
                return x.OrderBy(o => o.AcIdent);
            }
            , includeExpressions: [i => i.AcVatCodeNavigation])
            .FirstOrDefault();
    }

    /// <summary>
    /// Runs pHE_OrderItemIdentCh with the order header fields and the item's line number and
    /// identifier, then merges the outputs into the model. Fields the caller has already filled are
    /// kept: non-empty strings, positive numbers and a set delivery deadline. Empty or non-positive
    /// ones take the procedure's value. Prices, VAT, excise, dimensions, values and cost driver are
    /// always overwritten.
    /// </summary>
    private VHeOrderItem GetDefaults(VHeOrderItem model, THeOrder order, int userId)
    {
        // The command uses the DbContext's own connection, so it runs in the same session as the
        // context's other work.
        using (DbCommand cmd = Context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "pHE_OrderItemIdentCh";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@chKey", order.AcKey));
            cmd.Parameters.Add(new SqlParameter("@nhUserId", userId));
            cmd.Parameters.Add(new SqlParameter("@dhDate", order.AdDate));
            cmd.Parameters.Add(new SqlParameter("@chConsignee", order.AcConsignee));
            cmd.Parameters.Add(new SqlParameter("@chReceiver", order.AcReceiver));
            cmd.Parameters.Add(new SqlParameter("@chWarehouse", order.AcWarehouse));
            cmd.Parameters.Add(new SqlParameter("@chCurrency", order.AcCurrency));
            cmd.Parameters.Add(new SqlParameter("@chDept", order.AcDept));
            cmd.Parameters.Add(new SqlParameter("@chWayOfSale", order.AcWayOfSale));
            cmd.Parameters.Add(new SqlParameter("@nhRoundItem", order.AnRoundItem));
            cmd.Parameters.Add(new SqlParameter("@chPriceRate", order.AcPriceRate));
            // Item
            cmd.Parameters.Add(new SqlParameter("@nNo", model.AnNo));
            cmd.Parameters.Add(new SqlParameter("@cIdent", model.AcIdent));

            // Output
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nhDaysForPayment", SqlDbType.Int, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cName", SqlDbType.NVarChar, 80, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQty", SqlDbType.Decimal, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDoc", SqlDbType.Decimal, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cUM", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPrice", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cVATCode", SqlDbType.NVarChar, 2, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVAT", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExcise", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseP", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nSalePrice", SqlDbType.Float, direction: ParameterDirection.Output));
            // Pack quantity and cost driver are in/out parameters, so the procedure gets the
            // caller's values as input.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPackQty", SqlDbType.Float, direction: ParameterDirection.InputOutput, value: model.AnPackQty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@dDeliveryDeadline", SqlDbType.DateTime, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrv", SqlDbType.NVarChar, 16, model.AcCostDrv ?? string.Empty, ParameterDirection.InputOutput));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVariant", SqlDbType.Int, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimVolume", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeight", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeightBrutto", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate1", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate2", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate3", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nValue", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nForPay", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeight", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeightBrutto", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimVolume", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPriceRebate", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cUM2", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cError", SqlDbType.NVarChar, 1024, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 2, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseInc", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseNotInc", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseIncP", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseNotIncP", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_HasNoAuthorisation", SqlDbType.Char, 1, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_EntityType", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_UniqueId", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_PermissionName", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_cNote", SqlDbType.NVarChar, 4000, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nLastprice", SqlDbType.Float, direction: ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_nUMDecPlaces", SqlDbType.Decimal, direction: ParameterDirection.Output));

            // The connection is opened only if it is closed and is not closed again here, so it
            // stays open for the later procedure call and view query.
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();

            cmd.ExecuteNonQuery();

            // A DBNull output turns into an empty string through ToString, so a missing name from
            // the procedure still leaves AcName empty.
            model.AcName = String.IsNullOrEmpty(model.AcName) ? cmd.Parameters["@cName"].Value.ToString() : model.AcName;
            model.AnQty = model.AnQty;  // We don't need to update anQty cause its value was changed by popup
            // For example, a caller quantity of 0 takes @nQtyDispDoc from the procedure, while 3
            // stays 3.
            model.AnQtyDispDoc = model.AnQtyDispDoc <= 0 ? cmd.GetParameterData<decimal>("@nQtyDispDoc") : model.AnQtyDispDoc;
            model.AcUm = String.IsNullOrEmpty(model.AcUm) ? cmd.Parameters["@cUM"].Value.ToString() : model.AcUm;
            model.AnPrice = model.AnPrice;  // We don't need to update anPrice cause its value was changed by popup
            model.AnRebate = model.AnRebate;  // We don't need to update anRebate cause its value was changed by popup
            model.AcVatcode = String.IsNullOrEmpty(model.AcVatcode) ? cmd.Parameters["@cVATCode"].Value.ToString() : model.AcVatcode;
            model.AnVat = cmd.GetParameterData<double>("@nVAT");
            model.AnExcise = cmd.GetParameterData<double>("@nExcise");
            model.AnExciseP = cmd.GetParameterData<double>("@nExciseP");
            // The procedure returns the sale price as float, and it is converted to the model's
            // decimal type.
            model.AnSalePrice = (decimal)cmd.GetParameterData<double>("@nSalePrice");
            model.AdDeliveryDeadline = !model.AdDeliveryDeadline.HasValue ? cmd.GetParameterData<DateTime?>("@dDeliveryDeadline") : model.AdDeliveryDeadline;
            model.AcDept = String.IsNullOrEmpty(model.AcDept) ? cmd.Parameters["@cDept"].Value.ToString() : model.AcDept;
            model.AcCostDrv = cmd.GetParameterData<string>("@cCostDrv");
            // The variant is kept when positive; otherwise the procedure's int is narrowed with
            // Convert.ToByte, which throws OverflowException for values outside 0 to 255.
            model.AnVariant = model.AnVariant <= 0 ? Convert.ToByte(cmd.GetParameterData<int>("@nVariant")) : model.AnVariant;
            model.AnDimVolume = cmd.GetParameterData<double>("@nDimVolume");
            model.AnDimWeight = cmd.GetParameterData<double>("@nDimWeight");
            model.AnDimWeightBrutto = cmd.GetParameterData<double>("@nDimWeightBrutto");
            // The three rebates follow the same rule: a caller value of 5 stays 5, while 0 or a
            // negative value takes the procedure's rebate.
            model.AnRebate1 = model.AnRebate1 <= 0 ? cmd.GetParameterData<double>("@nRebate1") : model.AnRebate1;
            model.AnRebate2 = model.AnRebate2 <= 0 ? cmd.GetParameterData<double>("@nRebate2") : model.AnRebate2;
            model.AnRebate3 = model.AnRebate3 <= 0 ? cmd.GetParameterData<double>("@nRebate3") : model.AnRebate3;
            model.AnValue = cmd.GetParameterData<double>("@nValue");
            model.AnForPay = cmd.GetParameterData<double>("@nForPay");
            model.AnLastPrice = cmd.GetParameterData<double>("@nLastprice");
            model.AnPriceRebate = cmd.GetParameterData<double>("@nPriceRebate");
            model.AcUm2 = cmd.Parameters["@cUM2"].Value.ToString();
            model.AnExciseInc = cmd.GetParameterData<double>("@nExciseInc");
            model.AnExciseNotInc = cmd.GetParameterData<double>("@nExciseNotInc");
            model.AnExciseIncP = cmd.GetParameterData<double>("@nExciseIncP");
            model.AnExciseNotIncP = cmd.GetParameterData<double>("@nExciseNotIncP");
            model.AcNote = String.IsNullOrEmpty(model.AcNote) ? cmd.Parameters["@p_cNote"].Value.ToString() : model.AcNote;
            // Error is always replaced with the procedure's text, and an empty string means
            // success, which Update checks right after this call.
            model.Error = cmd.Parameters["@cError"].Value.ToString();
        }

        return model;
    }

    private VHeOrderItem UpdateItem(VHeOrderItem model, THeOrder order, bool isInsert, string acWayOfSale, bool notCreatePckg = false)
    {
        using (DbCommand cmd = Context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "pHE_OrderItemUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            // The procedure takes its yes/no flags as the single characters "T" and "F". The same
            // applies to @cNotCreatePckg and @p_cSeltatix.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cIsInsertItem", SqlDbType.Char, 1, isInsert ? "T" : "F"));
            // The author name is fixed, and the user id comes from the order's AnUserIns rather
            // than from the user passed to Update.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cAvtor", SqlDbType.NVarChar, 50, "NarocKup"));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chKey", SqlDbType.NVarChar, 13, order.AcKey));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chStatus", SqlDbType.Char, 1, order.AcStatus));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nhUserId", SqlDbType.Int, value: order.AnUserIns));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chDocType", SqlDbType.NVarChar, 4, order.AcDocType));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@dhDate", SqlDbType.DateTime, value: order.AdDate));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chConsignee", SqlDbType.NVarChar, 30, order.AcConsignee));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chReceiver", SqlDbType.NVarChar, 30, order.AcReceiver));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chWarehouse", SqlDbType.NVarChar, 30, order.AcWarehouse ?? string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chCurrency", SqlDbType.NVarChar, 3, order.AcCurrency));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@chPriceRate", SqlDbType.Char, 1, order.AcPriceRate));
            // Item
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nNo", SqlDbType.Int, value: model.AnNo));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cIdent", SqlDbType.NVarChar, 16, model.AcIdent));
            // The previous identifier and quantities are sent as DBNull, so the procedure receives
            // no old values to compare against.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cIdentOld", SqlDbType.NVarChar, 16, DBNull.Value));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cName", SqlDbType.NVarChar, 80, !String.IsNullOrEmpty(model.AcName) ? model.AcName : string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQty", SqlDbType.Decimal, direction: ParameterDirection.InputOutput, value: model.AnQty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyOld", SqlDbType.Decimal, value: DBNull.Value));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDoc", SqlDbType.Decimal, value: model.AnQtyDispDoc));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDocOld", SqlDbType.Decimal, value: DBNull.Value));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cUM", SqlDbType.NVarChar, 3, model.AcUm ?? string.Empty));
            // Price and retail price go as money, while rebates and VAT go as float, matching the
            // procedure's parameter types.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPrice", SqlDbType.Money, value: model.AnPrice));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRetailPrice", SqlDbType.Money, value: model.AnSalePrice));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate", SqlDbType.Float, value: model.AnRebate));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cVATCode", SqlDbType.NVarChar, 2, model.AcVatcode ?? string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVAT", SqlDbType.Float, value: model.AnVat));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExcise", SqlDbType.Float, value: model.AnExcise));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseP", SqlDbType.Float, value: model.AnExciseP));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nSalePrice", SqlDbType.Float, value: model.AnSalePrice)); // Veleprodajna cena
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPackQty", SqlDbType.Decimal, direction: ParameterDirection.InputOutput, value: model.AnPackQty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@dDeliveryDeadline", SqlDbType.DateTime, value: model.AdDeliveryDeadline.HasValue ? model.AdDeliveryDeadline : DBNull.Value));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", SqlDbType.NVarChar, 30, model.AcDept == null ? string.Empty : model.AcDept));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrv", SqlDbType.NVarChar, 16, model.AcCostDrv == null ? string.Empty : model.AcCostDrv));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVariant", SqlDbType.Int, value: model.AnVariant));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimVolume", SqlDbType.Float, value: model.AnDimVolume));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeight", SqlDbType.Float, value: model.AnDimWeight));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeightBrutto", SqlDbType.Float, value: model.AnDimWeightBrutto));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate1", SqlDbType.Float, value: model.AnRebate1));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate2", SqlDbType.Float, value: model.AnRebate2));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate3", SqlDbType.Float, value: model.AnRebate3));
            // Value, amount for pay and price rebate default to 0 when the model has none, while
            // other nullable fields go as they are.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nValue ", SqlDbType.Money, value: model.AnValue.HasValue ? model.AnValue : 0));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nForPay ", SqlDbType.Float, value: model.AnForPay.HasValue ? model.AnForPay : 0));
            // The @nVDim parameters are filled from the same dimension values as the @nDim ones
            // above.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeight", SqlDbType.Float, value: model.AnDimWeight));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeightBrutto", SqlDbType.Float, value: model.AnDimWeightBrutto));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimVolume", SqlDbType.Float, value: model.AnDimVolume));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPriceRebate", SqlDbType.Money, value: !model.AnPriceRebate.HasValue ? 0 : model.AnPriceRebate));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cError", SqlDbType.NVarChar, 1024, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 2, "T", ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_HasNoAuthorisation", SqlDbType.Char, 1, "F", ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_EntityType", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_UniqueId", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_PermissionName", SqlDbType.NVarChar, 50, null, ParameterDirection.Output));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_cSeltatix", SqlDbType.Char, 1, "T"));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_cNote", SqlDbType.NVarChar, 4000, model.AcNote?.Trim()));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nColorCode", SqlDbType.Int, value: model.AnColorCode));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cWorker", SqlDbType.NVarChar, 60, model.AcWorker));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cFixedAsset", SqlDbType.NVarChar, 32, model.AcFixedAsset));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@dStartTime", SqlDbType.DateTime, value: model.AdStartTime));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@dEndTime", SqlDbType.DateTime, value: model.AdEndTime));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nPrstTime", SqlDbType.Int, value: model.AnPrstTime));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cPrstUMTime", SqlDbType.Char, 1, model.AcPrstUMTime));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyConverted", SqlDbType.Char, 1, value: 0));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cOrigin", SqlDbType.Char, 1, string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cUM2", SqlDbType.Char, 1, string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cUMConverted", SqlDbType.Char, 1, string.Empty));
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cNotCreatePckg", SqlDbType.Char, 1, notCreatePckg ? "T" : "F"));
            // An empty way of sale is passed as null rather than as an empty string.
            cmd.Parameters.Add(ProcedureHelper.CreateParameter("@p_cWayOfSale", SqlDbType.Char, 1, !String.IsNullOrEmpty(acWayOfSale) ? acWayOfSale : null));

            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();

            // As in GetDefaults, the connection is opened only if needed and left open afterwards.
            cmd.ExecuteNonQuery();

            model.Error = cmd.Parameters["@cError"].Value.ToString();
        }

        return model;
    }

    /// <summary>
    /// Deletes rows tied to one order line from six tables in a single batch: surcharges,
    /// production steps, dispatch list, stock reservations, production-stock links and serial
    /// numbers. The item row itself is not deleted here, and the statements run at once rather than
    /// on SaveChanges.
    /// </summary>
    void ITheOrderItemManager.DeleteOrderItemConnections(string acKey, int anNo)
    {
        // Stock reservations are found through their link table by the item's anQId, so this
        // statement needs the item row to still exist. The production-stock link table matches the
        // line through anLnkNo instead of anNo.
        var sql = "DELETE FROM tHE_OrderSurrCh WHERE acKey = @acKey AND anNo = @anNo"
            + " DELETE FROM tHE_OrderPrSt WHERE acKey = @acKey AND anNo = @anNo"
            + " DELETE FROM tHE_OrderDispList WHERE acKey = @acKey AND anNo = @anNo"
            + " DELETE SR FROM tHE_StockRes SR JOIN tHE_StockResOrder SRO ON SR.anQId = SRO.anStockResQId JOIN the_OrderItem OI ON OI.anQId = SRO.anOrderItemQId WHERE OI.acKey = @acKey AND OI.anNo = @anNo"
            + " DELETE FROM tHE_LinkOrderItemProdSt WHERE acKey = @acKey AND anLnkNo = @anNo"
            + " DELETE FROM tHE_MoveItemSerialNo WHERE acKey = @acKey AND anNo = @anNo";

        // A null key is sent as DBNull, and under standard NULL comparison it matches no rows in
        // any of the six tables.
        Context.Database.ExecuteSqlRaw(sql,
            new SqlParameter("@acKey", (object)acKey ?? DBNull.Value),
            new SqlParameter("@anNo", anNo));
    }

    /// <summary>
    /// Copies calendar edits onto the stored line and stamps the changing user; fields left empty
    /// in calendarData keep their current values. The line must exist, because item is dereferenced
    /// without a null check.
    /// </summary>
    void ITheOrderItemManager.UpdateCalendar(OrderCalendarData calendarData, int userId)
    {
        var item = DbEntitySet.SingleOrDefault(q => q.AcKey == calendarData.AcKey && q.AnNo == calendarData.AnNo);
        var startDate = item.AdStartTime;
        var endDate = item.AdEndTime;

        if (!String.IsNullOrEmpty(calendarData.StartTime) && calendarData.IsDaily)
        {
            // Daily edits keep the item's current start date and replace only the time of day. For
            // example, a StartTime of "08:30" and an EndTime of "10:00" put the start at 08:30 and
            // the end at 10:00 on that same day. This needs an existing AdStartTime, and
            // TimeSpan.Parse throws on text it cannot read.
            startDate = startDate.Value.Date.Add(TimeSpan.Parse(calendarData.StartTime));
            // The end is built from the new start's date, so after a daily edit start and end
            // always fall on the same day.
            endDate = startDate.Value.Date.Add(TimeSpan.Parse(calendarData.EndTime));
            item.AdStartTime = startDate;
            item.AdEndTime = endDate;
            item.AnPrstTime = Convert.ToDouble(calendarData.PrstTime);
            // Duration comes from PrstTime, and its unit is fixed to "M" whenever a daily time is
            // applied.
            item.AcPrstUMTime = "M";
        }
        if (!String.IsNullOrEmpty(calendarData.Tool))
        {
            item.AcFixedAsset = calendarData.Tool;
        }
        if (!String.IsNullOrEmpty(calendarData.Worker))
        {
            item.AcWorker = calendarData.Worker;
        }
        if (!String.IsNullOrEmpty(calendarData.Note))
        {
            item.AcNote = calendarData.Note;
        }
        if (!String.IsNullOrEmpty(calendarData.Color))
        {
            // The color text is converted by the ToPaColor extension and then to an int color
            // code.
            item.AnColorCode = Convert.ToInt32(calendarData.Color.ToPaColor());
        }
        item.AnUserChg = userId;

        // Marks the entity as modified; the changes are written only when the context is saved.
        DbEntitySet.Update(item);
    }

    /// <summary>
    /// Lists an order's items for cancelling an invoice. It creates the temp table
    /// #lHE_OrderItemStorno, runs the OrderItemCancel SQL resource for the key, and then reads back
    /// that table's rows for the key. A temp table lives only in its database session, so every
    /// step has to run on the same open connection.
    /// </summary>
    public List<PaOrderItem> GetCancelInvoiceIdents(string acKey)
    {
        var itemData = new List<PaOrderItem>();

        var conn = Context.Database.GetDbConnection();

        // The creation script for lHE_OrderItemStorno is fetched through
        // ppa_temp_tables_create_text on the context's connection.
        var sqlDrop = new List<string>() { StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_OrderItemStorno") };
        sqlDrop.ForEach(x =>
        {
            // Line breaks and tabs are removed from the script before it is executed.
            var sLine = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(conn, sLine);
        });

        var sql = SqlResourceHelper.GetResourceContent("OrderItem.OrderItemCancel");
        // The result of this call is discarded; only its effect on the session matters for the
        // read below.
        var _ = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .WithParameter("AcKey", acKey)
            .Execute<TotalItemsResult>();

        using (DbCommand cmd = conn.CreateCommand())
        {
            cmd.CommandText = @"select * from #lHE_OrderItemStorno where acKey = @acKey";
            cmd.Parameters.Add(new SqlParameter("@acKey", (object)acKey ?? DBNull.Value));

            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();

            using (var reader = cmd.ExecuteReader())
            {
                if (reader.HasRows)
                {
                    // Null columns become an empty string or 0. The price column is read as a
                    // double and converted to decimal, while the quantity and RT price are read as
                    // decimals directly.
                    while (reader.Read())
                    {
                        itemData.Add(new PaOrderItem()
                        {
                            AcKey = !reader.IsDBNull(reader.GetOrdinal("acKey")) ? reader.GetString(reader.GetOrdinal("acKey")) : string.Empty,
                            AnNo = !reader.IsDBNull(reader.GetOrdinal("anNo")) ? reader.GetInt32(reader.GetOrdinal("anNo")) : 0,
                            Ident = !reader.IsDBNull(reader.GetOrdinal("acIdent")) ? reader.GetString(reader.GetOrdinal("acIdent")) : string.Empty,
                            Name = !reader.IsDBNull(reader.GetOrdinal("acName")) ? reader.GetString(reader.GetOrdinal("acName")) : string.Empty,
                            Quantity = !reader.IsDBNull(reader.GetOrdinal("anQty")) ? reader.GetDecimal(reader.GetOrdinal("anQty")) : 0,
                            Price = !reader.IsDBNull(reader.GetOrdinal("anPrice")) ? (decimal)reader.GetDouble(reader.GetOrdinal("anPrice")) : 0,
                            SetItemRTPrice = !reader.IsDBNull(reader.GetOrdinal("anRTPrice")) ? reader.GetDecimal(reader.GetOrdinal("anRTPrice")) : 0
                        });
                    }
                }
            }
            // This closes the context's shared connection, so later work on the context that needs
            // it has to open it again.
            conn.Close();
            return itemData;
        }
    }

    /// <summary>
    /// Returns the first view row for the key and line, or null.
    /// </summary>
    public VHeOrderItem GetOrderItemById(string acKey, int anNo)
    {
        var item = Context.VHeOrderItem.Where(q => q.AcKey == acKey && q.AnNo == anNo).FirstOrDefault();
        return item;
    }

    /// <summary>
    /// Returns true when the fixed asset is already booked on an item whose document type has
    /// AcOrderCalendar set to "T" and whose period overlaps the given one. An empty asset name
    /// always gives false.
    /// </summary>
    public bool CheckIfFixedAssetInUse(string fixedAsset, DateTime? startDate, DateTime? endDate, IEnumerable<VPaSetDocType> docTypes)
    {
        var dt = docTypes.Where(d => d.AcOrderCalendar == "T").Select(d => d.AcDocType);
        // Take a booking from 09:00 to 11:00. A request from 09:30 to 10:30 matches the first
        // test, 08:00 to 12:00 the second, 10:00 to 12:00 the third and 08:00 to 10:00 the fourth.
        // A request from 11:00 to 12:00 or from 08:00 to 09:00 only touches an end of the booking
        // and matches none, so it counts as free.
        var item = Context.VHeOrderItem.Where(q => !String.IsNullOrEmpty(fixedAsset)
                                                 && q.AcFixedAsset == fixedAsset
                                                 && dt.Any(d => d == q.AcDocType)
                                                 && ((startDate >= q.AdStartTime && endDate <= q.AdEndTime)
                                                 || (startDate < q.AdStartTime && endDate > q.AdEndTime)
                                                 || (startDate >= q.AdStartTime && startDate < q.AdEndTime)
                                                 || (startDate < q.AdStartTime && endDate > q.AdStartTime && endDate <= q.AdEndTime)))
            .FirstOrDefault();
        if (item == null)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Sets the pack quantity of one line and saves at once, unlike the other setters here. It
    /// returns the stored value, or 0 when the line does not exist, which a caller cannot tell
    /// apart from a stored 0.
    /// </summary>
    public decimal UpdatePackQty(string acKey, int anNo, decimal packQty)
    {
        var item = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
        if (item == null)
            return 0;

        item.AnPackQty = packQty;

        DbEntitySet.Update(item);
        // SaveChanges here also writes any other pending changes tracked by the same context, such
        // as those left by Delete or UpdateCalendar.
        Context.SaveChanges();
        return item.AnPackQty;
    }
}
