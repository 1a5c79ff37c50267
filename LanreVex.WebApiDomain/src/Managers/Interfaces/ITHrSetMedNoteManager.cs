/*
 * Exposes all THrSetMedNote entries as a query callers can narrow.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetMedNoteManager
    {
        IQueryable<THrSetMedNote> GetAll();
    }
}
