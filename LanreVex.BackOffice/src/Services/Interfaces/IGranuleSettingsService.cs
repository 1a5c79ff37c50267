/*
 * Declares a read of a user's granule settings, with the user id optional and null by default. It
 * also declares a search of setting values by an integer qid and an optional term.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IGranuleSettingsService
    {
        Task<List<UserGranuleSettings>> GetGranuleSettings(int? userId = null);
        Task<List<GranuleValueSearchResultDto>> FindSettingValue(int qid, string searchTerm = "");
    }
}
