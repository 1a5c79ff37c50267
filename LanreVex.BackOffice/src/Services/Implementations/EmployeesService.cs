/*
 * Looks up, validates and saves employee data by forwarding each request to the web API, using
 * either the typed employee client or the generic API helper with a route string. Most methods
 * pass straight through, but a few reshape what comes back. The dropdown methods turn lookup rows
 * into id/text or key/designation pairs. The filter method copies a subset of fields into a new
 * object. Photo upload runs ResizeImage, then ConvertFileToByteArray, and posts the resulting
 * bytes. Only GetAutoID reports through the event handler service, and only when its response is
 * null.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanreVex_Data;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Employee lookups, validation and profile photo upload. Every call uses the current user's
    /// API token.
    /// </summary>
    public class EmployeesService : IEmployeesService
    {
        /// <summary>
        /// Typed client whose methods take the token as their first argument; the generic helper
        /// below is given a route string instead.
        /// </summary>
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        /// <summary>
        /// Used only by GetAutoID to report a null response.
        /// </summary>
        private readonly IEventHandlerService _eventHandlerService;
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// The third parameter is stored in the event handler field.
        /// </summary>
        public EmployeesService(IPantheonApiHelper apiHelper, IPantheonApiEmployeeClient pantheonApiEmployeeClient, IEventHandlerService exceptionHandlerService)
        {
            _apiHelper = apiHelper;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _eventHandlerService = exceptionHandlerService;
        }

        public async Task<PersonUinInfoResponse> GetEmployeeUIDAsync(string uin)
        {
            return await _pantheonApiEmployeeClient.GetEmployeeUIDAsync(CurrentUser.PantheonWebApiToken, uin);
        }

        /// <summary>
        /// A null response is reported as an event, but null is still passed back to the caller.
        /// </summary>
        public async Task<PersonAutoIds> GetAutoID()
        {
            var response = await _pantheonApiEmployeeClient.GetAutoIds(CurrentUser.PantheonWebApiToken);
            // Only null is reported; an empty but non-null result passes through without an event.
            if (response == null)
            {
                await _eventHandlerService.HandleEvent(CurrentUser.PantheonWebApiToken, "BO-EmployeesService - response is null");
            }
            return response;
        }

        public async Task<char> GetNameConfiguration()
        {
            return await _pantheonApiEmployeeClient.GetNameConfiguration(CurrentUser.PantheonWebApiToken);
        }

        public async Task<IEnumerable<ThrJob>> GetJobs(string searchTerm)
        {
            return await _pantheonApiEmployeeClient.GetJobs(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        /// <summary>
        /// Tax ID length depends on the current localization: 11 for EnglUk, and 8 for BulgaDz or
        /// any other localization.
        /// </summary>
        public int GetTaxIdLength()
        {
            // BG and the default branch both return 8, so EN is the only localization that gives a
            // different length.
            switch (Localizer.Loc.CurrentLocalization)
            {
                case SELTATIX.Contracts.Enums.Localization.Code.BG:
                    return 8;
                case SELTATIX.Contracts.Enums.Localization.Code.EN:
                    return 11;
                default:
                    return 8;
            }
        }

        /// <summary>
        /// Does nothing when there is no uploaded image. Otherwise the image is scaled to fit
        /// 128x128 and sent as a JPEG.
        /// </summary>
        public async Task UploadProfilePhoto(EmployeeProfileImage model)
        {
            // A null model and a model without an image both end here without any request being
            // sent.
            if (model?.ProfileImage != null)
            {
                // Reads the uploaded stream directly; Image.FromStream throws if the stream does
                // not hold a readable image, so nothing is posted in that case.
                var profileImage = ResizeImage(model.ProfileImage.InputStream);
                var employeePhoto = new EmployeePhoto()
                {
                    WorkerId = model?.WorkerId,
                    Photo = ConvertFileToByteArray(profileImage)
                };

                // The StatusResponse is not returned or checked, so callers only see an exception
                // if the helper throws.
                await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "Employee/upload-profile-photo", employeePhoto);
            }
        }

        public async Task<EmployeeContactData> GetContactData(string workerId)
        {
            // The worker id is wrapped in the same GetByIdRequest shape that GetById sends through
            // the typed client.
            var request = new GetByIdRequest()
            {
                Id = workerId
            };
            return await _apiHelper.GetAsync<EmployeeContactData>(CurrentUser.PantheonWebApiToken, "Employee/contact-data", request);
        }

        public async Task SaveContactData(EmployeeContactData model)
        {
            await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "Employee/save-contact-data", model);
        }

        /// <summary>
        /// Only the statuses, departments and working places are copied into the result; other
        /// fields are left unset. A null API result throws here.
        /// </summary>
        public async Task<EmployeesFilterData> GetFilterDropdownData()
        {
            // If the helper returns null, reading EmploymentStatuses on the next statement throws
            // a NullReferenceException.
            var filterData = await _apiHelper.GetAsync<EmployeesFilterData>(CurrentUser.PantheonWebApiToken, "/v1/Employees/filter-dropdown-data"); 
            
            var filterDropdownData = new EmployeesFilterData()
            {
                EmploymentStatuses = filterData.EmploymentStatuses,
                Departments = filterData.Departments,
                WorkingPlaces = filterData.WorkingPlaces
            };

            return filterDropdownData;

        }

        public async Task<PaEmployee> GetUserWorker(int userId)
        {
            return await _apiHelper.GetAsync<PaEmployee>(CurrentUser.PantheonWebApiToken, $"Employee/get-user-worker/{userId}");
        }

        public async Task<bool> GetVATValidation(string taxId)
        {
            // The third argument is always null here, so callers cannot supply it through this
            // method.
            return await _pantheonApiEmployeeClient.GetVATValidation(CurrentUser.PantheonWebApiToken, taxId,null);
        }

        public async Task<string> GetIdentificationNumberValidation(string identificationNum)
        {
            return await _pantheonApiEmployeeClient.GetIdentificationNumberValidation(CurrentUser.PantheonWebApiToken, identificationNum);
        }

        public async Task<IEnumerable<PaEmployee>> GetAllEmployees()
        {
            return await _apiHelper.GetAsync<IEnumerable<PaEmployee>>(CurrentUser.PantheonWebApiToken, "/v1/Employees/get-all-paEmployees");
        }

        public async Task<IEnumerable<PaEmployeeCalendarData>> GetAllCalendarEmployees()
        {
            return await _apiHelper.GetAsync<IEnumerable<PaEmployeeCalendarData>>(CurrentUser.PantheonWebApiToken, "/v1/Employees/get-all-calendar-paEmployees");
        }

        /// <summary>
        /// Encodes the image as a JPEG at quality 95. If no JPEG encoder is found, the encoder
        /// passed to Save is null.
        /// </summary>
        private byte[] ConvertFileToByteArray(Image image)
        {
            using (var ms = new MemoryStream())
            {
                // Picks the installed codec whose FormatID matches the JPEG format GUID, rather
                // than relying on ImageFormat.Jpeg alone, so that encoder parameters can be
                // passed.
                var jpgEncoder = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var myEncoderParameters = new EncoderParameters(1);
                // The quality value must be a long to select the Int64 overload; GDI+ expects
                // quality on a 0 to 100 scale.
                myEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 95L);

                image.Save(ms, jpgEncoder, myEncoderParameters);
                // ToArray copies the whole written buffer whatever the stream position, and it
                // must run before the using block disposes the stream.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Scales the image to fit a 128x128 box while keeping its aspect ratio. Small images are
        /// scaled up too, because the coefficient is not capped at 1.
        /// </summary>
        private Image ResizeImage(Stream stream)
        {
            var file = Image.FromStream(stream);
            var actualWidth = file.Width;
            var actualHeight = file.Height;
            var maxWidth = 128f;
            var maxHeight = 128f;

            // Example: an 800x400 image has ratio 2, which is above 1, so coeff is 128/800 = 0.16
            // and the result is 128x64.
            var imgRatio = (float)actualWidth / actualHeight;
            // The box is square, so maxRatio is 1 and the branch depends only on whether the image
            // is wider than it is tall.
            var maxRatio = maxWidth / maxHeight;

            float coeff;
            // A square image has ratio 1, which is not above 1, so it takes the height branch: for
            // 300x300 the coeff is 128/300 and the result is 128x128. A 400x800 image has ratio
            // 0.5, so its coeff is 0.16 and the result is 64x128.
            if (imgRatio > maxRatio)
            {
                coeff = maxWidth / actualWidth;
            }
            else
            {
                coeff = maxHeight / actualHeight;
            }

            // The casts truncate the size, so a very thin image can come out with a width or
            // height of 0. A Bitmap of that size throws.
            var resultWidth = (int)(actualWidth * coeff);
            var resultHeigth = (int)(actualHeight * coeff);

            // The new Bitmap is returned to the caller undisposed; ConvertFileToByteArray encodes
            // it afterwards.
            var updatedImage = new Bitmap(resultWidth, resultHeigth);
            using (var graph = Graphics.FromImage(updatedImage))
            {
                // Bicubic interpolation sets the sampling quality for the upscale or downscale
                // that DrawImage does on the next line.
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // DrawImage stretches the source to exactly resultWidth by resultHeigth at the
                // origin, so the whole bitmap is filled with no border.
                graph.DrawImage(file, 0, 0, resultWidth, resultHeigth);
            }

            return updatedImage;
        }

        public async Task<int> GetActiveEmployeesCount(string acWorker = null)
        {
            // A null acWorker is passed through unchanged to the client.
            var activeEmployeesCount = await _pantheonApiEmployeeClient.GetActiveEmployeesCount(CurrentUser.PantheonWebApiToken, acWorker);
            return activeEmployeesCount;
        }

        public async Task<PaSubjectContact> GetWorkerContact(string worker)
        {
            return await _pantheonApiEmployeeClient.GetWorkerContact(CurrentUser.PantheonWebApiToken, worker);
        }

        public async Task<bool> UserExistsForWorker(string worker)
        {
            return await _pantheonApiEmployeeClient.UserExistsForWorker(CurrentUser.PantheonWebApiToken, worker);
        }

        public async Task<string> GetEmployeeFullName(string worker)
        {
            return await _pantheonApiEmployeeClient.GetEmployeeFullName(CurrentUser.PantheonWebApiToken, worker);
        }

        public async Task<string> CheckUserStatus(string worker)
        {
            return await _pantheonApiEmployeeClient.CheckUserStatus(CurrentUser.PantheonWebApiToken, worker);
        }

        public async Task<bool> CheckEmployeeHasRecord(string worker)
        {
            return await _pantheonApiEmployeeClient.CheckEmployeeHasRecord(CurrentUser.PantheonWebApiToken, worker);
        }
        public async Task<IEnumerable<dynamic>> EmployeeDropDownValues(string searchTerm = "", string filterBy = "", bool isMobile = false)
        {
            // The anonymous object carries the search parameters to GetAsync; its property names
            // are what the helper receives.
            var request = new
            {
                searchTerm = searchTerm,
                filterBy = filterBy
            };

            // Select is deferred, so the formatting helper runs only when the caller enumerates
            // the result, and again on each enumeration; a null API result makes Select throw
            // ArgumentNullException.
            var models = await _apiHelper.GetAsync<IEnumerable<EmpLookupItemsResult>>(
                CurrentUser.PantheonWebApiToken,
                "/v1/employees/employees-lookupitems",
                request);

            // Turns the results into id/text pairs for a Select2 dropdown.
            return models.Select(x => new
            {
                id = x.AcWorker,
                text = Select2Helper.FormatEmployeeDropdownColumns(isMobile, x)
            });
        }

        /// <summary>
        /// Uses the same lookup route as EmployeeDropDownValues but sends no filterBy and returns
        /// the raw rows without formatting them.
        /// </summary>
        public async Task<IEnumerable<EmpLookupItemsResult>> SearchWorkers(string searchTerm = "")
        {
            var request = new
            {
                searchTerm = searchTerm
            };

            return await _apiHelper.GetAsync<IEnumerable<EmpLookupItemsResult>>(
                CurrentUser.PantheonWebApiToken,
                "/v1/employees/employees-lookupitems",
                request);

        }

        public async Task<IEnumerable<LookupItemResponse>> WorkerDropdownValues(string searchTerm = "")
        {
            var request = new
            {
                searchTerm = searchTerm
            };

            // This route differs from the lookup route used by SearchWorkers, and the rows come
            // back as WorkerLookupItemsResult with separate name parts.
            var models = await _apiHelper.GetAsync<IEnumerable<WorkerLookupItemsResult>>(CurrentUser.PantheonWebApiToken, "/v1/employees/get-all-employees", request);
            // The display text is the surname followed by the name.
            return models.Select(x => new LookupItemResponse() { Key = x.Worker, Designation = x.Surname + " " + x.Name});
        }

        public async Task<IEnumerable<EmploymentStatusFilterData>> GetEmploymentStatusFilter()
        {
            return await _apiHelper.GetAsync<IEnumerable<EmploymentStatusFilterData>>(CurrentUser.PantheonWebApiToken, "/v1/employees/filter-data-employment-status");
        }

        public async Task<EmployeeCreateFilterData> GetFilterCreateData()
        {
            return await _apiHelper.GetAsync<EmployeeCreateFilterData>(CurrentUser.PantheonWebApiToken, "/v1/employees/filter-data-employee-create");
        }

        public async Task<IEnumerable<PaDepartment>> FilterDepartments(string searchTerm)
        {
            // The search term is appended to the path without encoding.
            return await _apiHelper.GetAsync<IEnumerable<PaDepartment>>(CurrentUser.PantheonWebApiToken, "/v1/employees/filter-departments/" + searchTerm);
        }

        public async Task<IEnumerable<ThrJob>> FilterJobs(string searchTerm)
        {
            // The search term is concatenated into the query string without encoding.
            return await _apiHelper.GetAsync<IEnumerable<ThrJob>>(CurrentUser.PantheonWebApiToken, "/v1/employees/filter-jobs?searchTerm="+searchTerm);
        }

        /// <summary>
        /// Goes through the typed client rather than the route-based helper that
        /// GetEmployeeHeaderData uses, although both return a PaEmployee.
        /// </summary>
        public async Task<PaEmployee> GetById(string worker)
        {
            return await _pantheonApiEmployeeClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest()
            {
                Id = worker
            });
        }

        public async Task<PaEmployee> GetEmployeeHeaderData(string worker)
        {
            // The worker value is interpolated into the path as given, so characters such as
            // slashes become part of the route.
            return await _apiHelper.GetAsync<PaEmployee>(CurrentUser.PantheonWebApiToken, $"/v1/employees/employee-header-data/{worker}");
        }

    }
}
