using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje pređenim kilometrima putnog naloga
	/// </summary>
	public interface ITravelOrderDistanceManager
	{
		/// <summary>
		/// Vraća listu pređenih kilometara putnog naloga po ključu
		/// </summary>
		/// <param name="key">Ključ putnog naloga</param>
		IQueryable<VRwTrvlItem> Get(string key);

		/// <summary>
		/// Vraća pređeni kilometar po ključu putnog naloga te rednom broju
		/// </summary>
		/// <param name="key">Ključ putnog naloga</param>
		/// <param name="ordinalNumber">Redni broj</param>
		VRwTrvlItem Get(string key, int ordinalNumber);

		/// <summary>
		/// Dodavanje pređenog kilometra putnog naloga
		/// </summary>
		/// <param name="travelOrderDistance">Model pređenog kilometra putnog naloga</param>
		/// <param name="userId">koisnik</param>
		/// <param name="docType">vrsta putnog naloga</param>
		/// <param name="worker">radnik</param>
		/// <param name="isCopy">da li je došlo do kopiranja</param>
		SpExecResult Add(TravelOrderDistance travelOrderDistance, int userId, string docType, string worker, bool isCopy);

		/// <summary>
		/// Uređivanje pređenog kilometra putnog naloga
		/// </summary>
		/// <param name="travelOrderDistance">Model pređenog kilometra putnog naloga</param>
		/// <param name="userId">Korisnik koji je zadao akciju</param>
		SpExecResult Update(TravelOrderDistance travelOrderDistance, int userId);


		/// <summary>
		/// Uredi sve stavke kilometraže
		/// </summary>
		/// <param name="distances">prosljeđena listu</param>
		/// <param name="currentUserId">id korisnika</param>
		/// <param name="docType">vrsta putnog</param>
		/// <param name="worker">radnik</param>
		/// <param name="isCopy">da li je došlo do kopiranja</param>
		SpExecResult Update(IEnumerable<TravelOrderDistance> distances, int currentUserId, string docType, string worker, bool isCopy = false);

		/// <summary>
		/// Brisanje pređenog kilometra putnog naloga
		/// </summary>
		/// <param name="key">Ključ putnog naloga</param>
		/// <param name="ordinalNumber">Redni broj</param>
		/// <param name="currentUserId">Korisnički Id</param>
		SpExecResult Delete(string key, int ordinalNumber, int currentUserId);
	}
}
