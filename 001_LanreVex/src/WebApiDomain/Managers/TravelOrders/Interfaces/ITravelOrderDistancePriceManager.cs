using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
	/// <summary>
	/// Getter za cijenu km-a po putnom nalogu i rednom broju troška
	/// </summary>
	public interface ITravelOrderDistancePriceManager
	{
		/// <summary>
		/// Getter za cijenu km-a
		/// </summary>
		/// <param name="acKey">Ključ putnog</param>
		/// <param name="ordinalNumber">Redni broj km troška</param>
		/// <returns></returns>
		TrvlGetPriceKM Get(string acKey, int ordinalNumber);
	}
}
