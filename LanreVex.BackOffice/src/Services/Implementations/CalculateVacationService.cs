/*
 * Forwards vacation-calculation requests from the back office to the injected Pantheon
 * calculate-vacation client. Each call carries the current user's Pantheon Web API token and a
 * route under /v1/calculate-vacation. Most methods return the client's result unchanged, and two
 * reshape it. Grid settings merge a fixed list of five columns with the column table the API
 * returns. Vacation periods are flattened into key/value pairs for a Select2 lookup. No state is
 * kept between calls apart from the client itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CalculateVacationService : ICalculateVacationService
    {
        /// <summary>
        /// Performs all of the HTTP work; this class only picks the token, the route and the
        /// payload for each call.
        /// </summary>
        private readonly IPantheonCalculateVacationClient _pantheonCalculateVacationClient;

        /// <summary>
        /// Base route that the interpolated strings below extend by one segment, so
        /// "filter-dropdown-data" gives "/v1/calculate-vacation/filter-dropdown-data".
        /// GetVacationsAsync uses the base route alone.
        /// </summary>
        private const string TO_API_URL = "/v1/calculate-vacation";

        public CalculateVacationService(IPantheonCalculateVacationClient pantheonCalculateVacationClient)
        {
            _pantheonCalculateVacationClient = pantheonCalculateVacationClient;
        }

        public async Task<CalculateVacationFilterData> GetFilterDataAsync()
        {
            return await _pantheonCalculateVacationClient.GetFilterDataAsync(CurrentUser.PantheonWebApiToken,$"{TO_API_URL}/{"filter-dropdown-data"}");
        }

        public async Task<IEnumerable<PrsnVacation>> GetVacationsAsync(CalculateVacationFilterRequest request)
        {
            return await _pantheonCalculateVacationClient.GetVacationsAsync(CurrentUser.PantheonWebApiToken, TO_API_URL, request);
        }

        public async Task<VacationDetails> GetVacationDetailsAsync(VacationDetailsRequest request)
        {
            return await _pantheonCalculateVacationClient.GetVacationDetailsAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"vacation-details"}", request);
        }

        public async Task<VacationCreateData> GetVacationCreateDataAsync(string worker, int year)
        {
            // Worker and year go straight into the path as segments, so worker "W1" and year 5
            // give ".../vacation-create-data/W1/5".
            return await _pantheonCalculateVacationClient.GetVacationCreateDataAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"vacation-create-data"}/{worker}/{year}");
        }

        public async Task<IEnumerable<EmployTypes>> GetEmployTypesAsync()
        {
            return await _pantheonCalculateVacationClient.GetEmployTypesAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"GetEmployTypes"}");
        }

        public async Task<IEnumerable<string>> CalculateVacation(VacationCreateRequest request)
        {
            return await _pantheonCalculateVacationClient.CalculateVacationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"CalculateVacation"}", request);
        }

        public async Task<IEnumerable<VacationProportional>> ProportionalCalculateVacation(VacationCreateRequest request)
        {
            return await _pantheonCalculateVacationClient.ProportionalCalculateVacationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"ProportionalCalculateVacation"}", request);
        }

        public async Task<PaasPrintingErrorResponse> Print(CalculateVacationsPrintRequest request)
        {
            return await _pantheonCalculateVacationClient.Print(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"Print"}", request);
        }

        public async Task<IEnumerable<UserGridSettings>> GetUserGridSettingsAsync()
        {
            // The raw table description is fetched first and then merged into the fixed column
            // list by GenerateGridData.
            var gridData = await _pantheonCalculateVacationClient.GetTableDataAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"get-grid-settings"}");
            return GenerateGridData(gridData);
        }

        public async Task<IEnumerable<string>> GetAutomaticCriteriaAsync(string criteria)
        {
            return await _pantheonCalculateVacationClient.GetAutomaticCriteria(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"GetAutomaticCriteria"}", criteria);
        }

        public async Task<IEnumerable<Select2Response>> GetVacationPeriodsLookupItems(VacationPeriodsLookupRequest request)
        {
            var result = await _pantheonCalculateVacationClient.GetVacationPeriods(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"get-vacation-periods"}", request);
            // Each period becomes one lookup entry keyed by QId, and its text joins worker, id,
            // year, start and end with " | ". A missing date leaves an empty segment but keeps its
            // separators, so a period with no end date still shows five segments with the last one
            // blank. Dates are formatted with the localized DateFormat.
            return result.Select(x => new Select2Response
            {
                Key = x.QId.ToString(),
                Value = $"{x.Worker} | {x.Id} | {x.Year} | " +
                        (x.DateFrom.HasValue ? x.DateFrom.Value.ToString(Localizer.Loc.DateFormat) : string.Empty) + " | " +
                        (x.DateTo.HasValue ? x.DateTo.Value.ToString(Localizer.Loc.DateFormat) : string.Empty)
            });
        }

        public async Task<IEnumerable<Select2Response>> GetPrintPolLookupItems()
        {
            return await _pantheonCalculateVacationClient.GetPrintPolLookupItems(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"get-print-pol-lookup-items"}");
        }

        /// <summary>
        /// Builds settings for the five known columns, all visible by default with localized
        /// captions, and then applies whatever the API returned.
        /// </summary>
        private List<UserGridSettings> GenerateGridData(TableData tableData)
        {
            List<UserGridSettings> result = new List<UserGridSettings>()
            {
                new UserGridSettings()
                {
                    ColumnName = "Year", IsVisible = true, Translation = Localizer.Loc.Year
                },
                new UserGridSettings()
                {
                    ColumnName = "LastYearRem", IsVisible = true, Translation = Localizer.Loc.LastYearRem
                },
                new UserGridSettings()
                {
                    ColumnName = "ThisYearRem", IsVisible = true, Translation = Localizer.Loc.ThisYearRem
                },
                new UserGridSettings()
                {
                    ColumnName = "Calculated", IsVisible = true, Translation = Localizer.Loc.Calculated
                },
                new UserGridSettings()
                {
                    ColumnName = "RemainingAssigned", IsVisible = true, Translation = Localizer.Loc.RemainingAssigned
                }
            };

            // With a non-empty column list, each known column whose Id matches exactly takes its
            // visibility from IsHidden and its grid name from the table. For example, a returned
            // "Calculated" column with IsHidden true hides Calculated. Known columns missing from
            // the response stay visible and get no grid name. Returned columns outside the fixed
            // five are ignored.
            if (tableData != null && tableData.Columns.Count() > 0)
            {
                foreach (var column in result)
                {
                    var resColumn = tableData.Columns.FirstOrDefault(s => s.Id == column.ColumnName);
                    if (resColumn != null)
                    {
                        column.IsVisible = !resColumn.IsHidden;
                        column.FormGridName = tableData.TableName;
                    }
                }
            }
            else
            {
                // With no table data or an empty column list, all five columns stay visible and
                // are tied to the default grid name.
                foreach (var column in result)
                {
                    column.FormGridName = "VacationsGrid";
                }
            }

            return result;
        }
    }
}
