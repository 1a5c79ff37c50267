/*
 * Serves the e-commerce parameter screens. Through the injected IPantheonApiHelper it reads, saves
 * and deletes a subject's parameters. It also builds dropdown data for mailboxes, for mailbox
 * parameters and for the EP values that go with each parameter type. Mailboxes and stored
 * procedures come from the API, while the other lists are fixed in code, with labels taken from
 * Localizer.Loc. GetEpData picks a source by type code, and GetAllEpData joins the API list with
 * both fixed lists. Each API call passes CurrentUser.PantheonWebApiToken.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex_Data.Localizations;
using System.Web;
using System.Linq;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SubjectECommerceService : ISubjectECommerceService
    {
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// Prefix used by SaveAsync and DeleteAsync.
        /// </summary>
        public const string ApiPath = "v1/ecommerce-params";
        public SubjectECommerceService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<ECommerceParam>> GetECommerceParamsAsync(string subjectId)
        {
            // UrlEncode keeps special characters in the id from breaking the query; for example,
            // "A&B" becomes "A%26B".
            var subject = HttpUtility.UrlEncode(subjectId);
            return await _apiHelper.GetAsync<IEnumerable<ECommerceParam>>(CurrentUser.PantheonWebApiToken, 
                $"v1/ecommerce-params?subjectId={subject}");
        }

        public async Task<StatusResponse> SaveAsync(ECommerceParam model)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);
        }

        public async Task<StatusResponse> DeleteAsync(int anQid)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/{anQid}");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPoslDogAsync()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken,
                $"v1/ecommerce-params/posldog");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetMnMailBoxDropdownValues(string searchTerm = "")
        {
            // The search term is passed as an anonymous object next to the path rather than inside
            // it.
            var data = await _apiHelper.GetAsync<IEnumerable<MnMailBoxLookupItems>>(CurrentUser.PantheonWebApiToken,
               $"/v1/ecommerce-params/mailbox", new { searchTerm = (searchTerm) });

            // Qid becomes the key, and both display fields join name and subject, so a box named
            // "Inbox" for subject "S1" shows as "Inbox | S1".
            return data.Select(x => new LookupItemResponse
            {
                Key = x.Qid,
                Designation = $"{x.Name} | {x.Subject}",
                Name = $"{x.Name} | {x.Subject}"
            });
        }

        /// <summary>
        /// Fixed list of the mailbox parameter codes P, I, C and E. Each code serves as both key
        /// and designation, and a missing localized label becomes an empty name.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetMnMailboxParams()
        {
            return new List<LookupItemResponse>
            {
                new LookupItemResponse
                {
                    Key = "P",
                    Designation = "P",
                    Name = Localizer.Loc.MailboxParamP ?? ""
                },
                new LookupItemResponse
                {
                    Key = "I",
                    Designation = "I",
                    Name = Localizer.Loc.MailboxParamI ?? ""
                },
                new LookupItemResponse
                {
                    Key = "C",
                    Designation = "C",
                    Name = Localizer.Loc.MailboxParamC ?? ""
                },
                new LookupItemResponse
                {
                    Key = "E",
                    Designation = "E",
                    Name = Localizer.Loc.MailboxParamE ?? ""
                }
            };
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPAStoredProcAsync()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, 
                $"v1/ecommerce-params/pastoredproc");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetEpData(string epType)
        {
            switch (epType)
            {
                case "P":
                    return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken,
                $"v1/ecommerce-params/pastoredproc");
                case "I":
                    return GetIdentTypeEpData();
                case "E":
                    return GetEPostingTypeEpData();
                default:
                    return new List<LookupItemResponse>();
            }
        }

        public async Task<IEnumerable<LookupItemResponse>> GetAllEpData()
        {
            var result = new List<LookupItemResponse>();

            // The result comes in a set order: API stored procedures first, then the four
            // ident-type entries, then the two e-posting entries. With three procedures the list
            // holds nine items.
            var paData = await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken,
                $"v1/ecommerce-params/pastoredproc");
            result.AddRange(paData);

            var identTypeData = GetIdentTypeEpData();
            result.AddRange(identTypeData);

            var ePostingTypeData = GetEPostingTypeEpData();
            result.AddRange(ePostingTypeData);

            return result;
        }

        public List<LookupItemResponse> GetIdentTypeEpData()
        {
            return new List<LookupItemResponse>
            {
                new LookupItemResponse
                {
                    Key = string.Empty,
                    Designation = string.Empty,
                    Name = Localizer.Loc.IdentTypeEPDataEmpty ?? ""
                },
                new LookupItemResponse
                {
                    Key = "D",
                    Designation = "D",
                    Name = Localizer.Loc.IdentTypeEPDataD ?? ""
                },
                new LookupItemResponse
                {
                    Key = "I",
                    Designation = "I",
                    Name = Localizer.Loc.IdentTypeEPDataI ?? ""
                },
                new LookupItemResponse
                {
                    Key = "S",
                    Designation = "S",
                    Name = Localizer.Loc.IdentTypeEPDataS ?? ""
                }
            };
        }

        /// <summary>
        /// Both e-posting types use the same literal text as key, designation and name, with no
        /// localization.
        /// </summary>
        public List<LookupItemResponse> GetEPostingTypeEpData()
        {
            return new List<LookupItemResponse>
            {
                new LookupItemResponse
                {
                    Key = "vat-rate-invoice",
                    Designation = "vat-rate-invoice",
                    Name = "vat-rate-invoice"
                },
                new LookupItemResponse
                {
                    Key = "line-item-invoice",
                    Designation = "line-item-invoice",
                    Name = "line-item-invoice"
                }
            };
        }
    }
}
