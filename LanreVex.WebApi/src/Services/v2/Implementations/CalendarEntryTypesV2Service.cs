/*
 * Serves calendar entry types, entry-type groups, salary entry types and holidays by passing
 * requests to injected managers and mapping the returned entities to response models. Most writes
 * go straight through a manager; DeleteHoliday and GetImportHolidays also call _unitOfWork.Save
 * themselves to persist changes. To fetch importable holidays, GetImportHolidays fills an XML
 * filter, stores it as a temporary user template under a fresh GUID name, saves it, asks the
 * codebook client for rows using that name, then removes the template and maps the rows. Holiday
 * filter metadata offers legislation and religion choices only for the country codes BA, RS and
 * BD.
 */
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Extensions.Entities.WorkHours;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    /// <summary>
    /// Service for CalendarEntryType list filtered by AcSetOf, AcType, AcWorkFromHome and optional AcActive.
    /// Uses WebApiDomain.Managers.Interfaces.ITPASetCalendarEntryTypeManager.GetEntryTypesFiltered.
    /// </summary>
    public class CalendarEntryTypesV2Service : ICalendarEntryTypesV2Service
    {
        private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
        private readonly IVHrCalendarEntryTypeGroupManager _vHrCalendarEntryTypeGroupManager;
        private readonly IVHrSetSlryEtManager _vHrSetSlryEtManager;
        private readonly ITHrCalendarEntryTypeGroupsManager _tHrCalendarEntryTypeGroupsManager;
        private readonly ITPACalendarManager _tPACalendarManager;
        /// <summary>
        /// Save is called here only by DeleteHoliday and GetImportHolidays; the other manager calls
        /// in this class do not call it.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Used only by GetImportHolidays, to request the holiday rows for the temporary template.
        /// </summary>
        private readonly IWFApiCodebookClient _codebookClient;
        /// <summary>
        /// Used only by GetImportHolidays, to create and then remove the temporary filter template.
        /// </summary>
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly Microsoft.Extensions.Logging.ILogger<CalendarEntryTypesV2Service> _logger;

        public CalendarEntryTypesV2Service(
            ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager,
            IVHrCalendarEntryTypeGroupManager vHrCalendarEntryTypeGroupManager,
            IVHrSetSlryEtManager vHrSetSlryEtManager,
            ITHrCalendarEntryTypeGroupsManager tHrCalendarEntryTypeGroupsManager,
            ITPACalendarManager tPACalendarManager,
            IUnitOfWork unitOfWork,
            IWFApiCodebookClient codebookClient,
            ITPaUserTemplateManager tPaUserTemplateManager,
            Microsoft.Extensions.Logging.ILogger<CalendarEntryTypesV2Service> logger)
        {
            _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
            _vHrCalendarEntryTypeGroupManager = vHrCalendarEntryTypeGroupManager;
            _vHrSetSlryEtManager = vHrSetSlryEtManager;
            _tHrCalendarEntryTypeGroupsManager = tHrCalendarEntryTypeGroupsManager;
            _tPACalendarManager = tPACalendarManager;
            _unitOfWork = unitOfWork;
            _codebookClient = codebookClient;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _logger = logger;
        }

        /// <inheritdoc />
        public IEnumerable<CalendarEntryType> GetEntryTypeModels(string acSetOf)
        {
            // ToList runs the manager's query before returning, so callers get a materialized
            // list.
            return _tPASetCalendarEntryTypeManager.GetEntryTypeModels(acSetOf).ToList();
        }

        /// <inheritdoc />
        public IEnumerable<CalendarEntryType> GetEntryTypeModelsFiltered(CalendarEntryTypeFilterRequest request)
        {
            // A null request gives an empty list instead of reaching the manager.
            if (request == null)
                return new List<CalendarEntryType>();

            // A null or empty AcActive is sent as "T", and any other value is passed unchanged;
            // for example "" becomes "T" while "F" stays "F".
            var entities = _tPASetCalendarEntryTypeManager
            .GetEntryTypesFiltered(request.Type, request.WorkFromHome, request.AcSetOf, string.IsNullOrEmpty(request.AcActive) ? "T" : request.AcActive, request.AcSetOfStart);
            return entities.ToResponseModels();
        }

        /// <inheritdoc />
        public IEnumerable<CalendarEntryTypeGroupDto> GetEntryTypeGroupsByGroup(string group)
        {
            // A null or empty group returns an empty list without querying the manager.
            if (string.IsNullOrEmpty(group))
                return new List<CalendarEntryTypeGroupDto>();
            var entities = _vHrCalendarEntryTypeGroupManager.GetByGroup(group).ToList();
            return entities.ToResponseModels();
        }

        /// <inheritdoc />
        public IEnumerable<SalaryEntryTypeDto> GetSalaryEntryTypesFiltered(string acEtStart = null)
        {
            // acEtStart defaults to null and is passed on unchanged, so the manager decides what a
            // null prefix matches.
            var entities = _vHrSetSlryEtManager.GetFiltered(acEtStart).ToList();
            return entities.ToResponseModels();
        }

        /// <inheritdoc />
        public CalendarEntryTypeGroupAddResponse AddEntryTypeGroup(CalendarEntryTypeGroupAddRequest request, int userId)
        {
            // The response takes AnQid, AcEntryType and AcGroup from the entity the manager
            // returns. No Save is called here.
            var entity = _tHrCalendarEntryTypeGroupsManager.Add(request.AcEntryType, request.AcGroup, userId);
            return new CalendarEntryTypeGroupAddResponse
            {
                AnQId = entity.AnQid,
                AcEntryType = entity.AcEntryType,
                AcGroup = entity.AcGroup
            };
        }

        /// <inheritdoc />
        public CalendarEntryTypeGroupUpdateResponse UpdateEntryTypeGroup(CalendarEntryTypeGroupUpdateRequest request, int userId)
        {
            var entity = _tHrCalendarEntryTypeGroupsManager.Update(request.AnQId, request.NewAcEntryType, userId);
            // When the manager returns null, the response has Success false and every other field
            // left at its default.
            if (entity == null)
                return new CalendarEntryTypeGroupUpdateResponse { Success = false };
            return new CalendarEntryTypeGroupUpdateResponse
            {
                Success = true,
                AnQId = entity.AnQid,
                AcEntryType = entity.AcEntryType,
                AcGroup = entity.AcGroup
            };
        }

        /// <inheritdoc />
        public bool DeleteEntryTypeGroup(int anQId)
        {
            return _tHrCalendarEntryTypeGroupsManager.Delete(anQId);
        }

        /// <inheritdoc />
        public IEnumerable<HolidayListItem> GetHolidays(HolidaysFilterRequest request)
        {
            // Each query row is copied into a HolidayListItem by MapToHolidayListItem, and ToList
            // materializes the result.
            var queryResults = _tPACalendarManager.GetHolidays(request);
            return queryResults.Select(MapToHolidayListItem).ToList();
        }

        /// <inheritdoc />
        public HolidaysFilterMetadataResponse GetHolidaysFilterMetadata(string country)
        {
            // Normalizes the country for the exact comparison that follows; for example null
            // becomes "" and " ba " becomes "BA".
            var countryCode = (country ?? string.Empty).Trim().ToUpperInvariant();
            // One flag drives both visibility switches and both lists. For any other country the
            // lists are empty, not null.
            var showLegislationAndReligion = ShowLegislationAndReligionForCountry(countryCode);
            return new HolidaysFilterMetadataResponse
            {
                ShowLegislation = showLegislationAndReligion,
                ShowReligion = showLegislationAndReligion,
                Legislations = showLegislationAndReligion ? GetLegislationsList() : new List<FilterValueLabelItem>(),
                Religions = showLegislationAndReligion ? GetReligionsList() : new List<FilterValueLabelItem>()
            };
        }

        /// <summary>
        /// Turns a legislation code into the ItemIndex string written to the facCanton element. For
        /// example " rs" becomes "RS" and maps to "2", while blank or unknown input maps to "-1".
        /// </summary>
        private static string MapLegislationToFacCanton(string? legislation)
        {
            if (string.IsNullOrWhiteSpace(legislation)) return "-1";
            return legislation.Trim().ToUpperInvariant() switch
            {
                "BA" => "1",
                "RS" => "2",
                "BD" => "3",
                _ => "-1"
            };
        }

        /// <summary>
        /// Turns a religion code into the ItemIndex string written to facReligion. The codes match
        /// the Values offered by GetReligionsList, so a value picked from the metadata maps back
        /// here; for example "j" maps to "4", while blank or unknown input maps to "0".
        /// </summary>
        private static string MapReligionToIndex(string? religion)
        {
            if (string.IsNullOrWhiteSpace(religion)) return "0";
            return religion.Trim().ToUpperInvariant() switch
            {
                "C" => "1",
                "O" => "2",
                "I" => "3",
                "J" => "4",
                _ => "0"
            };
        }

        /// <summary>
        /// Compares exactly, so the caller must pass an already trimmed upper-case code, as
        /// GetHolidaysFilterMetadata does.
        /// </summary>
        private static bool ShowLegislationAndReligionForCountry(string countryCode)
        {
            return countryCode == "BA" || countryCode == "RS" || countryCode == "BD";
        }

        private static List<FilterValueLabelItem> GetLegislationsList()
        {
            // Each entry's Key becomes the label shown and its Value becomes the value sent back.
            return LanreVex.WebApi.Contracts.Enums.Legislation.Legislations
                .Select(x => new FilterValueLabelItem { Value = x.Value, Label = x.Key })
                .ToList();
        }

        private static List<FilterValueLabelItem> GetReligionsList()
        {
            // Values are the same single-letter codes that MapReligionToIndex accepts, and labels
            // come from the Loc resources.
            return new List<FilterValueLabelItem>
            {
                new() { Value = "C", Label = Loc.ReligionChristian },
                new() { Value = "O", Label = Loc.ReligionOrthodox },
                new() { Value = "I", Label = Loc.ReligionIslamic },
                new() { Value = "J", Label = Loc.ReligionJewish }
            };
        }

        /// <inheritdoc />
        public IEnumerable<CalendarEntryTypeKLookupItem> GetCalendarEntryTypeKLookup()
        {
            // Projects each lookup row field by field into the response item and materializes the
            // list.
            var queryResults = _tPACalendarManager.GetCalendarEntryTypeKLookup();
            return queryResults.Select(x => new CalendarEntryTypeKLookupItem
            {
                SetOf = x.SetOf,
                Name = x.Name,
                QId = x.QId,
                AbsenceType = x.AbsenceType
            }).ToList();
        }

        /// <inheritdoc />
        public void DeleteHoliday(int id)
        {
            // The delete only takes effect in the database when the following Save runs.
            _tPACalendarManager.Delete(id);
            _unitOfWork.Save();
        }

        /// <inheritdoc />
        public async Task<List<ImportHolidayData>> GetImportHolidays(int? year, string? locale, string? legislation, string? religion, WFApiData auth, int userId)
        {
            // Loads the named XML template, then sets one property on each filter element. A null
            // year or locale is written as empty text.
            var doc = XmlHelper.GetXml("GetImportHolidays");
            doc = XmlHelper.ChangeXML(doc, "fanYear", "Text", year.HasValue ? year.Value.ToString() : string.Empty);
            doc = XmlHelper.ChangeXML(doc, "facLocalization", "Text", locale ?? string.Empty);
            doc = XmlHelper.ChangeXML(doc, "facCanton", "ItemIndex", MapLegislationToFacCanton(legislation));
            doc = XmlHelper.ChangeXML(doc, "facReligion", "ItemIndex", MapReligionToIndex(religion));

            // The random name links the stored template row to the FormTemplateName in the
            // codebook request.
            var guid = Guid.NewGuid().ToString();

            // The template is stored under form name CodeBooksSetHolidays for the calling user.
            // AcValue puts an XML declaration in front of the serialized document.
            var template = new TPaUserTemplate
            {
                AcFormName = "CodeBooksSetHolidays",
                AcName = guid,
                AnUserId = userId,
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + doc.ToString()
            };

            // Each step is wrapped on its own, so a failure is logged with its step name and
            // rethrown as an InvalidOperationException whose message begins with that step, such
            // as "CreateTemplate: ...".
            try
            {
                _tPaUserTemplateManager.Create(template);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "GetImportHolidays failed at step {Step}. Guid={Guid}", "CreateTemplate", guid);
                throw new InvalidOperationException($"CreateTemplate: {ex.Message}", ex);
            }

            try
            {
                // Persists the template before the codebook request that names it by GUID.
                _unitOfWork.Save();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "GetImportHolidays failed at step {Step}. Guid={Guid}", "SaveTemplate", guid);
                throw new InvalidOperationException($"SaveTemplate: {ex.Message}", ex);
            }

            try
            {
                // Asks the codebook client for ImportHoliday rows, giving the form class, the
                // template's GUID name and the report key.
                var result = await _codebookClient.GetCodeBookImportDataset<ImportHoliday>(auth, new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeBooksSetHolidays",
                    FormTemplateName = guid,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS"
                });

                // The template is removed right after the call returns and before the null check,
                // so it is also removed when the result is null.
                try
                {
                    _tPaUserTemplateManager.Remove(template);
                    _unitOfWork.Save();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "GetImportHolidays failed at step {Step}. Guid={Guid}. Template may remain in DB.", "RemoveTemplate", guid);
                    throw new InvalidOperationException($"RemoveTemplate: {ex.Message}", ex);
                }

                // A null result is logged as a warning and returned as an empty list.
                if (result == null)
                {
                    _logger.LogWarning("GetImportHolidays PASS returned null. Guid={Guid}", guid);
                    return new List<ImportHolidayData>();
                }
                // Copies each imported row into the response and sets Marked to false on every
                // item.
                return result.Select(x => new ImportHolidayData
                {
                    Marked = false,
                    Date = x.AdDateStart,
                    DateEnd = x.AdDateEnd,
                    Name = x.AcHoliday,
                    Localization = x.AcForLocalization,
                    SetOf = x.AcSetOf,
                    Year = x.AnYear,
                    Canton = x.AcCanton,
                    Religion = x.AcReligion
                }).ToList();
            }
            catch (InvalidOperationException)
            {
                // Rethrows unchanged, so a RemoveTemplate error, or an InvalidOperationException
                // from the codebook call itself, is not wrapped again as CallPass.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception from the codebook call or the mapping is logged and wrapped
                // under the CallPass step name.
                _logger.LogError(ex, "GetImportHolidays failed at step {Step}. Guid={Guid}", "CallPass", guid);
                throw new InvalidOperationException($"CallPass: {ex.Message}", ex);
            }
        }

        /// <inheritdoc />
        public async Task<bool> ImportHolidays(ImportHolidaysRequest request, int userId)
        {
            // The manager call runs synchronously, and its result is returned as an already
            // completed task.
            var data = _tPACalendarManager.ImportHolidaysFromCodebook(request, userId);
            return await Task.FromResult(data);
        }

        /// <inheritdoc />
        public List<HolidayConflictItem> GetHolidayConflicts(ImportHolidaysRequest request, int userId)
        {
            // Passes the request and user straight to the calendar manager and returns its list
            // unchanged.
            return _tPACalendarManager.GetHolidayConflicts(request, userId);
        }

        /// <summary>
        /// Copies the five display fields from the query row into the list item.
        /// </summary>
        private static HolidayListItem MapToHolidayListItem(HolidayQuery query)
        {
            return new HolidayListItem
            {
                Id = query.Id,
                Date = query.Date,
                HolidayName = query.HolidayName,
                Legislation = query.Legislation,
                Religion = query.Religion
            };
        }
    }
}
