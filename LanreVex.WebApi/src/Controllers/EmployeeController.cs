/*
 * Serves an authenticated HTTP API for employee records. It covers paged lists, lookups by worker
 * code or user id, create, update, deactivate and delete, contact and residence data, profile
 * photos, and several validation and configuration queries. Most actions hand the request to an
 * injected manager, map entities to API models with AutoMapper and, when writing, call the shared
 * unit of work's Save. Create and Update also keep the matching subject, subject contact, current
 * job (through HandleJob) and employment begin record in step with the person row. Failures in the
 * list, create and update paths are logged through LogError and returned as null; in HandleJob
 * they are logged and then ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using AutoMapper;
using LanreVex.WebApi.Services;
using System.IO;
using Microsoft.Extensions.Configuration;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// The class-level Authorize means every action needs an authenticated user, and several
    /// actions read that user's id, name and domain from its claims through UserClaimsHelper.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class EmployeeController : ControllerBase
    {
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITheSubjectManager _theSubjectManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ICountryManager _countryManager;
        private readonly IMapper _mapper;
        /// <summary>
        /// Writing actions call Save on this after their manager calls. Create saves once, right
        /// after the person is created, and Update saves before it updates the subject.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly IThrPrsnResidManager _thrPrsnResidManager;
        private readonly IPostManager _postManager;
        private readonly IThrParamManager _thrParamManager;
        private readonly ITPAsysLogEventManager _tPAsysLogEventManager;
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly ISysUserManager _userManager;
        private readonly ITHeSetSubjContactManager _theSetSubjContactManager;
        private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
        /// <summary>
        /// Used only by LogError below.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;

        public EmployeeController(
            IThrPrsnManager thrPrsnManager,
            ISubjectManager subjectManager,
            ITheSubjectManager theSubjectManager,
            IVpaSysParamManager vpaSysParamManager,
            ICountryManager countryManager,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ITPaSysParamSysManager tPaSysParamSysManager,
            IThrPrsnResidManager thrPrsnResidManager,
            IPostManager postManager,
            IThrParamManager thrParamManager,
            ITPAsysLogEventManager tPAsysLogEventManager,
            IThrPrsnJobManager thrPrsnJobManager,
            ITravelOrderManager travelOrderManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            ISubjectContactManager subjectContactManager,
            IvhrPrsnManager vhrPrsnManager,
            ISysUserManager userManager,
            ITHeSetSubjContactManager theSetSubjContactManager,
            ITHrPrsnEmplRecManager thrPrsnEmplRecManager,
            ILogger<AuthenticationController> logger)
        {
            _subjectManager = subjectManager;
            _thrPrsnManager = thrPrsnManager;
            _theSubjectManager = theSubjectManager;
            _vpaSysParamManager = vpaSysParamManager;
            _countryManager = countryManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _thrPrsnResidManager = thrPrsnResidManager;
            _postManager = postManager;
            _thrParamManager = thrParamManager;
            _tPAsysLogEventManager = tPAsysLogEventManager;
            _thrPrsnJobManager = thrPrsnJobManager;
            _travelOrderManager = travelOrderManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _subjectContactManager = subjectContactManager;
            _vhrPrsnManager = vhrPrsnManager;
            _userManager = userManager;
            _theSetSubjContactManager = theSetSubjContactManager;
            _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
            _logger = logger;
        }

        /// <summary>
        /// TotalItems is counted over the whole query before paging, so it holds the full number of
        /// matches while Items holds one page. Any exception is logged and the action returns null
        /// instead of throwing.
        /// </summary>
        [HttpGet]
        public ActionResult<PagedResult<PaEmployee>> Get([FromQuery] EmployeePagedRequest data)
        {
            try
            {
                var data1 = _vhrPrsnManager.GetAll(data);
                var result = new PagedResult<PaEmployee>
                {
                    TotalItems = data1.Count(),
                    Items = _mapper.ProjectTo<PaEmployee>(data1.Paginate(data)).ToList()
                };
                return result;
            }
            catch (Exception e)
            {
                LogError("Employee.Get", e.Message);
                return null;
            }
        }

        [HttpPost]
        [Route("GetById")]
        public ActionResult<PaEmployee> GetById(GetByIdRequest model)
        {
            // Matches on the worker code. SingleOrDefault gives null when nothing matches and
            // throws if more than one row shares the code. ProjectTo does the mapping as part of
            // the query.
            var data = _thrPrsnManager.Get().Where(e => e.AcWorker == model.Id);
            return _mapper.ProjectTo<PaEmployee>(data).SingleOrDefault();
        }

        [HttpGet]
        [Route("GetByUserUsername/{username}")]
        public ActionResult<PaEmployee> GetByUserUsername(string username)
        {
            // Resolves the login name to its user record and reuses GetById with that user's
            // worker code.
            var user = _userManager.GetUser(username);
            return GetById(new GetByIdRequest { Id = user.AcWorker});
        }

        [HttpGet]
        [Route("GetByUserId/{userId}")]
        public ActionResult<PaEmployee> GetByUserId(int userId)
        {
            // Same lookup as GetById, but keyed on the linked user id instead of the worker code.
            var data = _thrPrsnManager.Get().Where(e => e.AnUserId == userId);
            return _mapper.ProjectTo<PaEmployee>(data).SingleOrDefault();
        }

        [HttpGet]
        [Route("GetWorkerByUserId/{userId}")]
        public ActionResult<string> GetWorkerByUserId(int userId)
        {
            // Projects only the worker code, so the result is null when no person is linked to the
            // user id.
            var person = _thrPrsnManager.Get().Where(e => e.AnUserId == userId).Select(w => w.AcWorker)
                .SingleOrDefault();
            return person;
        }
        
        [HttpGet]
        [Route("CheckUserStatus/{worker}")]
        public ActionResult<string> CheckUserStatus(string worker)
        {
            var contact = _theSetSubjContactManager.GetByWorker(worker);
            // The active flag is returned only when a contact exists and carries a user id. A
            // missing contact and a contact without a user both yield null.
            if (!string.IsNullOrEmpty(contact?.AcUserId))
            {
                return contact.AcActive;
            }
            return null;
        }

        [HttpPost]
        [Route("Create")]
        public PaEmployee Create(PaEmployee employee)
        {
            // Order of steps: make sure a subject exists, create the person, save, add the subject
            // contact if missing, record the job, then add the begin record.
            try
            {
                var subject = _subjectManager.GetById(employee.Worker);

                // A subject is built only when none exists for the worker code. It is mapped from
                // the request and flagged as a worker ("T"), with every other role flag set to
                // "F".
                if (subject == null)
                {
                    var eSubj = _mapper.Map<THeSetSubj>(employee);

                    eSubj.AcWorker = "T";
                    eSubj.AcWarehouse = "F";
                    eSubj.AcBuyer = "F";
                    eSubj.AcDept = "F";
                    eSubj.AcSupplier = "F";
                    eSubj.AcBank = "F";
                    eSubj.AcMunicipality = "F";
                    eSubj.AcLocComm = "F";
                    eSubj.AcSchool = "F";
                    eSubj.AcUser = "F";
                    eSubj.AcInstitution = "F";

                    var newSubject = _theSubjectManager.Create(eSubj);
                }

                var person = _thrPrsnManager.Create(_mapper.Map<THrPrsn>(employee));

                // HolidayLoc falls back to an empty string, and AcLocalization starts empty and
                // takes the request's value only in the case checked below.
                person.AcHolidayLoc = employee.HolidayLoc ?? string.Empty;
                person.AcLocalization = string.Empty;
                // SingleOrDefault expects at most one system parameter row. A second row makes it
                // throw, which the catch turns into a logged null result.
                var loc = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
                // The request's localization is kept when the system localization is MK, or when
                // the person's holiday localization equals MK's code string. For example, a BG
                // system with a different holiday localization leaves it empty.
                if (loc == Localization.Code.MK || person.AcHolidayLoc == Localization.CodeToString(Localization.Code.MK))
                {
                    person.AcLocalization = employee.Localization ?? string.Empty;
                }
                // Saving here comes before the contact lookup and uses the person's AnUserId
                // below. GetValueOrDefault passes 0 when the person has no user id.
                _unitOfWork.Save();

                var subjectContact = _subjectContactManager.GetContact(employee.Worker);
                if (subjectContact == null)
                {
                    _subjectContactManager.AddContact(employee.Worker, person.AnUserId.GetValueOrDefault());
                }

                HandleJob(employee);

                // The employment record gets a begin date only when the request supplies one;
                // otherwise no record is added.
                if (employee.Begin != null)
                {
                    _thrPrsnEmplRecManager.AddBegin(employee.Worker, employee.Begin.Value);
                }

                return _mapper.Map<PaEmployee>(person);
            }
            catch (Exception e)
            {
                LogError("Employee.Create", e.Message);
                return null;
            }
        }

        [HttpPost]
        [Route("Update")]
        public string Update(PaEmployee employee)
        {
            try
            {
                // Loads the person by its numeric id, since the worker code itself may change in
                // this request.
                var person = _thrPrsnManager.GetWorkerById(employee.Id);
                var birthCity = _postManager.GetById(employee.BirthPlace);
                // A changed worker code is renamed through the manager first, and the person is
                // reloaded so that the edits below apply to the renamed row.
                if (person.AcWorker != employee.Worker)
                {
                    _thrPrsnManager.ChangeWorkerName(person.AcWorker, employee.Worker);
                    person = _thrPrsnManager.GetWorkerById(employee.Id);
                }
                // A null request field becomes an empty string, so an omitted value clears the
                // stored one instead of keeping it. Birth date is copied as is, and the
                // private-car flag is converted by BooleanHelper.
                person.AcName = employee.Name ?? string.Empty;
                person.AcSurname = employee.Surname ?? string.Empty;
                person.AcPost = employee.Post ?? string.Empty;
                person.AcStreet = employee.Address ?? string.Empty;
                person.AcCountry = employee.Country ?? string.Empty;
                person.AcCountryCitizenship = employee.CountryCitizenship ?? string.Empty;
                person.AcRegNo = employee.RegNo ?? string.Empty;
                person.AcTaxId = employee.TaxId ?? string.Empty;
                person.AcVatcodePrefix = employee.TaxIdPrefix ?? string.Empty;
                person.AcUcn = employee.IdentificationNumber ?? string.Empty;
                person.AcEmploymentType = employee.EmploymentType ?? string.Empty;
                person.AcDept = employee.Department ?? string.Empty;
                person.AcJob = employee.Job ?? string.Empty;
                person.AdDateBirth = employee.Birth;
                person.AcBirthPost = employee.BirthPlace ?? string.Empty;
                person.AcCountryBirth = employee.BirthCountry ?? string.Empty;
                person.AcStatus = employee.Status ?? string.Empty;
                person.AcEmail = employee.Email ?? string.Empty;
                person.AcCarRegNo = employee.VehicleRegistrationNumber ?? string.Empty;
                person.AcSex = employee.Gender ?? string.Empty;
                person.AcActive = employee.Active ?? string.Empty;
                // The birth city name comes from the post lookup on BirthPlace and is empty when
                // that post is not found.
                person.AcCityBirth = birthCity?.AcName ?? string.Empty;
                person.AcHolidayLoc = employee.HolidayLoc ?? string.Empty;
                person.AcReligion = employee.Religion ?? string.Empty;
                // Cleared here and refilled below only under the same MK rule as in Create. The
                // refill happens after the manager's Update call but before the unit of work is
                // saved.
                person.AcLocalization = string.Empty;
                person.AcPrivatCar = BooleanHelper.BooleanToFlag(employee.IsPersonalVehicle);

                // The worker code the manager returns is used to find the subject and is also the
                // action's result.
                var worker = _thrPrsnManager.Update(person, UserClaimsHelper.Id(User));
                var subject = _subjectManager.GetById(worker);
                var addressCountry = string.Empty;

                var loc = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());

                // Under BG localization the subject's PIN takes the tax id as sent, including
                // null.
                if (loc == Localization.Code.BG)
                {
                    subject.AcPin = employee.TaxId;
                }
                if (loc == Localization.Code.MK || person.AcHolidayLoc == Localization.CodeToString(Localization.Code.MK))
                {
                    person.AcLocalization = employee.Localization ?? string.Empty;
                }

                // BG and MK leave the subject code unchanged. Any other localization copies the
                // tax id into it, with null stored as an empty string.
                switch (loc)
                {
                    case Localization.Code.BG:
                        break;
                    case Localization.Code.MK:
                        break;
                    default:
                        subject.AcCode = employee.TaxId == null ? string.Empty : employee.TaxId;
                        break;
                }

                // The first two characters of the post value are looked up as an ISO country code.
                // For example, "AB123" looks up "AB". A value shorter than two characters, or an
                // unknown code, leaves the subject's country empty.
                if (person.AcPost != null && person.AcPost.Length > 1)
                {
                    var isoCode = person.AcPost.Substring(0, 2);
                    addressCountry = _countryManager.GetByISOCode(isoCode)?.AcCountry ?? string.Empty;
                }

                // The subject's address, post, country and active flag are copied from the person
                // so that both records stay aligned.
                subject.AcAddress = person.AcStreet == null ? string.Empty : person.AcStreet;
                subject.AcPost = person.AcPost == null ? string.Empty : person.AcPost;
                subject.AcCountry = addressCountry;
                subject.AcActive = person.AcActive;

                // When requested, the login contact's active flag is flipped: "T" becomes "F", and
                // any other value, "F" included, becomes "T".
                if (employee.ChangeUserStatus)
                {
                    var contact = _theSetSubjContactManager.GetByWorker(person.AcWorker);
                    if (contact != null)
                    {
                        contact.AcActive = contact.AcActive == "T" ? "F" : "T";
                        _theSetSubjContactManager.Update(contact);
                    }
                }

                try
                {
                    // The person and contact changes are saved first. The subject is then updated
                    // from a mapped copy, the job is synced, and the begin record is updated if
                    // one exists or added if not.
                    _unitOfWork.Save();
                    _theSubjectManager.Update(_mapper.Map<THeSetSubj>(subject), UserClaimsHelper.Id(User));
                    HandleJob(employee);

                    if (employee.Begin != null)
                    {
                        var empRecord = _thrPrsnEmplRecManager.Get(employee.Worker);
                        if (empRecord != null)
                        {
                            _thrPrsnEmplRecManager.UpdateBegin(employee.Worker, employee.Begin.Value);
                        }
                        else
                        {
                            _thrPrsnEmplRecManager.AddBegin(employee.Worker, employee.Begin.Value);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return worker;
            }
            catch (Exception e)
            {
                LogError("Employee.Update", e.Message);
                // On any failure the message is logged and null is returned in place of the worker
                // code.
                return null;
            }
        }

        [HttpPut("deactivate")]
        public ActionResult DeactivateEmployees([FromBody] IEnumerable<string> acSubjectIds)
        {
            // Takes the subject ids from the request body and passes the current user's id for the
            // change. No try/catch here, so errors reach the caller.
            _thrPrsnManager.Deactivate(acSubjectIds, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return Ok();
        }

        [HttpPost]
        [Route("CheckIfPersonalIdentificationNumberExists")]
        public ActionResult<bool> CheckIfPersonalIdentificationNumberExists(IdentificationNumberCheckRequest model)
        {
            // Passes the number to check, together with PrsnToIgnore, straight to the person
            // manager.
            return _thrPrsnManager.CheckIfPersonalIdentificationNumberExists(model.IdentificationNumber, model.PrsnToIgnore);
        }

        [HttpGet]
        [Route("CheckIfWorkerRegNoExists")]
        public ActionResult<bool> CheckIfWorkerRegNoExists(string workerRegNo)
        {
            return _thrPrsnManager.CheckIfWorkerRegNoExists(workerRegNo);
        }

        [HttpGet]
        [Route("SalaryReport")]
        public ActionResult<PaEmployeeSalaryData> SalaryReport([FromQuery] PaEmployeeSalaryRequest data)
        {
            var result = new PaEmployeeSalaryData();
            // Only the company image column is read, from the first system parameter row.
            var _companyInfo = _vpaSysParamManager.Get().Select(c => new { c.AcCompanyImage }).FirstOrDefault();
            // The manager's report replaces the empty object created above. The logo is added as
            // Base64 when an image exists and is null otherwise.
            result = _thrPrsnManager.GetSalaryReportData(data);
            result.CompanyLogo = _companyInfo?.AcCompanyImage != null ? Convert.ToBase64String(_companyInfo.AcCompanyImage) : null;

            return result;
        }
        
        [HttpGet("uin-info/{uin}")]
        public ActionResult<PersonUinInfoResponse> GetUinInfo(string uin)
        {
            var result = _thrPrsnManager.GetUinInfo(uin);

            // CountryId is filled only when an ISO code came back, and it stays null if the
            // country lookup finds nothing.
            if (!string.IsNullOrEmpty(result.CountryIso))
            {
                result.CountryId = _countryManager.GetByISOCode(result.CountryIso)?.AcCountry;
            }

            return result;
        }

        [HttpGet("auto-ids")]
        public ActionResult<PersonAutoIds> GetAutoIds()
        {
            var result = _thrPrsnManager.GetAutoIds();
            // A null result is written to the system event log under application "PW" and is still
            // returned to the caller.
            if (result == null)
            {
                _tPAsysLogEventManager.Add(new TPAsysLogEvent()
                {
                    acAppl = "PW",
                    acValue = $"WebApi-EmployeeController - ids is null" + result?.RegNo + " " + result?.WorkerId,
                });
            }
            return result;
        }

        [HttpGet("GetNameConfiguration")]
        public char GetNameConfiguration()
        {
            // Reads acShowWorker from the first parameter row. The first character is returned, or
            // '0' when the value is missing or empty.
            var configuration = _thrParamManager.Get().Select(p => p.acShowWorker).FirstOrDefault();
            if (configuration != null && configuration.Length > 0)
            {
                return configuration[0];
            }
            return '0';
        }

        [HttpGet("GetWorkerByUserId")]
        public ActionResult<PaEmployee> GetByUserId()
        {
            // Looks up the person linked to the signed-in user and returns 404 when there is none.
            var person = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));
                if (person != null)
                {
                    return _mapper.Map<PaEmployee>(person);
                }

                return NotFound();
        }

        [HttpGet("get-user-worker/{userId}")]
        public ActionResult<PaEmployee> GetUserWorker(int userId)
        {
            // Same as the previous action, but for an explicit user id.
            var person = _thrPrsnManager.GetWorkerByUserId(userId);
                if (person != null)
                {
                    return _mapper.Map<PaEmployee>(person);
                }

                return NotFound();
        }

        [HttpGet("employee-fullname/{worker}")]
        public ActionResult<string> GetEmployeeFullName(string worker)
        {
            return _thrPrsnManager.GetEmployeeFullName(worker);
        }

        [HttpDelete("{id}/{isSubjectConfirmed}")]
        public ActionResult<EmployeDeleteStatus> Delete(string id, bool isSubjectConfirmed)
        {
            try
            {
                // The worker can be removed only when no travel orders refer to it. Otherwise the
                // response lists the keys of those orders.
                var rwTrvlList = _travelOrderManager.GetByWorker(id);

                if (!rwTrvlList.Any())
                {
                    // The person delete is saved before the subject branch runs.
                    _thrPrsnManager.Delete(id);
                    _unitOfWork.Save();

                    // A confirmed request deletes the subject and its contact outright. Without
                    // confirmation both are kept and marked inactive with "F".
                    if (isSubjectConfirmed)
                    {
                        _theSubjectManager.Delete(id);
                        _theSetSubjContactManager.Delete(id);
                    }
                    else
                    {
                        var subject = _theSubjectManager.GetById(id);
                        subject.AcActive = "F";
                        _theSubjectManager.Update(subject, UserClaimsHelper.Id(User));

                        var subjectContact = _subjectContactManager.GetContact(id);
                        subjectContact.AcActive = "F";
                        _theSetSubjContactManager.Update(subjectContact);
                    }
                    return new EmployeDeleteStatus() { IsStatusOK = true };
                }
                else
                {
                    return new EmployeDeleteStatus()
                    {
                        IsStatusOK = false,
                        IsException = false,
                        Data = rwTrvlList.Select(s => s.AcKey)
                };
                }
            }
            catch (Exception ex)
            {
                // Errors are returned in the payload with IsException set and the full exception
                // text, not as an error status.
                return new EmployeDeleteStatus()
                {
                    IsStatusOK = false,
                    IsException = true,
                    Data = new List<string> { ex.ToString() }
                };
            }
        }

        [HttpPost("upload-profile-photo")]
        public ActionResult<StatusResponse> UploadProfilePhoto(EmployeePhoto model)
        {
            // Stores the photo under the current user's id and answers with an empty 200.
            _thrPrsnManager.SaveProfilePhoto(model, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return Ok();
        }

        [HttpPost("save-contact-data")]
        public ActionResult<StatusResponse> SaveContactData(EmployeeContactData model)
        {

            // Each residence's City is filled in from the first post matching its post and
            // country, or left null when none matches, before the residences are stored.
            foreach (var res in model.Residences)
            {
                var city = _postManager.GetFiltered(res.Post, res.Country).FirstOrDefault();
                res.City = city?.AcName;
            }
            _thrPrsnResidManager.AddPersonResidences(model, UserClaimsHelper.Id(User));

            // Contact addresses are mapped to entities and attached to the subject contact found
            // for the worker code. The single Save below persists both the residences and the
            // addresses.
            var contactData = _mapper.Map<IEnumerable<THeSetSubjContactAddress>>(model.ContactAddresses);
            var contact = _subjectContactManager.GetContactForSubject(model.WorkerCodeId);

            _subjectContactAddressManager.AddContactData(contactData, contact, UserClaimsHelper.Id(User));

            _unitOfWork.Save();

            return Ok();
        }

        [HttpGet("contact-data")]
        public ActionResult<EmployeeContactData> GetContactData([FromQuery] GetByIdRequest model)
        {
            // Residences, contact addresses and the subject contact are read separately by worker
            // code and combined into one response. SubjectContact is null when the worker has no
            // contact.
            var resid = _thrPrsnResidManager.GetByWorker(model.Id).ToList();
            var contactData = _subjectContactAddressManager.GetWorkerContactData(model.Id).ToList();
            var contact = _subjectContactManager.GetContactForSubject(model.Id);

            var result = new EmployeeContactData
            {
                WorkerCodeId = model.Id,
                SubjectContact = contact?.AcSubject,
                Residences = resid != null ? _mapper.Map<IEnumerable<PersonResidence>>(resid).ToList() : new List<PersonResidence>(),
                ContactAddresses = contactData != null ? _mapper.Map<IEnumerable<SubjectContactAddress>>(contactData).ToList() : new List<SubjectContactAddress>()
            };

            return result;
        }

        [HttpGet]
        [Route("get-vat-validation/{taxId}/{loc?}")]
        public ActionResult<bool> GetVATValidation(string taxId, string loc)
        {
            // The loc route segment is optional and arrives as null when omitted.
            var result = _thrPrsnManager.ValidateVAT(taxId, loc);
            return result;
        }

        [HttpGet]
        [Route("get-identification-number-validation/{identificationNum}")]
        public ActionResult<string> GetIdentificationNumberValidation(string identificationNum)
        {
            var result = _thrPrsnManager.ValidateIdentificationNumber(identificationNum);
            return result;
        }
        
        [HttpGet("get-active-employees-count/{acWorker?}")]
        public ActionResult<int> GetActiveEmployeesCount(string acWorker)
        {
            // The acWorker route segment is optional and is passed to the count as given, null
            // included.
            int activeEmployeesNumber = _vhrPrsnManager.GetActiveEmployeesCount(acWorker);
            return activeEmployeesNumber;
        }

        [HttpGet("check-employee-has-record/{acWorker}")]
        public ActionResult<bool> CheckEmployeeHasRecord(string acWorker)
        {
            var rec = _thrPrsnEmplRecManager.Get(acWorker);
            // True only when an employment record exists and has a begin date.
            return rec?.AdBegin != null;
        }

        [HttpGet("get-worker-contact/{worker}")]
        public PaSubjectContact GetWorkerContact(string worker)
        {
            // Finds the subject contact by worker code and maps it to the API model.
            var contact = _subjectContactManager.GetContactForSubject(worker);

            var paSubjectContact = _mapper.Map<PaSubjectContact>(contact);

            return paSubjectContact;
        }

        [HttpGet("get-current-worker-contact")]
        public PaSubjectContact GetCurrentWorkerContact()
        {
            // Same mapping as above, but the contact is found through the signed-in user's id.
            var contact = _subjectContactManager.GetContactByUserId(UserClaimsHelper.Id(User));

            var paSubjectContact = _mapper.Map<PaSubjectContact>(contact);

            return paSubjectContact;
        }

        
        [HttpGet("user-exists-for-worker/{worker}")]
        public ActionResult<bool> UserExistsForWorker(string worker)
        {
            var contact = _theSetSubjContactManager.GetByWorker(worker);
            // Uses the same test as CheckUserStatus, a contact with a non-empty user id, but only
            // reports whether it holds.
            if (contact != null && !string.IsNullOrEmpty(contact.AcUserId))
            {
                return true;
            }

            return false;
        }

        [HttpGet("get-holiday-loc")]
        public ActionResult<string> GetHolidayLoc()
        {
            // Returns the raw system localization string, the same value that Create and Update
            // parse with Localization.Parse.
            var scope = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault();
            return scope;
        }
        
        [HttpGet("GetEmployeesSideContent")]
        public ActionResult<PagedResult<PaEmployee>> GetEmployeesSideContent([FromQuery] EmployeePagedRequest data)
        {
            // Filtering is applied before counting, and sorting and paging come after it, so
            // TotalItems covers all filtered rows while Items holds one sorted page.
            var data1 = _vhrPrsnManager.GetEmployeesSideContent(data).Filter(data);
            var result = new PagedResult<PaEmployee>
            {
                TotalItems = data1.Count(),
                Items = _mapper.ProjectTo<PaEmployee>(data1.Sort(data).Paginate(data))
            };
            return result;
        }

        /// <summary>
        /// Syncs the person's last active job with the request. Errors are logged and ignored, so
        /// Create and Update carry on even when this step fails.
        /// </summary>
        private void HandleJob(PaEmployee employee)
        {
            try
            {
                var job = _thrPrsnJobManager.GetPersonLastActiveJob(employee.Worker);

                // With no active job and no job in the request there is nothing to record.
                if (job == null && string.IsNullOrEmpty(employee.Job))
                {
                    return;
                }

                // A new job row is added when none exists, or when the request's job differs from
                // a non-empty stored one. Otherwise the stored row is updated in place. For
                // example, stored "Clerk" with requested "Manager" adds a row, while stored ""
                // with requested "Manager" updates the row. A null request job against stored
                // "Clerk" also adds a row, with an empty job.
                if (job == null || (employee.Job != job.acJob && !string.IsNullOrEmpty(job.acJob)))
                {
                    // A job that replaces an earlier one is dated today. A first job uses the
                    // request's Begin date when one is supplied.
                    var date = DateTime.Now.Date;
                    if (job == null)
                    {
                        if (employee.Begin != null)
                            date = employee.Begin.GetValueOrDefault();
                    }

                    // The new job is active ("T") and marked as inserted from "W". Fields this API
                    // does not handle are set to empty strings.
                    var newJob = new THrPrsnJob()
                    {
                        acWorker = employee.Worker,
                        acDept = employee.Department ?? string.Empty,
                        acJob = employee.Job ?? string.Empty,
                        acActive = "T",
                        adDate = date,
                        acActualEducation = string.Empty,
                        acOccup = string.Empty,
                        acCostDrv = string.Empty,
                        acLeader = string.Empty,
                        acInsertedFrom = "W"
                    };
                    _thrPrsnJobManager.AddPersonJob(newJob);
                }
                else
                {
                    job.acJob = employee.Job ?? string.Empty;
                    job.acDept = employee.Department ?? string.Empty;
                    _thrPrsnJobManager.UpdatePersonJob(job);
                }
            }
            catch (Exception e)
            {
                LogError("Employee.HandleJob", e.Message);
            }
        }

        [HttpGet("EmployeeHasPersonalFolder/{userId:int}")]
        public ActionResult<bool> EmployeeHasPersonalFolder(int userId)
        {
            // True when any person is linked to the user id. The route only accepts integer ids.
            var worker = _thrPrsnManager.GetByUserId(userId);

            return worker != null;
        }

         private void LogError(string action, string message)
        {
            // Only the exception message is logged, cut to its first 1000 characters, together
            // with the current user's domain and name from claims.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4, //Error
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
