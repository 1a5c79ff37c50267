/*
 * Serves time-attendance data for a web API: it reads attendance, time records, planned records
 * and lookup lists through the injected managers, and it writes records, overlap deletions and
 * absence requests. Reads are enriched before they are returned: JSON status and activity fields
 * are parsed, entry-type icons are copied onto records, and footer totals are computed from the
 * loaded rows. Public entry points that act for a user first store the id in _currentUserId,
 * because GetUserId, GetWorkerCode and the helpers built on them read it. Each write goes through
 * a manager and is then committed with _unitOfWork.Save(). Absence requests are handed to the WF
 * client through a temporary stored user template.
 */
using AutoMapper;
using Ical.Net;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.HBZ;
using LanreVex.WebApi.Contracts.Notifications;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApi.Extensions;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Resources;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.Messages;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Constants;
using LanreVex.WebApiDomain.CoreEngine;
using LanreVex.WebApiDomain.Exceptions;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Extensions.Entities.HBZ;
using LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Migrations;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Legacy;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using LanreVex.WebApiDomain.Models.v2;
using LanreVex.WebApiDomain.Shared;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    /// <summary>
    /// The instance holds mutable state in _currentUserId. Once a public method sets it, it changes
    /// what GetUserId returns for every later call on the same instance until another method
    /// overwrites it.
    /// </summary>
    public class TimeRecordsV2Service : ITimeRecordsV2Service
    {
        private readonly IThrPrsnV2Manager _thrPrsnV2Manager;
        private readonly IVhrPrsnCalendarAuthoV2Manager _vhrPrsnCalendarAuthoV2Manager;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITPACalendarV2Manager _tPACalendarV2Manager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
        private readonly ITPaUserCalendarSettManager _tpaUserCalendarSettManager;
        private readonly ITPwGridSettingsManager _tPwGridSettingsManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IVhrPrsnWorkerGroupManager _vhrPrsnWorkerGroupManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly IVHrSetPrsnStatusV2Manager _vHrSetPrsnStatusV2Manager;
        private readonly ITPASetCalendarEntryTypeV2Manager _tPASetCalendarEntryTypeV2Manager;
        private readonly ITHrCalendarLeaderApprV2Manager _tHrCalendarLeaderApprV2Manager;
        private readonly IVHrCalendarEntryTypeGroupManager _vHrCalendarEntryTypeGroupManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Stays null until a public entry point assigns it. While it is null, GetUserId falls back
        /// to the thread principal's name.
        /// </summary>
        private int? _currentUserId;
        private readonly ITHrSetOvertimeReasonManager _tHrSetOvertimeReasonManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly LanreVex.WFClient.Interfaces.IWFApiTimerecordClient _wFApiTimerecordClient;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;

        /// <summary>
        /// Only stores the injected collaborators and performs no checks on them. The calendar
        /// manager is assigned twice, to the same field, with the same value.
        /// </summary>
        public TimeRecordsV2Service(IThrPrsnV2Manager thrPrsnV2Manager, IVhrPrsnCalendarAuthoV2Manager vhrPrsnCalendarAuthoV2Manager, ITPACalendarManager tPACalendarManager, ITPACalendarV2Manager tPACalendarV2Manager, IThrPrsnManager thrPrsnManager, ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager, ITPaUserCalendarSettManager tpaUserCalendarSettManager, ITPwGridSettingsManager tPwGridSettingsManager, IvhrPrsnManager vhrPrsnManager, IVhrPrsnWorkerGroupManager vhrPrsnWorkerGroupManager, IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager, IVHrSetPrsnStatusManager vHrSetPrsnStatusManager, IDepartmentManager departmentManager, ISubjectContactManager subjectContactManager, IVHrSetPrsnStatusV2Manager vHrSetPrsnStatusV2Manager, ITPASetCalendarEntryTypeV2Manager tPASetCalendarEntryTypeV2Manager, ITHrCalendarLeaderApprV2Manager tHrCalendarLeaderApprV2Manager, IVHrCalendarEntryTypeGroupManager vHrCalendarEntryTypeGroupManager, ITHrSetOvertimeReasonManager tHrSetOvertimeReasonManager, IUnitOfWork unitOfWork, IMapper mapper, IAuthorizationManager authorizationManager, LanreVex.WFClient.Interfaces.IWFApiTimerecordClient wFApiTimerecordClient, ITPaUserTemplateManager tPaUserTemplateManager)
        {
            _thrPrsnV2Manager = thrPrsnV2Manager;
            _vhrPrsnCalendarAuthoV2Manager = vhrPrsnCalendarAuthoV2Manager;
            _tPACalendarManager = tPACalendarManager;
            _tPACalendarV2Manager = tPACalendarV2Manager;
            _thrPrsnManager = thrPrsnManager;
            _tPACalendarManager = tPACalendarManager;
            _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
            _tpaUserCalendarSettManager = tpaUserCalendarSettManager;
            _tPwGridSettingsManager = tPwGridSettingsManager;
            _vhrPrsnManager = vhrPrsnManager;
            _vhrPrsnWorkerGroupManager = vhrPrsnWorkerGroupManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
            _departmentManager = departmentManager;
            _subjectContactManager = subjectContactManager;
            _vHrSetPrsnStatusV2Manager = vHrSetPrsnStatusV2Manager;
            _tPASetCalendarEntryTypeV2Manager = tPASetCalendarEntryTypeV2Manager;
            _tHrCalendarLeaderApprV2Manager = tHrCalendarLeaderApprV2Manager;
            _vHrCalendarEntryTypeGroupManager = vHrCalendarEntryTypeGroupManager;
            _tHrSetOvertimeReasonManager = tHrSetOvertimeReasonManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _authorizationManager = authorizationManager;
            _wFApiTimerecordClient = wFApiTimerecordClient;
            _tPaUserTemplateManager = tPaUserTemplateManager;
        }

        /// <summary>
        /// Resolves the caller's worker code, lets the calendar manager select the attendance rows,
        /// applies the department filter, and then parses the JSON columns of each row in place.
        /// </summary>
        public IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, int userId)
        {
            var workerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
            var attendances = _tPACalendarV2Manager.GetAttendances(request, workerCode, userId);

            // A null or empty Departments list keeps every row. The query is lazy, so it runs once
            // for the loop below and again each time the caller enumerates the returned sequence.
            var filteredAndSortedData = attendances
                .Where(q => request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.WorkerDept))
                .OrderBy(s => s.Worker);

            foreach (var record in filteredAndSortedData)
            {
                ParseCurrentStatusData(record);
                ParseActivitiesData(record);
            }

            return filteredAndSortedData;
        }

        /// <summary>
        /// Turns the CurrentStatus JSON text into CurrentStatusData. When the text is null or
        /// empty, CurrentStatusData is left exactly as it was.
        /// </summary>
        private void ParseCurrentStatusData(TimeAttendance record)
        {
            if (string.IsNullOrEmpty(record.CurrentStatus))
                return;

            try
            {
                // Any exception in this block, whether from malformed JSON or from a helper, lands
                // in the catch. That catch drops the whole parsed object, including conversions
                // already done.
                record.CurrentStatusData = JsonConvert.DeserializeObject<CurrentStatusData>(record.CurrentStatus);

                if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AnColorBack))
                {
                    int colorBack;
                    // A colour that does not parse as an int is left as text and gets no ColorHex.
                    // For example, "255" parses to 255 and is handed to the helper.
                    if (int.TryParse(record.CurrentStatusData.AnColorBack, out colorBack))
                    {
                        record.CurrentStatusData.ColorHex = TColorHelper.DelphiColorToHex(colorBack);
                    }
                }

                if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AnColorText))
                {
                    int colorText;
                    if (int.TryParse(record.CurrentStatusData.AnColorText, out colorText))
                    {
                        // The text colour is overwritten in place, so after this step AnColorText
                        // holds the helper's hex string instead of the number. The back colour
                        // goes into the separate ColorHex field instead.
                        record.CurrentStatusData.AnColorText = TColorHelper.DelphiColorToHex(colorText);
                    }
                }

                if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AcIconBinary))
                {
                    // The icon field is also replaced in place with the helper's image string.
                    record.CurrentStatusData.AcIconBinary = IconHelper.ConvertIconToImageString(record.CurrentStatusData.AcIconBinary);
                }
            }
            catch
            {
                record.CurrentStatusData = null;
            }
        }

        /// <summary>
        /// Parses the Activities JSON array into ActivitiesData. Each item's colours and icon are
        /// converted the same way as for the current status.
        /// </summary>
        private void ParseActivitiesData(TimeAttendance record)
        {
            if (string.IsNullOrEmpty(record.Activities))
                return;

            try
            {
                // JSON that deserializes to null, such as the literal null, becomes an empty list.
                // This lets the loop below run without a null check.
                record.ActivitiesData = JsonConvert.DeserializeObject<List<ActivityData>>(record.Activities) ?? new List<ActivityData>();

                foreach (var activity in record.ActivitiesData)
                {
                    if (!string.IsNullOrEmpty(activity.AnColorBack))
                    {
                        int colorBack;
                        if (int.TryParse(activity.AnColorBack, out colorBack))
                        {
                            activity.ColorHex = TColorHelper.DelphiColorToHex(colorBack);
                        }
                    }
                    if (!string.IsNullOrEmpty(activity.AnColorText))
                    {
                        int colorText;
                        if (int.TryParse(activity.AnColorText, out colorText))
                        {
                            activity.AnColorText = TColorHelper.DelphiColorToHex(colorText);
                        }
                    }
                    if (!string.IsNullOrEmpty(activity.AcIconBinary))
                    {
                        activity.AcIconBinary = IconHelper.ConvertIconToImageString(activity.AcIconBinary);
                    }
                }
            }
            catch
            {
                // Unlike the current-status parser, a failure here leaves an empty list rather
                // than null. Activities converted before the failure are discarded.
                record.ActivitiesData = new List<ActivityData>();
            }
        }

        /// <summary>
        /// Lists the approval requests visible to the caller's worker code and maps each row to
        /// CalendarApproveDto.
        /// </summary>
        public IEnumerable<CalendarApproveDto> GetCalendarApproveRequests(CalendarApproveRequest request, int userId)
        {
            var workerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);

            // When the client sends no sort column, the request object itself is changed so that
            // the newest requests come first. The manager then receives these values.
            if (string.IsNullOrEmpty(request.SortColumn))
            {
                request.SortColumn = "RequestDateTime";
                request.SortOrder = PagingExtensions.SortOrderDesc;
            }

            var data = _tHrCalendarLeaderApprV2Manager.GetCalendarApproveRequests(request, workerCode);
            // The Select is lazy. The image helpers and int.Parse run each time the caller
            // enumerates the result, not when this method returns.
            return data.Select(x =>
            {
                var items = new CalendarApproveDto
                {
                    AnQId = x.anQId,
                    Worker = x.acWorker,
                    Leader = x.acLeader,
                    TypeOfRequest = x.acType,
                    AbsenceType = x.AbsenceTypeName,
                    DateTimeFrom = x.adDateStart,
                    DateTimeTo = x.adDateEnd,
                    WorkerComment = x.acNote,
                    LeaderComment = x.acNoteLeader,
                    Status = x.acStatus,
                    RequestDateTime = x.adClaimTime,
                    ProfilePicture = ImageHelper.GetOptimalSizeImage(x.AcPicture),
                    Avatar = ImageHelper.GetWorkerLetterAvatar(x.acLeader, x.AcName, x.AcSurname),
                    OvertimeReason = string.IsNullOrEmpty(x.AcOvertimeReason) ? null : int.Parse(x.AcOvertimeReason)
                };
                return items;
            });
        }

        /// <summary>
        /// Builds the employee picker from the workers that the calendar-authorization manager
        /// returns for the search text.
        /// </summary>
        public List<EmployeeFilterDataDto> GetFilterDataEmployees(string search, bool setAvatar = false)
        {
            // When both name parts are empty, the worker code is shown as Name. With setAvatar
            // false, both image fields are empty strings, which skips the image work.
            return _vhrPrsnCalendarAuthoV2Manager.GetFilteredWorkers(search)
                .Select(x => new EmployeeFilterDataDto
                {
                    Name = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : x.AcName,
                    Surname = x.AcSurname,
                    WorkerCode = x.AcWorker,
                    ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                    Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                    Active = x.AcActive
                })
                .ToList();
        }

        /// <summary>
        /// Builds the leader picker from every active worker without an authorization filter. The
        /// search is a case-insensitive substring match on name, surname or worker code.
        /// </summary>
        public List<EmployeeFilterDataDto> GetFilterDataLeaders(string search, bool setAvatar = false)
        {
            // An empty search keeps every active worker. Null fields are skipped by the
            // IsNullOrEmpty guards, so they never throw inside ToLower.
            return _thrPrsnManager.GetActiveNoAuth()
                .Where(x => string.IsNullOrEmpty(search) ||
                            (!string.IsNullOrEmpty(x.AcName) && x.AcName.ToLower().Contains(search.ToLower())) ||
                            (!string.IsNullOrEmpty(x.AcSurname) && x.AcSurname.ToLower().Contains(search.ToLower())) ||
                            (!string.IsNullOrEmpty(x.AcWorker) && x.AcWorker.ToLower().Contains(search.ToLower())))
                .Select(x => new EmployeeFilterDataDto
                {
                    Name = x.AcName,
                    Surname = x.AcSurname,
                    WorkerCode = x.AcWorker,
                    ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                    Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                    Active = x.AcActive
                })
                .OrderBy(x => x.Name)
                .ThenBy(x => x.Surname)
                .ToList();
        }

        /// <summary>
        /// Builds the whole time-records screen payload: entry types, filter lists, footer totals,
        /// records, planned records, the current employee and the location-restriction flag.
        /// </summary>
        public TimeRecordAllData GetTimeRecordAllData(TimeRecordFilterRequest request, int userId)
        {
            // This must be set before the helpers below run. GetCalendarEntryType,
            // GetPayrollWorkHours and GetEmployeeById all resolve the user through GetUserId.
            _currentUserId = userId;

            var workerCode = string.Empty;
            if (request.IsWorkerFromAttendence == true)
            {
                // In the attendance view, the worker is the first requested code. It is null when
                // Workers is empty.
                workerCode = request.Workers.FirstOrDefault();
            }
            else
            {
                workerCode = GetWorkerCode();
                // Outside the attendance branch, a missing worker becomes an empty string, so
                // workerCode is null only in the attendance branch.
                workerCode = workerCode ?? string.Empty;
            }

            // With no worker code the restriction lookup is skipped and the flag is false.
            var isRestricted = !string.IsNullOrEmpty(workerCode) ? _thrPrsnManager.IsWorkerLocationRestricted(workerCode) : false;
            var records = new List<TimeRecordResponse>();
            var plannedRecords = new List<TimeRecordResponse>();
            // These five lookups run whether or not any records are loaded below, so the payload
            // always carries entry types, totals and filter lists.
            var entryTypes = GetCalendarEntryType();
            var plannedData = GetPayrollWorkHours(request);
            var gridSettings = GetTableData("TimeRecordsGrid");
            var currentEmployee = GetEmployeeById(GetUserId());
            var filterData = GetFilterData();

            // This also runs with an empty code. It runs before the records are read so that open
            // records from earlier days are already split per day when they are loaded.
            if (workerCode != null)
            {
                SetRecordForMultipleDays(workerCode);
            }

            // Records load when a worker code exists or the client named workers explicitly.
            if (workerCode != null || request.Workers.Count() > 0)
            {
                var recordsQuery = _tPACalendarManager.GetTimeRecords(request, workerCode, userId);
                records = recordsQuery.TimeRecords.ToResponseModel().ToList();
                plannedRecords = recordsQuery.PlannedTimeRecords.ToPlannedResponseModel().ToList();

                // With a department filter, planned rows are kept only for days that also have
                // actual rows. See HandlePlannedRecordsFiltering.
                plannedRecords = HandlePlannedRecordsFiltering(plannedRecords, records, request);

                foreach (var record in records)
                {
                    // The entry type is matched by SetOf against TypeCode first, then by Et
                    // against ET as a fallback. Of the two icon forms, binary wins over a named
                    // icon, and the other form is cleared so the client receives only one.
                    var entryType = entryTypes.FirstOrDefault(et => et.SetOf == record.TypeCode) ?? entryTypes.FirstOrDefault(et => et.Et == record.ET);
                    if (entryType != null)
                    {
                        if (!string.IsNullOrEmpty(entryType.IconBinary))
                        {
                            record.IconBinary = entryType.IconBinary;
                            record.IconName = null;
                        }
                        else if (!string.IsNullOrEmpty(entryType.Icon))
                        {
                            record.IconName = entryType.Icon;
                            record.IconBinary = null;
                        }
                    }
                }

                // Planned records get the same icon resolution as actual records.
                foreach (var record in plannedRecords)
                {
                    var entryType = entryTypes.FirstOrDefault(et => et.SetOf == record.TypeCode) ?? entryTypes.FirstOrDefault(et => et.Et == record.ET);
                    if (entryType != null)
                    {
                        if (!string.IsNullOrEmpty(entryType.IconBinary))
                        {
                            record.IconBinary = entryType.IconBinary;
                            record.IconName = null;
                        }
                        else if (!string.IsNullOrEmpty(entryType.Icon))
                        {
                            record.IconName = entryType.Icon;
                            record.IconBinary = null;
                        }
                    }
                }

                // GetFooterData fills the totals object from GetPayrollWorkHours using the rows
                // loaded here. When no records were loaded, that object is returned as the manager
                // built it.
                plannedData = GetFooterData(records, plannedRecords, plannedData, request, workerCode);
            }

            // The payload's entry-type list keeps only entries whose Type is "6", ordered by the
            // user's Order and then by SetOf.
            return new TimeRecordAllData
            {
                EntryTypes = entryTypes.Where(et => et.Type == "6").OrderBy(s => s.Order).ThenBy(s => s.SetOf).ToList(),
                FilterData = filterData,
                FooterData = plannedData,
                GridSettings = gridSettings,
                TimeRecords = records,
                PlannedTimeRecords = plannedRecords,
                Worker = currentEmployee,
                IsRestricted = isRestricted
            };
        }

        /// <summary>
        /// The same employee list instance fills both PermissionEmployees and Employees. Work
        /// obligations are loaded with an empty search, which means all of them.
        /// </summary>
        public TimeRecordsFilterData GetFilterData()
        {
            var employees = GetFilterDataPermissionEmployees();

            return new TimeRecordsFilterData
            {
                PermissionEmployees = employees,
                Employees = employees,
                Departments = GetFilterDataDepartments(),
                EmploymentStatueses = GetFilterDataEmploymentStatuses(),
                WorkObligations = GetFilterDataWorkObligations(""),
                CostDrivers = GetFilterDataCostDrivers(),
                AllEmployees = GetFilterDataAllEmployees()
            };
        }

        /// <summary>
        /// Display names join Name and Surname with a space, so "Ana" and "Novak" give "Ana Novak".
        /// For a worker with neither name part, Name is the code, and the result is that code
        /// followed by a space and the surname text, if any.
        /// </summary>
        public List<EmployeeFilterData> GetFilterDataPermissionEmployees()
        {
            var employeesList = GetFilterDataEmployees("", false)
                .Select(x => new EmployeeFilterData
                {
                    WorkerCode = x.WorkerCode,
                    WorkerName = $"{x.Name} {x.Surname}"
                })
                .ToList();

            return employeesList;
        }

        /// <summary>
        /// Covers every active worker without authorization filtering. When both name parts are
        /// empty, the worker code is used as the name.
        /// </summary>
        public List<EmployeeFilterData> GetFilterDataAllEmployees()
        {
            return _thrPrsnManager.GetActiveNoAuth().Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : $"{x.AcName} {x.AcSurname}",
                WorkerCode = x.AcWorker,
            }).ToList();
        }

        public List<DepartmentFilterData> GetFilterDataDepartments()
        {
            var acSubject = _departmentManager.GetFilterDropdownData();
            return acSubject;
        }

        /// <summary>
        /// Only the subject code of each matching department is kept.
        /// </summary>
        public List<DepartmentLookupItems> GetDepartments(string search)
        {
            var departments = _departmentManager.GetDepartments(search).Select(s => new DepartmentLookupItems { Subject = s.AcSubject }).ToList();
            return departments;
        }

        /// <summary>
        /// The search text goes to the manager, and each cost-driver row is copied field by field.
        /// </summary>
        public List<CostDriverLookupItems> GetCostDrivers(string search)
        {
            var costDrivers = _tPACalendarManager.GetCostDrivers(search).Select(s => new CostDriverLookupItems
            {
                CostDrv = s.acCostDrv,
                Name = s.acName,
                Classif = s.acClassif,
                Status = s.acStatus,
                Dept = s.acDept,
                StrNWhere = s.StrNWhere,
                SuprCostDrv = s.acSuprCostDrv
            }).ToList();

            return costDrivers;
        }

        /// <summary>
        /// Only the status name is returned for each matching status.
        /// </summary>
        public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "")
        {
            var result = _vHrSetPrsnStatusV2Manager.GetFilterDropdownData(search).Select(q => new EmploymentStatusFilterData()
            {
                Name = q.AcName
            }).ToList();

            return result;
        }

        public List<EmploymentStatusFilterData> GetFilterDataEmploymentStatuses()
        {
            var acSubject = _vHrSetPrsnStatusManager.GetFilterDropdownData();
            return acSubject;
        }

        /// <summary>
        /// Sorting uses AcType before the projection, so the list follows type order rather than
        /// name order.
        /// </summary>
        public List<WorkObligationFilterData> GetFilterDataWorkObligations(string search = "")
        {
            var result = _tPASetCalendarEntryTypeV2Manager.GetFilterDropdownData(search).OrderBy(o => o.AcType).Select(q => new WorkObligationFilterData()
            {
                Name = q.AcName,
                Code = q.AcSetOf
            }).ToList();

            return result;
        }

        public List<CostDriversFilterData> GetFilterDataCostDrivers()
        {
            var acSubject = _tPACalendarManager.GetCostDrvFilterDropdownData();
            return acSubject;
        }

        /// <summary>
        /// Starts a live record for the current user at the current time. Null is returned on every
        /// failure path, including the NotFoundException, which is thrown and caught inside this
        /// method.
        /// </summary>
        public TimeRecord AddNewRecord(TimeRecord timeRecord, int userId)
        {
            try
            {
                _currentUserId = userId;

                var now = DateTime.Now;
                // Drops milliseconds so that stored start and end times fall on whole seconds. For
                // example, 10:15:42.387 becomes 10:15:42.
                var dateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                var workerCode = GetWorkerCode();

                // Start and end times are compared only when an end date is present. An inverted
                // range returns null without touching data.
                if (timeRecord.DateEnd != null && timeRecord.TimeStart > timeRecord.TimeEnd)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(workerCode))
                {
                    throw new NotFoundException("Worker not found");
                }

                if (timeRecord.SaveManualRecord == true)
                {
                    // Manual saves delete everything the manager reports as overlapping from now
                    // to 23:59:59 today, which is Today + 1 day − 1 second. The record's own AnQId
                    // is passed along to the check.
                    var getOverlappingItems = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, workerCode, dateTime, DateTime.Today.AddDays(1).AddSeconds(-1)).ToList();

                    foreach (var item in getOverlappingItems)
                    {
                        _tPACalendarManager.Delete(item.AnQId);
                    }
                }

                // For a new record, any still-open record is closed at the same truncated time
                // first. The client's DateStart is then replaced, so the new record begins exactly
                // where the closed one ends.
                if (timeRecord.AnQId == 0)
                {
                    _tPACalendarManager.FinishOpenRecords(workerCode, userId, dateTime);
                    timeRecord.DateStart = dateTime;
                }

                // The deletions, the closing of open records and this save are all committed
                // together by the single Save below.
                var tpaCalendar = _tPACalendarManager.Save(timeRecord, workerCode, userId);
                _unitOfWork.Save();

                return tpaCalendar;
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Enters records for one or more workers and reports the outcome as a StatusResponse. Any
        /// exception becomes a failed response that carries the exception message.
        /// </summary>
        public StatusResponse EnterNewRecord(TimeRecord timeRecord, int userId)
        {
            try
            {
                _currentUserId = userId;

                // A list with one empty string asks for the workers to be chosen by permission.
                // With both codes, every active worker is chosen. With only the second code, every
                // active worker except the caller is chosen. With only the first, the caller
                // alone. With neither, the call fails.
                if (timeRecord.Workers != null && timeRecord.Workers.Count() == 1 && string.IsNullOrEmpty(timeRecord.Workers.First()))
                {
                    var currentWorkerCode = GetWorkerCode();

                    var hasPermission1 = HasPermission(userId, "HRKEDLVCDOPUSTPREGLED");
                    var hasPermission2 = HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");

                    if (hasPermission1 && hasPermission2)
                    {
                        var allWorkers = _thrPrsnManager.GetActiveNoAuth().ToList();
                        timeRecord.Workers = allWorkers.Select(x => x.AcWorker).ToList();
                    }
                    else if (hasPermission2)
                    {
                        var otherWorkers = _thrPrsnManager.GetActiveNoAuth().Where(x => x.AcWorker != currentWorkerCode).ToList();
                        timeRecord.Workers = otherWorkers.Select(x => x.AcWorker).ToList();
                    }
                    else if (hasPermission1)
                    {
                        timeRecord.Workers = new List<string> { currentWorkerCode };
                    }
                    else
                    {
                        return new StatusResponse
                        {
                            Status = false,
                            Message = "You don't have permission to add time records"
                        };
                    }
                }
                else if (timeRecord.Workers == null || !timeRecord.Workers.Any())
                {
                    var authorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                        .Select(x => x.AcWorker).ToList();

                    if (!authorizedWorkers.Any())
                    {
                        return new StatusResponse
                        {
                            Status = false,
                            Message = "You don't have permission to add time records"
                        };
                    }

                    timeRecord.Workers = authorizedWorkers;
                }

                // For manual saves, each worker's overlaps in the record's DateStart..DateEnd
                // range are deleted before the new records are added.
                if (timeRecord.SaveManualRecord == true)
                {
                    foreach (var selectedWorker in timeRecord.Workers)
                    {
                        var getOverlappingItems = _tPACalendarManager.GetCalendarOverlapCheck(
                             timeRecord.AnQId,
                             selectedWorker,
                             timeRecord.DateStart,
                             timeRecord.DateEnd).ToList();

                        foreach (var item in getOverlappingItems)
                        {
                            _tPACalendarManager.Delete(item.AnQId);
                        }
                    }
                }

                // The manager receives the record with the resolved Workers list. The deletions
                // and additions are committed together.
                _tPACalendarManager.AddNewRecords(timeRecord);
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                return new StatusResponse
                {
                    Status = false,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Saves changes to an existing record. It uses the same checks as AddNewRecord but keeps
        /// the client's DateStart and does not close open records.
        /// </summary>
        public TimeRecord EditRecord(TimeRecord timeRecord, int userId)
        {
            try
            {
                _currentUserId = userId;

                // The worker code always comes from the current user, not from any worker field on
                // the incoming record.
                var workerCode = GetWorkerCode();

                if (timeRecord.DateEnd != null && timeRecord.TimeStart > timeRecord.TimeEnd)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(workerCode))
                {
                    throw new NotFoundException("Worker not found");
                }

                if (timeRecord.SaveManualRecord == true)
                {
                    // Manual saves delete overlaps within the record's own start and end, rather
                    // than from now to the end of today as AddNewRecord does.
                    var getOverlappingItems = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, workerCode, timeRecord.DateStart, timeRecord.DateEnd).ToList();

                    foreach (var item in getOverlappingItems)
                    {
                        _tPACalendarManager.Delete(item.AnQId);
                    }
                }

                var tpaCalendar = _tPACalendarManager.Save(timeRecord, workerCode, userId);
                _unitOfWork.Save();

                return tpaCalendar;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Closes the caller's open records at the current time truncated to seconds. It returns Ok
        /// even when no worker code is found and nothing changes.
        /// </summary>
        public StatusResponse StopRecord(int userId)
        {
            _currentUserId = userId;

            var workerCode = GetWorkerCode();

            if (!string.IsNullOrEmpty(workerCode))
            {
                var now = DateTime.Now;
                var dateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

                _tPACalendarManager.FinishOpenRecords(workerCode, userId, dateTime);
                _unitOfWork.Save();
            }

            return StatusResponse.Ok();
        }

        /// <summary>
        /// Copies a record through the manager and commits at once.
        /// </summary>
        public StatusResponse CopyRecord(int anQId)
        {
            _tPACalendarManager.Copy(anQId);
            _unitOfWork.Save();

            return StatusResponse.Ok();
        }

        /// <summary>
        /// Deletes one record by id through the manager and commits at once.
        /// </summary>
        public StatusResponse DeleteRecord(int anQId)
        {
            _tPACalendarManager.Delete(anQId);
            _unitOfWork.Save();

            return StatusResponse.Ok();
        }

        /// <summary>
        /// Deletes records that match a date range and type for a set of workers. The checks run in
        /// order: required fields, worker list, range order, then permission.
        /// </summary>
        public StatusResponse DeleteRecordsByCriterium(TimeRecord model, int userId)
        {
            if (!model.DateStart.HasValue || !model.DateEnd.HasValue || string.IsNullOrEmpty(model.Type))
            {
                return new StatusResponse
                {
                    Status = false,
                    Message = "Required fields (start date, end date, type) must be provided"
                };
            }

            // An empty worker list is filled with all authorized workers before the range is
            // checked, so that lookup runs even for an inverted range.
            if (model.Workers == null || !model.Workers.Any())
            {
                var authorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                    .Select(x => x.AcWorker).ToList();

                if (!authorizedWorkers.Any())
                {
                    return new StatusResponse
                    {
                        Status = false,
                        Message = "No authorized workers found"
                    };
                }

                model.Workers = authorizedWorkers;
            }

            if (model.DateStart > model.DateEnd)
            {
                // The message depends on whether both ends fall on the same calendar day. For
                // example, 10:00 to 09:00 on one day gives the time message, and a later start day
                // gives the date message.
                var errorMessage = model.DateStart.Value.Date == model.DateEnd.Value.Date ?
                    "Start time must be less than end time" :
                    "Start date must be less than end date";

                return new StatusResponse
                {
                    Status = false,
                    Message = errorMessage
                };
            }

            bool hasPermission;

            // The permission pair is chosen by IsAbsence. Of each pair, the first code applies
            // when the list holds exactly the caller, and the second applies otherwise. For
            // example, ["W1","W2"] checks the second code even when the caller is W1.
            if (model.IsAbsence)
            {
                var currentWorkerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
                bool isCurrentUserOnly = model.Workers.Count() == 1 && model.Workers.Contains(currentWorkerCode);

                hasPermission = isCurrentUserOnly
                    ? HasPermission(userId, "HRKEDLVCDOPUSTPREGLED")
                    : HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");
            }
            else
            {
                var currentWorkerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
                bool isCurrentUserOnly = model.Workers.Count() == 1 && model.Workers.Contains(currentWorkerCode);

                hasPermission = isCurrentUserOnly
                    ? HasPermission(userId, "HRKEDLVCDELCASDEJ")
                    : HasPermission(userId, "HRKEDELAVCIDELCASDEJ");
            }

            if (!hasPermission)
            {
                return new StatusResponse
                {
                    Status = false,
                    Message = "You don't have permission to delete these records"
                };
            }

            // When the manager reports no match, nothing is committed and a failure is returned.
            var result = _tPACalendarManager.DeleteRecords(model);

            if (result)
            {
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            else
            {
                return new StatusResponse
                {
                    Status = false,
                    Message = "No records found matching the criteria"
                };
            }
        }

        private string GetWorkerCode()
        {
            return _thrPrsnManager.GetWorkerCodeByUserId(GetUserId());
        }

        /// <summary>
        /// The stored id takes precedence. Otherwise the principal's name is parsed as an int, and
        /// a missing principal or name yields 0. A name that is not numeric makes int.Parse throw
        /// FormatException.
        /// </summary>
        private int GetUserId()
        {
            if (_currentUserId.HasValue)
            {
                return _currentUserId.Value;
            }

            if (Thread.CurrentPrincipal?.Identity?.Name == null)
            {
                return 0;
            }

            var currentUser = Thread.CurrentPrincipal.Identity.Name;
            return int.Parse(currentUser);
        }

        /// <summary>
        /// Returns the active calendar entry types prepared for the current user. The type of the
        /// open record is marked as in progress, and the user's saved order and visibility are
        /// applied.
        /// </summary>
        private IEnumerable<CalendarEntryType> GetCalendarEntryType()
        {
            // After mapping, only types with AcActive "T" are kept.
            var result = _tPASetCalendarEntryTypeManager.GetEntryTypesFiltered(null, null, null, "T", null).ToResponseModels().Where(x => x.AcActive == "T").ToList();

            var userCalendarSettings = _tpaUserCalendarSettManager.GetCalendarSettingsByUserId(GetUserId());

            var workerCode = GetWorkerCode();
            // This starts as an empty object so that the loop can read CalendarType even when no
            // worker code is available.
            var lastEntryType = new TimeRecordOpenRecordType();
            if (workerCode != null)
            {
                lastEntryType = _tPACalendarManager.GetOpenType(workerCode);
            }

            foreach (var item in result)
            {
                // Only the type matching the open record receives InProgress and the elapsed
                // Milliseconds.
                if (lastEntryType.CalendarType == item.SetOf)
                {
                    item.InProgress = lastEntryType.InProgress;
                    item.Milliseconds = lastEntryType.Milliseconds;
                }

                // When the user has no saved setting for a type, the type is shown and keeps its
                // mapped Order. A saved setting shows the type only when AcShow is "T".
                var setting = userCalendarSettings.FirstOrDefault(s => s.AnTypeId == item.AnQid);
                if (setting != null)
                {
                    item.Order = setting?.AnOrder;
                    item.Show = setting?.AcShow == "T";
                }
                else
                {
                    item.Show = true;
                }
            }

            var resultOrd = result.OrderBy(s => s.Order).ThenBy(s => s.SetOf).ToList();

            return resultOrd;
        }

        /// <summary>
        /// Returns the single entry type of the user's open record, with its timer state and the
        /// user's settings applied. It returns null when there is no worker, no open record, or no
        /// active type matching it.
        /// </summary>
        public CalendarEntryType GetActiveCalendarEntryType(int userId)
        {
            var workerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
            if (string.IsNullOrEmpty(workerCode))
                return null;

            var openRecord = _tPACalendarManager.GetOpenType(workerCode);
            if (openRecord == null || string.IsNullOrEmpty(openRecord.CalendarType))
                return null;

            // Get the entry types (similar to GetCalendarEntryType but simplified)
            var entryTypes = _tPASetCalendarEntryTypeManager.GetEntryTypeModels("6")
                .Where(x => x.AcActive == "T")
                .ToList();

            var activeType = entryTypes.FirstOrDefault(t => t.SetOf == openRecord.CalendarType);
            if (activeType != null)
            {
                activeType.InProgress = openRecord.InProgress;
                activeType.Milliseconds = openRecord.Milliseconds;

                // Only get user calendar settings for the active type
                var userCalendarSettings = _tpaUserCalendarSettManager.GetCalendarSettingsByUserId(userId);
                var setting = userCalendarSettings.FirstOrDefault(s => s.AnTypeId == activeType.AnQid);
                if (setting != null)
                {
                    activeType.Order = setting.AnOrder;
                    activeType.Show = setting.AcShow == "T";
                }
                else
                {
                    activeType.Show = true;
                }
            }

            return activeType;
        }

        /// <summary>
        /// Totals are computed for the first requested worker when that code is non-empty.
        /// Otherwise they are computed for the current user, which requires _currentUserId or the
        /// principal to be set. request.Workers must not be null here.
        /// </summary>
        private TimeRecordTotal GetPayrollWorkHours(TimeRecordFilterRequest request)
        {
            var workerCode = request.Workers.Count() > 0 && !string.IsNullOrEmpty(request.Workers[0])
                ? request.Workers[0]
                : GetWorkerCode();

            var calendarPlanned = _tPACalendarManager.GetTotals(request, workerCode);

            return calendarPlanned;
        }

        private TableData GetTableData(string gridName)
        {
            return null;
        }

        /// <summary>
        /// Maps the worker found for the user into PaEmployee, or returns null when no worker
        /// exists.
        /// </summary>
        private PaEmployee GetEmployeeById(int userId)
        {
            var employee = _thrPrsnManager.GetWorkerByUserId(userId);
            if (employee != null)
                return _mapper.Map<PaEmployee>(employee);

            return null;
        }

        /// <summary>
        /// Splits records left open on earlier days. Each one is closed at 23:59:59 on its start
        /// day, and the open record with the highest AnQId is then continued with one record per
        /// later day up to now. Any exception is swallowed so that the grid still loads.
        /// </summary>
        private void SetRecordForMultipleDays(string worker)
        {
            try
            {
                var openRecordMany = _tPACalendarManager.GetOpenRecords(worker);
                if (openRecordMany != null)
                {
                    foreach (var orm in openRecordMany)
                    {
                        // A record without a start date throws here, and the catch below ends the
                        // whole method silently.
                        var adDate = orm.AdDateStart.Value.Date;
                        if (adDate < DateTime.Now.Date)
                        {
                            var endTime = new DateTime(adDate.Year, adDate.Month, adDate.Day, 23, 59, 59);
                            var timeRecord = new TimeRecord
                            {
                                DateEnd = endTime,
                                TimeStart = orm.AdDateStart.Value.TimeOfDay,
                                TimeEnd = endTime.TimeOfDay,
                                AnQId = orm.AnQId,
                                CalendarId = orm.AcCalendarID,
                                Department = orm.AcDept,
                                Type = orm.AcType2,
                                Worker = orm.AcWorker,
                                DateStart = orm.AdDateStart,
                                CostDrv = orm.AcCostDrv
                            };
                            // These closing saves are committed only by the Save in the
                            // continuation branch below. When that branch does not run, this
                            // method commits nothing itself.
                            _tPACalendarManager.Save(timeRecord, worker, GetUserId());
                        }
                    }

                    // The last open record is taken from the list fetched before the closing
                    // saves, so its start date is still the original one.
                    var lastOrm = openRecordMany.OrderBy(x => x.AnQId).LastOrDefault();
                    if (lastOrm != null)
                    {
                        var adDate = lastOrm.AdDateStart.Value.Date;
                        if (adDate < DateTime.Now.Date)
                        {
                            // Counts whole days from midnight of the last start day to now. For
                            // example, a record started at 08:00 on day D, checked at 10:00 on day
                            // D+2, gives 2.42, which truncates to 2.
                            var days = (int)(DateTime.Now - adDate).TotalDays;

                            var newRecords = new List<TimeRecord>();
                            var endTime = new DateTime(adDate.Year, adDate.Month, adDate.Day, 23, 59, 59);

                            // The list is fetched again and used only to skip a new record whose
                            // start equals the start of an existing open record.
                            var openRecords = _tPACalendarManager.GetOpenRecords(worker);

                            for (int i = 0; i < days; i++)
                            {
                                var newRecord = new TimeRecord();
                                newRecord.Department = lastOrm.AcDept;
                                newRecord.Type = lastOrm.AcType2;
                                newRecord.Worker = lastOrm.AcWorker;
                                newRecord.CostDrv = lastOrm.AcCostDrv;
                                newRecord.AnId = 0;
                                newRecord.AnQId = 0;
                                newRecord.SaveManualRecord = true;

                                // The final iteration leaves the record open with a null end. With
                                // 2 days, i=0 gives D+1 00:00:00 to D+1 23:59:59, and i=1 starts
                                // at D+2 00:00:00 with no end. With 1 day, only the open record is
                                // created.
                                if (i + 1 == days)
                                {
                                    if (newRecords.Count() < 1)
                                    {
                                        newRecord.DateStart = endTime.AddSeconds(1);
                                    }
                                    else
                                    {
                                        // Each middle record starts one second after the previous
                                        // new record's end, so the days join without gaps.
                                        newRecord.DateStart = newRecords[i - 1].DateEnd.Value.AddSeconds(1);
                                    }
                                    newRecord.DateEnd = null;
                                }
                                else if (i == 0)
                                {
                                    // The first new day starts one second after the closed day's
                                    // 23:59:59 end, which is 00:00:00 of the next day, and ends 24
                                    // hours after that end.
                                    newRecord.DateStart = endTime.AddSeconds(1);
                                    newRecord.DateEnd = endTime.AddDays(1);
                                }
                                else
                                {
                                    newRecord.DateStart = newRecords[i - 1].DateEnd.Value.AddSeconds(1);
                                    newRecord.DateEnd = newRecords[i - 1].DateEnd.Value.AddDays(1);
                                }

                                newRecord.Date = newRecord.DateStart;
                                newRecord.TimeStart = newRecord.DateStart.Value.TimeOfDay;
                                if (newRecord.DateEnd != null)
                                {
                                    newRecord.TimeEnd = newRecord.DateEnd.Value.TimeOfDay;
                                }

                                // A new record is added only when no open record already starts at
                                // the same moment. This prevents duplicates when the method runs
                                // more than once on the same day.
                                if (openRecords == null || openRecords != null && !openRecords.Any(x => x.AdDateStart == newRecord.DateStart))
                                {
                                    newRecords.Add(newRecord);
                                }
                            }

                            // All continuation records are added and then committed, together with
                            // the closing saves above, in one Save.
                            foreach (var r in newRecords)
                            {
                                _tPACalendarManager.Add(r);
                            }
                            _unitOfWork.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Without a department filter, or when either list is null, the planned list is returned
        /// unchanged. With a filter, a planned row survives only if some actual row falls on the
        /// same date. For example, actual rows on days 3 and 5 with planned rows on days 3, 4 and 5
        /// keep days 3 and 5.
        /// </summary>
        private static List<TimeRecordResponse> HandlePlannedRecordsFiltering(List<TimeRecordResponse> plannedRecords, List<TimeRecordResponse> timeRecords, TimeRecordFilterRequest request)
        {
            if (request.Departments != null && request.Departments.Count() > 0 && plannedRecords != null && timeRecords != null)
            {
                plannedRecords = plannedRecords.Where(p => p.DateStart.HasValue && timeRecords.Any(t => t.DateStart.HasValue && t.DateStart.Value.Date == p.DateStart.Value.Date))
                    .ToList();
            }

            return plannedRecords;
        }

        /// <summary>
        /// Fills totalData in place and returns it. Planned, Actual, Considered and Saldo come from
        /// the loaded rows, and the text totals come from the person calendar total.
        /// </summary>
        private TimeRecordTotal GetFooterData(IEnumerable<TimeRecordResponse> items, IEnumerable<TimeRecordResponse> plannedItems, TimeRecordTotal totalData, TimeRecordFilterRequest request, string workerCode)
        {
            // Planned minutes are counted once per day, using the first actual row of that day,
            // because every row on a day carries the same daily plan.
            totalData.Planned = items.Where(s => s.DateStart.HasValue)
                .GroupBy(s => s.DateStart.Value.Date)
                .Select(s => s.FirstOrDefault().PlannedForDayTimeMin)
                .Sum(s => s);

            // Days without any actual row take their plan from the planned rows instead. For
            // example, 480 on a day with records plus 480 on a day without them gives 960.
            totalData.Planned += plannedItems.Where(s => s.DateStart.HasValue && !items.Where(x => x.DateStart.Value.Date == s.DateStart.Value.Date).Any())
                .GroupBy(s => s.DateStart.Value.Date)
                .Select(s => s.FirstOrDefault().PlannedForDayTimeMin)
                .Sum(s => s);

            // Actual and Considered skip rows whose CalendarId is "200".
            totalData.Actual = items.Where(s => s.CalendarId != "200")
                .Sum(s => s.ActualTimeMin);

            totalData.Considered = items.Where(s => s.CalendarId != "200")
                .Sum(s => s.ConsideredTimeMin);

            // Saldo is considered minus planned. For example, 900 − 960 gives −60.
            totalData.Saldo = totalData.Considered - totalData.Planned;

            // The text totals are fetched only for a known worker and when both request dates
            // differ from default(DateTime). Their dates are reduced to whole days.
            if (!string.IsNullOrEmpty(workerCode) && request.DateStart != default && request.DateEnd != default)
            {
                var result = GetPersonCalendarTotal(workerCode, request.DateStart.Date, request.DateEnd.Date);
                if (result != null)
                {
                    // A null overtime becomes 0.
                    totalData.OvertimeMin = result.AnOvertimeMin.GetValueOrDefault();
                    totalData.AcTotalPlan = result.AcTotalPlan;
                    totalData.AcTotal = result.AcTotal;
                    totalData.AcTotalValid = result.AcTotalValid;
                    totalData.AcTotalAbsence = result.AcTotalAbsence;
                    totalData.AcOvertime = result.AcOvertime;
                    totalData.AcSaldo = result.AcSaldo;
                }
            }

            return totalData;
        }

        private PersonCalendarTotalResult GetPersonCalendarTotal(string workerCode, DateTime dateFrom, DateTime dateTo)
        {
            return _tPACalendarManager.GetPersonCalendarTotal(workerCode, dateFrom, dateTo);
        }

        /// <summary>
        /// Formats minutes as hours:minutes with two-digit minutes. For example, 125 gives "2:05",
        /// and N0 adds the culture's group separator to the hours.
        /// </summary>
        private string DisplayTimeFormat(int minutes)
        {
            return $"{minutes / 60:N0}:{(minutes % 60):D2}";
        }

        /// <summary>
        /// Deletes the overlaps of the first worker only. It does not commit, so a later Save must
        /// follow.
        /// </summary>
        private void HandleOverlappingRecords(TimeRecord timeRecord)
        {
            var overlapChecks = _tPACalendarManager.GetCalendarOverlapCheck(
                timeRecord.AnQId,
                timeRecord.Workers.FirstOrDefault(),
                timeRecord.DateStart,
                timeRecord.DateEnd
            ).ToList();

            foreach (var overlap in overlapChecks)
            {
                _tPACalendarManager.Delete(overlap.AnQId);
            }
        }

        public string GetWorkerCodeById(int userId)
        {
            return _thrPrsnManager.GetWorkerCodeByUserId(userId);
        }

        /// <summary>
        /// Takes the user id of the first worker found with the code, or null when there is none.
        /// </summary>
        public int? GetUserIdByWorkerCode(string workerCode)
        {
            var worker = _thrPrsnManager.GetByWorker(workerCode).FirstOrDefault();
            return worker?.AnUserId;
        }

        /// <summary>
        /// Computes footer totals for a given worker without the grid's icon enrichment or day
        /// splitting. An empty code, or a null totals object from the manager, yields an empty
        /// TimeRecordTotal.
        /// </summary>
        public TimeRecordTotal GetUserTotals(TimeRecordFilterRequest request, string workerCode)
        {
            if (string.IsNullOrEmpty(workerCode))
                return new TimeRecordTotal();

            var filter = _tPACalendarManager.GetTotals(request, workerCode);

            if (filter is null)
                return new TimeRecordTotal();

            // User id 0 is passed to the record query here, unlike the grid, which passes the
            // caller's id.
            var recordsQuery = _tPACalendarManager.GetTimeRecords(request, workerCode, 0);
            var records = recordsQuery.TimeRecords.ToResponseModels().ToList();
            var plannedRecords = recordsQuery.PlannedTimeRecords.ToPlannedResponseModels().ToList();

            plannedRecords = HandlePlannedRecordsFiltering(plannedRecords, records, request);

            var plannedData = GetFooterData(records, plannedRecords, filter, request, workerCode);

            return plannedData;
        }

        public string GetWorkerContactById(int userId)
        {
            // Returns the subject of the contact linked to the user, or null when none is found.
            return _subjectContactManager.GetContactByUserId(userId)?.AcSubject;
        }

        public string GetWorkerContact(string worker)
        {
            return _subjectContactManager.GetContactForSubject(worker)?.AcSubject;
        }

        public List<string> GetLeaders(string worker)
        {
            // Returns the destination worker codes, or a new empty list when the manager returns
            // null or nothing.
            var leaders = _vhrPrsnWorkerGroupManager.GetLeadersList(worker);
            if (leaders != null && leaders.Any())
            {
                return leaders.Select(x => x.acWorkerDest).ToList();
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Lists every record that overlaps the requested range for each worker. An empty worker
        /// list falls back to all authorized workers, and an empty authorization list gives an
        /// empty result.
        /// </summary>
        public List<TimeRecordResponse> OverlapCheck(TimeRecord timeRecord)
        {
            if (timeRecord.Workers == null || !timeRecord.Workers.Any())
            {
                var authorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                    .Select(x => x.AcWorker).ToList();

                if (!authorizedWorkers.Any())
                {
                    return new List<TimeRecordResponse>();
                }

                timeRecord.Workers = authorizedWorkers;
            }

            var overlapChecks = new List<TimeRecordResponse>();
            foreach (var worker in timeRecord.Workers)
            {
                // ProjectTo maps inside the query, which requires the manager's result to be an
                // IQueryable. Rows from all workers are appended into one list.
                var overlapChecked = _mapper.ProjectTo<TimeRecordResponse>(_tPACalendarManager.GetCalendarOverlapCheck(
                timeRecord.AnQId,
                worker,
                timeRecord.DateStart,
                timeRecord.DateEnd)).ToList();

                overlapChecks.AddRange(overlapChecked);
            }



            return overlapChecks;
        }

        /// <summary>
        /// Looks the function up among the user's "DefaultPermissions" claims. Only the first
        /// matching entry counts, and it grants access only when CanUpdate is true. A missing
        /// function means no permission.
        /// </summary>
        private bool HasPermission(int userId, string permission)
        {
            var permissions = _authorizationManager.GetClaims(userId, "DefaultPermissions");
            var userPermission = permissions.FirstOrDefault(p => p.Function == permission);

            return userPermission != null && userPermission.CanUpdate;
        }

        /// <summary>
        /// Submits an absence request through the WF client and returns its response text. Workers
        /// are resolved as in EnterNewRecord, but every failure, including a missing permission,
        /// returns null.
        /// </summary>
        public async Task<AbsencePassResponse> AddNewAbsence(TimeRecord timeRecord, int userId, dynamic wfUserData)
        {
            try
            {
                _currentUserId = userId;

                if (timeRecord.Workers != null && timeRecord.Workers.Count() == 1 && string.IsNullOrEmpty(timeRecord.Workers.First()))
                {
                    var currentWorkerCode = GetWorkerCode();

                    var hasPermission1 = HasPermission(userId, "HRKEDLVCDOPUSTPREGLED");
                    var hasPermission2 = HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");

                    if (hasPermission1 && hasPermission2)
                    {
                        var allWorkers = _thrPrsnManager.GetActiveNoAuth().ToList();
                        timeRecord.Workers = allWorkers.Select(x => x.AcWorker).ToList();
                    }
                    else if (hasPermission2)
                    {
                        var otherWorkers = _thrPrsnManager.GetActiveNoAuth().Where(x => x.AcWorker != currentWorkerCode).ToList();
                        timeRecord.Workers = otherWorkers.Select(x => x.AcWorker).ToList();
                    }
                    else if (hasPermission1)
                    {
                        timeRecord.Workers = new List<string> { currentWorkerCode };
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (timeRecord.Workers == null || !timeRecord.Workers.Any())
                {
                    var authorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                        .Select(x => x.AcWorker).ToList();

                    if (!authorizedWorkers.Any())
                    {
                        return null;
                    }

                    timeRecord.Workers = authorizedWorkers;
                }

                // The resolved codes are joined with commas, so ["W1","W2"] becomes "W1,W2", and
                // written into the form's worker control.
                var selectedWorkers = string.Join(",", timeRecord.Workers);

                // Both dates must have values. Otherwise .Value throws InvalidOperationException,
                // which the outer catch turns into null. The stamps are digits only: four-digit
                // year, then month, day, hour, minute and second.
                var dateStartStr = timeRecord.DateStart.Value.ToString("yyyyMMddHHmmss");

                var dateEndStr = timeRecord.DateEnd.Value.ToString("yyyyMMddHHmmss");

                // The template's controls are filled by name. Each start and end stamp goes into
                // two controls, and null department, cost driver and note are written as empty
                // strings.
                var xmlData = XmlHelper.GetXml("Absence");
                xmlData = XmlHelper.ChangeXML(xmlData, "dblcDELAVEC", "Text", selectedWorkers);
                xmlData = XmlHelper.ChangeXML(xmlData, "cbTip", "Text", timeRecord.Type);
                // Date-only fields use the "dd. MM. yyyy" pattern, with a dot and a space between
                // the parts.
                xmlData = XmlHelper.ChangeXML(xmlData, "dOd", "EditValue", timeRecord.DateStart.Value.ToString("dd. MM. yyyy"));
                xmlData = XmlHelper.ChangeXML(xmlData, "dDo", "EditValue", timeRecord.DateEnd.Value.ToString("dd. MM. yyyy"));
                xmlData = XmlHelper.ChangeXML(xmlData, "dOdUra", "EditValue", dateStartStr);
                xmlData = XmlHelper.ChangeXML(xmlData, "dOdUra1", "EditValue", dateStartStr);
                xmlData = XmlHelper.ChangeXML(xmlData, "dDoUra", "EditValue", dateEndStr);
                xmlData = XmlHelper.ChangeXML(xmlData, "dDoUra1", "EditValue", dateEndStr);
                xmlData = XmlHelper.ChangeXML(xmlData, "dblcODDELEK", "Text", timeRecord.Department == null ? string.Empty : timeRecord.Department);
                xmlData = XmlHelper.ChangeXML(xmlData, "fStrN", "Text", timeRecord.CostDrv == null ? string.Empty : timeRecord.CostDrv);
                xmlData = XmlHelper.ChangeXML(xmlData, "mOpomba", "Text", timeRecord.Note == null ? string.Empty : timeRecord.Note);

                // A fresh GUID gives the stored template a unique name, which the WF request then
                // uses as FormTemplateName.
                var templateGuid = Guid.NewGuid().ToString();

                TPaUserTemplate tPaUserTemplate = new TPaUserTemplate
                {
                    AcFormName = "SifForm_NoviDopust",
                    AcName = templateGuid,
                    AnUserId = userId,
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xmlData.ToString(),
                };

                // The template is committed before the WF call that names it.
                _tPaUserTemplateManager.Create(tPaUserTemplate);
                _unitOfWork.Save();

                try
                {
                    var wfApiAbsenceRequest = new LanreVex.WFApi.Contracts.AbsenceRequest
                    {
                        PrintEngine = false,
                        PrepareForm = true,
                        FormClassName = "TSifForm_NoviDopust",
                        ReportKey = "bGenerirajDopust",
                        FormTemplateName = templateGuid
                    };

                    // Call the WFApi integration
                    var responseMessage = await _wFApiTimerecordClient.GetAbsenceResponse(wfUserData, wfApiAbsenceRequest);

                    // The temporary template is removed and committed only after a successful WF
                    // call. If the call throws, the inner catch returns null and the template
                    // stays stored.
                    _tPaUserTemplateManager.Remove(tPaUserTemplate);
                    _unitOfWork.Save();

                    return new AbsencePassResponse() { ReponseString = responseMessage };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when workers are given, the manager returns rows for them, and, when a
        /// department is given, every row's AcDept equals it. Exceptions yield false.
        /// </summary>
        public async Task<bool> AbsenceControlsForWorkers(List<string> workers, string department, string costDriver)
        {
            try
            {
                // if workers not available at all
                if (workers == null || !workers.Any())
                {
                    return false;
                }

                var check1 = _vhrPrsnManager.AbsenceControlForWorkers(workers);
                if (check1 == null || !check1.Any())
                {
                    return false;
                }

                // check if new department or cost driver is selected
                if (!string.IsNullOrEmpty(department) || !string.IsNullOrEmpty(costDriver))
                {
                    foreach (var data in check1)
                    {
                        // change in department
                        if (!string.IsNullOrEmpty(department) && data.AcDept != department)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists active workers with a non-blank code. The search is a case-insensitive match on
        /// name or surname but not on the code, and a blank search keeps everyone.
        /// </summary>
        public List<EmployeeFilterData> GetEmployeesLookup(string search)
        {
            var result = _thrPrsnManager.GetActiveNoAuth()
                .Where(x => (!string.IsNullOrWhiteSpace(x.AcWorker)) && (string.IsNullOrWhiteSpace(search) || (x.AcName ?? string.Empty).ToLower().Contains(search.ToLower()) || (x.AcSurname ?? string.Empty).ToLower().Contains(search.ToLower())))
                .Select(x => new EmployeeFilterData
                {
                    WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : $"{x.AcName} {x.AcSurname}",
                    WorkerCode = x.AcWorker,
                })
                .ToList();

            return result;
        }

        /// <summary>
        /// Copies each entry-type group row of the given group into the DTO field by field.
        /// </summary>
        public List<CalendarEntryTypeGroupDto> GetCalendarEntryTypeGroups(string group)
        {
            return _vHrCalendarEntryTypeGroupManager.GetByGroup(group).Select(x => new CalendarEntryTypeGroupDto
            {
                AcEntryType = x.AcEntryType,
                AcGroup = x.AcGroup,
                AnQid = x.AnQid,
                AcName = x.AcName,
                AcWorkFromHome = x.AcWorkFromHome,
                AnLunchAfterStart = x.AnLunchAfterStart,
                AnLunchBefore = x.AnLunchBefore,
                AnMaxTimeAccount = x.AnMaxTimeAccount,
                AnMaxPauses = x.AnMaxPauses,
                AnPauseDuration = x.AnPauseDuration,
                AnPauseMaxDurationDay = x.AnPauseMaxDurationDay,
                AcTimeTransfer = x.AcTimeTransfer,
            }).ToList();
        }

        /// <summary>
        /// Materializes the manager's overtime reasons for the search term into a list.
        /// </summary>
        public List<LookupItemResponse> GetOvertimeReasons(string searchTerm = "")
        {
            return _tHrSetOvertimeReasonManager.GetOvertimeReasons(searchTerm).ToList();
        }
    }
}
