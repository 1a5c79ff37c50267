using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje putnim nalozima
	/// </summary>
	public interface ITravelOrderManager
	{
		/// <summary>
		/// Vraća putni nalog po ključu
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		VRwTrvl Get(string acKey);

		/// <summary>
		/// Vraća putne naloge po stranicama
		/// </summary>
		PagedResult<TravelOrdersList> Get(TravelOrderPagedRequest pagedRequest);

		/// <summary>
		/// Vraća putne naloge po kliču
		/// </summary>
		IQueryable<VRwTrvl> GetByListAcKeys(List<string> acKeys);

		/// <summary>
		/// Dodavanje putnog naloga
		/// </summary>
		/// <param name="travelOrder">Model putnog naloga</param>
		/// <param name="userId">Id korisnika</param>
		SpExecResult Add(TravelOrder travelOrder, int userId);


		/// <summary>
		/// Uređivanje putnog naloga
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		/// <param name="travelOrder">Model putnog naloga</param>
		/// <param name="userId">Id korisnika</param>
		SpExecResult Update(string acKey, TravelOrder travelOrder, int userId);

		/// <summary>
		/// Copies the contents of one existing order into another order key; both keys are passed
		/// by the caller.
		/// </summary>
		SpExecResult Copy(string acKeyFrom, string acKeyTo, int currentUserId);

		/// <summary>
		/// Brisanje putnog naloga
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		SpExecResult Delete(string acKey, int currentUserId);
		/// <summary>
		/// Report-side helpers for one order; each takes the order key and returns read data only.
		/// </summary>
		IEnumerable<TravelOrderOtherCostItemValue> GetReportCosts(string acKey);
		/// <summary>
		/// Per-kilometre price factor for a date and currency, so results vary when either one
		/// changes.
		/// </summary>
		decimal GetPriceKmFactor(DateTime adDate, string currency);
		IEnumerable<VRwTrvl> GetByWorker(string worker);
		/// <summary>
		/// Returns the key used for the Google Maps distance lookups.
		/// </summary>
		string GetGoogleApiKey();
		VHrTrvlReportPoz GetReportPosition(string acKey);
		IEnumerable<TravelOrderTicketCosts> GetTicketCosts(string acKey);
		TravelReportCachReg GetAdvancePayment(string acKey);
		/// <summary>
		/// Returns the key of the previous or next order, chosen by isPrevious, within the same
		/// document type and worker.
		/// </summary>
		string GetNeighbour(string acKey, string docType, string worker, bool hasGranulo, bool isPrevious);
		/// <summary>
		/// Dates are nullable; acKey identifies the order being checked so that it can be kept out
		/// of its own comparison.
		/// </summary>
		VehicleInUse CheckIfVehicleInUse(string acKey, string carRegNo, DateTime? dateStart, DateTime? dateEnd);
	}
}
