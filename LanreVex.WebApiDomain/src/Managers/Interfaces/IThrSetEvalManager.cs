/*
 * Reads THrSetEval as evaluation categories, materialised as IEnumerable, and as evaluation
 * grades, a composable IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrSetEvalManager
    {
        IEnumerable<THrSetEval> GetEvaluationCategories();
        IQueryable<THrSetEval> GetEvaluationGrades();
    }
}
