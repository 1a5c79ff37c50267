/*
 * Builds per-user lists of document types for the API, mostly as composable Entity Framework Core
 * queries that run only when the caller enumerates them. Most methods start from
 * GetAuthorizedDocTypeSecurity. It reads the security rows for the id from
 * Context.GetUserAuthId(), keeps rows with a select or owner-select permission, and projects them
 * to VPaSetDocType. Each public method then narrows by AcSetOf, AcType, AcTypeOfDoc or flag
 * columns and orders the result. A few methods read Context.VPaSetDocTypeSec or
 * Context.VPaSetDocTypeLookups directly without that permission step, and the Write variants
 * filter on update permissions instead. GetMoveDocTypes merges several of these queries into one
 * sorted list of codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	/// <summary>
	/// Manages VPaSetDocType through BaseManager, and every query here reads from the database
	/// context that BaseManager exposes as Context.
	/// </summary>
	public class DocumentTypeManager : BaseManager<VPaSetDocType>, IDocumentTypeManager
	{
		public DocumentTypeManager(PantheonDbContext context) : base(context)
		{
		}

		/// <summary>
		/// Delegates to DocTypeSecurityHelper for the security row of one code, so no filtering is
		/// done here.
		/// </summary>
		public FPaSetDoctypeSecurity GetDocTypeSecurity(string docType)
		{
			return Helpers.DocTypeSecurityHelper.GetDocTypeSecurity(Context, docType);
		}

		/// <summary>
		/// Returns all authorized document types whose view code starts with the search text
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetAll(string search)
		{
			// When search is null or empty the condition is true for every row, so all authorized
			// types come back, ordered by AcDocTypeView.
			return GetAuthorizedDocTypeSecurity()
				.Where(x => !string.IsNullOrEmpty(search) ? x.AcDocTypeView.StartsWith(search) : true)
				.OrderBy(o => o.AcDocTypeView);
		}



		/// <summary>
		/// Get archive document types
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetDocumentTypes()
		{
			var getQuery = GetAuthorizedDocTypeSecurity();
			// Uses the same AcSetOf "Y" and AcType "M" pair that GetList applies for
			// DocTypeEnum.Archive.
			return getQuery.Where(x => x.AcSetOf == "Y" && x.AcType == "M")
				.OrderBy(o => o.AcDocTypeView);
		}

		
		public IQueryable<VPaSetDocType> GetList(DocumentTypeListRequest data)
		{
			// Applies the shared Filter extension first, then three optional conditions. Keywords
			// matches AcDocType or AcName case-insensitively by upper-casing both sides, but
			// matches AcWorkPlace with a plain Contains. The closed-workplace test runs only when
			// IncudeClosed is false and the type has a workplace; then a row stays if its
			// workplace has no close date or the close date is later than now, so a workplace
			// closed yesterday drops out. CanFiscalize true requires AcFiscalDocs "T", and false
			// requires "F".
			IQueryable<VPaSetDocType> query = GetAuthorizedDocTypeSecurity()
							.AsQueryable()
							.Filter(data)
							.Where(x =>
									(!string.IsNullOrEmpty(data.Keywords) ?
											(!string.IsNullOrEmpty(x.AcDocType) && x.AcDocType.ToUpper().Contains(data.Keywords.ToUpper())) ||
											(!string.IsNullOrEmpty(x.AcName) && x.AcName.ToUpper().Contains(data.Keywords.ToUpper())) ||
											(!string.IsNullOrEmpty(x.AcWorkPlace) && x.AcWorkPlace.Contains(data.Keywords))
											: true) &&
									(data.IncudeClosed.HasValue && x.AcWorkPlaceNavigation != null && data.IncudeClosed == false ? x.AcWorkPlaceNavigation.AdCloseDate.HasValue ? x.AcWorkPlaceNavigation.AdCloseDate.Value > DateTime.Now : true : true) &&
									(data.CanFiscalize.HasValue ? x.AcFiscalDocs == (data.CanFiscalize.Value == true ? "T" : "F") : true)
									);

			// Narrows the query to the code combination for the requested category; an unmatched
			// or default value leaves the query unchanged.
			switch (data.TypeOfDocument)
			{
				case DocTypeEnum.BuyerOrder:
					query = query.Where(x => x.AcSetOf == "N" && x.AcType == "P");
					break;

				case DocTypeEnum.SupplierOrder:
					query = query.Where(x => x.AcSetOf == "N" && x.AcType == "I");
					break;

				case DocTypeEnum.Orders:
					query = query.Where(x => x.AcSetOf == "N" && (x.AcType == "P" || x.AcType == "I"));
					break;

				case DocTypeEnum.Goods:
					query = query.Where(x => x.AcSetOf == "F");
					break;

				case DocTypeEnum.Issue:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "I");
					break;

				case DocTypeEnum.Receive:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "P");
					break;

				case DocTypeEnum.Transfer:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "E");
					break;

				case DocTypeEnum.CashRegisterRetailBill:
				// Both enum values share one filter, so cash register bills and POS return the
				// same types.
				case DocTypeEnum.POS:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "M");
					break;

				case DocTypeEnum.PriceChange:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "C");
					break;

				case DocTypeEnum.Inventory:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "N");
					break;

				case DocTypeEnum.TravelOrder:
					query = query.Where(x => x.AcSetOf == "S");
					break;

				case DocTypeEnum.Wage:
					query = query.Where(x => x.AcSetOf == "O");
					break;

				case DocTypeEnum.Money:
					// Money accepts any one of seven AcSetOf codes; PayOrder and CashTransaction
					// below each pick one of them alone.
					query = query.Where(x => x.AcSetOf == "A" || x.AcSetOf == "B" || x.AcSetOf == "I" || x.AcSetOf == "K" || x.AcSetOf == "L" || x.AcSetOf == "R" || x.AcSetOf == "Z");
					break;

				case DocTypeEnum.PayOrder:
					query = query.Where(x => x.AcSetOf == "L");
					break;

				case DocTypeEnum.CashTransaction:
					query = query.Where(x => x.AcSetOf == "B");
					break;

				case DocTypeEnum.WorkOrder:
					query = query.Where(x => x.AcSetOf == "D");
					break;

				case DocTypeEnum.Archive:
					query = query.Where(x => x.AcSetOf == "Y" && x.AcType == "M");
					break;

				case DocTypeEnum.Wholesale:
					// Wholesale needs AcTypeOfDoc "M" or "Z" together with at least one of the
					// AcIsDoc or AcIsInternalMovmnt flags set to "T". This is the same rule
					// GetWholesaleDocTypes applies.
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T"));
					break;

				case DocTypeEnum.ReceivingAdvancePayment:
					query = query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I");
					break;

				case DocTypeEnum.IssuedAdvancePayment:
					query = query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "P");
					break;

				case DocTypeEnum.ReceivedBills:
					query = query.Where(x => x.AcSetOf == "F" && x.AcType == "P" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T"));
					break;

				default:
					break;
			}

			// A null or empty Granules list skips this block entirely.
			if (data.Granules != null && data.Granules.Count > 0)
			{
				// The expression starts as always-false and grows only by OR, so a granule list
				// without "GR_TO" leaves it false and the query returns no rows.
				Expression<Func<VPaSetDocType, bool>> expr = f => false;
				if (data.Granules.Contains("GR_TO"))
				{
					// ExpressionHelper combines the two lambdas into one predicate so the combined
					// condition can still be translated to SQL.
					expr = ExpressionHelper<VPaSetDocType>.Or(expr, x => (x.AcSetOf == "S"));
				}
				query = query.Where(expr);
			}
			// Sort is applied last, after all narrowing, so it orders the fully filtered set.
			return query.Sort(data);

		}


		/// <summary>
		/// Get document types of wholesale
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetWholesaleDocTypes(bool getClosed = false, string search = "")
		{
			// The search here is a prefix of AcDocType, not AcDocTypeView as in GetAll. With
			// getClosed left false, a type whose workplace has a past close date is excluded,
			// while a type with no workplace is always kept.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					(string.IsNullOrEmpty(search) || x.AcDocType.StartsWith(search)) &&
					x.AcSetOf == "F" && x.AcType == "I"
					&& (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T") &&
					(x.AcWorkPlaceNavigation != null && getClosed == false ? x.AcWorkPlaceNavigation.AdCloseDate.HasValue ? x.AcWorkPlaceNavigation.AdCloseDate.Value > DateTime.Now : true : true)
					);

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		/// <summary>
		/// Get document types to fiscalize in wholesale
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetWholesaleFiscalizeDocTypes(bool canFiscalize)
		{
			// Maps the flag to the stored "T"/"F" value before the query, so the lambda compares
			// against a plain captured string.
			string fiscalDocs = canFiscalize ? "T" : "F";
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					x.AcSetOf == "F" && x.AcType == "I" && x.AcFiscalDocs == fiscalDocs
					);

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}




		/// <summary>
		/// Get document types for wholesale price change
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetWholesalePriceChangeDocTypes()
		{
			// Unites two groups: F-set "I" documents of type "M" or "Z" with AcIsDoc "T", and
			// every F-set "M" type.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					(
					(x.AcSetOf == "F" && x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && x.AcIsDoc == "T") ||
					(x.AcSetOf == "F" && x.AcType == "M")
					));

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetDocTypesForOrderNewDocument()
		{
			// The && inside the first parenthesis binds tighter than ||. AcType "E" is therefore
			// accepted on its own, while "P" and "I" also need AcDocType not "A" and both RMA
			// flags "F".
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc != "A" &&
				(x.AcType == "P" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F" || x.AcType == "E" || (x.AcType == "I" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F")));

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		/// <summary>
		/// Get document types of received bills
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetReceivedBillsDocTypes(bool zbirno, bool interno, bool dokument, string search = "")
		{
			// zbirno adds AcTypeOfDoc "Z" to the always-allowed "M". At least one of dokument or
			// interno must be true, because with both false the last condition fails and nothing
			// is returned.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => (string.IsNullOrEmpty(search) || x.AcDocType.StartsWith(search)) &&
				x.AcSetOf == "F" && x.AcType == "P" && (x.AcTypeOfDoc == "M" || (zbirno && x.AcTypeOfDoc == "Z")) &&
				((dokument && x.AcIsDoc == "T") || (interno && x.AcIsInternalMovmnt == "T")));

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}


		/// <summary>
		/// Get document types for Bills
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetBillsDocumentTypes(string search)
		{
			// Both branches of the conditional require AcSetOf "F" and AcType "M"; the search only
			// adds an AcDocTypeView prefix test when it is non-empty.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					!string.IsNullOrEmpty(search) ? x.AcDocTypeView.StartsWith(search) && x.AcSetOf == "F" && x.AcType == "M" : x.AcSetOf == "F" && x.AcType == "M")
				.OrderBy(o => o.AcDocTypeView);

			return getQuery;
		}

		public IQueryable<VPaSetDocType> GetPriceChangeDocumentTypes(string search)
		{
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					x.AcSetOf == "F" && x.AcType == "C")
				.OrderBy(o => o.AcDocTypeView);

			return getQuery;
		}
		public IQueryable<VPaSetDocType> GetInventoryDocumentTypes(string search)
		{
			// An empty search keeps every F-set "N" type; otherwise AcDocTypeView must start with
			// it.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x =>
					(string.IsNullOrEmpty(search) || x.AcDocTypeView.StartsWith(search)) &&
					x.AcSetOf == "F" && x.AcType == "N")
				.OrderBy(o => o.AcDocTypeView);

			return getQuery;
		}

		public IQueryable<VPaSetDocType> GetStockDocumentTypes()
		{
			var query = GetAuthorizedDocTypeSecurity();
			// Keeps every F-set type except AcType "O".
			return query.Where(x => x.AcSetOf == "F" && x.AcType != "O").OrderBy(x => x.AcDocTypeView);
		}


		public IQueryable<VPaSetDocType> GetWarehouseTransferDocumentTypes(string search)
		{
			var query = GetAuthorizedDocTypeSecurity();
			// The search matches as a prefix of either AcDocTypeView or AcName.
			return query.Where(x =>
								(string.IsNullOrEmpty(search) || x.AcDocTypeView.StartsWith(search) || x.AcName.StartsWith(search)) &&
								 x.AcSetOf == "F" && x.AcType == "E"
									).OrderBy(x => x.AcDocTypeView);
		}

		/// <summary>
		/// Document types for Work Orders
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetWorkOrdersDocumentTypes()
		{
			return GetAuthorizedDocTypeSecurity().Where(x => x.AcSetOf == "D")
				.OrderBy(o => o.AcDocTypeView);
		}

		/// <summary>
		/// Get document types for cash receipt or expenditure.
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetCashReceiptOrExpenditureDocTypes()
		{
			var getQuery = GetAuthorizedDocTypeSecurity()
														.Where(x => x.AcSetOf == "B");

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetCreateCommissionApplicationDocumentTypes()
		{
			// Requires AcIsDoc "T" on F-set "I" types, without the AcTypeOfDoc restriction that
			// the wholesale queries add.
			return GetAuthorizedDocTypeSecurity().Where(x => x.AcSetOf == "F" && x.AcType == "I" && x.AcIsDoc == "T").OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetPayOrderDocumentTypes()
		{
			return GetAuthorizedDocTypeSecurity().Where(x => x.AcSetOf == "L" && x.AcType == "P").OrderBy(o => o.AcDocTypeView);
		}


		public IQueryable<VPaSetDocType> GetPOSDocumentTypes(string searchTerm)
		{
			// Ordered by AcDocType rather than the view code, and not limited by AcSetOf. The
			// search is a substring of the code or the name.
			return GetAuthorizedDocTypeSecurity()
				.Where(x => (string.IsNullOrEmpty(searchTerm) || x.AcDocType.Contains(searchTerm) || x.AcName.Contains(searchTerm))
							 && x.AcType == "M" && x.AcIsDoc == "T").OrderBy(x => x.AcDocType);
		}

		public IQueryable<VPaSetDocTypeSec> GetCommissionApplicationFromDocumentTypes()
		{
			// Reads VPaSetDocTypeSec directly, so unlike the queries built on
			// GetAuthorizedDocTypeSecurity, no per-user permission filter is applied.
			return Context.VPaSetDocTypeSec.Where(x => x.AcSetOf == "F" && x.AcEvidence == "F" && (x.AcType == "I" || x.AcType == "M")).OrderBy(o => o.AcDocTypeView);
		}


		public IQueryable<VPaSetDocTypeSec> GetDeptStructuresDocumentTypes()
		{
			return Context.VPaSetDocTypeSec.Where(x => x.AcSetOf == "K" && x.AcEvidence == "F").OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocTypeSec> GetObsoleteStockDocumentTypes()
		{
			return Context.VPaSetDocTypeSec.Where(x => x.AcSetOf == "F" && x.AcEvidence == "F").OrderBy(o => o.AcDocType);
		}

		public IQueryable<VPaSetDocType> GetTradeRecordsDocumentTypes()
		{
			// Accepts F and C sets and drops AcType "N" from both; the result is ordered by
			// AcDocType.
			return GetAuthorizedDocTypeSecurity().Where(x => (x.AcSetOf == "F" || x.AcSetOf == "C") && x.AcType != "N")
																																				.OrderBy(o => o.AcDocType);
		}

		public IQueryable<VPaSetDocType> GetPackagingReportDocumentTypes()
		{
			return GetAuthorizedDocTypeSecurity().Where(x => x.AcEvidence == "F" && ((x.AcSetOf == "F" && (x.AcType == "I" || x.AcType == "M" || x.AcType == "P" || x.AcType == "N")) || (x.AcSetOf == "C" && x.AcType == "I" && x.AcTypeOfDoc == "T") || x.AcSetOf == "U"))
																															.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetIssuingAdvancePaymentDocumentTypes(string search = "")
		{
			var getQuery = GetAuthorizedDocTypeSecurity().Where(x => (string.IsNullOrEmpty(search) || x.AcDocType.Contains(search) || x.AcName.Contains(search)) && x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "P");

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetReceivingAdvancePaymentDocumentTypes(string search = "")
		{
			var getQuery = GetAuthorizedDocTypeSecurity().Where(x => (string.IsNullOrEmpty(search) || x.AcDocType.Contains(search) || x.AcName.Contains(search)) && x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I");

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetCashRegisterDocumentTypes(bool ignoreRegistered)
		{
			// When ignoreRegistered is true the workplace test is skipped. Otherwise the type
			// needs a workplace with a non-empty code and a registration time at or before now, so
			// a future registration time excludes it.
			var getQuery = GetAuthorizedDocTypeSecurity().Where(x => x.AcSetOf == "F" && x.AcType == "M" &&
																															 (
																																ignoreRegistered ||
																																(x.AcWorkPlaceNavigation != null &&
																																 !string.IsNullOrEmpty(x.AcWorkPlaceNavigation.AcWorkPlace) && x.AcWorkPlaceNavigation.AdRegTime.HasValue && x.AcWorkPlaceNavigation.AdRegTime.Value <= DateTime.Now)
																															 )
																														  ).OrderBy(o => o.AcDocType);

			return getQuery;
		}

		public IQueryable<VPaSetDocType> GetWorkflowDocTypes()
		{
			// Every N-set type is kept. F-set types follow the rule in
			// GetDocTypesForOrderNewDocument, except that "I" types here skip the AcDocType not
			// "A" test.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcSetOf == "N" ||
				(x.AcSetOf == "F" && (x.AcType == "P" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F" || x.AcType == "E" || (x.AcType == "I" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F"))));

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetBuyerOrdersDocTypes(string search)
		{
			return GetAuthorizedDocTypeSecurity()
				 .Where(x =>
					(string.IsNullOrEmpty(search) || x.AcDocType.Contains(search) || x.AcName.Contains(search)) &&
						 x.AcSetOf == "N" && x.AcType == "P"
						 ).OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetSupplierOrdersDocTypes(string search)
		{
			return GetAuthorizedDocTypeSecurity()
				 .Where(x =>
					(string.IsNullOrEmpty(search) || x.AcDocType.Contains(search) || x.AcName.Contains(search)) &&
						 x.AcSetOf == "N" && x.AcType == "I"
						 ).OrderBy(o => o.AcDocTypeView);
		}

		public VPaSetDocType GetTravelOrdersDefaultDocumentType(string docType)
		{
			// GetDocumentTypeById returns null both for an unknown code and for one the user may
			// not select.
			var result = GetDocumentTypeById(docType);
			if (result == null)
			{
				// Falls back to the S-set type with the lowest AcDocType, or null when the user
				// has none.
				result = GetDocumentTypes("S", "").FirstOrDefault();
			}
			return result;
		}

		public IQueryable<VPaSetDocType> GetTravelOrdersDocumentTypes()
		{
			return GetAuthorizedDocTypeSecurity().Where(q => q.AcSetOf == "S").OrderBy(o => o.AcDocType);
		}

		/// <summary>
		/// Uzimas document type po id-u
		/// </summary>
		/// <param name="docType"></param>
		/// <returns></returns>
		public VPaSetDocType GetDocumentTypeById(string docType)
		{
			// Runs the query at once and returns the first authorized row with this exact code, or
			// null.
			var retVal = GetAuthorizedDocTypeSecurity().FirstOrDefault(x => x.AcDocType == docType);
			return retVal;
		}

		/// <summary>
		/// Search All DocumentTypes
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> Get()
		{
			return GetAuthorizedDocTypeSecurity();
		}

		/// <summary>
		/// Returns the first document types matching the given set and type
		/// </summary>
		/// <param name="setOf">Set of the document type</param>
		/// <param name="type">Type of the document type</param>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type)
		{
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => (string.IsNullOrEmpty(setOf) || x.AcSetOf == setOf) && (string.IsNullOrEmpty(type) || x.AcType == type));
			// Take(10) caps the result at the first ten codes in AcDocType order. An empty setOf
			// or type removes that condition.
			return getQuery.OrderBy(o => o.AcDocType).Take(10);
		}



		public IQueryable<FPaSetDoctypeSecurity> GetAuthDocumentTypes(string setOf)
		{
			// Returns the security rows themselves rather than the projected types, and applies no
			// select-permission filter here.
			var getQuery = DocTypeSecurityHelper.GetDocTypeSecurity(Context)
				.Where(x => string.IsNullOrEmpty(setOf) || x.VpaSetDocType.AcSetOf == setOf);
			return getQuery.OrderBy(o => o.AcDocType);
		}


		/// <summary>
		/// Returns document types of the given set having either of the two types
		/// </summary>
		/// <param name="setOf">Set of the document type</param>
		/// <param name="type1">First type</param>
		/// <param name="type2">Second type</param>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type1, string type2)
		{
			// Unlike the two-argument overload, an empty setOf or type is compared literally
			// rather than ignored.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcSetOf == setOf && (x.AcType == type1 || x.AcType == type2));
			return getQuery.OrderBy(o => o.AcDocType);
		}

		/// <summary>
		/// Get document type codes for the given author
		/// </summary>
		/// <param name="author"></param>
		/// <returns></returns>
		public List<string> GetMoveDocTypes(string author, bool wholesaleFisc = false)
		{
			// The author string chooses which queries feed the list; each branch runs its queries
			// immediately with ToList.
			List<string> dts = new List<string>();
			if (author == "PrometPOS")
			{
				dts = GetBillsDocumentTypes(null).Select(s => s.AcDocType).ToList();
			}
			else if (author == "PrometIzd")
			{
				if (wholesaleFisc)
				{
					// Passing false equals the default getClosed, so this branch differs from the
					// next only by requiring AcFiscalDocs "T".
					dts = GetWholesaleDocTypes(false).Where(x => x.AcFiscalDocs == "T").Select(s => s.AcDocType).ToList();
				}
				else
				{
					dts = GetWholesaleDocTypes().Select(s => s.AcDocType).ToList();
				}
			}
			else if (author == "PrometPre")
			{
				// All three flags true admit "M" and "Z" documents flagged as either a document or
				// an internal movement.
				dts = GetReceivedBillsDocTypes(true, true, true).Select(s => s.AcDocType).ToList();
			}
			else if (author == "POSAndWholesale")
			{
				dts = GetBillsDocumentTypes(null).Select(s => s.AcDocType).ToList();
				// The bills, wholesale and receiving-advance filters differ in AcType or
				// AcTypeOfDoc, so the combined list holds no duplicates.
				dts.AddRange(GetWholesaleDocTypes().Select(s => s.AcDocType).ToList());
				dts.AddRange(GetReceivingAdvancePaymentDocumentTypes().Select(s => s.AcDocType).ToList());
			}
			else if (author == "TradeRecords")
			{
				dts = GetTradeRecordsDocumentTypes().Select(s => s.AcDocType).ToList();
			}
			else
			{
				// Any other author, including null, gets bills plus the fiscal wholesale types.
				dts = GetBillsDocumentTypes(null).Select(s => s.AcDocType).ToList();
				dts.AddRange(GetWholesaleDocTypes().Where(x => x.AcFiscalDocs == "T").Select(s => s.AcDocType).ToList());
			}
			// Sorting happens in memory on the merged codes, so the order holds across branches
			// that concatenate lists.
			return dts.OrderBy(o => o).ToList();
		}

		/// <summary>
		/// Get document types for Issued Invoices Billing Report
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetIssuedInvoicesBillingDocTypes()
		{
			// Like the packaging report set without its P, N and U cases; AcEvidence must be "F".
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcEvidence == "F" && ((x.AcSetOf == "F" && (x.AcType == "I" || x.AcType == "M")) || (x.AcSetOf == "C" && x.AcType == "I" && x.AcTypeOfDoc == "T")))
				.OrderBy(o => o.AcDocType);

			return getQuery;
		}

		public IQueryable<VPaSetDocType> GetKEPDocTypes()
		{
			// A type is kept when its set is F, G or C, except a C-set type with AcTypeOfDoc "Z" or
			// with AcType "I" and AcTypeOfDoc "M", an F-set inventory type ("N"), or any
			// advance-payment type ("A").
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcEvidence == "F"
				&& ((x.AcSetOf == "F" || x.AcSetOf == "G" || x.AcSetOf == "C") && !(x.AcSetOf == "C" && (x.AcTypeOfDoc == "Z" || (x.AcType == "I" && x.AcTypeOfDoc == "M")))
				&& !(x.AcSetOf == "F" && x.AcType == "N") && x.AcTypeOfDoc != "A"))
				.OrderBy(o => o.AcDocTypeView);

			// Besides the rules in the comment above, a type must also have AcEvidence "F".
			return getQuery;
		}

		public IQueryable<VPaSetDocType> DocTypeNegProcurement(string search = "")
		{
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => (string.IsNullOrEmpty(search) || x.AcDocType.StartsWith(search)) &&
				 x.AcSetOf == "F" && x.AcType == "I");

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		/// <summary>
		/// Get document types for balance
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetBalanceDocTypes()
		{
			var getQuery = GetAuthorizedDocTypeSecurity().Where(x =>
					x.AcEvidence == "F" && x.AcSetOf == "K");

			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> DocTypeTipFiscalization()
		{
			// Reads the tip flag through SetDocTypeDeNavigation; the result is ordered by code,
			// then by view code.
			var getQuery = GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcSetOf == "B" && x.AcType == "P" && x.SetDocTypeDeNavigation.AcCashRegIsTip == "T");

			return getQuery.OrderBy(o => o.AcDocType).ThenBy(tb => tb.AcDocTypeView);
		}

		public IQueryable<VPaSetDocType> GetDocTypeProd()
		{
			var getQuery = GetAuthorizedDocTypeSecurity().Where(x => (x.AcSetOf == "D"));
			return getQuery.OrderBy(o => o.AcDocTypeView);
		}

		private IQueryable<VPaSetDocType> GetAuthorizedDocTypeSecurity()
		{
			// The security function is called with the user id from the context. A row passes when
			// either the select or the owner-select permission is set, and the projection then
			// turns each passing row into its VpaSetDocType.
			return Context
				.fPA_SetDoctypeSecurity(Context.GetUserAuthId())
				.Include(i => i.VpaSetDocType)
				.ThenInclude(t => t.AnClassificationIdNavigation)
				.Include(i => i.VpaSetDocType)
				.ThenInclude(t => t.AcWorkPlaceNavigation)
				.Include(i => i.VpaSetDocType)
				.ThenInclude(t => t.AcReceiverNavigation)
				.Include(i => i.VpaSetDocType)
				.ThenInclude(t => t.AcIssuerNavigation)
				.Where(x => x.AnPermissionSelect || x.AnPermissionOwnerSelect)
				.Select(s => s.VpaSetDocType);
		}

		/// <summary>
		/// forIdentity picks which permission counts: true requires AnPermissionOwnerUpdate, and
		/// false requires AnPermissionUpdate. For example, a row with only the owner-update
		/// permission is returned when forIdentity is true and not when it is false.
		/// </summary>
		private IQueryable<VPaSetDocType> GetAuthorizedDocTypeSecurityWrite(bool forIdentity)
		{
			return Context
				.fPA_SetDoctypeSecurity(Context.GetUserAuthId())
				.Include(i => i.VpaSetDocType)
				.ThenInclude(t => t.AnClassificationIdNavigation)
				.Where(x => (x.AnPermissionUpdate && !forIdentity) || (x.AnPermissionOwnerUpdate && forIdentity))
				.Select(s => s.VpaSetDocType);
		}

		/// <summary>
		/// Get document types for Inventory of fixed assets
		/// </summary>
		/// <returns></returns>
		public IQueryable<VPaSetDocType> GetInventoryFixedAssetsDocumentTypes()
		{
			return GetAuthorizedDocTypeSecurity().Where(x => x.AcSetOf == "I" && x.AcType == "O")
				.OrderBy(o => o.AcDocTypeView);
		}

		public IQueryable<VPaSetDocTypeSec> GetSecByDocType(string docType)
		{
			return Context.VPaSetDocTypeSec
				.Where(x => x.AcDocType == docType);
		}

		public IQueryable<SetDocTypeLookup> FindCommodityPackages(string search)
		{
			// Only lookups with AcIsInternalMovmnt "T" are considered, and the search is a prefix
			// of AcDocTypeView.
			var getQuery = Context.VPaSetDocTypeLookups.Where(x => x.AcIsInternalMovmnt == "T");
			if (!string.IsNullOrEmpty(search))
			{
				getQuery = getQuery.Where(x => x.AcDocTypeView.StartsWith(search));
			}

			// Every row gets DaKeyOrderHelper 1 here, since there is no anchor type to rank first
			// as in GetCommodityPackages.
			return getQuery
				.Select(doc => new SetDocTypeLookup()
				{
					DocTypeView = doc.AcDocTypeView,
					DocType = doc.AcDocType,
					Name = doc.AcName,
					DaKeyOrderHelper = 1
				})
				.OrderBy(x => x.DocTypeView)
				.ThenBy(x => x.DocType);
		}

		public IQueryable<SetDocTypeLookup> GetCommodityPackages(string docType)
		{
			// Keeps the row whose code equals docType, plus internal-movement lookups whose view
			// compares greater than that row's view with "\0" appended. The subquery looks the
			// anchor view up again from the same lookup set. DaKeyOrderHelper is 1 for the
			// requested code and 2 for the rest, and is used as the final sort key.
			var getQuery = Context.VPaSetDocTypeLookups
				.Where(doc => doc.AcIsInternalMovmnt == "T" &&
					(doc.AcDocType == docType ||
					 doc.AcDocTypeView.CompareTo(Context.VPaSetDocTypeLookups
						.Where(subDoc => subDoc.AcIsInternalMovmnt == "T" && subDoc.AcDocType == docType)
						.Select(subDoc => subDoc.AcDocTypeView + "\0")
						.FirstOrDefault()) > 0))
				.Select(doc => new SetDocTypeLookup()
				{
					DocTypeView = doc.AcDocTypeView,
					DocType = doc.AcDocType,
					Name = doc.AcName,
					DaKeyOrderHelper = doc.AcDocType == docType ? 1 : 2
				})
				.OrderBy(x => x.DocTypeView)
				.ThenBy(x => x.DocType)
				.ThenBy(x => x.DaKeyOrderHelper);

			return getQuery;
		}

		public IQueryable<VPaSetDocType> GetDocumentTypesWrite(string setOf, string type, bool forIdentity)
		{
			// Same shape as the read overload, including the ten-row cap, but based on update
			// permissions.
			var getQuery = GetAuthorizedDocTypeSecurityWrite(forIdentity)
				.Where(x => (string.IsNullOrEmpty(setOf) || x.AcSetOf == setOf) && (string.IsNullOrEmpty(type) || x.AcType == type));
			return getQuery.OrderBy(o => o.AcDocType).Take(10);
		}

		public IQueryable<VPaSetDocType> GetTravelOrdersDefaultDocumentTypeWrite(string docType, bool forIdentity)
		{
			// Returns a query rather than a single entity, so callers decide how many rows to
			// read.
			var result = GetAuthorizedDocTypeSecurityWrite(forIdentity)
				.Where(x => x.AcDocType == docType);

			// Any() runs a database round trip now. When the code is missing or not writable, up
			// to ten writable S-set types are returned instead.
			if (!result.Any())
				result = GetDocumentTypesWrite("S", string.Empty, forIdentity);

			return result;
		}

		public IQueryable<VPaSetDocType> GetPerformedTasksDocTypes()
		{
			// Not limited by AcSetOf: any type with AcType "I", AcIsInternalMovmnt "F" and AcIsDoc
			// "T" qualifies.
			return GetAuthorizedDocTypeSecurity()
				.Where(x => x.AcType == "I" && x.AcIsInternalMovmnt == "F" && x.AcIsDoc == "T")
				.OrderBy(o => o.AcDocTypeView);
		}

	}
}
