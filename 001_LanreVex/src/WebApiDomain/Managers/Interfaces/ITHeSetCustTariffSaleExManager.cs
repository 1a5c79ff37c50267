/*
 * Declares THeSetCustTariffSaleEx handling: a string id yields a set of rows, while a single row
 * is read or removed by its integer qid. Update takes the acting user's id.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetCustTariffSaleExManager
    {
        IQueryable<THeSetCustTariffSaleEx> GetById(string id);

        THeSetCustTariffSaleEx Create(
            THeSetCustTariffSaleEx model
        );

        THeSetCustTariffSaleEx Update(
            THeSetCustTariffSaleEx model,
            int userId
        );

        THeSetCustTariffSaleEx GetByQid(int qid);

        void RemoveByQid(int qid);
    }
}
