/*
 * Reads and edits order product-structure rows (THeOrderPrSt) through the shared context's entity
 * set. It also runs three stored procedures on the same context's database connection: two
 * recalculate a value and one prices an item. Query methods return deferred IQueryable results or
 * single entities. Create and Update only stage changes in the context, so they persist when the
 * caller saves it, while Delete saves at once. The procedure methods build a command by hand, open
 * the connection when it is closed, execute it and read results back from output parameters
 * through ProcedureHelper.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Logging;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeOrderPrStManager : BaseManager<THeOrderPrSt>, ITHeOrderPrStManager
	{
		public THeOrderPrStManager(PantheonDbContext context) : base(context)
		{
		}

		/// <summary>
		/// This is a deferred query: nothing runs until the caller enumerates it, so filters or
		/// paging the caller adds are translated into the same SQL. Key, position and ident must
		/// all match exactly.
		/// </summary>
		IQueryable<THeOrderPrSt> ITHeOrderPrStManager.Get(string acKey, int anNo, string ident)
		{
			return DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcIdent == ident).OrderBy(o => o.AnNo);
		}

		/// <summary>
		/// Adds an ordering by AnNo to the query the context returns from fHE_OrderPrstTree for
		/// this key and position. The result stays deferred.
		/// </summary>
		IQueryable<OrderPrStTree> ITHeOrderPrStManager.GetTree(string acKey, int anNo)
		{
			return Context.fHE_OrderPrstTree(acKey, anNo).OrderBy(o => o.AnNo);
		}

		/// <summary>
		/// SingleOrDefault gives null when no row has this AnQid and throws
		/// InvalidOperationException when more than one does.
		/// </summary>
		THeOrderPrSt ITHeOrderPrStManager.GetById(int id)
		{
			return DbEntitySet.SingleOrDefault(x => x.AnQid == id);
		}

		/// <summary>
		/// This follows the same single-match rule as GetById: null when nothing matches key,
		/// position and sub-number, and an exception when several rows do.
		/// </summary>
		THeOrderPrSt ITHeOrderPrStManager.Get(string acKey, int anNo, int subNo)
		{
			return DbEntitySet.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo && x.AnSubNo == subNo);
		}

		/// <summary>
		/// Only marks the entity as Added and returns the tracked instance. No INSERT runs until
		/// the context is saved.
		/// </summary>
		THeOrderPrSt ITHeOrderPrStManager.Create(THeOrderPrSt model)
		{
			return DbEntitySet.Add(model).Entity;
		}

		THeOrderPrSt ITHeOrderPrStManager.Update(THeOrderPrSt model, int userId)
		{
			// The change time is stamped in UTC and the user set before the model is attached, so
			// both go out with the next save.
			model.AdTimeChg = DateTime.UtcNow;
			model.AnUserChg = userId;
			// Update marks every property as modified, so clearing the flag on AnQid keeps that
			// column out of the SET list of the generated UPDATE.
			DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

			return model;
		}

		/// <summary>
		/// Unlike Create and Update, this saves at once, so any other changes pending in the same
		/// context are written by the same SaveChanges call. When no row matches it returns false
		/// and saves nothing.
		/// </summary>
		bool ITHeOrderPrStManager.Delete(string ackey, int anNo, int subNo)
		{
			// FirstOrDefault takes one match, so if several rows share key, position and
			// sub-number, each call removes only one of them.
			var entity = DbEntitySet.FirstOrDefault(s => s.AcKey == ackey && s.AnNo == anNo && s.AnSubNo == subNo);
			if (entity != null)
			{
				DbEntitySet.Remove(entity);
				Context.SaveChanges();
				return true;
			}
			return false;
		}

		double ITHeOrderPrStManager.OrderPrStRecalcCurrent(THeOrderPrSt data, string isRound, decimal roundT)
		{
			using (var command = Context.Database.GetDbConnection().CreateCommand())
			{
				command.CommandText = "pHE_OrderPrStRecalcCurrent";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cRound", isRound));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nRound", roundT));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", data.AcKey));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPoz", data.AnNo));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", data.AcIdent));

				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));

				// The context may already hold its connection open, and calling Open on an open
				// connection throws, so the connection is opened only when it is not.
				if (command.Connection.State != System.Data.ConnectionState.Open)
				{
					command.Connection.Open();
				}
				command.ExecuteNonQuery();

				// Output parameters are filled only after the command has run, so this read must
				// follow ExecuteNonQuery.
				return ProcedureHelper.GetParameterData<double>(command, "@nVrednost");
			}
		}

		/// <summary>
		/// Takes the same inputs and returns the same output as OrderPrStRecalcCurrent, but calls
		/// pHE_OrderPrStRecalcAll and adds three more parameters whose values are fixed here and
		/// not exposed to callers.
		/// </summary>
		double ITHeOrderPrStManager.OrderPrStRecalcAll(THeOrderPrSt data, string isRound, decimal roundT)
		{
			using (var command = Context.Database.GetDbConnection().CreateCommand())
			{
				command.CommandText = "pHE_OrderPrStRecalcAll";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cRound", isRound));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nRound", roundT));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", data.AcKey));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPoz", data.AnNo));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", data.AcIdent));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cNextLevel", "F"));
				// This SqlParameter overload sets only the SQL type, BigInt. No value is assigned
				// to @nLevel.
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nLevel", System.Data.SqlDbType.BigInt));
				// The literal 10 is not the constant 0, so it does not convert to SqlDbType. It
				// binds to the value overload and is sent as the value.
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nMaxLevel", 10));

				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));

				if (command.Connection.State != System.Data.ConnectionState.Open)
				{
					command.Connection.Open();
				}
				command.ExecuteNonQuery();

				return ProcedureHelper.GetParameterData<double>(command, "@nVrednost");
			}
		}

		/// <summary>
		/// Prices one child ident for a line of the order. It loads the order header, that order's
		/// document type and a sales-fill settings row, and passes their fields together with
		/// identChild, qty and anNo to pHE_PriceCalcForItem. It then copies five output values into
		/// a new PriceCalcForItem.
		/// </summary>
		PriceCalcForItem ITHeOrderPrStManager.PriceCalcForItem( string acKey, int anNo, string identChild, double qty)
		{
			var res = new PriceCalcForItem();
			// The order is found by key alone; anNo reaches the procedure only as @p_nNo.
			var order = Context.THeOrder.FirstOrDefault(x => x.AcKey == acKey);
			var docType = Context.TPaSetDocType.FirstOrDefault(x => x.AcDocType == order.AcDocType);
			// This query has no filter, so whichever row comes first decides how the pricing
			// subject is chosen.
			var order_PriceParity = Context.THeSetFillSales.FirstOrDefault();

			using (var command = Context.Database.GetDbConnection().CreateCommand())
			{
				command.CommandText = "pHE_PriceCalcForItem";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cType", "IK"));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPriceRate", order.AcPriceRate));
				// When the setting is "3", the order's receiver is sent; for any other value,
				// including null, the consignee is sent. With receiver R and consignee C, a
				// setting of "3" sends R and "1" sends C.
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSubject", order_PriceParity.AcPriceCalcForItem == "3" ? order.AcReceiver : order.AcConsignee));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cWarehouse", order.AcWarehouse));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", identChild));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cgCurrency", order.AcCurrency));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dgDate", order.AdDate));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nQty", qty));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cQty", "F"));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIsReport", "F"));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cVrniReport", string.Empty));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nDocRoundPrice", order.AnRoundPrice));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPrsn3", order.AcReceiver));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cKey", order.AcKey));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_nNo", anNo));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_dDateRT", order.AdDate));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cCustomerRabatAllowed", docType.AcCustomerRabatAllowed));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cPOSX", docType.AcPosx));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cIncludeActionDiscount", docType.AcIncludeActionDiscount));
				// This is the local current time, independent of the order date sent in @dgDate
				// and @p_dDateRT.
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_dLoyaltyDateTime", DateTime.Now));
				command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cRetailSale", order.AcRetailSale));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrniCena", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrniCenaMP", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrniRabat", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrniRabat2", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrniRabat3", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nRokPlacila", System.Data.SqlDbType.Int, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@cPrsn3PriceItem", System.Data.SqlDbType.Char, 1, "F", ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cStatusRT", System.Data.SqlDbType.NVarChar, 2, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nStockPrice", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nDeliveryDeadline", System.Data.SqlDbType.Int, null, -1, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nRTPrice", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nRTPriceP", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nWSPrice", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nWSPriceP", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nWSPrice2", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nWSPrice2P", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nPrStPrice", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nPrStPriceP", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));
				command.Parameters.Add(ProcedureHelper.CreateParameter("@nSalePrice", System.Data.SqlDbType.Float, null, 0, ParameterDirection.Output));

				if (command.Connection.State != System.Data.ConnectionState.Open)
				{
					command.Connection.Open();
				}
				command.ExecuteNonQuery();

				// Each result is read by its output parameter's name, so renaming a parameter
				// above needs the same change here.
				res.Price = ProcedureHelper.GetParameterData<double>(command, "@nVrniCena");
				res.SalePrice = ProcedureHelper.GetParameterData<double>(command, "@nVrniCenaMP");
				res.Rebate = ProcedureHelper.GetParameterData<double>(command, "@nVrniRabat");
				res.Rebate2 = ProcedureHelper.GetParameterData<double>(command, "@nVrniRabat2");
				res.Rebate3 = ProcedureHelper.GetParameterData<double>(command, "@nVrniRabat3");

				return res;
			}
		}
	}
}
