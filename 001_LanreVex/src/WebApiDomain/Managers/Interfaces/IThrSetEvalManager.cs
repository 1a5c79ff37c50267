/*
 * Declares two parameterless reads over THrSetEval, one for evaluation categories and one for
 * grades.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrSetEvalManager
    {
        IEnumerable<THrSetEval> GetEvaluationCategories();
        IEnumerable<THrSetEval> GetEvaluationGrades();
    }
}
