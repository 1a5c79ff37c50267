/*
 * Projects THeSetItemFormula rows into ItemFormula responses, mapping AcCode, AcName and AcFormula
 * to Code, Name and Formula as part of the IQueryable expression.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeSetItemFormulaExtensions
    {

        public static IQueryable<ItemFormula> ToResponseQuery(this IQueryable<THeSetItemFormula> items)
        {
            return items.Select(q => new ItemFormula
            {
                Code = q.AcCode,
                Name = q.AcName,
                Formula = q.AcFormula
            });
        }

    }
}
