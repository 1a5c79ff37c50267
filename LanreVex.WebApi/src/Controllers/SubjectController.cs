/*
 * Serves the subject (business partner) register over HTTP. It covers lookups and filtered lists,
 * reading, creating and updating subjects, import sorting and bulk insert, education and
 * safety-at-work records, bank accounts, lump contracts and PDF printing. Most read actions call a
 * manager, map the result with AutoMapper to a contract type, and return NotFound or an empty
 * value when the manager gives null. Create and Update run in stages: they write the subject row,
 * then sync the email contact address, the bank accounts and the lump contracts through private
 * helpers, with _unitOfWork.Save between stages. Those helpers catch their own exceptions and
 * return a bool that the callers ignore. Failing actions log a LogModelOut with user, domain,
 * action name and the serialized request.
 */
using AutoMapper;
using Ical.Net.DataTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Task = System.Threading.Tasks.Task;
using System.Xml.Linq;
using LanreVex.WFApi.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using System.Text.Json;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user; the route prefix comes from the class name, so
    /// actions live under api/Subject/....
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SubjectController : ControllerBase
    {
        /// <summary>
        /// _subjectManager serves read models that are mapped to PaSubject, while
        /// _theSubjectManager creates, updates and deletes the THeSetSubj entity; UpdateSubject
        /// reads through the first and writes through the second.
        /// </summary>
        private readonly ISubjectManager _subjectManager;
        private readonly ITheSubjectManager _theSubjectManager;
        private readonly ITHeSetSubjRemarkManager _tHeSetSubjRemarkManager;
        private readonly ITHeSetSubjBankManager _tHeSetSubjBankManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly ITHeSetSubjWarehouseUserSecurityManager _tHeSetSubjWarehouseUserSecurityManager;
        private readonly ITHeSetSubjBcManager _tHeSetSubjBcManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        /// <summary>
        /// Used only by SubejctsPrint, together with _tPaUserTemplateManager and _sessionCache,
        /// which supplies the session data for the printing call.
        /// </summary>
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ISettingsComConfigurationManager _settingsComConfigurationManager;
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// Manager calls in this class are followed by explicit _unitOfWork.Save calls; the number
        /// and position of those calls decide which stages of Create and Update are committed
        /// together.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly IVHrSetSubjEducationManager _vHrSetSubjEducationManager;
        private readonly ITHrSetOccupManager _tHrSetOccupManager;
        private readonly ITHrSetSubjEducationManager _thrSetSubjEducationManager;
        private readonly IVHrPrsnFuncKnowAuthoManager _vHrPrsnFuncKnowAuthoManager;
        private readonly ITHrSetInspectManager _tHrSetInspectManager;
        private readonly IVHeSetSubjTrvlManager _vHeSetSubjTrvlManager;
        private readonly IVHeSetSubjBankManager _vHeSetSubjBankManager;

        /// <summary>
        /// Every dependency is supplied by the DI container and stored unchanged; the constructor
        /// does no work of its own.
        /// </summary>
        public SubjectController(ISubjectManager subjectManager, ITHeSetSubjRemarkManager tHeSetSubjRemarkManager, ITheSubjectManager theSubjectManager, ISubjectContactAddressManager subjectContactAddressManager, ISubjectContactManager subjectContactManager, IMapper mapper, IUnitOfWork unitOfWork,
            ITHeSetSubjBankManager tHeSetSubjBankManager,
            ITHeSetSubjWarehouseUserSecurityManager tHeSetSubjWarehouseUserSecurityManager,
            ITHeSetSubjBcManager tHeSetSubjBcManager,
            ISettingsComConfigurationManager settingsComConfigurationManager,
            ITPaSysParamManager tPaSysParamManager,
            ITHeSetSubjContactManager tHeSetSubjContactManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiPrintingClient wFApiPrintingClient,
            ISessionCache sessionCache,
            ILogger<AuthenticationController> logger,
            ITravelOrderManager travelOrderManager,
            IVHrSetSubjEducationManager vHrSetSubjEducationManager,
            ITHrSetSubjEducationManager thrSetSubjEducationManager,
            ITHrSetOccupManager tHrSetOccupManager,
            IVHrPrsnFuncKnowAuthoManager vHrPrsnFuncKnowAuthoManager,
            ITHrSetInspectManager tHrSetInspectManager,
            IVHeSetSubjTrvlManager vHeSetSubjTrvlManager,
            IVHeSetSubjBankManager vHeSetSubjBankManager
            )
        {
            _subjectManager = subjectManager;
            _tHeSetSubjRemarkManager = tHeSetSubjRemarkManager;
            _theSubjectManager = theSubjectManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _subjectContactManager = subjectContactManager;
            _tHeSetSubjBankManager = tHeSetSubjBankManager;
            _tHeSetSubjWarehouseUserSecurityManager = tHeSetSubjWarehouseUserSecurityManager;
            _settingsComConfigurationManager = settingsComConfigurationManager;
            _tHeSetSubjBcManager = tHeSetSubjBcManager;
            _tPaSysParamManager = tPaSysParamManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
            _mapper = mapper;
            _logger = logger;
            _travelOrderManager = travelOrderManager;
            _vHrSetSubjEducationManager = vHrSetSubjEducationManager;
            _thrSetSubjEducationManager = thrSetSubjEducationManager;
            _tHrSetOccupManager = tHrSetOccupManager;
            _vHrPrsnFuncKnowAuthoManager = vHrPrsnFuncKnowAuthoManager;
            _tHrSetInspectManager = tHrSetInspectManager;
            _vHeSetSubjTrvlManager = vHeSetSubjTrvlManager;
            _vHeSetSubjBankManager = vHeSetSubjBankManager;
        }

        [HttpPost]
        [Route("Get")]
        public ActionResult<PagedResult<PaSubject>> Get(Contracts.PagedRequest data)
        {
            // Paging is left to the manager; TotalItems is passed through as the manager reports
            // it, and only Items is mapped.
            var result = _subjectManager.Get(data);
            return new PagedResult<PaSubject>
            {
                Items = _mapper.Map<List<PaSubject>>(result.Items),
                TotalItems = result.TotalItems
            };
        }

        [HttpPost]
        [Route("GetFiltered")]
        public ActionResult<IEnumerable<PaSubject>> GetFiltered(SearchRequest data)
        {
            // NotFound is returned only when the manager gives null; an empty match list still
            // maps to an empty array with status 200.
            var result = _subjectManager.GetFiltered(data.Search);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        /// <summary>
        /// Deletion failures are reported in DeleteResponse, not as an HTTP error. The inner
        /// exception message is preferred because it usually holds the database constraint text.
        /// Delete returns whether the subject still exists, so IsDeleted is its negation.
        /// </summary>
        [HttpPost]
        [Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            var returnModel = new DeleteResponse();

            try
            {
                bool is_deleted = _theSubjectManager.Delete(model.Id);
                returnModel.IsDeleted = !is_deleted;
            }
            catch (Exception e)
            {
                // The raw id, not serialized JSON, goes into Request here, unlike the other error
                // logs in this controller.
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "Remove",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = model.Id,
                    Message = e.Message,
                    Status = (int)LogStatusType.Failed
                });

                returnModel.Error = e.InnerException?.Message ?? e.Message;
                returnModel.IsDeleted = false;
            }
            return returnModel;
        }

        [HttpGet]
        [Route("GetDistanceSubjectFiltered")]
        public ActionResult<IEnumerable<PaSubject>> GetDistanceSubjectFiltered(string search)
        {
            // Take(20) caps the lookup at 20 entries, and the query runs when Map enumerates it.
            var result = _subjectManager.GetDistanceSubjectFiltered(search).Take(20);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return new List<PaSubject>();
        }

        [HttpGet]
        [Route("searchsubjects-lookupitems")]
        public ActionResult<IEnumerable<SubjectLookupItemsResult>> SearchSubjectsLookupItems(string searchTerm, string filterBy)
        {
            // filterBy is handed to the manager unchanged, and ToList runs the query inside the
            // action so that database errors surface here and not during serialization.
            var result = _subjectManager.SearchSubjectsLookupItems(searchTerm, filterBy)
                .Select(x => new SubjectLookupItemsResult()
                {
                    Address = x.AcAddress,
                    Name = x.AcName2,
                    Post = x.AcPost,
                    Subject = x.AcSubject
                })
                .ToList();
            return result;
        }

        [HttpGet]
        [Route("warehouses-subjects-lookupitems")]
        public ActionResult<IEnumerable<SubjectLookupItemsResult>> SearchWarehousesSubjects(string searchTerm)
        {
            // Warehouse lookups fill only Subject, Name and Address; Post is left unset.
            var result = _theSubjectManager.GetWarehousesSubjects(searchTerm)
                .Select(x => new SubjectLookupItemsResult()
                {
                    Subject = x.AcSubject,
                    Name = x.AcName2,
                    Address = x.AcAddress
                })
                .ToList();
            return result;
        }

        [HttpGet]
        [Route("setsubjtrvl-lookupitems")]
        public ActionResult<IEnumerable<SetSubjTrvlLookupItemsResult>> SetSubjTrvlLookupItems(string searchTerm)
        {
            // Reads from the travel-subject view manager instead of the subject manager, but fills
            // the same four fields as the general subject lookup.
            var result = _vHeSetSubjTrvlManager.SearchSetSubjTrvlLookupItems(searchTerm)
                .Select(x => new SetSubjTrvlLookupItemsResult()
                {
                    Address = x.AcAddress,
                    Name = x.AcName2,
                    Post = x.AcPost,
                    Subject = x.AcSubject
                })
                .ToList();
            return result;
        }

        [HttpGet]
        [Route("profession-lookupitems")]
        public ActionResult<IEnumerable<ProfessionLookupItemsResult>> ProfessionLookupItems(string searchTerm)
        {
            // AcOccup becomes Profession, and the education requirement of the occupation goes
            // along in Education.
            var result = _tHrSetOccupManager.ProfessionLookupItems(searchTerm)
                .Select(x => new ProfessionLookupItemsResult()
                {
                    Name = x.AcName,
                    Education = x.AcEducation,
                    Profession = x.AcOccup
                })
                .ToList();
            return result;
        }

        [HttpGet]
        [Route("education-performers-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> EducationPerformersLookupItems(string searchTerm)
        {
            // searchTerm is an optional route segment. Value joins id and name, so subject "X1"
            // named "North Depot" yields "X1 | North Depot".
            var result = _theSubjectManager.GetEducationPerformers(searchTerm)
                .Select(x => new Select2Response()
                {
                    Key = x.AcSubject,
                    Value = $"{x.AcSubject} | {x.AcName2}",
                })
                .ToList();
            return result;
        }

        [HttpPost]
        [Route("GetFilteredBuyers")]
        public ActionResult<IEnumerable<PaSubject>> GetFilteredBuyers(SearchRequest search)
        {
            // LimitToSubjectId is passed as a second argument; the lookup variant below calls the
            // one-argument overload with no limit.
            var result = _subjectManager.GetFilteredBuyers(search.Search, search.LimitToSubjectId);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("getfilteredbuyers-lookup")]
        public ActionResult<IEnumerable<BuyerLookupItemsResult>> GetFilteredBuyersLookup(string searchTerm = "")
        {
            // The stored name is trimmed before return, so "Depot   " comes back as "Depot".
            var result = _subjectManager.GetFilteredBuyers(searchTerm)
                .Select(x => new BuyerLookupItemsResult()
                {
                    Subject = x.AcSubject,
                    Name = x.AcName2.Trim(),
                })
                .ToList();
            return result;
        }

        [HttpPost]
        [Route("GetFilteredSuppliers")]
        public ActionResult<IEnumerable<PaSubject>> GetFilteredSuppliers(SearchRequest search)
        {
            // Same pattern as GetFiltered, but the manager restricts the result to suppliers.
            var result = _subjectManager.GetFilteredSuppliers(search.Search);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("GetFilteredMunicipalities")]
        public ActionResult<IEnumerable<PaSubject>> GetFilteredMunicipalities(SearchRequest search)
        {
            // Same pattern as GetFiltered, with the municipality filter applied by the manager.
            var result = _subjectManager.GetFilteredMunicipalities(search.Search);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("GetFilteredBanks")]
        public ActionResult<IEnumerable<PaSubject>> GetFilteredBanks(SearchRequest search)
        {
            // Filters banks by search text; the unfiltered list is served by GetBanks.
            var result = _subjectManager.GetFilteredBanks(search.Search);
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetBanks")]
        public ActionResult<IEnumerable<PaSubject>> GetBanks()
        {
            // Returns every bank the manager knows, with no search term.
            var result = _subjectManager.GetBanks();
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetInstitutionsData")]
        public ActionResult<SubjectInstitution> GetInstitutionsData(string performer)
        {
            // Education records come from the education view, and safety-at-work records from the
            // inspection manager, yet both are mapped to the same Education contract so the client
            // can show them with one shape.
            var subjectEducations = _mapper.Map<List<Education>>(_vHrSetSubjEducationManager.GetByPerformer(performer).ToList());
            var subjectWorkSaftyRecords = _mapper.Map < List<Education>>(_tHrSetInspectManager.GetByPerformer(performer).ToList());

            // Type is null when the performer has no THeSetSubj row, because of the ?. on GetById.
            return new SubjectInstitution()
            {
                Type = _theSubjectManager.GetById(performer)?.AcInstitution,
                Educations = subjectEducations,
                SafetyAtWorkRecords = subjectWorkSaftyRecords
            };
        }

        [HttpPost]
        [Route("SaveSubjectInstitutionType")]
        public ActionResult<Contracts.StatusResponse> SaveSubjectInstitutionType([FromBody] ChangeSubjectInstitution data)
        {
            try
            {
                // An unknown performer gives NotOk without an exception.
                var subject = _theSubjectManager.GetById(data.Performer);

                if (subject == null)
                    return Contracts.StatusResponse.NotOk();

                subject.AcInstitution = data.Type;
                // The update is stamped with the current user's id taken from the claims.
                _theSubjectManager.Update(subject, UserClaimsHelper.Id(this.User));

                // Any exception from the lookup or the update is swallowed by the empty catch, and
                // NotOk is returned.
                return Contracts.StatusResponse.Ok();
            }
            catch
            {

            }

            return Contracts.StatusResponse.NotOk();
        }

        [HttpGet]
        [Route("GetEducationTypes")]
        public IEnumerable<EducationTypeFilterData> GetEducationTypes()
        {
            // Served from a static helper; no database call is made.
            return EducationHelper.GetEducationTypes();
        }

        /// <summary>
        /// No Route attribute, so this PUT answers at the controller root, api/Subject.
        /// </summary>
        [HttpPut]
        public ActionResult<Education> UpdateInstitutionEducation([FromBody] Education data)
        {
            // The stored row is loaded by QId so that its type, name and performer can be compared
            // with the request.
            var subjEducation = _thrSetSubjEducationManager.GetById(data.QId);

            // A change to type, name or performer is handled as delete plus create. The result is
            // then looked up in the view by the new type, name and performer, not by data.QId. For
            // example, changing only the type from A to B removes the old row and creates a new
            // one with type B.
            if (subjEducation.AcType != data.Type || subjEducation.AcName != data.FuncKnow || subjEducation.AcPerformer != data.Performer)
            {
                _thrSetSubjEducationManager.Delete(subjEducation);
                _thrSetSubjEducationManager.Create(_mapper.Map<THrSetSubjEducation>(data));
                return _mapper.Map<Education>(_vHrSetSubjEducationManager.GetSubjectEducation(data.FuncKnow, data.Performer, data.Type));
            }

            // With the key fields unchanged, the mapped request is applied to the loaded row, and
            // the fresh state is re-read from the view by QId so that view-only columns are
            // filled.
            var result = _thrSetSubjEducationManager.Update(_mapper.Map<THrSetSubjEducation>(data), subjEducation);
            if (result != null)
                return _mapper.Map<Education>(_vHrSetSubjEducationManager.GetById(data.QId));

            return null;
        }

        [HttpPost]
        [Route("AddInstitutionEducation")]
        public ActionResult<Education> AddInstitutionEducation(Education data)
        {
            // The created entity is mapped straight back; a null from Create becomes a null
            // response body.
            var education = _thrSetSubjEducationManager.Create(_mapper.Map<THrSetSubjEducation>(data));

            return education != null ? _mapper.Map<Education>(education) : null;
        }

        [HttpDelete]
        [Route("DeleteInstitutionEducation/{qId}")]
        public ActionResult<InstitutionDeleteResponse> DeleteInstitutionEducation(int qId)
        {
            // The row must be loaded first because the in-progress check needs its name and
            // performer, not its QId.
            var education = _thrSetSubjEducationManager.GetById(qId);

            var educationInProgress = _vHrPrsnFuncKnowAuthoManager.CheckIfEducationIsInProgress(education.AcName, education.AcPerformer);
            // A record still in use by an ongoing education is kept, and EducationInProgress tells
            // the client why; it is set only on this refusal path.
            if(educationInProgress)
            {
                return new InstitutionDeleteResponse()
                {
                    IsDeleted = false,
                    EducationInProgress = true,
                };
            }

            var result = _thrSetSubjEducationManager.Delete(education);

            return new InstitutionDeleteResponse()
            {
                IsDeleted = result,
            };
        }

        [HttpPost]
        [Route("AddInstitutionSafetyAtWork")]
        public ActionResult<Education> AddInstitutionSafetyAtWork([FromBody] Education data)
        {
            // Safety-at-work records share the Education contract but are stored as THrSetInspect
            // rows.
            var safetyAtWork = _tHrSetInspectManager.Create(_mapper.Map<THrSetInspect>(data));

            return safetyAtWork != null ? _mapper.Map<Education>(safetyAtWork) : null;
        }

        [HttpPut]
        [Route("UpdateInstitutionSafetyAtWork")]
        public ActionResult<Education> UpdateInstitutionSafetyAtWork([FromBody] Education data)
        {
            var subjEducation = _tHrSetInspectManager.GetById(data.QId);

            // Unlike the education update, only name and performer are compared here; a type
            // change alone takes the in-place update path.
            if (subjEducation.AcName != data.FuncKnow || subjEducation.AcPerformer != data.Performer)
            {
                _tHrSetInspectManager.Delete(subjEducation);
                _tHrSetInspectManager.Create(_mapper.Map<THrSetInspect>(data));
                // After delete plus create, the new row is found by name and performer through
                // GetSubjectInspect.
                return _mapper.Map<Education>(_tHrSetInspectManager.GetSubjectInspect(data.FuncKnow, data.Performer));
            }

            var result = _tHrSetInspectManager.Update(_mapper.Map<THrSetInspect>(data), subjEducation);
            if (result != null)
                return _mapper.Map<Education>(_tHrSetInspectManager.GetById(data.QId));

            return null;
        }

        [HttpDelete]
        [Route("DeleteInstitutionSafetyAtWork/{qId}")]
        public ActionResult<InstitutionDeleteResponse> DeleteInstitutionSafetyAtWork(int qId)
        {
            // Safety-at-work rows are deleted with no in-progress check, unlike educations.
            var safetyAtWork = _tHrSetInspectManager.GetById(qId);

            var result = _tHrSetInspectManager.Delete(safetyAtWork);

            return new InstitutionDeleteResponse()
            {
                IsDeleted = result,
            };
        }

        [HttpGet]
        [Route("GetTransferWarehouses")]
        public ActionResult<IEnumerable<PaSubject>> GetTransferWarehouses()
        {
            // Only warehouses the current user may use are returned, as filtered by the warehouse
            // user security manager for the claim's user id.
            var result = _tHeSetSubjWarehouseUserSecurityManager.Get(UserClaimsHelper.Id(this.User));
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }
        [HttpPost]
        [Route("GetById")]
        public ActionResult<PaSubject> GetById(GetByIdRequest model)
        {
            // When the subject exists, the mapped result is enriched from three other sources: the
            // Google API key, the email contact address and the remark note.
            var result = _subjectManager.GetById(model.Id);
            if (result != null)
            {
                var subject = _mapper.Map<PaSubject>(result);
                subject.GoogleApiKey = _travelOrderManager.GetGoogleApiKey();
                subject.Email = _subjectContactAddressManager.GetEmail(model.Id);
                // Note stays null when the subject has no remark row.
                subject.Note = _tHeSetSubjRemarkManager.GetBySubjectId(model.Id)?.AcNote;
                var subjectEntity = _theSubjectManager.GetById(model.Id);
                if (subjectEntity != null)
                {
                    // The national clearing code is trimmed, and null or empty gives an empty
                    // string; if the THeSetSubj row is missing, the mapper's value stays.
                    subject.NationalClearingCode = !string.IsNullOrEmpty(subjectEntity.AcNcc)
                        ? subjectEntity.AcNcc.Trim()
                        : string.Empty;
                }
                return subject;
            }

            // A missing subject returns a null body here, while GetByQId returns NotFound for the
            // same case.
            return null;
        }

        [HttpPost]
        [Route("GetByIdRedux")]
        public ActionResult<PaSubjectRedux> GetByIdRedux(GetByIdRequest model)
        {
            // ProjectTo turns the mapping into the query's projection so only the Redux columns
            // are selected; SingleOrDefault throws if two rows share the same AcSubject.
            return _mapper.ProjectTo<PaSubjectRedux>(_subjectManager.Get().Where(x => x.AcSubject == model.Id)).SingleOrDefault();
        }

        [HttpGet]
        [Route("GetByQId/{qId}")]
        public ActionResult<PaSubject> GetByQId(int qId)
        {
            // Looks up by the numeric AnQid rather than the string id; FirstOrDefault takes the
            // first match.
            var result = _mapper.ProjectTo<PaSubject>(_subjectManager.Get().Where(s => s.AnQid == qId)).FirstOrDefault();
            if (result != null)
            {
                // Enrichment uses result.Id from the projected row, since the request held only
                // the numeric id.
                result.GoogleApiKey = _travelOrderManager.GetGoogleApiKey();
                result.Email = _subjectContactAddressManager.GetEmail(result.Id);
                result.Note = _tHeSetSubjRemarkManager.GetBySubjectId(result.Id)?.AcNote;
                return result;
            }
            else
                return NotFound();
        }

        [HttpGet]
        [Route("GetGoogleApiKey")]
        public ActionResult<string> GetGoogleApiKey()
        {
            // The key is read through the travel order manager and returned as a plain string.
            var result = _travelOrderManager.GetGoogleApiKey();
            return result;
        }

        [HttpPost]
        [Route("CheckIfVATExists")]
        public ActionResult<bool> CheckIfVATExists(VATCheckRequest model)
        {
            // Passes SubjectToIgnore along with the VAT number; the manager's bool is returned as
            // is.
            return _subjectManager.CheckIfVATExists(model.VAT, model.SubjectToIgnore);
        }

        [HttpPost]
        [Route("GetSubjectWithVAT")]
        public ActionResult<PaSubject> GetSubjectWithVAT(VATCheckRequest model)
        {
            // Same arguments as CheckIfVATExists, but returns the matching subject, or NotFound
            // when there is none.
            var result = _subjectManager.GetSubjectWithVAT(model.VAT, model.SubjectToIgnore);
            if (result != null)
                return _mapper.Map<PaSubject>(result);
            return NotFound();
        }

        [HttpPost]
        [Route("Create")]
        public PaSubject Create(PaSubject subject)
        {
            // The order matters. CreateSubject may replace subject.Id with a generated id, so
            // FillSubjLumpField and the remark save run after it and use that id, and the first
            // Save commits the subject before FillSubjLumpField is called.
            try
            {
                // result is the created subject, the input subject carrying ErrorGenerating flags,
                // or null after a logged failure; the Save and remark steps run in all three
                // cases.
                var result = CreateSubject(subject);
                _unitOfWork.Save();
                _subjectManager.FillSubjLumpField(subject.Id);
                _tHeSetSubjRemarkManager.Save(UserClaimsHelper.Id(this.User), subject.Id, subject.Note);
                _unitOfWork.Save();
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "Create",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subject),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                // The client gets null with no error text; details are only in the log.
                return null;
            }
        }

        /// <summary>
        /// Builds the THeSetSubj row and settles its id, then creates the row and its email, bank
        /// accounts and lump contracts. The id seed comes from GenerSubjNoField, the name of a
        /// THeSetSubj property whose value seeds the id, or else from the constant
        /// GenerSubjNoConst. If neither applies, the typed id is used or replaced by the plain next
        /// number.
        /// </summary>
        private PaSubject CreateSubject(PaSubject subject)
        {
            try
            {
                var newSubjectId = string.Empty;

                var subjectToCreate = _mapper.Map<THeSetSubj>(subject);

                // The check below also requires a non-empty field name, so an empty
                // GenerSubjNoField is never an error whatever HasProperty returns.
                bool propertyExists = IdentHelper.HasProperty(typeof(THeSetSubj), subject.GenerSubjNoField);

                // XmlDocType is copied by hand after mapping.
                subjectToCreate.AcXmldocType = subject.XmlDocType;

                // A named field that THeSetSubj lacks stops creation; the input comes back with
                // ErrorGeneratingId and ErrorGeneratingProperty set, and nothing is written.
                if (!propertyExists && !string.IsNullOrEmpty(subject.GenerSubjNoField))
                {
                    subject.ErrorGeneratingId = true;
                    subject.ErrorGeneratingProperty = true;
                    return subject;
                }

                // GetPropertyName resolves the actual property name, which reflection needs on the
                // next step.
                var propName = IdentHelper.GetPropertyName(typeof(THeSetSubj), subject.GenerSubjNoField);

                if (!string.IsNullOrEmpty(subject.GenerSubjNoField) && !string.IsNullOrEmpty(propName))
                {
                    // The seed is read by reflection from the mapped entity; a null property value
                    // becomes null through ?. and fails the empty check as ErrorGeneratingValue.
                    newSubjectId = subjectToCreate.GetType().GetProperty(propName).GetValue(subjectToCreate, null)?.ToString();
                    if (string.IsNullOrEmpty(newSubjectId))
                    {
                        subject.ErrorGeneratingId = true;
                        subject.ErrorGeneratingValue = true;
                        return subject;
                    }
                }
                else if (!string.IsNullOrEmpty(subject.GenerSubjNoConst?.Trim()))
                {
                    newSubjectId = subject.GenerSubjNoConst;
                }

                // The next number is asked for on the subject table with the seed as ConstIn, and
                // is requested even when no seed exists; then ConstIn is the empty string.
                var identNo = _settingsComConfigurationManager.GetIdentNo(new GetIdentNo
                {
                    Table = "tHE_SetSubj",
                    ConstIn = newSubjectId,
                    TableField = string.Empty,
                });

                // Same condition as the seed branches above. With a field or constant seed, the
                // full id is composed from the number, the seed, the field name and
                // GenerSubjNoFieldLen.
                if ((!string.IsNullOrEmpty(subject.GenerSubjNoField) && !string.IsNullOrEmpty(propName)) || !string.IsNullOrEmpty(subject.GenerSubjNoConst?.Trim()))
                {
                    if (identNo != null)
                    {
                        subjectToCreate.AcSubject = IdentHelper.GenerateFullId(identNo, newSubjectId, subject.GenerSubjNoField, subject.GenerSubjNoFieldLen);
                        subject.Id = subjectToCreate.AcSubject;
                    }
                }
                else
                {
                    if (identNo != null)
                    {
                        // Without a seed the number replaces the typed id only when the id is all
                        // '?' or GenerSubjNoLen is above 0. All is true for an empty string, so an
                        // empty id is replaced too. For example, "????" becomes the generated
                        // number, while "K100" with GenerSubjNoLen 0 is kept; a null number keeps
                        // the typed id.
                        if (subject.Id.All(c => c == '?') || subject.GenerSubjNoLen > 0)
                        {
                            subjectToCreate.AcSubject = identNo;
                            subject.Id = subjectToCreate.AcSubject;
                        }
                    }
                }

                // Child records are written after the row and use the input subject, whose Id now
                // holds any generated value.
                var result = _mapper.Map<PaSubject>(_theSubjectManager.Create(subjectToCreate));

                CreateOrUpdateSubjectEmail(subject);

                SubjectBankAccounts(subject);

                SubjectLumpContract(subject);

                return _mapper.Map<PaSubject>(result);
            }
            catch (Exception ex)
            {
                 // Errors are logged with the whole input serialized, and null is returned to
                 // Create.
                 _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "CreateSubject",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subject),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                return null;
            }
        }

        [HttpPost]
        [Route("Update")]
        public SubjectUpdateResponse Update([FromBody] PaSubject subject)
        {
            // Saving records the stage reached: "SUB", "SBA" and "SLC" are set just before each
            // stage's Save. If a Save or the final FillSubjLumpField throws, the client sees the
            // last code reached; if UpdateSubject itself throws, Saving stays unset.
            var response = new SubjectUpdateResponse();
            try
            {
                // SubjectId is the id string returned by _theSubjectManager.Update.
                response.SubjectId = UpdateSubject(subject, UserClaimsHelper.Id(this.User));
                _tHeSetSubjRemarkManager.Save(UserClaimsHelper.Id(this.User), subject.Id, subject.Note);
                // UpdateSubject has already run this email sync once, so it runs a second time
                // here before the first Save.
                CreateOrUpdateSubjectEmail(subject);
                response.Saving = "SUB";
                _unitOfWork.Save();
                // The bank sync runs after the first Save, so it works against a committed subject
                // row.
                SubjectBankAccounts(subject);
                response.Saving = "SBA";
                _unitOfWork.Save();
                SubjectLumpContract(subject);
                response.Saving = "SLC";
                _unitOfWork.Save();
                // Runs after the last Save and is not followed by another Save.
                _subjectManager.FillSubjLumpField(subject.Id);
                return response;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "Update",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subject),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                // ShowError is the only failure signal; the exception text stays in the log.
                response.ShowError = true;
                return response;
            }
        }

        /// <summary>
        /// Copies the editable fields onto the tracked row and pushes it through the THeSetSubj
        /// manager. Nullable strings become empty strings, so the database never receives null for
        /// them. Any error, including when the id does not exist, because GetById then yields null
        /// and the first assignment throws, is passed on to the caller.
        /// </summary>
        private string UpdateSubject(PaSubject subject, int userId)
        {
            try
            {
                // The read model from _subjectManager is edited and then mapped to THeSetSubj; it
                // is not written directly.
                var subjectData = _subjectManager.GetById(subject.Id);

                subjectData.AcCode = subject.VAT ?? string.Empty;
                subjectData.AcName2 = subject.Name;
                subjectData.AcAddress = subject.Address ?? string.Empty;
                subjectData.AcPost = subject.ZipCode ?? string.Empty;
                subjectData.AcCountry = subject.Country ?? string.Empty;
                subjectData.AcVatcodePrefix = subject.VATPrefix ?? string.Empty;
                subjectData.AcPin = subject.Pin;
                subjectData.AcPincodePrefix = subject.PinPrefix ?? string.Empty;
                subjectData.AcActive = subject.IsActive;
                // A missing rebate is stored as 0, and the supplier discount below follows the
                // same rule.
                subjectData.AnRebate = (subject.Rabate.HasValue ? subject.Rabate.Value : 0);
                subjectData.AcWayOfSale = subject.WayOfSale;
                subjectData.AcSupplier = subject.IsSupplier;
                subjectData.AcBuyer = subject.IsBuyer;
                subjectData.AcSuppSaleMet = subject.WayOfSaleSupplier;
                subjectData.AnSuppDiscount = subject.RabateSupplier.HasValue ? subject.RabateSupplier.Value : 0;
                subjectData.AcSuppPayMet = subject.PaymentMethodIdSupplier ?? string.Empty;
                subjectData.AcPayMethod = subject.PaymentMethodId ?? string.Empty;
                subjectData.AcPhone = subject.Phone ?? string.Empty;
                subjectData.AcHttppath = subject.Url ?? string.Empty;
                subjectData.AcFax = subject.Fax ?? string.Empty;
                subjectData.AcGln = subject.Gln;
                subjectData.AcWarehouse = subject.IsWarehouse;
                // Only StockManage == true gives "R"; false and null both give "0".
                subjectData.AcStockManage = subject.StockManage == true ? "R" : "0";
                subjectData.AcStockInMinus = BooleanHelper.BooleanToFlag(subject.AllowStockInMinus);
                subjectData.AcWarehouseStockNotInQty = BooleanHelper.BooleanToFlag(subject.WarehouseStockNotInQty);
                subjectData.AcStockValue = subject.StockValue ?? string.Empty;
                subjectData.AdDateInvent = subject.DateInventory;
                subjectData.AcRegNo = subject.RegNo ?? string.Empty;
                subjectData.AcPriceRate = subject.PriceRate ?? string.Empty;
                subjectData.AnDaysForPayment = subject.DaysForPayment;
                subjectData.AnSuppPayDays = subject.DaysForPaymentSupplier;
                subjectData.AcXmldocType = subject.XmlDocType ?? string.Empty;
                subjectData.AcCurrency = subject.Currency ?? string.Empty;
                subjectData.AcSuppCurr = subject.SuppCurrency ?? string.Empty;
                subjectData.AcBudgetUser = subject.BudgedUser;
                subjectData.AcJBKJS = subject.JBKJS;
                subjectData.AcRotationNumber = subject.RotationNumber;
                subjectData.AcConsignee = subject.Consignee;
                subjectData.AcIdentList = subject.IdentList;
                subjectData.AcSeparSaleCalc = BooleanHelper.BooleanToFlag(subject.SeparSaleCalc);
                subjectData.AcSwiftcode = subject.SwiftCode ?? string.Empty;
                subjectData.AcBankCode = subject.BankCode ?? string.Empty;
                subjectData.AcPayer = subject.Payer ?? string.Empty;

                // The national clearing code is set on the mapped entity, not on subjectData, just
                // before the write.
                var subjectDetails = _mapper.Map<THeSetSubj>(subjectData);
                subjectDetails.AcNcc = subject.NationalClearingCode ?? string.Empty;

                var result = _theSubjectManager.Update(subjectDetails, userId);

                CreateOrUpdateSubjectEmail(subject);
                return result;
            }
            catch (Exception)
            {
                // Bare throw keeps the original stack trace for the caller's log entry.
                throw;
            }
        }

        [HttpPost]
        [Route("SortImportedSubjects")]
        public SubjectsImportSortedData SortImportedSubjects(SubjectImportData importedSubjects)
        {
            // Sorts rows without writing anything: rows with HasErrors are invalid, rows whose
            // AcSubject already exists go to update, and the rest go to insert.
            var subjects = importedSubjects.Subjects;

            var response = new SubjectsImportSortedData()
            {
                SubjectsToInsert = new List<ImportSubject>(),
                SubjectsToUpdate = new List<ImportSubject>(),
                InvalidSubjects = new List<ImportSubject>(),
                Errors = new List<string>()
            };

            try
            {
                foreach (var importSubject in subjects)
                {
                    if (importSubject.HasErrors)
                    {
                        response.InvalidSubjects.Add(_mapper.Map<ImportSubject>(importSubject));
                    }
                    else
                    {
                        // Each valid row costs one lookup by AcSubject, so a list of n valid rows
                        // makes n database reads.
                        var existingSubject = _subjectManager.GetById(importSubject.AcSubject);
                        if (existingSubject != null)
                        {
                            response.SubjectsToUpdate.Add(_mapper.Map<ImportSubject>(importSubject));
                        }
                        else
                        {
                            response.SubjectsToInsert.Add(_mapper.Map<ImportSubject>(importSubject));
                        }
                    }
                }

                if (response.Errors.Any())
                {
                    return new SubjectsImportSortedData()
                    {
                        ProcessingSuccess = false,
                        Errors = response.Errors
                    };
                }

                // ProcessingSuccess is set only on this path.
                response.ProcessingSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                 _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "SortImportedSubjects",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(importedSubjects),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                // On failure the lists hold the rows sorted so far, and ErrorMessage carries the
                // exception text; ProcessingSuccess is not set here.
                response.ErrorMessage = ex.Message;
                return response;
            }
        }

        [HttpGet]
        [Route("GetBankNameByCode/{code}")]
        public string GetBankNameByCode(string code)
        {
            try
            {
                // Only the first two characters are used as the bank code, so "275000" looks up
                // "27". Codes shorter than two characters give an empty string, as does a null
                // code, whose exception is caught below.
                if (code.Length >= 2)
                {
                    var bank = _subjectManager.GetBankByCode(code.Substring(0, 2));
                    if (bank != null)
                    {
                        // Returns the bank's subject id, not a display name.
                        return bank.AcSubject;
                    }
                }
                return string.Empty;

            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "GetBankNameByCode",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(code),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                return string.Empty;
            }

        }

        [HttpPost]
        [Route("InsertSubjects")]
        public SubjectsImportSortedData InsertSubjects(SubjectImportData subjects)
        {
            try
            {
                // Creates every row as sent, without checking HasErrors or existing ids; one Save
                // at the end commits the whole batch.
                subjects.Subjects.ForEach(subject =>
                {
                    _theSubjectManager.Create(_mapper.Map<THeSetSubj>(subject));
                });
                _unitOfWork.Save();
                return new SubjectsImportSortedData()
                {
                    ProcessingSuccess = true
                };
            }
            catch (Exception e)
            {
                // This failure path returns the message but writes no log entry.
                return new SubjectsImportSortedData()
                {
                    ProcessingSuccess = false,
                    ErrorMessage = e.Message
                };
            }
        }

        [HttpPost]
        [Route("InsertAndUpdateSubjects")]
        public SubjectsImportSortedData InsertAndUpdateSubjects(SubjectImportData subjects)
        {
            try
            {
                subjects.Subjects.ForEach(subject =>
                {
                    // Upsert by AcSubject. Existing rows get the import mapped onto the loaded
                    // entity through Map(source, destination) and are updated under the current
                    // user; new rows are created.
                    var existingSubject = _theSubjectManager.GetById(subject.AcSubject);
                    if (existingSubject == null)
                    {
                        _theSubjectManager.Create(_mapper.Map<THeSetSubj>(subject));
                    }
                    else
                    {
                        _theSubjectManager.Update(_mapper.Map(subject, existingSubject), UserClaimsHelper.Id(this.User));
                    }
                });
                // A single Save commits all creates and updates of the batch together.
                _unitOfWork.Save();
                return new SubjectsImportSortedData()
                {
                    ProcessingSuccess = true
                };
            }
            catch (Exception e)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "InsertAndUpdateSubjects",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subjects),
                    Message = e.Message,
                    Status = (int)LogStatusType.Failed
                });
                return new SubjectsImportSortedData()
                {
                    ProcessingSuccess = false,
                    ErrorMessage = e.Message
                };
            }
        }

        [HttpPost]
        [Route("Next")]
        public string GetNext([FromBody] AcKeyRequestModel request)
        {
            // The same manager call serves both directions; isPrevious false means the next key
            // and true the previous one.
            return _subjectManager.GetNeighbour(request.AcKey, false);
        }

        [HttpPost]
        [Route("Prev")]
        public string GetPrev([FromBody] AcKeyRequestModel request)
        {
            return _subjectManager.GetNeighbour(request.AcKey, isPrevious: true);
        }

        /// <summary>
        /// The email is kept as a contact address row of type "E" whose AcPhone holds the address.
        /// With an existing row and a non-empty email the row is updated; with an empty email it is
        /// removed. With no row and a non-empty email a new row is created, after a blank contact
        /// is made if the subject has none. With no row and no email nothing happens. Only the
        /// first "E" row is looked at.
        /// </summary>
        private bool CreateOrUpdateSubjectEmail(PaSubject subject)
        {
            try
            {
                var SubjectContactAddress = _subjectContactAddressManager.Get(subject.Id).ToList();
                var emailSubjectContactAddress = SubjectContactAddress.FirstOrDefault(x => x.AcType == "E");
                if (emailSubjectContactAddress != null)
                {
                    if (!string.IsNullOrEmpty(subject.Email))
                    {
                        emailSubjectContactAddress.AcPhone = subject.Email;
                        var result = _subjectContactAddressManager.Update(emailSubjectContactAddress, UserClaimsHelper.Id(this.User));
                    }
                    else
                    {
                        _subjectContactAddressManager.Remove(emailSubjectContactAddress);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(subject.Email))
                    {
                        var contact = _subjectContactManager.Get(subject.Id).ToList();
                        if (!contact.Any())
                        {
                            var contactCreateModel = new THeSetSubjContact
                            {
                                AcSubject = subject.Id.Trim(),
                                AcActive = "T",
                                AcCode = string.Empty,
                                AcName = string.Empty,
                                AcSurname = string.Empty,
                                AcPin = string.Empty,
                                AcAdditPersonMark = string.Empty,
                                AcProfile = string.Empty,
                                AcFunction = string.Empty,
                            };

                            // The blank contact is created only when the subject has no contact at
                            // all.
                            _subjectContactManager.Create(contactCreateModel, UserClaimsHelper.Id(this.User));
                        }


                        // AnSubNo is one above the highest number among all of the subject's
                        // addresses of any type, so numbers 1, 2 and 5 give 6; none gives 1. AnNo
                        // comes from the contact list read before any creation, so it is 0 right
                        // after a blank contact was made.
                        var emailThSetSubjContactAddress = new THeSetSubjContactAddress
                        {
                            AcSubject = subject.Id.Trim(),
                            AcPhone = subject.Email,
                            AcType = "E",
                            AnSubNo = SubjectContactAddress.Any() ? (SubjectContactAddress.Max(m => m.AnSubNo) + 1) : 1,
                            AnNo = contact.Any() ? contact.First().AnNo : 0,
                        };

                        _subjectContactAddressManager.Create(emailThSetSubjContactAddress, UserClaimsHelper.Id(this.User));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure gives false, which callers ignore, so the email sync never stops a
                // save.
                return false;
            }
        }

        /// <summary>
        /// Creates one row per submitted account; null or empty input creates nothing and still
        /// returns true.
        /// </summary>
        private bool CreateSubjectBankAccounts(PaSubject subject)
        {
            try
            {
                if (subject.SubjectBanks != null)
                {
                    if (subject.SubjectBanks.Count() > 0)
                    {
                        foreach (SubjectBankCreateModel bankAccount in subject.SubjectBanks)
                        {
                            CreateSubjectBankAccount(bankAccount, subject.Id);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failure part way through leaves earlier rows created, then returns false.
                return false;
            }
        }

        /// <summary>
        /// Syncs the subject's bank accounts of type "D" with the submitted list, matched by AnNo.
        /// For example, stored 1, 2 and 3 with submitted 2 and 4 means 2 is updated, 4 created, and
        /// 1 and 3 removed. An empty or null submission removes every stored account; with nothing
        /// stored, all submitted accounts are created.
        /// </summary>
        private bool SubjectBankAccounts(PaSubject subject)
        {
            try
            {
                var subjectBanks = _tHeSetSubjBankManager.GetSubjectBanks(subject.Id, "D").ToList();

                if (subjectBanks != null && subjectBanks.Count() > 0) {
                    if (subject.SubjectBanks != null && subject.SubjectBanks.Count() > 0)
                    {
                        foreach (SubjectBankCreateModel bankAccount in subject.SubjectBanks)
                        {
                            if(subjectBanks.Any(x => x.AnNo == bankAccount.AnNo))
                            {
                                // The match leaves the pending-removal list, so what remains after
                                // the loop is removed below.
                                subjectBanks.RemoveAll(x => x.AnNo == bankAccount.AnNo);
                                // The row to update is fetched again by AnNo, subject and type,
                                // not taken from the list.
                                var subjBank = _tHeSetSubjBankManager.GetSubjectBanksWithAnNo(bankAccount.AnNo, subject.Id, "D");
                                subjBank.AcSubject = subject.Id.Trim();
                                subjBank.AcBlocked = BooleanHelper.BooleanToFlag(bankAccount.AcBlocked);
                                subjBank.AcType = "D";
                                subjBank.AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim();
                                subjBank.AcBnkAcctNo2 = bankAccount.AcBnkAcctNo2?.Trim();
                                subjBank.AcBnkAcctNo3 = bankAccount.AcBnkAcctNo3?.Trim();
                                // On update, AcBnkAcctNo23 is copied from the request, while a new
                                // account always gets "S".
                                subjBank.AcBnkAcctNo23 = bankAccount.AcBnkAcctNo23?.Trim();
                                subjBank.AcDefault = BooleanHelper.BooleanToFlag(bankAccount.AcDefault);
                                subjBank.AcBank = bankAccount.AcBank;
                                subjBank.AcNote = bankAccount.AcNote;
                                subjBank.AcUpnreference = bankAccount.AcUpnreference?.Trim();
                                subjBank.AcUpnRfcode = bankAccount.AcUpnRfcode?.Trim();
                                _tHeSetSubjBankManager.Update(subjBank, UserClaimsHelper.Id(this.User));
                            }
                            else
                            {
                                CreateSubjectBankAccount(bankAccount, subject.Id);
                            }
                        }
                    }

                    if (subjectBanks.Any())
                    {
                        // Every stored account without a submitted AnNo is removed.
                        subjectBanks.ForEach(x => _tHeSetSubjBankManager.Remove(x));
                    }
                }
                else
                {
                    CreateSubjectBankAccounts(subject);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// AnNo comes from the client, and AcActive and AcInclIbanprfx are fixed to "T". Exceptions
        /// are not caught here but by the calling helper.
        /// </summary>
        private void CreateSubjectBankAccount(SubjectBankCreateModel bankAccount, string subjectId)
        {
            var createModel = new THeSetSubjBank
            {
                AcSubject = subjectId.Trim(),
                AnNo = bankAccount.AnNo,
                AcActive = "T",
                AcInclIbanprfx = "T",
                AcBlocked = BooleanHelper.BooleanToFlag(bankAccount.AcBlocked),
                AcType = "D",
                AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim(),
                AcBnkAcctNo2 = bankAccount.AcBnkAcctNo2?.Trim(),
                AcBnkAcctNo3 = bankAccount.AcBnkAcctNo3?.Trim(),
                AcBnkAcctNo23 = "S",
                AcDefault = BooleanHelper.BooleanToFlag(bankAccount.AcDefault),
                AcBank = bankAccount.AcBank,
                AcNote = bankAccount.AcNote,
                AcUpnreference = bankAccount.AcUpnreference?.Trim(),
                AcUpnRfcode = bankAccount.AcUpnRfcode?.Trim()
            };
            var result = _tHeSetSubjBankManager.Create(createModel);
        }

        /// <summary>
        /// Both route segments are optional; without them only warehouses are listed with no
        /// stock-manage filter and an empty search term.
        /// </summary>
        [HttpGet]
        [Route("GetWarehouses/{stockManageOnly?}/{searchTerm?}")]
        public ActionResult<List<PaSubject>> GetWarehouses(bool stockManageOnly = false, string searchTerm = "")
        {
            return _mapper.Map<List<PaSubject>>(_subjectManager.GetWarehouses(stockManageOnly, searchTerm));
        }

        [HttpGet]
        [Route("GetWarehouses_v2a/{stockManageOnly?}/{searchTerm?}")]
        public List<ValueLabelDto<string>> GetWarehouses_v2a(bool stockManageOnly = false, string searchTerm = "")
        {
            // Same manager query as GetWarehouses, but projected in the query to value/label pairs
            // for dropdowns.
            return _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetWarehouses(stockManageOnly, searchTerm)).ToList();
        }

        [HttpGet]
        [Route("GetDepartments")]
        public ActionResult<List<PaSubject>> GetDepartments()
        {
            // No filter argument; every department the manager returns is mapped.
            return _mapper.Map<List<PaSubject>>(_subjectManager.GetDepartments());
        }

        [HttpGet]
        [Route("GetBankByCode/{code}")]
        public ActionResult<PaSubject> GetBankByCode(string code)
        {
            // The whole code is passed to the manager, unlike GetBankNameByCode, which uses only
            // its first two characters.
            return _mapper.Map<PaSubject>(_subjectManager.GetBankByCode(code));
        }

        [HttpGet]
        [Route("GetSubjectBankWithAnNo/{anNo}/{subjectId}/{acType}")]
        public ActionResult<SubjectBank> GetSubjectBankWithAnNo(int anNo, string subjectId, string acType)
        {
            // A missing row gives an empty SubjectBank, not NotFound, and only the id and
            // account-number fields are copied.
            var subjBank = _tHeSetSubjBankManager.GetSubjectBanksWithAnNo(anNo, subjectId, acType);

            if (subjBank != null)
            {
                return new SubjectBank()
                {
                    AnNo = subjBank.AnNo,
                    AcSubject = subjBank.AcSubject,
                    AcType = subjBank.AcType,
                    AcBnkAcctNo1 = subjBank.AcBnkAcctNo1,
                    AcBnkAcctNo2 = subjBank.AcBnkAcctNo2,
                    AcBnkAcctNo3 = subjBank.AcBnkAcctNo3,
                    AcBnkAcctNo23 = subjBank.AcBnkAcctNo23,
                };
            }
            return new SubjectBank();
        }

        [HttpPost]
        [Route("CheckSubjectUsage")]
        public ActionResult<PaCheckSubjectUsage> CheckSubjectUsage(PaCheckSubjectUsage subject)
        {
            try
            {
                // A failure is logged and null is returned.
                return _subjectManager.CheckSubjectUsage(subject);
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "CheckSubjectUsage",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subject),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                return null;
            }
        }

        [HttpPost]
        [Route("GetSubjectPdfInfo")]
        public ActionResult<string> GetSubjectPdfInfo(SubjectPdfInfo subject)
        {
            // The manager's string is returned unchanged.
            return _subjectManager.GetSubjectPdfInfo(subject);
        }

        [HttpPost]
        [Route("GetSubjectBankAccounts")]
        public ActionResult<List<SubjectBank>> GetSubjectBankAccounts(GetByIdRequest model)
        {
            try
            {
                // Reads type "D" accounts from the view manager, while the bank sync helpers write
                // through the table manager.
                var result = _vHeSetSubjBankManager.GetSubjectBanks(model.Id, "D").ToList();
                return _mapper.Map<List<SubjectBank>>(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "GetSubjectBankAccounts",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(model),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                return NotFound();
            }
        }

        [HttpPost]
        [Route("GetFilteredSubjectBankAccounts")]
        public ActionResult<IEnumerable<SubjectBank>> GetFilteredSubjectBankAccounts(SearchRequest search)
        {
            // Our company is taken from the first system parameter row; with no rows it is null
            // and is passed on as such.
            var ourCompany = _tPaSysParamManager.Get().Select(s => s.AcOurCompany).FirstOrDefault();

            // The company and the type "D" narrow the bank search.
            var result = _tHeSetSubjBankManager.GetFilteredSubjectBanks(search.Search, ourCompany, "D");
            if (result != null)
            {
                return _mapper.Map<List<SubjectBank>>(result);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("FillSubjLumpField")]
        public ActionResult<string> FillSubjLumpField(GetByIdRequest subject)
        {
            // The same call Create and Update make after saving, exposed so the client can trigger
            // it on its own.
            return _subjectManager.FillSubjLumpField(subject.Id);
        }

        [HttpPost]
        [Route("CheckSubjLumpPeriods")]
        public ActionResult<string> CheckSubjLumpPeriods(CheckSubjLumpPeriodsRequest subject)
        {
            // The manager's result string goes straight back to the client.
            return _subjectManager.CheckSubjLumpPeriods(subject);
        }

        [HttpPost]
        [Route("GetSubjectLumpContracts")]
        public ActionResult<List<SubjectLumpContract>> GetSubjectLumpContracts(GetByIdRequest model)
        {
            try
            {
                // Reads through the same manager that SubjectLumpContract uses to sync contracts.
                var result = _tHeSetSubjBcManager.GetLumpContractsBySubject(model.Id).ToList();
                return _mapper.Map<List<SubjectLumpContract>>(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "GetSubjectLumpContracts",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(model),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                return NotFound();
            }
        }

        /// <summary>
        /// Prints a partner report to PDF through the printing client. It writes a throwaway user
        /// template named by a fresh GUID, prints with that template and then removes it, so
        /// concurrent prints by the same user cannot clash on a template name. Whether printing
        /// succeeds or throws, the template is removed and the natural-person flag is put back.
        /// </summary>
        [HttpPost]
        [Route("SubejctsPrint")]
        public async System.Threading.Tasks.Task<WFApi.Contracts.PrintingErrorResponse> SubejctsPrint(Contracts.SubjectPrintRequest data)
        {
            try
            {
                // The flag is set to "T" before the Save that also writes the template, and the
                // finally block puts the old value back before its own Save.
                var subject = _subjectManager.GetById(data.Subject);
                var subjectNaturalPerson = string.Empty;

                if (subject != null)
                {
                    subjectNaturalPerson = subject.AcNaturalPerson;
                    subject.AcNaturalPerson = "T";
                }

                // Two values are patched into the loaded XML: "RPT_" plus the report type, so "5"
                // becomes "RPT_5", and the subject id, which is empty when null.
                var xdoc = XmlHelper.GetXml("SubjectTemplate");

                xdoc = XmlHelper.ChangeXML(xdoc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                xdoc = XmlHelper.ChangeXML(xdoc, "fNaziv", "Text", data.Subject ?? string.Empty);

                string templateName = Guid.NewGuid().ToString();

                // The template is stored under the user's id and the form name that the print
                // request below refers to, with an explicit UTF-8 XML declaration in front of the
                // serialized document.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "SifSubjIzpis",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(this.User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xdoc.ToString()
                };

                // Embedded PDF fonts are switched on for the user before the print call.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(this.User));
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                WFApi.Contracts.PrintingErrorResponse res;
                try
                {
                    // Session data for the call is built from the user's claims and the session
                    // cache; FormTemplateName ties the print to the template just saved.
                    res = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(this.User, _sessionCache), new PrintingRequest
                    {
                        FormClassName = "TSifSubjIzpis",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = templateName
                    });
                }
                finally
                {
                    _tPaUserTemplateManager.Remove(createTemplateModel);
                    // The original flag is restored and written by the following Save.
                    if (subject != null)
                    {
                        subject.AcNaturalPerson = subjectNaturalPerson;
                    }
                    _unitOfWork.Save();
                }

                return res;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "StockCardPrint",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(data),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });

                // Any failure, including one before the template is created, returns null to the
                // client.
                return null;
            }
        }

        [HttpGet]
        [Route("GetIdentListByUser/{id:int}")]
        public ActionResult<string> GetIdentListByUser(int id)
        {
            // id is a contact id; its AcSubject leads to the subject whose ident list is returned.
            THeSetSubjContact  subjContact = _tHeSetSubjContactManager.GetById(id);

            if (subjContact != null && !string.IsNullOrEmpty(subjContact.AcSubject))
            {
                // Semicolons become commas, so "A;B;C" is returned as "A,B,C".
                var identList = _subjectManager.GetById(subjContact.AcSubject).AcIdentList
                    .Replace(";", ",");
                
                return identList;
            }

            // Null is returned when the contact is missing or has no subject.
            return null;
        }

        [HttpGet("GetTrvlSubject")]
        public SetSubjTrvl GetTrvlSubject(string id)
        {
            // GetById gives a query, so ProjectTo selects only the SetSubjTrvl columns and
            // FirstOrDefault gives null when there is no match.
            var subj = _vHeSetSubjTrvlManager.GetById(id);
            return _mapper.ProjectTo<SetSubjTrvl>(subj).FirstOrDefault();
        }

        /// <summary>
        /// Syncs lump contracts by AnNo the same way SubjectBankAccounts syncs accounts. Matches
        /// are updated, new numbers created and unmatched stored contracts removed; an empty
        /// submission removes all stored contracts. With none stored, every submitted contract is
        /// created.
        /// </summary>
        private bool SubjectLumpContract(PaSubject subject)
        {
            try
            {
                var lumpContracts = _tHeSetSubjBcManager.GetLumpContractsBySubject(subject.Id).ToList();

                if (lumpContracts != null && lumpContracts.Count() > 0)
                {
                    if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                    {
                        foreach (SubjectLumpContract lumpContract in subject.LumpContracts)
                        {
                            if (lumpContracts.Any(x => x.AnNo == lumpContract.AnNo))
                            {
                                lumpContracts.RemoveAll(x => x.AnNo == lumpContract.AnNo);
                                // The contract is fetched again by subject and AnNo before it is
                                // changed.
                                var subjBc = _tHeSetSubjBcManager.GetLumpContractBySubjectAndAnNo(subject.Id, lumpContract.AnNo);
                                subjBc.AcContractNo = lumpContract.Contract;
                                // A missing start date becomes the current time on update.
                                subjBc.AdDateFrom = lumpContract.DateFrom.HasValue ? lumpContract.DateFrom.Value : DateTime.Now;
                                subjBc.AdDateTo = lumpContract.DateTo;
                                _tHeSetSubjBcManager.Update(subjBc, UserClaimsHelper.Id(this.User));
                            }
                            else
                            {
                                CreateSubjectLumpContract(lumpContract, subject.Id);
                            }
                        }
                    }

                    if (lumpContracts.Any())
                    {
                        lumpContracts.ForEach(x => _tHeSetSubjBcManager.Remove(x));
                    }
                }
                else if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                {
                    foreach (SubjectLumpContract lumpContract in subject.LumpContracts)
                    {
                        CreateSubjectLumpContract(lumpContract, subject.Id);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(this.User),
                    Area = (int)LogAreaType.BaseDocument,
                    LogLevel = (int)LogLevelType.Error,
                    Action = "SubjectLumpContract",
                    Domain = UserClaimsHelper.Domain(this.User),
                    Request = JsonConvert.SerializeObject(subject),
                    Message = ex.Message,
                    Status = (int)LogStatusType.Failed
                });
                // Unlike the bank helper, this failure is logged before false is returned, and
                // callers still ignore the result.
                return false;
            }
        }

        /// <summary>
        /// New rows keep AcSubject empty and link the subject through AcSubjectP with type "P", and
        /// the start date defaults to now.
        /// </summary>
        private void CreateSubjectLumpContract(SubjectLumpContract subjLumpContract, string subjectId)
        {
            var result = _tHeSetSubjBcManager.Create(new THeSetSubjBc
            {
                AcSubject = string.Empty,
                AnNo = subjLumpContract.AnNo,
                AcContractNo = subjLumpContract.Contract,
                AdDateFrom = subjLumpContract.DateFrom ?? DateTime.Now,
                AdDateTo = subjLumpContract.DateTo,
                AcType = "P",
                AcSubjectP = subjectId,
            });
        }

        [HttpPost]
        [Route("IsSubjRetailSale")]
        public ActionResult<bool> IsSubjRetailSale(GetByIdRequest subject)
        {
            // The manager decides from the subject id; the bool is returned as is.
            return _subjectManager.IsRetailSale(subject.Id);
        }

        [HttpGet]
        [Route("GetSeparSalePriceWarehouses")]
        public ActionResult<IEnumerable<PaSubject>> GetSeparSalePriceWarehouses()
        {
            // NotFound only when the manager returns null; an empty list maps to an empty array.
            var result = _subjectManager.GetSeparSalePriceWarehouses();
            if (result != null)
            {
                return _mapper.Map<List<PaSubject>>(result);
            }
            return NotFound();
        }
    }
}
