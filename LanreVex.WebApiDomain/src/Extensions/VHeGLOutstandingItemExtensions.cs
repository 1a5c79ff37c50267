/*
 * Projects outstanding-item view rows into OutstandingItem response objects inside the query,
 * renaming each source column to a contract property. The method returns an IQueryable, so
 * filtering, paging or ordering the caller adds later still compose with the source query before
 * it runs.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class VHeGLOutstandingItemExtensions
	{
		public static IQueryable<OutstandingItem> ToResponseModels(this IQueryable<VHeGLOutstandingItem> pheResults)
		{
			// Unlike the account-card mapping, no value is derived here. Balance, BalanceVal and
			// BalanceRec are passed through exactly as the view supplies them. PackageId comes
			// from Anpackage, KeyView from AcFormatedKey, OrdinalNumber from AnNo, and QId from
			// AnQIdGDPRLogS. Both DateDue and DateDueOI read AdDateDue, so any change to that
			// column affects both properties.
			return pheResults.Select(q => new OutstandingItem
			{
				PackageId = q.Anpackage,
				Key = q.AcKey,
				KeyView = q.AcFormatedKey,
				PrimCurrency = q.AcPrimCurrency,
				Date = q.AdDate,
				DocTypeTrans = q.AcDocTypeTrans,
				OrdinalNumber = q.AnNo,
				SubjectId = q.AcSubject,
				Account = q.AcAcct,
				LinkDoc = q.AcLinkDoc,
				Department = q.AcDept,
				CostDrv = q.AcCostDrv,
				Doc = q.AcDoc,
				DateDue = q.AdDateDue,
				DateDoc = q.AdDateDoc,
				ForeignDoc = q.AcForeignDoc,
				Note = q.AcNote,
				Credit = q.AnCredit,
				Debit = q.AnDebit,
				Currency = q.AcCurrency,
				FxRate = q.AnFxrate,
				ValDebit = q.AnValDebit,
				ValCredit = q.AnValCredit,
				BalanceRec = q.AnBalanceRec,
				Balance = q.Balance,
				BalanceVal = q.BalanceVal,
				Name2 = q.AcName2,
				Name3 = q.AcName3,
				Address = q.AcAddress,
				Phone = q.AcPhone,
				Post = q.AcPost,
				Country = q.AcCountry,
				SKIS = q.AcSKIS,
				SKIS2 = q.AcSKIS2,
				City = q.AcCity,
				Contact = q.AcContact,
				SubjectAccount = q.AcSubjAcct,
				Marked = q.AcMarked,
				NoteClerkMove = q.AnNoteClerkMove,
				Clerk = q.AnClerk,
				BuyerClerk = q.AnBuyerClerk,
				SuppClerk = q.AnSuppClerk,
				WorkerMove = q.AcWorkerMove,
				WorkerMoveID = q.AcWorkerMoveID,
				WorkerClerkMove = q.AcWorkerClerkMove,
				WorkerClerkMoveID = q.AcWorkerClerkMoveID,
				DateDueOI = q.AdDateDue,
				DateDocOI = q.AdDateDocOI,
				LinkDocIO = q.AcLinkDocIO,
				LinkKeyMove = q.AcLnkKeyMove,
				Status = q.AnStatus,
				LnkKey = q.AcLnkKey,
				DocType = q.AcDocType,
				TypeOI = q.AnTypeOI,
				QId = q.AnQIdGDPRLogS,
				ContraAccount = q.AcContraAcct
			});
		}
	}
}
