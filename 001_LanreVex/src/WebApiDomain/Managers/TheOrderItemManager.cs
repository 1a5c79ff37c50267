/*
 * Manages order items for an order (rows keyed by AcKey plus line number AnNo), reading them
 * through the VHeOrderItem view and writing them through stored procedures on the context's
 * database connection. Saving an item goes Update → GetDefaults (new items only, which fills blank
 * fields from pHE_OrderItemIdentCh) → UpdateItem (pHE_OrderItemUpdate), and the stored row is then
 * re-read from the view. Errors come back from the procedures in an output parameter and are
 * placed on the model's Error property rather than thrown. Plain EF set operations handle deleting
 * and calendar edits, and raw SQL batches handle clearing linked rows and listing items to cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApi.Contracts;
using Newtonsoft.Json;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Works on the THeOrderItem set inherited from BaseManager, and also reaches other sets and
    /// the raw connection of the shared PantheonDbContext.
    /// </summary>
    public class TheOrderItemManager : BaseManager<THeOrderItem>, ITheOrderItemManager
    {
        public TheOrderItemManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns the single view row for this key and line number, with its set-item navigation
        /// loaded, or null when none matches; SingleOrDefault throws if more than one row matches.
        /// </summary>
        VHeOrderItem ITheOrderItemManager.GetByAcKey(string acKey, int anNo)
        {
            return Context.VHeOrderItem
                .Include(i => i.TheSetItemNavigation)
                .SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
        }

        /// <summary>
        /// Returns an unexecuted query, so callers can add filters, sorting or paging before it
        /// runs. It loads the VAT code and the set item with that item's type.
        /// </summary>
        IQueryable<VHeOrderItem> ITheOrderItemManager.GetItemsByAcKey(string acKey)
        {
            return Context.VHeOrderItem
            .Include(i => i.AcVatCodeNavigation)
            .Include(i => i.TheSetItemNavigation)
            .ThenInclude(t => t.TypeNavigation)
            .Where(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Only marks the matching row for removal in the context; nothing is written until the
        /// context's changes are saved. A key and number with no match are ignored without error.
        /// </summary>
        void ITheOrderItemManager.Delete(string acKey, int anNo)
        {
            // SingleOrDefault throws if the key and number match more than one row.
            var item = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
            if (item != null)
                DbEntitySet.Remove(item);
        }

        /// <summary>
        /// Inserts or updates one order item through stored procedures and returns the row as the
        /// view now holds it. If either procedure reports an error, the model is returned as it
        /// stands with Error set, and it is not re-read.
        /// </summary>
        VHeOrderItem ITheOrderItemManager.Update(VHeOrderItem model, int userId)
        {
            // The order header with the item's AcKey is expected to exist, because GetDefaults and
            // UpdateItem read its fields directly.
            var order = Context.THeOrder.SingleOrDefault(x => x.AcKey == model.AcKey);

            // A line number of zero or below marks a new item. Any positive number is treated as
            // an existing line and passed to the update procedure as is.
            var isInsert = model.AnNo <= 0;

            if (isInsert)
            {
                // Fills in any fields the caller left blank from the procedure that checks the
                // item ident. It must run before numbering, so the procedure receives the caller's
                // AnNo and not the new one.
                model = GetDefaults(model, order, userId);
                model.AnNo = DbEntitySet.Any(x => x.AcKey == model.AcKey) ? DbEntitySet.Where(x => x.AcKey == model.AcKey).Max(x => x.AnNo) + 1 : 1;
            }

            // Stops here when GetDefaults reported an error, or when the caller's model already
            // had Error set, so the update procedure never runs.
            if (!string.IsNullOrEmpty(model.Error))
                return model;
            
            // Keeps a second reference to the model as it was before UpdateItem, for the follow-up
            // call on new items with zero VAT.
            var modelCopy = model;

            model = this.UpdateItem(model, order, isInsert);

            // When a new item was inserted without error and its VAT rate is exactly 0.0, the
            // update procedure runs a second time in update mode (isInsert false) for the same
            // line.
            if (isInsert && string.IsNullOrEmpty(model.Error) && modelCopy.AnVat == 0.0)
                model = this.UpdateItem(modelCopy, order, false);

            if (!string.IsNullOrEmpty(model.Error))
                return model;

            // Detaching stops EF from handing back this same in-memory instance from the query
            // below. As a result, the returned row carries the values the procedures wrote to the
            // database.
            Context.Entry(model).State = EntityState.Detached;
            return Context.VHeOrderItem
                    .Include(i => i.AcVatCodeNavigation)
                    .SingleOrDefault(x => x.AcKey == model.AcKey && x.AnNo == model.AnNo);
        }

        /// <summary>
        /// Returns the first item of the order, ordered by ident, whose VAT code has
        /// AcVatcalcReceiver set to "T", or null when there is none. The two count outputs from the
        /// base Get are discarded.
        /// </summary>
        public THeOrderItem GetByAcKeyVatCalcReceiver(string acKey)
        {
            return Get(out int _, out int _, x => x.AcKey == acKey && x.AcVatCodeNavigation != null && x.AcVatCodeNavigation.AcVatcalcReceiver == "T", order: x => x.OrderBy(o => o.AcIdent), includes: i => i.AcVatCodeNavigation)
                .FirstOrDefault();
        }

        /// <summary>
        /// Runs pHE_OrderItemIdentCh with the order header values and the item's ident, then merges
        /// its output parameters into the model. Some fields keep the caller's value and are filled
        /// only when blank (string empty or null, number zero or below, date unset). Others, such
        /// as excise, sale price, dimensions, cost driver, rebates 2 and 3, value and amount to
        /// pay, are always overwritten. The procedure's error text goes to model.Error, and the
        /// caller checks it.
        /// </summary>
        private VHeOrderItem GetDefaults(VHeOrderItem model, THeOrder order, int userId)
        {
            // The command uses the context's own connection, so it runs in the same session as the
            // context. The using block disposes only the command, not the connection.
            using (var scalarProcedure = this.Context.Database.GetDbConnection().CreateCommand())
            {
                scalarProcedure.CommandText = "pHE_OrderItemIdentCh";
                scalarProcedure.CommandType = System.Data.CommandType.StoredProcedure;

                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chKey", order.AcKey));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nhUserId", userId));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dhDate", order.AdDate));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chConsignee", order.AcConsignee));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chReceiver", order.AcReceiver));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chWarehouse", order.AcWarehouse));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chCurrency", order.AcCurrency));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chDept", order.AcDept));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chWayOfSale", order.AcWayOfSale));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nhRoundItem", order.AnRoundItem));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@chPriceRate", order.AcPriceRate));
                // At this point AnNo is still the caller's value (zero or below for a new item),
                // because Update assigns the real number only after this call.
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nNo", model.AnNo));
                scalarProcedure.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cIdent", model.AcIdent));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nhDaysForPayment", System.Data.SqlDbType.Int, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cName", System.Data.SqlDbType.NVarChar, 80, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQty", System.Data.SqlDbType.Decimal, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDoc", System.Data.SqlDbType.Decimal, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cUM", System.Data.SqlDbType.NVarChar, 3, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPrice", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cVATCode", System.Data.SqlDbType.NVarChar, 2, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVAT", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExcise", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseP", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nSalePrice", System.Data.SqlDbType.Decimal, parameterDirection: System.Data.ParameterDirection.Output));
                // Passes the caller's pack quantity in. The value coming back from this parameter
                // is not read below.
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPackQty", System.Data.SqlDbType.Float, value: model.AnPackQty, parameterDirection: System.Data.ParameterDirection.InputOutput));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@dDeliveryDeadline", System.Data.SqlDbType.DateTime, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", System.Data.SqlDbType.NVarChar, 30, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrv", System.Data.SqlDbType.NVarChar, 16, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVariant", System.Data.SqlDbType.Int, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimVolume", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeight", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeightBrutto", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate1", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate2", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate3", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nValue", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nForPay", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeight", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeightBrutto", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimVolume", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPriceRebate", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cUM2", System.Data.SqlDbType.NVarChar, 3, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cError", System.Data.SqlDbType.NVarChar, 1024, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", System.Data.SqlDbType.NVarChar, 2, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseInc", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseNotInc", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseIncP", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseNotIncP", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_HasNoAuthorisation", System.Data.SqlDbType.Char, 1, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_EntityType", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_UniqueId", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_PermissionName", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_cNote", System.Data.SqlDbType.NVarChar, 4000, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@nLastprice", System.Data.SqlDbType.Float, parameterDirection: System.Data.ParameterDirection.Output));
                scalarProcedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_nUMDecPlaces", System.Data.SqlDbType.Decimal, parameterDirection: System.Data.ParameterDirection.Output));

                // The context may not have opened its connection yet. The connection is left open
                // afterwards.
                if (scalarProcedure.Connection.State != System.Data.ConnectionState.Open)
                {
                    scalarProcedure.Connection.Open();
                }

                scalarProcedure.ExecuteNonQuery();

                // Each line below follows the same pattern: the caller's value wins when present,
                // and the procedure's output is used otherwise.
                model.AcName = string.IsNullOrEmpty(model.AcName) ? scalarProcedure.Parameters["@cName"].Value.ToString() : model.AcName;
                // Quantity, price and rebate stay as the caller sent them. The procedure's @nQty,
                // @nPrice and @nRebate outputs are not read.
                model.AnQty = model.AnQty;
                model.AnQtyDispDoc = model.AnQtyDispDoc <= 0 ? ProcedureHelper.GetParameterData<decimal>(scalarProcedure, "@nQtyDispDoc") : model.AnQtyDispDoc;
                model.AcUm = string.IsNullOrEmpty(model.AcUm) ? scalarProcedure.Parameters["@cUM"].Value.ToString() : model.AcUm;
                model.AnPrice = model.AnPrice;
                model.AnRebate = model.AnRebate;
                // This must run before AcVatcode is filled on the next line, because the test
                // reads the caller's original code. For example, AnVat -1 with code set takes the
                // procedure's rate, AnVat 5 with an empty code takes both the procedure's rate and
                // code, and AnVat 5 with code set keeps 5.
                model.AnVat = model.AnVat < 0 || string.IsNullOrEmpty(model.AcVatcode) ? (double)scalarProcedure.Parameters["@nVAT"].Value : model.AnVat;
                model.AcVatcode = string.IsNullOrEmpty(model.AcVatcode) ? scalarProcedure.Parameters["@cVATCode"].Value.ToString() : model.AcVatcode;
                model.AnExcise = (double)scalarProcedure.Parameters["@nExcise"].Value;
                model.AnExciseP = (double)scalarProcedure.Parameters["@nExciseP"].Value;
                model.AnSalePrice = (decimal)scalarProcedure.Parameters["@nSalePrice"].Value;
                model.AdDeliveryDeadline = !model.AdDeliveryDeadline.HasValue ? ProcedureHelper.GetParameterData<DateTime?>(scalarProcedure, "@dDeliveryDeadline") : model.AdDeliveryDeadline;
                model.AcDept = string.IsNullOrEmpty(model.AcDept) ? scalarProcedure.Parameters["@cDept"].Value.ToString() : model.AcDept;
                model.AcCostDrv = scalarProcedure.Parameters["@cCostDrv"].Value.ToString();
                // The procedure returns the variant as an int, and it is narrowed to a byte here.
                // A caller's variant above zero is kept.
                model.AnVariant = model.AnVariant <= 0 ? Convert.ToByte(scalarProcedure.Parameters["@nVariant"].Value) : model.AnVariant;
                model.AnDimVolume = (double)scalarProcedure.Parameters["@nDimVolume"].Value;
                model.AnDimWeight = (double)scalarProcedure.Parameters["@nDimWeight"].Value;
                model.AnDimWeightBrutto = (double)scalarProcedure.Parameters["@nDimWeightBrutto"].Value;
                // Only the first rebate keeps a positive caller value. Rebates 2 and 3 below
                // always take the procedure's values.
                model.AnRebate1 = model.AnRebate1 <= 0 ? (double)scalarProcedure.Parameters["@nRebate1"].Value : model.AnRebate1;
                model.AnRebate2 = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nRebate2");
                model.AnRebate3 = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nRebate3");
                model.AnValue = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nValue");
                model.AnForPay = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nForPay");
                model.AnLastPrice = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nLastprice");
                model.AnPriceRebate = ProcedureHelper.GetParameterData<double>(scalarProcedure,"@nPriceRebate");
                model.AcUm2 = scalarProcedure.Parameters["@cUM2"].Value.ToString();
                model.AnExciseInc = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nExciseInc");
                model.AnExciseNotInc = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nExciseNotInc");
                model.AnExciseIncP = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nExciseIncP");
                model.AnExciseNotIncP = ProcedureHelper.GetParameterData<double>(scalarProcedure, "@nExciseNotIncP");
                model.AcNote = string.IsNullOrEmpty(model.AcNote) ? scalarProcedure.Parameters["@p_cNote"].Value.ToString() : model.AcNote;
                // Set on every call. The callers treat a null or empty string as success.
                model.Error = scalarProcedure.Parameters["@cError"].Value.ToString();
            }
            return model;
        }

        private VHeOrderItem UpdateItem(VHeOrderItem model, THeOrder order, bool isInsert)
        {
            using (var procedure = this.Context.Database.GetDbConnection().CreateCommand())
            {
                procedure.CommandText = "pHE_OrderItemUpdate";
                procedure.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure takes the insert/update switch as "T" or "F", not as a bit.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cIsInsertItem", System.Data.SqlDbType.Char, 1, value: isInsert ? "T" : "F"));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cAvtor", System.Data.SqlDbType.NVarChar, 50, value: "NarocKup"));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chKey", System.Data.SqlDbType.NVarChar, 13, value: order.AcKey));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chStatus", System.Data.SqlDbType.Char, 1, value: order.AcStatus));
                // The user id sent is the order's inserting user (order.AnUserIns), because this
                // method has no user parameter.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nhUserId", System.Data.SqlDbType.Int, value: order.AnUserIns));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chDocType", System.Data.SqlDbType.NVarChar, 4, value: order.AcDocType));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@dhDate", System.Data.SqlDbType.DateTime, value: order.AdDate));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chConsignee", System.Data.SqlDbType.NVarChar, 30, value: order.AcConsignee));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chReceiver", System.Data.SqlDbType.NVarChar, 30, value: order.AcReceiver));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chWarehouse", System.Data.SqlDbType.NVarChar, 30, value: order.AcWarehouse ?? string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chCurrency", System.Data.SqlDbType.NVarChar, 3, value: order.AcCurrency));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@chPriceRate", System.Data.SqlDbType.Char, 1, value: order.AcPriceRate));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nNo", System.Data.SqlDbType.Int, value: model.AnNo));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cIdent", System.Data.SqlDbType.NVarChar, 16, value: model.AcIdent));
                // The "old" ident and quantities are sent as database NULL on both insert and
                // update.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cIdentOld", System.Data.SqlDbType.NVarChar, 16, DBNull.Value));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cName", System.Data.SqlDbType.NVarChar, 80, !string.IsNullOrEmpty(model.AcName) ? model.AcName : string.Empty));
                // Quantity and pack quantity are declared input-output, but their returned values
                // are not read back.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQty", System.Data.SqlDbType.Decimal, value: model.AnQty, parameterDirection: System.Data.ParameterDirection.InputOutput));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyOld", System.Data.SqlDbType.Decimal, value: DBNull.Value));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDoc", System.Data.SqlDbType.Decimal, value: model.AnQtyDispDoc));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyDispDocOld", System.Data.SqlDbType.Decimal, value: DBNull.Value));
                // Null strings are sent as empty strings for the unit, VAT code, department, cost
                // driver and warehouse.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cUM", System.Data.SqlDbType.NVarChar, 3, model.AcUm ?? string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPrice", System.Data.SqlDbType.Money, value: model.AnPrice));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRetailPrice", System.Data.SqlDbType.Money, value: model.AnRetailPrice));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate", System.Data.SqlDbType.Float, value: model.AnRebate));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cVATCode", System.Data.SqlDbType.NVarChar, 2, value: model.AcVatcode ?? string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVAT", System.Data.SqlDbType.Float, value: model.AnVat));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExcise", System.Data.SqlDbType.Float, value: model.AnExcise));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nExciseP", System.Data.SqlDbType.Float, value: model.AnExciseP));
                // The sale price is sent as Float here, although GetDefaults reads it as Decimal.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nSalePrice", System.Data.SqlDbType.Float, value: model.AnSalePrice));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPackQty", System.Data.SqlDbType.Decimal, value: model.AnPackQty, parameterDirection: System.Data.ParameterDirection.InputOutput));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@dDeliveryDeadline", System.Data.SqlDbType.DateTime, value: model.AdDeliveryDeadline.HasValue ? (object)model.AdDeliveryDeadline : DBNull.Value));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", System.Data.SqlDbType.NVarChar, 30, model.AcDept == null ? string.Empty : model.AcDept));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrv", System.Data.SqlDbType.NVarChar, 16, model.AcCostDrv == null ? string.Empty : model.AcCostDrv));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVariant", System.Data.SqlDbType.Int, value: model.AnVariant));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimVolume", System.Data.SqlDbType.Float, value: model.AnDimVolume));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeight", System.Data.SqlDbType.Float, value: model.AnDimWeight));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nDimWeightBrutto", System.Data.SqlDbType.Float, value: model.AnDimWeightBrutto));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate1", System.Data.SqlDbType.Float, value: model.AnRebate1));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate2", System.Data.SqlDbType.Float, value: model.AnRebate2));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nRebate3", System.Data.SqlDbType.Float, value: model.AnRebate3));
                // A null value, amount to pay or price-with-rebate is sent as 0.0.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nValue ", System.Data.SqlDbType.Money, value: model.AnValue == null ? 0.0 : model.AnValue)); 
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nForPay ", System.Data.SqlDbType.Float, value: model.AnForPay == null ? 0.0 : model.AnForPay));
                // The three V-dimension parameters receive the same values as the plain dimension
                // parameters above.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeight", System.Data.SqlDbType.Float, value: model.AnDimWeight));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimWeightBrutto", System.Data.SqlDbType.Float, value: model.AnDimWeightBrutto));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nVDimVolume", System.Data.SqlDbType.Float, value: model.AnDimVolume));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPriceRebate", System.Data.SqlDbType.Money, value: model.AnPriceRebate == null ? 0.0 : model.AnPriceRebate));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cError", System.Data.SqlDbType.NVarChar, 1024, parameterDirection: System.Data.ParameterDirection.Output));
                // @cStatus and @p_HasNoAuthorisation are output parameters with starting values,
                // and neither output is read afterwards.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", System.Data.SqlDbType.NVarChar, 2, value: "T", parameterDirection: System.Data.ParameterDirection.Output));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_HasNoAuthorisation", System.Data.SqlDbType.Char, 1, value: "F", parameterDirection: System.Data.ParameterDirection.Output));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_EntityType", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_UniqueId", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_PermissionName", System.Data.SqlDbType.NVarChar, 50, parameterDirection: System.Data.ParameterDirection.Output));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_cSeltatix", System.Data.SqlDbType.Char, 1, value: "T", parameterDirection: System.Data.ParameterDirection.Input));
                // The note is trimmed before saving. A null note stays null.
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@p_cNote", System.Data.SqlDbType.NVarChar, 4000, value: model.AcNote?.Trim()));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nColorCode", System.Data.SqlDbType.Int, value: model.AnColorCode));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cWorker", System.Data.SqlDbType.NVarChar, 60, value: model.AcWorker));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cFixedAsset", System.Data.SqlDbType.NVarChar, 32, value: model.AcFixedAsset));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@dStartTime", System.Data.SqlDbType.DateTime, value: model.AdStartTime));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@dEndTime", System.Data.SqlDbType.DateTime, value: model.AdEndTime));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nPrstTime", System.Data.SqlDbType.Int, value: model.AnPrstTime));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cPrstUMTime", System.Data.SqlDbType.Char, 1, value: model.AcPrstUMTime));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@nQtyConverted", System.Data.SqlDbType.Char, 1, value: 0));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cOrigin", System.Data.SqlDbType.Char, 1, value: string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cUM2", System.Data.SqlDbType.Char, 1, value: string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cUMConverted", System.Data.SqlDbType.Char, 1, value: string.Empty));
                procedure.Parameters.Add(ProcedureHelper.CreateParameter("@cNotCreatePckg", System.Data.SqlDbType.Char, 1, value: "F"));

                // Opens the shared context connection only if needed, and leaves it open for later
                // commands.
                if (procedure.Connection.State != System.Data.ConnectionState.Open)
                    procedure.Connection.Open();

                procedure.ExecuteNonQuery();

                model.Error = procedure.Parameters["@cError"].Value.ToString();

                return model;
            }
        }

        /// <summary>
        /// Deletes rows linked to one order item from six related tables in one SQL batch. The item
        /// row itself is not deleted here. It runs directly on the connection, outside EF change
        /// tracking.
        /// </summary>
        void ITheOrderItemManager.DeleteOrderItemConnections(string acKey, int anNo)
        {
            // The key is written into the SQL text inside single quotes, so each quote in it is
            // doubled. For example, O'1 becomes O''1. anNo is an int and is written as a plain
            // number.
            var safeKey = acKey?.Replace("'", "''");
            // Stock reservations are not keyed by order directly. They are found through
            // tHE_StockResOrder joined to the order item's anQId. The production link table
            // matches on anLnkNo instead of anNo.
            StockProceduresHelper.ExecuteSqlQueryScript(this.Context.Database.GetDbConnection(),
$@"DELETE FROM tHE_OrderSurrCh WHERE acKey = '{safeKey}' AND anNo = {anNo}
DELETE FROM tHE_OrderPrSt WHERE acKey = '{safeKey}' AND anNo = {anNo}
DELETE FROM tHE_OrderDispList WHERE acKey = '{safeKey}' AND anNo = {anNo}
DELETE SR FROM tHE_StockRes SR JOIN tHE_StockResOrder SRO ON SR.anQId = SRO.anStockResQId JOIN the_OrderItem OI ON OI.anQId = SRO.anOrderItemQId WHERE OI.acKey = '{safeKey}' AND OI.anNo = {anNo}
DELETE FROM tHE_LinkOrderItemProdSt WHERE acKey = '{safeKey}' AND anLnkNo = {anNo}
DELETE FROM tHE_MoveItemSerialNo WHERE acKey = '{safeKey}' AND anNo = {anNo}");
        }


        /// <summary>
        /// Applies calendar edits to one tracked order item and marks the whole entity as modified.
        /// The change is written when the context saves. Only fields sent as non-empty strings are
        /// changed, and empty ones leave the stored value as it was.
        /// </summary>
        void ITheOrderItemManager.UpdateCalendar(OrderCalendarData calendarData, int userId)
        {
            // The edit starts from the stored start and end times. The item must exist, since its
            // fields are used without a null check.
            var data = DbEntitySet.SingleOrDefault(q => q.AcKey == calendarData.AcKey && q.AnNo == calendarData.AnNo);
            var startDateTime = data.AdStartTime;
            var endDateTime = data.AdEndTime;
            // Daily mode replaces only the time of day and keeps the item's current start date.
            // For example, StartTime "08:30" and EndTime "16:00" give a start at 08:30 and an end
            // at 16:00 on that same day.
            if (!string.IsNullOrEmpty(calendarData.StartTime) && calendarData.IsDaily)
            {
                startDateTime = startDateTime.Value.Date.Add(TimeSpan.Parse(calendarData.StartTime));
                // The end is built on the start's date, not on the stored end's date, so a daily
                // entry always begins and ends on one day.
                endDateTime = startDateTime.Value.Date.Add(TimeSpan.Parse(calendarData.EndTime));
                data.AdStartTime = startDateTime;
                data.AdEndTime = endDateTime;
                // The time value from the calendar data is stored with unit code "M".
                data.AnPrstTime = (double)calendarData.PrstTime;
                data.AcPrstUMTime = "M";
            }
            if (!string.IsNullOrEmpty(calendarData.Tool))
            {
                data.AcFixedAsset = calendarData.Tool;
            }
            if (!string.IsNullOrEmpty(calendarData.Worker))
            {
                data.AcWorker = calendarData.Worker;
            }
            if (!string.IsNullOrEmpty(calendarData.Note))
            {
                data.AcNote = calendarData.Note;
            }
            if (!string.IsNullOrEmpty(calendarData.Color))
            {
                // The color text is converted to the stored numeric code by the ToPaColor
                // extension.
                data.AnColorCode = calendarData.Color.ToPaColor();
            }
            // The user id is recorded as the changing user on every call, even when no other field
            // changed.
            data.AnUserChg = userId;
            DbEntitySet.Update(data);
        }

        /// <summary>
        /// Lists the items of an order that can be cancelled. A helper first gets the creation
        /// script for the temporary table #lHE_OrderItemStorno and runs it. The resource SQL
        /// "OrderItem.OrderItemCancel" then fills that table for the key, and the rows are read
        /// back into PaOrderItem objects. A # table exists only within the database session that
        /// created it, so the reading select runs on the context's own connection.
        /// </summary>
        public List<PaOrderItem> GetCancelInvoiceIdents(string acKey)
        {
            var conn = Context.Database.GetDbConnection();
            // Gets the creation text for the temporary table lHE_OrderItemStorno from the database
            // procedure ppa_temp_tables_create_text.
            var script = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_OrderItemStorno", 0);
            List<string> procedureList = new List<string>() { script };
            procedureList.ForEach(x =>
            {
                // Line breaks and tabs are removed from the script before it runs, so the script
                // is sent as a single line.
                var sqlScript = x.Replace(Environment.NewLine, string.Empty).Replace("\t", String.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlScript);
            });

            var orderItemCancelSql = SqlResourceHelper.GetResourceContent("OrderItem.OrderItemCancel");
            // Its TotalItemsResult return value is not used. The call is made only so the SQL
            // fills the temporary table.
            SpCall.WithContext(Context)
                  .WithSql(orderItemCancelSql).WithParameter("AcKey", acKey).Execute<TotalItemsResult>();
            using (var cmd = conn.CreateCommand())
            {
                // The key is passed as a parameter. A null key is sent as an empty string, which
                // matches no rows.
                cmd.CommandText = "select * from #lHE_OrderItemStorno where acKey = @acKey";
                var keyParameter = cmd.CreateParameter();
                keyParameter.ParameterName = "@acKey";
                keyParameter.Value = acKey ?? string.Empty;
                cmd.Parameters.Add(keyParameter);
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    cmd.Connection.Open();
                var result = new List<PaOrderItem>();
                using (var dr = cmd.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Null columns become empty strings or zero. The price column is read
                            // as a double and cast to decimal, while quantity and RT price are
                            // read as decimals.
                            result.Add(new PaOrderItem
                            {
                                AcKey = !dr.IsDBNull(dr.GetOrdinal("acKey")) ? dr.GetString(dr.GetOrdinal("acKey")) : string.Empty,
                                AnNo = !dr.IsDBNull(dr.GetOrdinal("anNo")) ? dr.GetInt32(dr.GetOrdinal("anNo")) : 0,
                                Ident = !dr.IsDBNull(dr.GetOrdinal("acIdent")) ? dr.GetString(dr.GetOrdinal("acIdent")) : string.Empty,
                                Name = !dr.IsDBNull(dr.GetOrdinal("acName")) ? dr.GetString(dr.GetOrdinal("acName")) : string.Empty,
                                Quantity = !dr.IsDBNull(dr.GetOrdinal("anQty")) ? dr.GetDecimal(dr.GetOrdinal("anQty")) : default(decimal),
                                Price = !dr.IsDBNull(dr.GetOrdinal("anPrice")) ? (decimal)dr.GetDouble(dr.GetOrdinal("anPrice")) : default(decimal),
                                SetItemRTPrice = !dr.IsDBNull(dr.GetOrdinal("anRTPrice")) ? dr.GetDecimal(dr.GetOrdinal("anRTPrice")) : default(decimal)
                            });
                        }
                    }
                }
                // Closes the context's shared connection after reading, so the temporary table is
                // no longer available for later reads.
                conn.Close();
                return result;
            }
        }

        /// <summary>
        /// Unlike GetByAcKey, this loads no navigations and takes the first match without checking
        /// for duplicates. It returns null when no row matches.
        /// </summary>
        public VHeOrderItem GetOrderItemById(string acKey, int anNo)
        {
            return this.Context.VHeOrderItem.Where(q => q.AcKey == acKey && q.AnNo == anNo).FirstOrDefault();
        }
    }
}
