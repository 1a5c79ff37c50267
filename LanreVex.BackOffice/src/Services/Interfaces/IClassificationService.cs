/*
 * Classification lookups in three shapes: dropdown items, view models and Classification objects.
 * The dropdown and lookup searches default to an empty string, while GetAllClassifications
 * defaults its term to null.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IClassificationService
    {
        Task<IEnumerable<LookupItemResponse>> ClassificationDropdownValues(string searchTerm = "");
        Task<List<ClassificationsViewModel>> GetAllClassifications(string searchTerm = null);
        Task<IEnumerable<Classification>> GetClassificationLookupItems(string searchTerm = "");
    }
}
