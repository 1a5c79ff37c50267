/*
 * Declares reads of PaNews lists for host upgrades, either in general or for a named database.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IPaNewsService
    {
        Task<List<PaNews>> GetHostUpgradeNews();
        Task<List<PaNews>> GetDbHostUpgradeNews(string database);
    }
}
