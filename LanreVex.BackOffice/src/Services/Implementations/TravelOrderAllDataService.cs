/*
 * Builds and saves travel orders for the back office by calling a remote web API, each call
 * carrying the current user's token from CurrentUser. Read paths fetch an order and reshape it for
 * editing: attachments from linked documents, distances grouped with their daily allowances and
 * expenses, a total absence time and readable start and end addresses. Write paths flatten those
 * distance groups back into flat lists and resolve each stop to a subject before saving. New
 * distances continue the dates and odometer readings of the previous stop, or start from the
 * vehicle's last known counter. Defaults for a new order come from the document type, the
 * signed-in employee and the company's own address.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class TravelOrderAllDataService : ITravelOrderAllDataService
    {
        /// <summary>
        /// Route template whose {0} takes the order key; in this class only DeleteTravelOrder uses
        /// it.
        /// </summary>
        private const string TO_API_URL = "/v1/travel-orders/all-data/{0}";
        private readonly IPantheonApiHelper _pantheonApiHelper;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiTravelOrdersClient _pantheonApiTravelOrdersClient;
        private readonly IAuthInfo _authInfo;
        public TravelOrderAllDataService(
            IPantheonApiHelper pantheonApiHelper,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiDocumentClient pantheonApiDocumentClient,
            IPantheonApiEmployeeClient pantheonApiEmployeeClient,
            IPantheonApiTravelOrdersClient pantheonApiTravelOrdersClient,
            IAuthInfo authInfo)
        {
            _pantheonApiHelper = pantheonApiHelper;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _pantheonApiTravelOrdersClient = pantheonApiTravelOrdersClient;
            _authInfo = authInfo;
        }

        public async Task<TravelOrderAllData> GetTravelOrder(string acKey)
        {
            var result = await _pantheonApiTravelOrdersClient.GetTravelOrder(CurrentUser.PantheonWebApiToken, acKey);
            return result;
        }

        public async Task<TravelOrderSaveStatus> CreateTravelOrder(TravelOrderAllData travelOrderAllData)
        {
            // Of the four sections, only distances are marked for saving; daily allowances,
            // expenses and attachments are left out of this POST.
            travelOrderAllData.SaveFlags = new TravelOrderSaveFlags()
            {
                SaveDailyAllows = false,
                SaveDistances = true,
                SaveExpenses = false,
                SaveAttachments = false
            };
            // The order key goes in the body only: the WebApi's POST all-data route takes no key.
            var uri = "/v1/travel-orders/all-data";
            var result = await _pantheonApiHelper.PostAsync<TravelOrderSaveStatus>(CurrentUser.PantheonWebApiToken, uri, travelOrderAllData);
            return result;
        }

        public async Task<TravelOrderSaveStatus> DeleteTravelOrder(string acKey)
        {
            return await _pantheonApiHelper.DeleteAsync<TravelOrderSaveStatus>(CurrentUser.PantheonWebApiToken, string.Format(TO_API_URL, acKey));
        }

        /// <summary>
        /// Returns the order reshaped for the edit form; it mutates and returns the same object
        /// that GetTravelOrder produced.
        /// </summary>
        public async Task<TravelOrderAllData> GetTravelOrderEditData(string acKey)
        {
            var allData = await GetTravelOrder(acKey);
            // Files is rebuilt only when link data exists; otherwise whatever Files the API
            // returned stays as it is.
            if (allData.Header.AttachmentLinkData != null)
            {
                allData.Files = new List<PaFile>();
                foreach (var linkData in allData.Header.AttachmentLinkData)
                {
                    // One attachment request per linked document, awaited in turn, so the files
                    // keep the order of the link data.
                    var files = await _pantheonApiDocumentClient.GetAttachmentsForDocumentAsync(CurrentUser.PantheonWebApiToken, linkData.DocumentQId);
                    foreach (var file in files)
                    {
                        allData.Files.Add(new PaFile()
                        {
                            Id = file.Id,
                            DocumentKey = file.DocumentKey,
                            Name = file.Name,
                            AttachmentId = file.AttachmentId,
                            AttachmentGuid = file.AttachmentGuid,
                            DocumentAcKey = linkData.LinkAcKey,
                            DocumentAcKeyDisplay = linkData.KeyView
                        });
                    }
                }
            }
            allData.Header.AcKeyDisplay = InvoiceHelper.FormatAcKey(acKey);
            // Prefixes the formatted document type to the text already in ShowDocType, giving
            // "<formatted type> - <existing text>".
            allData.Header.ShowDocType = $"{InvoiceHelper.FormatDocType(allData.Header.DocumentType)} - {allData.Header.ShowDocType}";
            allData.Header.Abscence = GetAbsence(allData.Distances);

            // Each distance is paired with the allowances whose AnNo and the expenses whose
            // ExpenseAnNo match its OrdinalNumber; the Where calls are lazy and are evaluated only
            // when each group is read.
            var distanceVm = new List<DistanceViewModel>();
            foreach (var item in allData.Distances)
            {
                distanceVm.Add(new DistanceViewModel
                {
                    Distance = item,
                    DailyAllows = allData.DailyAllows.Where(x => x.AnNo == item.OrdinalNumber),
                    Expenses = allData.Expenses.Where(x => x.ExpenseAnNo == item.OrdinalNumber)
                });
            }
            allData.DistanceViewModels = distanceVm;
            foreach (var item in allData.Attachments)
            {
                // GetMimeMapping returns a MIME type such as "application/pdf" derived from the
                // file name's extension, not the bare extension.
                item.FileExtension = System.Web.MimeMapping.GetMimeMapping(item.DocName);
            }
            
            allData.StartLocationAddress = await GetLocation(allData.Header.AcPlaceStart);
            allData.EndLocationAddress = await GetLocation(allData.Header.AcPlaceFinish);

            return allData;

        }

        public async Task<TravelOrder> GetHeaderDefaultByDocType(string docType, string workerCode = "")
        {
            return await _pantheonApiTravelOrdersClient.GetHeaderDefaultByDocType(CurrentUser.PantheonWebApiToken, docType, workerCode);
        }

        public async Task<TravelOrderDistanceKmCounter> GetKmCounterAfter(string vehicle)
        {
            var uri = string.Format("/v1/travel-orders/distances/GetKmCounterAfter/{0}", vehicle);
            var result = await _pantheonApiHelper.GetAsync<TravelOrderDistanceKmCounter>(CurrentUser.PantheonWebApiToken, uri);
            return result;
        }

        /// <summary>
        /// Turns uploaded files into attachment records; null entries are skipped and the rest keep
        /// their order, with the file name used as both DocName and Title.
        /// </summary>
        public List<TravelOrderAttachment> GetAttachments(List<HttpPostedFileBase> FilesToUpload)
        {
            List<TravelOrderAttachment> savingAttachments = new List<TravelOrderAttachment>();
            foreach (var item in FilesToUpload)
            {
                if (item != null)
                {
                    // The helper disposes the upload's stream, so it cannot be read again after
                    // this call.
                    byte[] bytes = ConvertFileToByteArray(item.InputStream);
                    TravelOrderAttachment objToBeSaved = new TravelOrderAttachment()
                    {
                        Bytes = bytes,
                        DocName = item.FileName,
                        Deleted = false,
                        Title = item.FileName
                    };
                    savingAttachments.Add(objToBeSaved);
                }
            }
            return savingAttachments;
        }
        public async Task<string> SaveAttachments(string acKey, List<TravelOrderAttachment> attachments)
        {
            string url = "v1/travel-orders/save-attachments/" + acKey;
            var result = await _pantheonApiTravelOrdersClient.SaveAttachments(CurrentUser.PantheonWebApiToken, url, attachments);

            return result;
        }

        /// <summary>
        /// Builds a blank order for the given document type, filling the employee fields only when
        /// the user holds the GR_TO granule or may see only their own data.
        /// </summary>
        public async Task<TravelOrderAllData> GetTravelOrderDefaults(string docType = null)
        {
            TravelOrderAllData travelOrderAllDataDefaults = new TravelOrderAllData();
            bool isTOGranuleOrOwnPermissionsOnly = _authInfo.HasGranule("GR_TO") || HasPermissionForOwnData();
            // The default-user lookup runs only under that permission check; otherwise worker
            // stays null and an empty worker code is sent on.
            var worker = isTOGranuleOrOwnPermissionsOnly ? await _pantheonApiTravelOrdersClient.GetDefaultHeaderUser(CurrentUser.PantheonWebApiToken, _authInfo.EmployeeId()) : null;
            travelOrderAllDataDefaults.Header = await GetHeaderDefaultByDocType(docType, worker != null ? worker.Worker : string.Empty);
            // A null header from the API is replaced by an empty one, so the assignments below
            // always have an object to write to.
            if (travelOrderAllDataDefaults.Header == null)
            {
                travelOrderAllDataDefaults.Header = new TravelOrder();
            }
            travelOrderAllDataDefaults.Header.ShowDocType = $"{InvoiceHelper.FormatDocType(travelOrderAllDataDefaults?.Header?.DocumentType)} - {travelOrderAllDataDefaults.Header.ShowDocType}";

            var companySettings = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            // Start and finish both default to the company's own subject, so one address lookup
            // serves both fields.
            travelOrderAllDataDefaults.Header.AcPlaceStart = companySettings.CompanyId;
            travelOrderAllDataDefaults.Header.AcPlaceFinish = companySettings.CompanyId;
            var adress = await GetLocation(companySettings.CompanyId);
            travelOrderAllDataDefaults.StartLocationAddress = adress;
            travelOrderAllDataDefaults.EndLocationAddress = adress;

            if (isTOGranuleOrOwnPermissionsOnly)
            {
                travelOrderAllDataDefaults.Header.Worker = worker?.Worker;
                travelOrderAllDataDefaults.Header.WorkerFullName = worker?.WorkerFullName;
                travelOrderAllDataDefaults.Header.Dept = worker?.Dept;
                travelOrderAllDataDefaults.Header.Job = worker?.Job;
                travelOrderAllDataDefaults.Header.JobId = worker?.JobId;
            }
            return travelOrderAllDataDefaults;
        }

        /// <summary>
        /// Formats a subject's address as "Address, ZipCode, Country"; an empty or null id, or an
        /// unknown subject, gives an empty string.
        /// </summary>
        public async Task<string> GetLocation(string subjectId)
        {
            if (!string.IsNullOrEmpty(subjectId))
            {
                var resultSubject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = subjectId });
                if (resultSubject != null)
                {
                    return $"{resultSubject.Address}, {resultSubject.ZipCode}, {resultSubject.Country}";
                }
            }
            return string.Empty;

        }
        /// <summary>
        /// Appends a new distance after the last non-deleted one; Distances is copied into a list
        /// because it is held as an enumerable.
        /// </summary>
        public async Task<TravelOrderAllData> CreateNewDistance(TravelOrderAllData travelOrder)
        {
            TravelOrderDistance newDistance = await this.CreateDistance(travelOrder);
            var TravelOrderDistances = travelOrder.Distances.ToList();
            TravelOrderDistances.Add(newDistance);
            travelOrder.Distances = TravelOrderDistances;
            return travelOrder;
        }

        /// <summary>
        /// Fills travelOrder.NewDistance in place and returns it: dates and odometer continue from
        /// a previous stop when one exists, otherwise they start from the vehicle's counter and
        /// 08:00 today.
        /// </summary>
        public async Task<TravelOrderDistance> CreateDistance(TravelOrderAllData travelOrder, int? insertPosition = null)
        {
            TravelOrderDistance newDistance = travelOrder.NewDistance;

            var travelOrderDistances = travelOrder.Distances.ToList();
            TravelOrderDistance currentLastDistance = null;
            // With insertPosition 4, the source is the non-deleted distance numbered 3; if none
            // exists, currentLastDistance stays null and the fallback branch below runs.
            if (insertPosition.HasValue && insertPosition > 1)
            {
                // take distance on previous position
                currentLastDistance = travelOrderDistances.Where(x => !x.Deleted && x.OrdinalNumber == insertPosition - 1).OrderByDescending(x => x.OrdinalNumber).FirstOrDefault();
            }
            else if (travelOrderDistances.Count > 0)
            {
                // Without a usable position, the highest-numbered non-deleted distance is used;
                // with ordinals 1, 2 and a deleted 3, that is 2.
                currentLastDistance = travelOrderDistances.Where(x => !x.Deleted).OrderByDescending(x => x.OrdinalNumber).FirstOrDefault();

            }
            if (currentLastDistance != null)
            {
                // The new leg starts and ends when the previous leg ended; the user adjusts the
                // end time afterwards.
                newDistance.DateHourFrom = currentLastDistance.DateHourTo;
                newDistance.DateHourTo = currentLastDistance.DateHourTo;
                newDistance.KMCounterBefore = currentLastDistance.KMCounterAfter;
                // With a previous counter of 1200 and Km of 35, the new leg runs from 1200 to
                // 1235.
                newDistance.KMCounterAfter = currentLastDistance.KMCounterAfter + newDistance.Km;
                newDistance.City = string.Empty;
                newDistance.Country = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(travelOrder.Header.CarRegNo))
                {
                    TravelOrderDistanceKmCounter kmCounterAfter = await GetKmCounterAfter(travelOrder.Header.CarRegNo);
                    // Only the string forms are set here, with "{0:n2}" giving two decimals and
                    // culture-specific group separators; a missing counter shows as zero.
                    newDistance.KMCounterBeforeString = string.Format("{0:n2}", kmCounterAfter?.MaxStevecKM ?? 0);
                    var kms = newDistance.KMCounterBefore + newDistance.Km;
                    newDistance.KMCounterAfterString = string.Format("{0:n2}", kms);
                    newDistance.KmString = string.Format("{0:n2}", newDistance.Km);
                }
                // empty values
                newDistance.DateHourFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0);
                newDistance.DateHourTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0);
            }
            // Resolves the node text to a subject or splits it into address parts; Mileage and the
            // order key are set after this.
            await SetNodeAddress(newDistance);
            newDistance.Mileage = 0;
            newDistance.AcKey = travelOrder.Header.AcKey;

            return newDistance;
        }

        /// <summary>
        /// Reverses the grouping done for editing: expenses and allowances are flattened from every
        /// group that has them, and each distance is matched to a subject.
        /// </summary>
        public async Task<TravelOrderAllData> MapDistanceData(TravelOrderAllData travelOrderAllData)
        {
            travelOrderAllData.Expenses = travelOrderAllData.DistanceViewModels.Where(x => x.Expenses != null).SelectMany(x => x.Expenses);
            travelOrderAllData.DailyAllows = travelOrderAllData.DistanceViewModels.Where(x => x.DailyAllows != null).SelectMany(x => x.DailyAllows);

            // Select hands back the same distance objects each time it is enumerated, so the
            // changes SetSubject makes survive when Distances is read again later.
            var distances = travelOrderAllData.DistanceViewModels.Select(x => x.Distance);

            foreach (var dis in distances)
            {
                await SetSubject(dis);
            }
            travelOrderAllData.Distances = distances;
            return travelOrderAllData;
        }

        public async Task<IEnumerable<TravelOrderDistance>> MapDistances(TravelOrderAllData travelOrderAllData)
        {
            var distances = travelOrderAllData.DistanceViewModels.Select(x => x.Distance);

            foreach (var dis in distances)
            {
                await SetSubject(dis);
            }
            return distances;
        }

        public async Task<TravelOrderExpenseTypeResponse> GetExpenseByType(string docType, int type)
        {
            var uri = $"/v1/travel-orders/get-expense-type/{docType}/{type}";
            return await _pantheonApiHelper.GetAsync<TravelOrderExpenseTypeResponse>(CurrentUser.PantheonWebApiToken, uri);
        }

        public async Task<IEnumerable<PaSubject>> GetDistanceSubjectFiltered(string search)
        {
            return await _pantheonApiHelper.GetAsync<IEnumerable<PaSubject>>(CurrentUser.PantheonWebApiToken, "/Subject/GetDistanceSubjectFiltered/",
               new { search });
        }

        public async Task<StatusResponse> SaveRenumberedPositions(TravelOrderRenumberRequest request)
        {
            return await _pantheonApiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/travel-orders/save-renumbered-positions", request);
        }

        /// <summary>
        /// Uses a MemoryStream's buffer directly, whatever its position; any other stream is copied
        /// from its current position. Either way the stream is disposed on return.
        /// </summary>
        private byte[] ConvertFileToByteArray(Stream stream)
        {
            using (Stream inputStream = stream)
            {
                MemoryStream ms = inputStream as MemoryStream;
                if (ms == null)
                {
                    ms = new MemoryStream();
                    inputStream.CopyTo(ms);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Sums each leg's duration and carries minutes into hours and hours into days after every
        /// leg; legs of 10h40m and 15h30m give "1d 2h 10m".
        /// </summary>
        private string GetAbsence(IEnumerable<TravelOrderDistance> distances)
        {
            int days = 0;
            int hours = 0;
            int minutes = 0;
            foreach (var distance in distances)
            {
                // The pattern binds the difference as a TimeSpan; a null difference would not
                // match, and that leg would be skipped.
                if (distance.DateHourTo - distance.DateHourFrom is TimeSpan absence)
                {
                    days += absence.Days;

                    // Add hours and check for more than 24 hours
                    hours += absence.Hours;
                    minutes += absence.Minutes;

                    hours += minutes / 60;
                    minutes %= 60;
                    days += hours / 24;
                    hours %= 24;
                }
            }
            return $"{days}d {hours}h {minutes}m";
        }

        /// <summary>
        /// Uses the subject found for the node when there is one; otherwise it splits the node text
        /// on commas, taking the last part as the country and the one before it as the city.
        /// </summary>
        private async Task<TravelOrderDistance> SetNodeAddress(TravelOrderDistance distance)
        {
            var node = distance.Node;
            var subject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = node });
            if (subject != null)
            {
                distance.acSubject = subject.Id;
                distance.City = subject.City;
                distance.Post = subject.ZipCode;
                distance.Country = subject.Country;
            }
            else
            {
                var components = node?.Split(new[] { ',' });
                if (components?.Any() == true)
                {
                    // A node without commas ends up whole and trimmed in Country, and is also kept
                    // as acSubject by the branch below.
                    distance.Country = components[components.Length - 1].Trim();
                }

                // Three or more parts are read as street parts, then city, then country; "A, B,
                // Town, Land" gives Land, Town and an acSubject of "A, B".
                if (components?.Length >= 3)
                {
                    distance.City = components[components.Length - 2].Trim();
                    // The postcode is looked up by city name and is left unchanged when none is
                    // found.
                    var post = await _pantheonApiHelper.GetAsync<PaPost>(CurrentUser.PantheonWebApiToken, "/Post/GetByCity/" + distance.City);

                    if (post != null)
                    {
                        distance.Post = post.Post;
                    }

                    var address = string.Empty;
                    // Rejoins every part before the city with commas; each part keeps its own
                    // leading space, and the trailing comma is trimmed afterwards.
                    for (var i = 0; i <= components.Length - 3; i++)
                    {
                        address += components[i] + ",";
                    }

                    distance.acSubject = address.TrimEnd(new[] { ',' });
                }
                else
                {
                    // With one or two parts there is no street to extract, so the whole node text
                    // becomes the subject.
                    distance.acSubject = node;
                }
            }

            return distance;
        }

        /// <summary>
        /// Unlike SetNodeAddress, leaves the distance untouched when no subject matches the node.
        /// </summary>
        private async Task<TravelOrderDistance> SetSubject(TravelOrderDistance distance)
        {
            var node = distance.Node;
            var subject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = node });
            if (subject != null)
            {
                distance.acSubject = subject.Id;
                distance.City = subject.City;
                distance.Post = subject.ZipCode;
                distance.Country = subject.Country;
            }
            return distance;
        }

        public async Task<TravelOrderTotalsResponse> GetTravelOrderTotals(string acKey)
        {
            var result = await _pantheonApiTravelOrdersClient.GetTravelOrderTotalsAsync(CurrentUser.PantheonWebApiToken, acKey);
            return result;
        }

        public async Task<TravelOrderDistance> GetDistanceWithAddress(string acKey, int ordinalNumber)
        {
            var result = await _pantheonApiTravelOrdersClient.GetDistanceWithAddress(CurrentUser.PantheonWebApiToken, acKey, ordinalNumber);
            return result;
        }

        public async Task<decimal> GetDistanceExpensesTotal(string acKey, int ordinalNumber)
        {
            var result = await _pantheonApiTravelOrdersClient.GetDistanceExpensesTotal(CurrentUser.PantheonWebApiToken, acKey, ordinalNumber);
            return result;
        }

        /// <summary>
        /// True when the user lacks the DENARPOTNAL access right but holds DENARPNSS.
        /// </summary>
        private bool HasPermissionForOwnData()
        {
            return !_authInfo.CanAccess("DENARPOTNAL") && _authInfo.CanAccess("DENARPNSS");
        }
    }
}
