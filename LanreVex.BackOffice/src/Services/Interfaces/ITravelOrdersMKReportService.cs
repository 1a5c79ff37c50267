/*
 * Declares report generation that returns bytes for a travel order given by acKey.
 */
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
	public interface ITravelOrdersMKReportService
	{
		Task<byte[]> GetBytes(string acKey);
	}
}
