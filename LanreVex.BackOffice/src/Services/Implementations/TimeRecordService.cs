using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Client for the "v1/time-records" routes (time records, attendance, absence requests and
    /// their lookups); the worker's contact and leaders come from "v2/time-records". Each call
    /// uses the current user's token.
    /// </summary>
    public class TimeRecordService : PantheonApiBaseClient, ITimeRecordService
    {
        private readonly IPantheonApiHelper _apiHelper;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly ITableGridService _tableGridService;

        public const string ApiPath = "/v1/time-records";
        public const string ApiPathV2 = "/v2/time-records";
        private const string GridName = "TimeRecordsGrid";

        public TimeRecordService(IApiUrlProvider apiUrlProvider, IPantheonApiHelper apiHelper, IPantheonApiEmployeeClient pantheonApiEmployeeClient, ITableGridService tableGridService)
            : base(apiUrlProvider)
        {
            _apiHelper = apiHelper;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _tableGridService = tableGridService;
        }

        private static string Token => CurrentUser.PantheonWebApiToken;

        public async Task<TimeRecordViewModel> GetAsync(TimeRecordFilterRequest request)
        {
            var data = await _apiHelper.GetAsync<TimeRecordAllData>(Token, ApiPath, request) ?? new TimeRecordAllData();

            return new TimeRecordViewModel
            {
                TimeRecords = data.TimeRecords,
                PlannedTimeRecords = data.PlannedTimeRecords,
                EntryTypes = data.EntryTypes,
                GridSettings = ToGridSettings(data.GridSettings),
                FooterData = data.FooterData == null ? null : new TimeRecordFooter
                {
                    TotalPlanHours = data.FooterData.AcTotalPlan,
                    ActualHours = data.FooterData.AcTotal,
                    ConsideredHours = data.FooterData.AcTotalValid,
                    Saldo = data.FooterData.AcOvertime,
                    GrantedLeaveDays = data.FooterData.GrantedLeaveDays,
                    UsedLeaveDays = data.FooterData.UsedLeaveDays,
                    RemainingLeaveDays = data.FooterData.RemainingLeaveDays,
                    AlreadyUsedLeaveDays = data.FooterData.AlreadyUsedLeaveDays,
                    PlannedLeaveDays = data.FooterData.PlannedLeaveDays,
                    TotalLeaveDays = data.FooterData.TotalLeaveDays,
                    WorkerCode = data.FooterData.WorkerCode
                },
                TimeRecordModalViewModel = ToModal(data.Worker, data.Leaders, data.FilterData),
                TimeRecordFilters = new TimeRecordFilters
                {
                    Departments = data.FilterData?.Departments,
                    WorkObligations = data.FilterData?.WorkObligations,
                    CostDrivers = data.FilterData?.CostDrivers
                }
            };
        }

        private static TimeRecordModalViewModel ToModal(PaEmployee worker, IEnumerable<VhrPrsnWorkerGroup> leaders, TimeRecordsFilterData filterData)
        {
            return new TimeRecordModalViewModel
            {
                Worker = worker?.Worker,
                Firstname = worker?.Name,
                Lastname = worker?.Surname,
                FullName = worker == null ? null : $"{worker.Name} {worker.Surname}",
                Department = worker?.Department,
                Leaders = leaders,
                TimeRecordsFilterData = filterData,
                Employees = filterData?.Employees
            };
        }

        /// <summary>The saved columns of the time records grid, a column visible unless hidden.</summary>
        private static IEnumerable<UserGridSettings> ToGridSettings(TableData tableData)
        {
            return tableData?.Columns?.Select(c => new UserGridSettings
            {
                UserId = CurrentUser.Id,
                FormGridName = tableData.TableName,
                ColumnName = c.Id,
                IsVisible = !c.IsHidden
            }).ToList() ?? new List<UserGridSettings>();
        }

        public async Task<TimeRecord> Save(TimeRecord model)
        {
            return await _apiHelper.PostAsync<TimeRecord>(Token, ApiPath, model);
        }

        public async Task<StatusResponse> StopRecord()
        {
            return await _apiHelper.PostAsync<StatusResponse>(Token, $"{ApiPath}/stop-recording");
        }

        public async Task Copy(int anQid)
        {
            await _apiHelper.GetAsync<StatusResponse>(Token, $"{ApiPath}/copy-record/{anQid}");
        }

        public async Task Delete(int anQid)
        {
            await _apiHelper.DeleteAsync<StatusResponse>(Token, $"{ApiPath}/{anQid}");
        }

        public async Task<PaEmployee> GetCurrentWorker()
        {
            return await _pantheonApiEmployeeClient.GetByUserId(Token, CurrentUser.Id);
        }

        public async Task<TimeRecordModalViewModel> GetTimeRecordModal(List<EmployeeFilterData> employees)
        {
            var worker = await GetCurrentWorker();
            var leaders = await _apiHelper.GetAsync<IEnumerable<VhrPrsnWorkerGroup>>(Token, $"{ApiPath}/get-leaders-last-active-job", new { worker = worker?.Worker });
            var modal = ToModal(worker, leaders, await GetFilterDropdownData());
            modal.Employees = employees;
            return modal;
        }

        public async Task<StatusResponse> AddNewRecord(TimeRecord timerecord)
        {
            return await _apiHelper.PostAsync<StatusResponse>(Token, $"{ApiPath}/add-new-record", timerecord);
        }

        public async Task<List<TimeRecordResponse>> OverlapCheck(TimeRecord timerecord)
        {
            return await _apiHelper.PostAsync<List<TimeRecordResponse>>(Token, $"{ApiPath}/overlap-check", timerecord);
        }

        public async Task<StatusResponse> SaveOrder(List<CalendarEntryTypeButton> buttons)
        {
            return await _apiHelper.PostAsync<StatusResponse>(Token, $"{ApiPath}/save-order", new CalendarEntryTypeButtonList { Buttons = buttons });
        }

        public async Task<IEnumerable<UserGridSettings>> GetUserGridSettings()
        {
            return ToGridSettings(await _tableGridService.GetTable(GridName));
        }

        public async Task<bool> DeleteRecord(TimeRecord model)
        {
            var response = await _apiHelper.PostAsync<StatusResponse>(Token, $"{ApiPath}/delete-records-by-criterium", model);
            return response != null && response.Status;
        }

        public async Task<TimeAttendanceViewModel> GetAttendanceAsync(TimeRecordFilterRequest request)
        {
            return new TimeAttendanceViewModel
            {
                TimeAttendances = await _apiHelper.GetAsync<IEnumerable<TimeRecordResponse>>(Token, $"{ApiPath}/time-attendance", request) ?? new List<TimeRecordResponse>(),
                PlannedTimeRecords = await _apiHelper.GetAsync<IEnumerable<TimeRecordResponse>>(Token, $"{ApiPath}/planned-records", request) ?? new List<TimeRecordResponse>(),
                FilterRequest = request
            };
        }

        public async Task<TimeAttendanceViewModel> GetAttendances(TimeRecordFilterRequest request)
        {
            var model = await GetFilterData(request);
            model.TimeAttendancesViewResponse = await _apiHelper.GetAsync<TimeAttendanceViewResponse>(Token, $"{ApiPath}/time-attendances-view", request);
            return model;
        }

        public async Task<TimeAttendanceViewModel> GetFilterData(TimeRecordFilterRequest request)
        {
            return new TimeAttendanceViewModel
            {
                FilterRequest = request,
                TimeAttendanceFilterData = new TimeAttendanceFilterData
                {
                    Employees = await _apiHelper.GetAsync<List<EmployeeFilterData>>(Token, $"{ApiPath}/filter-data-employees"),
                    Departments = await _apiHelper.GetAsync<List<DepartmentFilterData>>(Token, $"{ApiPath}/filter-data-departments"),
                    WorkObligations = await _apiHelper.GetAsync<List<WorkObligationFilterData>>(Token, $"{ApiPath}/filter-data-work-obligations"),
                    EmploymentStatueses = await _apiHelper.GetAsync<List<EmploymentStatusFilterData>>(Token, $"{ApiPath}/filter-data-employment-statuses")
                }
            };
        }

        /// <summary>The requests page as grid rows, dates in the grid's date format.</summary>
        public async Task<DataTablesResponse<TaRequestsGridData>> GetCalendarApprovesAsync(CalendarApproveRequest pagedRequest, CalendarApproveGridFilterModel filterModel)
        {
            var result = await _apiHelper.GetPagedResponseAsync<CalendarApprove>(Token, $"{ApiPath}/calendar-approve-requests", pagedRequest);
            var dateFormat = pagedRequest.DateFormat ?? filterModel.DateFormat;

            return new DataTablesResponse<TaRequestsGridData>
            {
                data = result?.Items?.Select(x => new TaRequestsGridData
                {
                    AnQId = x.AnQId,
                    Worker = x.Worker,
                    Leader = x.Leader,
                    TypeOfRequest = x.TypeOfRequest,
                    AbsenceType = x.AbsenceType,
                    DateTimeFrom = x.DateTimeFrom?.ToString(dateFormat),
                    DateTimeTo = x.DateTimeTo?.ToString(dateFormat),
                    WorkerComment = x.WorkerComment,
                    LeaderComment = x.LeaderComment,
                    Status = x.Status,
                    RequestDateTime = x.RequestDateTime?.ToString(dateFormat)
                }).ToList(),
                draw = filterModel.Draw,
                recordsFiltered = result?.TotalItems ?? 0,
                recordsTotal = result?.TotalItems ?? 0
            };
        }

        public async Task<CalendarRequestResponse> AddNewRequest(CalendarApprove request)
        {
            return await _apiHelper.PostAsync<CalendarRequestResponse>(Token, $"{ApiPath}/add-calendar-request", request);
        }

        /// <summary>The requests page: the new request dialog for the current worker and the filters.</summary>
        public async Task<TimeRecordRequestViewModel> GetTaRequests()
        {
            var worker = await GetCurrentWorker();
            var modalData = await _apiHelper.GetAsync<NewRequestModalData>(Token, $"{ApiPathV2}/new-request-modal-data") ?? new NewRequestModalData();
            var filterData = await GetFilterDropdownData();

            return new TimeRecordRequestViewModel
            {
                TaRequestModal = new TaRequestModal
                {
                    Worker = modalData.Worker ?? worker?.Worker,
                    Firstname = worker?.Name,
                    Lastname = worker?.Surname,
                    WorkerContact = modalData.WorkerContact,
                    SelectedLeaders = modalData.SelectedLeaders,
                    Leader = modalData.SelectedLeaders?.FirstOrDefault(),
                    Leaders = await _apiHelper.GetAsync<IEnumerable<VhrPrsnWorkerGroup>>(Token, $"{ApiPath}/get-leaders-last-active-job", new { worker = modalData.Worker ?? worker?.Worker }),
                    TimeRecordsFilterData = filterData,
                    AllEmployees = await _apiHelper.GetAsync<IEnumerable<EmployeeFilterData>>(Token, $"{ApiPath}/filter-data-all-employees"),
                    Employees = filterData?.Employees
                },
                FilterModel = new CalendarApproveGridFilterModel(),
                TimeRecordRequestsFilterData = new TimeRecordRequestsFilterData { WorkObligations = filterData?.WorkObligations }
            };
        }

        public async Task<CalendarApproveStatusNumber> GetConfirmationStatusNumber()
        {
            return await _apiHelper.GetAsync<CalendarApproveStatusNumber>(Token, $"{ApiPath}/confirmation-status-number");
        }

        /// <summary>The salary import workbook of the filtered records.</summary>
        public async Task<byte[]> ExportToExcel(TimeRecordFilterRequest request)
        {
            SetToken(Token);
            var response = await PostAsJsonAsync($"{ApiUrl}{ApiPath}/export/salary-import", request);

            return await response.Content.ReadAsByteArrayAsync();
        }

        public async Task<TimeRecordsFilterData> GetFilterDropdownData()
        {
            return await _apiHelper.GetAsync<TimeRecordsFilterData>(Token, $"{ApiPath}/filter-dropdown-data");
        }

        public async Task<TimeRecordDropdownData> GetDropdownData(string searchTerm = "")
        {
            return await _apiHelper.GetAsync<TimeRecordDropdownData>(Token, $"{ApiPath}/dropdown-data", new { searchTerm });
        }

        public async Task<object> AddNewAbsence(TimeRecord timerecord)
        {
            return await _apiHelper.PostAsync<object>(Token, $"{ApiPath}/add-new-absence", timerecord);
        }

        public async Task<object> SubmitAbsencePAASForm(AbsenceForm absenceForm, int jobId)
        {
            return await _apiHelper.PostAsync<object>(Token, $"{ApiPath}/submit-absence-paas/{jobId}/", absenceForm);
        }

        public async Task<object> SubmitVacationPAASForm(string dialogResponse, string dialogChecksum)
        {
            return await _apiHelper.PostAsync<object>(Token, $"{ApiPath}/submit-vacation-paas/{Uri.EscapeDataString(dialogResponse)}/{Uri.EscapeDataString(dialogChecksum)}");
        }

        /// <summary>Every active worker of the list belongs to the department and the cost driver given (an empty one matches any).</summary>
        public async Task<bool> AbsenceControlsForWorkers(List<string> workers, string department, string costDrv)
        {
            var employees = await _apiHelper.PostAsync<List<PaEmployee>>(Token, $"{ApiPath}/absence-controls", workers);

            return employees != null && employees.All(e => (string.IsNullOrEmpty(department) || e.Department == department) && (string.IsNullOrEmpty(costDrv) || e.CostDrv == costDrv));
        }

        public async Task<object> CloseWFTaskInstanceForm(int taskInstanceKey)
        {
            return await _apiHelper.PostAsync<object>(Token, $"{ApiPath}/close-wf-form/{taskInstanceKey}");
        }

        public async Task<List<string>> GetWorkerActiveLeaders(string worker)
        {
            var data = await _apiHelper.GetAsync<NewRequestModalData>(Token, $"{ApiPathV2}/worker-contact-and-leader/{worker}");
            return data?.SelectedLeaders ?? new List<string>();
        }

        public async Task<IEnumerable<string>> GetWorkPlans()
        {
            return await _apiHelper.GetAsync<IEnumerable<string>>(Token, $"{ApiPath}/get-workplans");
        }

        public async Task<string> GetWorkerContact(string worker)
        {
            var data = await _apiHelper.GetAsync<NewRequestModalData>(Token, $"{ApiPathV2}/worker-contact-and-leader/{worker}");
            return data?.WorkerContact;
        }

        public async Task<IEnumerable<Select2Response>> CostDriverDropdownValues(string searchTerm)
        {
            var costDrivers = await _apiHelper.GetAsync<IEnumerable<CostDriverLookupItems>>(Token, $"{ApiPath}/cost-drivers", new { searchTerm });
            return costDrivers?.Select(x => new Select2Response { Key = x.CostDrv, Value = $"{x.CostDrv} | {x.Name}" }) ?? new List<Select2Response>();
        }

        public async Task<IEnumerable<Select2Response>> DepartmentDropDownValues(string searchTerm)
        {
            var departments = await _apiHelper.GetAsync<IEnumerable<DepartmentLookupItems>>(Token, $"{ApiPath}/departments", new { searchTerm });
            return departments?.Select(x => new Select2Response { Key = x.Subject, Value = $"{x.Subject} | {x.Name2}" }) ?? new List<Select2Response>();
        }

        public async Task<IEnumerable<object>> EmployeeDropDownValues(string searchTerm = "")
        {
            var employees = await FindEmployees(searchTerm);
            return employees?.Select(x => new { id = x.AcWorker, text = $"{x.AcWorker} | {x.AcSurname} {x.AcName}" }) ?? Enumerable.Empty<object>();
        }

        public async Task<IEnumerable<EmpLookupItemsResult>> FindEmployees(string searchTerm = "")
        {
            return await _apiHelper.GetAsync<IEnumerable<EmpLookupItemsResult>>(Token, $"{ApiPath}/find-employees", new { searchTerm });
        }
    }
}
