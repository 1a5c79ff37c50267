/*
 * Supplies classification data for dropdowns and for a classification list that is either a flat
 * search result or a parent-child tree. For the list, all classifications are fetched once per
 * call. With a search term they are filtered in memory by case-insensitive substring match.
 * Without one they are arranged into a tree by matching each AnTopId to a parent's AnQid, starting
 * from entries whose AnTopId is null. The dropdown and lookup methods query dedicated API routes
 * instead of filtering locally.
 */
namespace LanreVex.BackOffice.Services.Implementations
{
    using LanreVex.BackOffice.Helpers;
    using LanreVex.BackOffice.Models;
    using LanreVex.BackOffice.Services.Interfaces;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebClient.PantheonApi.Interfaces;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public class ClassificationService : IClassificationService
    {
        private readonly IPantheonApiHelper _apiHelper;
        private readonly IPantheonApiClassificationClient _pantheonApiClassificationClient;

        public ClassificationService(IPantheonApiHelper apiHelper, IPantheonApiClassificationClient pantheonApiClassificationClient)
        {
            _apiHelper = apiHelper;
            _pantheonApiClassificationClient = pantheonApiClassificationClient;
        }

        public async Task<IEnumerable<LookupItemResponse>> ClassificationDropdownValues(string searchTerm = "")
        {
            var response = await _apiHelper.GetAsync<IEnumerable<ClassificationLookupItemsResult>>(CurrentUser.PantheonWebApiToken, $"/classification/lookup-items", new { searchTerm });
            return response.Select(x =>
            {
                // Label example: TypeDesc "Assets" and Type "A1" give the Designation "Assets |
                // A1".
                return new LookupItemResponse()
                {
                    Key = x.Qid,
                    Designation = x.TypeDesc + " | " + x.Type
                };
            });
        }

        public async Task<List<ClassificationsViewModel>> GetAllClassifications(string searchTerm = null)
        {
            // Passes null so the client returns the unfiltered set; any filtering happens below.
            var classifications = await _pantheonApiClassificationClient.GetClassificationsAsync(CurrentUser.PantheonWebApiToken, null);

            // Search Term
            if (!string.IsNullOrEmpty(searchTerm))
            {
                // Search results stay flat: each match becomes its own view model with
                // GroupedClassifications left unset, whether or not it has a parent. Both AcType
                // and AcTypeDesc are compared after ToLower.
                var filteredResult = classifications
                    .Where((classification) => classification.AcType.ToLower().Contains(searchTerm.ToLower()) || classification.AcTypeDesc.ToLower().Contains(searchTerm.ToLower()))
                    .Select(classification => new ClassificationsViewModel
                    {
                        ParentClassifications = classification
                    });

                return filteredResult.ToList();
            }

           
            // A null parent id selects the roots, meaning entries whose AnTopId is null.
            var result = ResolveClassificationChildren(null, classifications);
          
            return result;
        }

        /// <summary>
        /// Recursively builds one tree level: entries whose AnTopId equals parentClassificationId
        /// become nodes, then each node's children are resolved by its AnQid. Example: AnQid 1
        /// (AnTopId null) plus 2 and 3 (AnTopId 1) give one root with two children whose
        /// GroupedClassifications are null. Each level scans the whole list.
        /// </summary>
        private List<ClassificationsViewModel> ResolveClassificationChildren(int? parentClassificationId, List<Classification> classifications)
        {
            var classificationList = new List<ClassificationsViewModel>();
            // Get only the Classifications which match the parent classification id
            var pClassifications = classifications.Where(x => x.AnTopId == parentClassificationId);
            // Returns null rather than an empty list when nothing matches, so leaves have null
            // GroupedClassifications and an empty source gives GetAllClassifications a null
            // result.
            if (!pClassifications.Any()) return null;

            // Iterate on each child classifications and set matching properties
            foreach (var classification in pClassifications)
            {
                classificationList.Add(new ClassificationsViewModel {
                    ParentClassifications = classification,
                }); 
            }

            // Children are resolved only after the level's list is complete, descending
            // depth-first into each node.
            foreach (var classificationTask in classificationList)
            {
                classificationTask.GroupedClassifications = ResolveClassificationChildren(classificationTask.ParentClassifications.AnQid, classifications);
            }

            return classificationList;
        }

        public async Task<IEnumerable<Classification>> GetClassificationLookupItems(string searchTerm = "")
        {
            // Here filtering by searchTerm is left to the API, unlike GetAllClassifications.
            var response = await _pantheonApiClassificationClient.GetFilteredClassificationsAsync(CurrentUser.PantheonWebApiToken, searchTerm);
            return response;
        }

    }
}
