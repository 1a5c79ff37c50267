using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using LanreVex.BackOffice.Enums;
using LanreVex.WebApi.Contracts;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// The kinds of contact a subject or an employee may have, with their codes.
    /// </summary>
    public static class SubjectContactHelper
    {
        public static IEnumerable<LookupItemResponse> GetContactTypes()
        {
            return new List<LookupItemResponse>
            {
                new LookupItemResponse(ContactType.Phone, Loc.GetTranslation("phone")),
                new LookupItemResponse(ContactType.Fax, Loc.Fax),
                new LookupItemResponse(ContactType.Email, Loc.Email),
                new LookupItemResponse(ContactType.Url, Loc.GetTranslation("url")),
                new LookupItemResponse(ContactType.Gsm, Loc.GetTranslation("gsm"))
            };
        }

        public static List<SelectListItem> GetSubjectContactOptions()
        {
            return GetContactTypes().Select(x => new SelectListItem { Value = x.Key.ToString(), Text = x.Name }).ToList();
        }
    }
}
