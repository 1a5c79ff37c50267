/*
 * Serves the v2 subject HTTP endpoints: staged subject updates with remark, email contact, bank
 * accounts and lump contracts; single-subject and lookup reads; AJPES company-register search and
 * comparison over SOAP; and Excel import of subjects. Update writes through several managers and
 * calls Save on the shared unit of work after each stage, reporting the stage code in Saving.
 * Import runs across three calls: an upload stores the file under a per-localization, per-domain
 * folder, ProcessedSubjects parses, validates and sorts the rows, and ProcessSubjects writes the
 * confirmed rows with one Save. Each AJPES call converts its XML reply to a DataSet and reads only
 * the first table.
 */
using AutoMapper;
using CompRegServiceReference;
using DocumentFormat.OpenXml.Spreadsheet;
using Ical.Net.DataTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LoggerExtensions = LanreVex.WebApi.Helpers.LoggerExtensions;
using DataValidation = LanreVex.WebApi.Contracts.DataValidation;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Applies to every action in the controller, so each needs an authenticated user; the user's
    /// claims supply the id, domain, username and localization used for auditing, logging,
    /// validation rules and import paths.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/subject")]
    public class SubjectV2Controller : ControllerBase
    {
        /// <summary>
        /// Backs only the profession, education-performer and distance lookups; every other action
        /// goes through the managers below.
        /// </summary>
        private readonly ISubjectV2Service _subjectService;
        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;
        private readonly ITHeSetSubjRemarkManager _tHeSetSubjRemarkManager;
        /// <summary>
        /// Handles reads (GetById, VAT and buyer lookups) and FillSubjLumpField. Writes of
        /// THeSetSubj go through _theSubjectManager instead.
        /// </summary>
        private readonly ISubjectManager _subjectManager;
        /// <summary>
        /// Save is called on it only in Update, three times, and in InsertAndUpdateSubjects, once
        /// after all rows.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        /// <summary>
        /// Writes the mapped THeSetSubj in Update and in the import, and reads it for AcNcc in
        /// GetById and for the insert-or-update choice in InsertAndUpdateSubjects.
        /// </summary>
        private readonly ITheSubjectManager _theSubjectManager;
        /// <summary>
        /// Holds the subject's contact address rows; the email is kept in one of them, see
        /// CreateOrUpdateSubjectEmail.
        /// </summary>
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly ITHeSetSubjBankManager _tHeSetSubjBankManager;
        private readonly ITHeSetSubjBcManager _tHeSetSubjBcManager;
        /// <summary>
        /// Its only use here is GetGoogleApiKey, whose result GetById attaches to the returned
        /// subject.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;
        /// <summary>
        /// Used for the ISO-code lookups that give AJPES zip prefixes and country ids, and for the
        /// country and VAT/PIN prefix checks in IsSubjectDataValid.
        /// </summary>
        private readonly ICountryManager _countryManager;
        /// <summary>
        /// Supplies the AJPES user name, password, serial number and branch and the register
        /// endpoint URL.
        /// </summary>
        private readonly AppSettings _appSettings;
        /// <summary>
        /// ContentRootPath is the base of both the import upload folder and the ExcelTemplates
        /// folder.
        /// </summary>
        private readonly Microsoft.Extensions.Hosting.IHostEnvironment _hostEnvironment;
        /// <summary>
        /// EnsureExists is called with the zip code before a subject is written, both in Update and
        /// in the import.
        /// </summary>
        private readonly IPostManager _postManager;
        /// <summary>
        /// Used only in IsSubjectDataValid, to check that a given AcSKIS exists.
        /// </summary>
        private readonly ITHeSetSubjCisManager _tHeSetSubjCisManager;
        /// <summary>
        /// Used only in IsSubjectDataValid, to check that a given AcActivityCode exists.
        /// </summary>
        private readonly ITHeSetSubjNaceManager _tHeSetSubjNaceManager;

        /// <summary>
        /// Every dependency comes from the DI container; only the options wrapper is unwrapped, by
        /// reading Value once, and the rest are stored as given.
        /// </summary>
        public SubjectV2Controller(ISubjectV2Service subjectService,
               Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger,
               ITHeSetSubjRemarkManager tHeSetSubjRemarkManager,
               ISubjectManager subjectManager,
               IUnitOfWork unitOfWork,
               IMapper mapper,
               ITheSubjectManager theSubjectManager,
               ISubjectContactAddressManager subjectContactAddressManager,
               ISubjectContactManager subjectContactManager,
               ITHeSetSubjBankManager tHeSetSubjBankManager,
               ITHeSetSubjBcManager tHeSetSubjBcManager,
               ITravelOrderManager travelOrderManager,
               ICountryManager countryManager,
               Microsoft.Extensions.Options.IOptions<AppSettings> appSettings,
               Microsoft.Extensions.Hosting.IHostEnvironment hostEnvironment,
               IPostManager postManager,
               ITHeSetSubjCisManager tHeSetSubjCisManager,
               ITHeSetSubjNaceManager tHeSetSubjNaceManager)
        {

            _subjectService = subjectService;
            _logger = logger;
            _tHeSetSubjRemarkManager = tHeSetSubjRemarkManager;
            _subjectManager = subjectManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _theSubjectManager = theSubjectManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _subjectContactManager = subjectContactManager;
            _tHeSetSubjBankManager = tHeSetSubjBankManager;
            _tHeSetSubjBcManager = tHeSetSubjBcManager;
            _travelOrderManager = travelOrderManager;
            _countryManager = countryManager;
            _appSettings = appSettings.Value;
            _hostEnvironment = hostEnvironment;
            _postManager = postManager;
            _tHeSetSubjCisManager = tHeSetSubjCisManager;
            _tHeSetSubjNaceManager = tHeSetSubjNaceManager;
        }

        /// <summary>
        /// Returns SubjectUpdateResponse in the body with status 200 on both success and failure,
        /// because every exception is caught and turned into ShowError. Callers must check
        /// ShowError and Saving rather than the status code.
        /// </summary>
        [HttpPost]
        [Route("Update")]
        public SubjectUpdateResponse Update([FromBody] Subject subject)
        {
            SubjectUpdateResponse response = new SubjectUpdateResponse();
            try
            {
                // The steps are split by stage. After each stage's changes, Saving is set to that
                // stage's code and then the unit of work is saved. If a Save throws, Saving holds
                // the code of the stage whose save failed. The other helper methods catch their own
                // exceptions and return a flag; only the bank accounts' flag is checked here. Only
                // failures in UpdateSubject, the remark save, a Save or FillSubjLumpField reach the
                // catch below.
                response.SubjectId = UpdateSubject(subject, UserClaimsHelper.Id(User));
                // Runs before the first Save, so an exception here reaches the catch with Saving
                // still null and no Save yet called.
                _tHeSetSubjRemarkManager.Save(UserClaimsHelper.Id(User), subject.Id, subject.Note);
                // Its bool result is discarded. An email failure, which that method swallows,
                // doesn't stop the update, and the SUB save still runs.
                CreateOrUpdateSubjectEmail(subject);
                response.Saving = "SUB";
                _unitOfWork.Save();
                // On false the method returns before the SBA save with Saving still "SUB", so
                // ShowError is reported after the SUB save has already run.
                if (!SubjectBankAccounts(subject))
                {
                    response.ShowError = true;
                    return response;
                }
                response.Saving = "SBA";
                _unitOfWork.Save();
                // The result is ignored. A lump-contract failure is logged inside
                // SubjectLumpContract and the SLC save still follows.
                SubjectLumpContract(subject);
                response.Saving = "SLC";
                _unitOfWork.Save();
                // Runs after the last Save and takes only the subject id. An exception here leaves
                // Saving as "SLC" and sets ShowError even though all three saves completed.
                _subjectManager.FillSubjLumpField(subject.Id);
                return response;
            }
            catch (Exception ex)
            {
                // The log entry carries the whole request body serialized as JSON, together with
                // the exception message and the caller's domain and username from the claims.
                LoggerExtensions.LogError(_logger, new LogModelOut
                {
                    Action = "Update",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(subject),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                response.ShowError = true;
                return response;
            }
        }


        /// <summary>
        /// Copies the request onto the stored subject and writes it through the subject manager.
        /// Returns the manager's id. Any exception is passed on to Update, which then skips the
        /// remaining stages.
        /// </summary>
        private string UpdateSubject(Subject subject, int userId)
        {
            try
            {
                // Loads the stored row. If GetById returns null, the first assignment below throws
                // a NullReferenceException, which reaches Update's catch.
                var savedSubject = _subjectManager.GetById(subject.Id);
                // Optional text fields are coalesced to "" so request nulls are stored as empty
                // strings. Name, Pin, Gln, the budget-user and other fields without ?? are copied
                // as given, null included.
                savedSubject.AcCode = subject.VAT ?? string.Empty;
                savedSubject.AcName2 = subject.Name;
                savedSubject.AcAddress = subject.Address ?? string.Empty;
                savedSubject.AcPost = subject.ZipCode ?? string.Empty;
                savedSubject.AcCountry = subject.Country ?? string.Empty;
                savedSubject.AcVatcodePrefix = subject.VATPrefix ?? string.Empty;
                savedSubject.AcPin = subject.Pin;
                savedSubject.AcPincodePrefix = subject.PinPrefix ?? string.Empty;
                savedSubject.AcJibcode = subject.Jib ?? string.Empty;
                savedSubject.AcActive = subject.IsActive;
                // A missing discount is stored as 0; for example, Rabate null gives AnRebate 0 and
                // Rabate 5 gives 5. AnSuppDiscount below follows the same rule.
                savedSubject.AnRebate = subject.Rabate.HasValue ? subject.Rabate.Value : 0;
                savedSubject.AcWayOfSale = subject.WayOfSale;
                savedSubject.AcSupplier = subject.IsSupplier;
                savedSubject.AcBuyer = subject.IsBuyer;
                savedSubject.AcSuppSaleMet = subject.WayOfSaleSupplier;
                savedSubject.AnSuppDiscount = subject.RabateSupplier.HasValue ? subject.RabateSupplier.Value : 0;
                savedSubject.AcSuppPayMet = subject.PaymentMethodIdSupplier ?? string.Empty;
                savedSubject.AcPayMethod = subject.PaymentMethodId ?? string.Empty;
                savedSubject.AcPhone = subject.Phone ?? string.Empty;
                savedSubject.AcHttppath = subject.Url ?? string.Empty;
                savedSubject.AcFax = subject.Fax ?? string.Empty;
                savedSubject.AcGln = subject.Gln;
                savedSubject.AcWarehouse = subject.IsWarehouse;
                // StockManage is stored as "R" when true and "0" when false. The neighbouring
                // boolean fields go through BooleanToFlag instead.
                savedSubject.AcStockManage = subject.StockManage ? "R" : "0";
                savedSubject.AcStockInMinus = subject.AllowStockInMinus.BooleanToFlag();
                savedSubject.AcWarehouseStockNotInQty = subject.WarehouseStockNotInQty.BooleanToFlag();
                savedSubject.AcStockValue = subject.StockValue ?? string.Empty;
                savedSubject.AdDateInvent = subject.DateInventory;
                savedSubject.AcRegNo = subject.RegNo ?? string.Empty;
                savedSubject.AcActivityCode = subject.ActivityCode ?? string.Empty;
                savedSubject.AcPriceRate = subject.PriceRate ?? string.Empty;
                savedSubject.AnDaysForPayment = subject.DaysForPayment;
                savedSubject.AnSuppPayDays = subject.DaysForPaymentSupplier;
                savedSubject.AcCurrency = subject.Currency ?? string.Empty;
                savedSubject.AcSuppCurr = subject.SuppCurrency ?? string.Empty;
                savedSubject.AcBudgetUser = subject.BudgedUser;
                savedSubject.AcJBKJS = subject.JBKJS;
                savedSubject.AcRotationNumber = subject.RotationNumber;
                savedSubject.AcConsignee = subject.Consignee;
                savedSubject.AcIdentList = subject.IdentList;
                savedSubject.AcSeparSaleCalc = subject.SeparSaleCalc.BooleanToFlag();
                savedSubject.AcSwiftcode = subject.SwiftCode ?? string.Empty;
                savedSubject.AcBankCode = subject.BankCode ?? string.Empty;
                savedSubject.AcPayer = subject.Payer ?? string.Empty;
                savedSubject.AcBank = subject.IsBank;
                savedSubject.AcMunicipality = subject.IsMunicipality;
                savedSubject.AcInstitution = subject.IsInstitution;
                savedSubject.AcWorker = subject.IsEmployee;
                savedSubject.AcDept = subject.IsDepartment;
                // Called with the raw ZipCode and Town, not coalesced, before the mapped subject
                // is written, so the post entry is requested before the subject that refers to it.
                _postManager.EnsureExists(subject.ZipCode, subject.Town);
                // AutoMapper copies the updated entity into a THeSetSubj. AcNcc is assigned after
                // mapping, so NationalClearingCode overrides whatever the map produced for it.
                THeSetSubj ukupniSubj = _mapper.Map<THeSetSubj>(savedSubject);
                ukupniSubj.AcNcc = subject.NationalClearingCode ?? string.Empty;
                // The id returned by the manager, not subject.Id, becomes response.SubjectId in
                // Update.
                string id = _theSubjectManager.Update(ukupniSubj, userId);
                return id;
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // Update's catch logs the real cause.
                throw;
            }
        }

        /// <summary>
        /// Create or delete subject email
        /// </summary>
        private bool CreateOrUpdateSubjectEmail(Subject subject)
        {
            try
            {
                // Loads all of the subject's contact address rows. The same list later supplies
                // the next AnSubNo when a new email row is added.
                var subjEmails = _subjectContactAddressManager.Get(subject.Id).ToList();
                // Only the first row whose AcType is "E" is edited or removed; any further "E"
                // rows are left as they are.
                var subjEmail = subjEmails.FirstOrDefault(x => x.AcType == "E");
                if (subjEmail != null)
                {
                    if (!string.IsNullOrEmpty(subject.Email))
                    {
                        // The email text goes into AcPhone, the column that holds this row's
                        // value.
                        subjEmail.AcPhone = subject.Email;
                        _subjectContactAddressManager.Update(subjEmail, UserClaimsHelper.Id(User));
                    }
                    else
                    {
                        // A null or empty email in the request deletes the existing email row.
                        _subjectContactAddressManager.Remove(subjEmail);
                    }
                }
                else
                {
                    // With no email row and no email in the request, nothing is written and the
                    // method returns true.
                    if (!string.IsNullOrEmpty(subject.Email))
                    {
                        var subjContacts = _subjectContactManager.Get(subject.Id).ToList();
                        // When the subject has no contact at all, a blank active contact is
                        // created first, with every text field "" and AcActive "T".
                        if (subjContacts.Count == 0)
                        {
                            var subjContact = new THeSetSubjContact()
                            {
                                AcSubject = subject.Id.Trim(),
                                AcActive = "T",
                                AcCode = string.Empty,
                                AcName = string.Empty,
                                AcSurname = string.Empty,
                                AcPin = string.Empty,
                                AcAdditPersonMark = string.Empty,
                                AcProfile = string.Empty,
                                AcFunction = string.Empty
                            };
                            _subjectContactManager.Create(subjContact, UserClaimsHelper.Id(User));
                        }

                        // AnSubNo is one past the highest existing AnSubNo; for example, rows 1
                        // and 3 give 4, and no rows give 1. AnNo comes from the first contact
                        // loaded above. When that list was empty and a contact was just created,
                        // subjContacts is still empty, so AnNo is 0.
                        var subjEmailContact = new THeSetSubjContactAddress()
                        {
                            AcSubject = subject.Id.Trim(),
                            AcPhone = subject.Email,
                            AcType = "E",
                            AnSubNo = subjEmails.Any() ? subjEmails.Max(m => m.AnSubNo + 1) : 1,
                            AnNo = subjContacts.Any() ? subjContacts.First().AnNo : 0
                        };
                        _subjectContactAddressManager.Create(subjEmailContact, UserClaimsHelper.Id(User));

                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false, with no log entry, and
                // Update doesn't check the result.
                return false;
            }
        }

        /// <summary>
        /// Syncs the subject's type "D" bank accounts with the request, matching by AnNo: matched
        /// stored rows are updated, unmatched request rows are created, and stored rows left
        /// unmatched are removed. Exceptions are logged and returned as false, which makes Update
        /// stop before the SBA save.
        /// </summary>
        private bool SubjectBankAccounts(Subject subject)
        {
            try
            {
                // Only stored rows of type "D" are loaded, so rows of other types are never
                // updated or removed here.
                List<THeSetSubjBank> tHeSetSubjBanks = _tHeSetSubjBankManager.GetSubjectBanks(subject.Id, "D").ToList();


                // With no stored rows, every request account is created. CreateSubjectBankAccounts
                // catches its own errors and returns a flag that isn't read here, so this method
                // then returns true.
                if (tHeSetSubjBanks != null && tHeSetSubjBanks.Count() > 0)
                {

                    // A null or empty request list skips the loop, so every stored row falls
                    // through to removal; for example, two stored accounts and none sent removes
                    // both.
                    if (subject.SubjectBanks != null && subject.SubjectBanks.Count() > 0)
                    {
                        foreach (SubjectBankCreateModel bankAccount in subject.SubjectBanks)
                        {
                            // Removing a matched row from the working list is what leaves only the
                            // unmatched rows for deletion. For example, stored AnNo 1, 2 and 3
                            // with request AnNo 1 and 4 updates 1, creates 4 and removes 2 and 3.
                            if (tHeSetSubjBanks.Any(x => x.AnNo == bankAccount.AnNo))
                            {
                                // If a request lists the same AnNo twice, the first occurrence
                                // updates the stored row. The second no longer finds it in the
                                // working list, so it goes to the create branch.
                                tHeSetSubjBanks.RemoveAll(x => x.AnNo == bankAccount.AnNo);

                                // The row to edit is fetched again by AnNo, subject id and type
                                // "D" rather than taken from the list.
                                var soubjBankAccount = _tHeSetSubjBankManager.GetSubjectBanksWithAnNo(bankAccount.AnNo, subject.Id, "D");
                                soubjBankAccount.AcSubject = subject.Id.Trim();
                                // The blocked and default booleans are stored as flags through
                                // BooleanToFlag, the same conversion used when creating accounts.
                                soubjBankAccount.AcBlocked = bankAccount.AcBlocked.BooleanToFlag();
                                soubjBankAccount.AcType = "D";
                                // The account number is trimmed; a null number stays null through
                                // ?.
                                soubjBankAccount.AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim();
                                soubjBankAccount.AcDefault = bankAccount.AcDefault.BooleanToFlag();
                                soubjBankAccount.AcBank = bankAccount.AcBank;
                                soubjBankAccount.AcNote = bankAccount.AcNote;

                                _tHeSetSubjBankManager.Update(soubjBankAccount, UserClaimsHelper.Id(User));
                            }
                            else
                            {
                                CreateSubjectBankAccount(bankAccount, subject.Id);
                            }
                        }
                    }

                    if (tHeSetSubjBanks.Any())
                    {
                        // Each remaining stored row is removed one by one; Update then runs the
                        // SBA save.
                        tHeSetSubjBanks.ForEach(x => _tHeSetSubjBankManager.Remove(x));
                    }
                }
                else
                {
                    CreateSubjectBankAccounts(subject);
                }

                return true;
            }
            catch (Exception e)
            {
                // Uses the shorter LogError helper, so only the message, cut to 1000 characters,
                // is logged and not the request body.
                LogError(nameof(SubjectBankAccounts), e.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies to lump contracts the same AnNo matching used for bank accounts: stored matches
        /// are updated, new ones created and stored ones missing from the request removed. On any
        /// exception the full request is logged and false is returned, which Update ignores.
        /// </summary>
        private bool SubjectLumpContract(Subject subject)
        {
            try
            {
                // All of the subject's stored lump contracts are loaded here, with no type filter
                // applied in this code.
                List<THeSetSubjBc> thesSubjBc = _tHeSetSubjBcManager.GetLumpContractsBySubject(subject.Id).ToList();

                if (thesSubjBc != null && thesSubjBc.Count() > 0)
                {

                    if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                    {
                        foreach (SubjectLumpContract lumpContract in subject.LumpContracts)
                        {
                            if (thesSubjBc.Any(x => x.AnNo == lumpContract.AnNo))
                            {
                                // As with bank accounts, a matched entry is dropped from the
                                // working list so that only unmatched stored contracts reach the
                                // removal step.
                                thesSubjBc.RemoveAll(x => x.AnNo == lumpContract.AnNo);

                                var soubjLumpContract = _tHeSetSubjBcManager.GetLumpContractBySubjectAndAnNo(subject.Id, lumpContract.AnNo);
                                soubjLumpContract.AcContractNo = lumpContract.Contract;
                                // A missing DateFrom falls back to the current local time,
                                // DateTime.Now, while DateTo is copied as given, null included.
                                soubjLumpContract.AdDateFrom = lumpContract.DateFrom.HasValue ? lumpContract.DateFrom.Value : DateTime.Now;
                                soubjLumpContract.AdDateTo = lumpContract.DateTo;

                                _tHeSetSubjBcManager.Update(soubjLumpContract, UserClaimsHelper.Id(User));
                            }
                            else
                            {
                                CreateSubjectLumpContract(lumpContract, subject.Id);
                            }
                        }
                    }

                    // Any stored contract not named in the request is removed, including every
                    // stored one when the request list is null or empty.
                    if (thesSubjBc.Any())
                    {
                        thesSubjBc.ForEach(x => _tHeSetSubjBcManager.Remove(x));
                    }
                }
                else
                {
                    // With nothing stored, each request contract is created; a null or empty list
                    // leaves nothing to do.
                    if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                    {
                        foreach (SubjectLumpContract lumpContract in subject.LumpContracts)
                        {
                            CreateSubjectLumpContract(lumpContract, subject.Id);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the bank-account path, this log entry includes the whole request
                // serialized as JSON.
                LoggerExtensions.LogError(_logger, new LogModelOut
                {
                    Action = "SubjectLumpContract",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(subject),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }
        }

        /// <summary>
        /// Adds one account for the given subject with fixed values: AcActive "T", AcInclIbanprfx
        /// "T", type "D" and AcBnkAcctNo23 "S". AnNo is taken from the request unchanged, and the
        /// account number is trimmed with null kept.
        /// </summary>
        private void CreateSubjectBankAccount(SubjectBankCreateModel bankAccount, string subjectId)
        {
            _tHeSetSubjBankManager.Create(new THeSetSubjBank
            {
                AcSubject = subjectId.Trim(),
                AnNo = bankAccount.AnNo,
                AcActive = "T",
                AcInclIbanprfx = "T",
                AcBlocked = bankAccount.AcBlocked.BooleanToFlag(),
                AcType = "D",
                AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim(),
                AcBnkAcctNo23 = "S",
                AcDefault = bankAccount.AcDefault.BooleanToFlag(),
                AcBank = bankAccount.AcBank,
                AcNote = bankAccount.AcNote
            });
        }

        /// <summary>
        /// Creates every request account for a subject that has no stored type "D" rows. A null or
        /// empty list does nothing and returns true, and an exception returns false without
        /// logging.
        /// </summary>
        private bool CreateSubjectBankAccounts(Subject subject)
        {
            try
            {
                if (subject.SubjectBanks != null && subject.SubjectBanks.Count() > 0)
                {
                    foreach (SubjectBankCreateModel bankAccount in subject.SubjectBanks)
                    {
                        CreateSubjectBankAccount(bankAccount, subject.Id);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a type "P" contract. The subject id is written to AcSubjectP, AcSubject is set to
        /// "", and a missing DateFrom becomes DateTime.Now.
        /// </summary>
        private void CreateSubjectLumpContract(SubjectLumpContract subjLumpContract, string subjectId)
        {
            _tHeSetSubjBcManager.Create(new THeSetSubjBc
            {
                AcSubject = string.Empty,
                AnNo = subjLumpContract.AnNo,
                AcContractNo = subjLumpContract.Contract,
                AdDateFrom = subjLumpContract.DateFrom ?? DateTime.Now,
                AdDateTo = subjLumpContract.DateTo,
                AcType = "P",
                AcSubjectP = subjectId
            });
        }

        /// <summary>
        /// Returns the mapped subject with extra values added from four other managers. When the
        /// subject isn't found, the action returns null, which ASP.NET Core sends as an empty
        /// response.
        /// </summary>
        [HttpPost]
        [Route("GetById")]
        public ActionResult<Subject> GetById(GetByIdRequest model)
        {
            var subject = _subjectManager.GetById(model.Id);
            if (subject != null)
            {
                Subject retSubj = _mapper.Map<Subject>(subject);
                // Each GetById response carries the key returned by
                // _travelOrderManager.GetGoogleApiKey.
                retSubj.GoogleApiKey = _travelOrderManager.GetGoogleApiKey();
                // The email is read through the contact address manager, the store where
                // CreateOrUpdateSubjectEmail writes it.
                retSubj.Email = _subjectContactAddressManager.GetEmail(model.Id);
                // A missing remark leaves Note null through ?.
                retSubj.Note = _tHeSetSubjRemarkManager.GetBySubjectId(model.Id)?.AcNote;
                var thesSubj = _theSubjectManager.GetById(model.Id);
                if (thesSubj != null)
                {
                    // AcNcc is trimmed, and a null or empty value gives "". When the THeSetSubj
                    // row is missing, NationalClearingCode keeps whatever the mapping set.
                    retSubj.NationalClearingCode = !string.IsNullOrEmpty(thesSubj.AcNcc) ? thesSubj.AcNcc.Trim() : string.Empty;
                }

                return retSubj;
            }
            return null;
        }

        /// <summary>
        /// AJPES search for subjects
        /// </summary>
        [HttpPost]
        [Route("ajpes-search")]
        public async Task<ActionResult<List<AjpesSearchResponse>>> AjpesSearch([FromBody] AjpesSearchRequest request)
        {
            try
            {
                // The user's localization code as text. It is the fallback for forCountry and for
                // the country id lookup.
                var localization = SELTATIX.Contracts.Enums.Localization.CodeToString(UserClaimsHelper.Localization(User));
                var AjpesBranch = _appSettings.AjpesBranch;
                // An empty ForCountry falls back to the user's localization for the register
                // calls and for the country lookup below.
                var forCountry = string.IsNullOrEmpty(request.ForCountry) ? localization : request.ForCountry;
                var username = _appSettings.AjpesUsername;
                var password = _appSettings.AjpesPassword;
                var serialNo = _appSettings.AjpesSerialNo;

                // Get country lookup for address format
                var countriesLookup = _countryManager.Get().ToList();
                // The country whose trimmed ISO code equals forCountry supplies both the CountryId
                // of every result and the zip-code prefix.
                var thisCountry = countriesLookup.FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.Trim() == forCountry);
                var defaultCountryID = thisCountry?.AcCountry;
                // The prefix comes only from the forCountry match. If there is none, it stays null
                // and the concatenations below give zip codes such as "-1000".
                string zipCodePrefix = thisCountry?.AcIsocode;
                // The country id falls back in order: the forCountry match, then the localization
                // match, then the first country in the list, which leaves null only when the list
                // is empty.
                if (string.IsNullOrEmpty(defaultCountryID))
                {
                    defaultCountryID = countriesLookup.FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.Trim() == localization)?.AcCountry;
                }

                if (string.IsNullOrEmpty(defaultCountryID))
                {
                    defaultCountryID = countriesLookup.Select(c => c.AcCountry).FirstOrDefault();
                }

                // A new SOAP client is built per request for the ServiceSoap endpoint at the
                // configured CompRegUrl, and the per-row calls below reuse it.
                ServiceSoapClient client = new ServiceSoapClient(ServiceSoapClient.EndpointConfiguration.ServiceSoap, _appSettings.CompRegUrl);
                // Null search fields are sent as empty strings. MaxItems defaults to 30 and the
                // page argument is fixed at 1.
                var xmlResult = client.getCompRegUnit2(
                    request.RegNo ?? "",
                    request.Vat ?? "",
                    request.Name ?? "",
                    request.Street ?? "",
                    request.HouseNo ?? "",
                    request.City ?? "",
                    request.Municip ?? "",
                    request.ZipCode ?? "",
                    request.Town ?? "",
                    request.BankAccountNumbers ?? "",
                    request.Phone ?? "",
                    request.Fax ?? "",
                    forCountry,
                    request.MaxItems ?? 30,
                    1,
                    username,
                    password,
                    serialNo,
                    AjpesBranch);

                // AjpesHelper turns the XML reply into a DataSet. A null result or an empty first
                // table falls through to the empty list below.
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);

                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // The lambda captures count and increments it as ToList enumerates, so
                    // Selector numbers the rows 0, 1, 2 and so on in table order.
                    int count = 0;
                    // SubjectId and Name both take acFullName. The house number goes through
                    // ToIntStringIfPossible and gets acHouseNoAdd appended, so "012" and "a" give
                    // "12a" and CompleteAddress reads like "Main 12a, XX-1000 Town". The DataRow
                    // indexer returns DBNull, not null, for an empty cell, so VATPrefix is the
                    // trimmed cell text, possibly empty. WayOfSale is "Z" when that text is
                    // non-empty, else "K". A non-numeric anUnit throws and ends in the 500
                    // response.
                    var subjects = dataSet.Tables[0].AsEnumerable()
                        .Select(row => new AjpesSearchResponse
                        {
                            Selector = count++,
                            Unit = Convert.ToInt32(row["anUnit"].ToString().TrimEnd()),
                            SubjectId = row["acFullName"].ToString().TrimEnd(),
                            ShortName = row["acShortName"].ToString().TrimEnd(),
                            Name = row["acFullName"].ToString().TrimEnd(),
                            Street = row["acStreet"].ToString().TrimEnd(),
                            StreetNumber = ToIntStringIfPossible(row["acHouseNo"].ToString()) + row["acHouseNoAdd"].ToString().TrimEnd(),
                            Town = row["acPost"].ToString().TrimEnd(),
                            ZipCode = zipCodePrefix + "-" + row["acPostCode"].ToString().TrimEnd(),
                            CompleteAddress = row["acStreet"].ToString().TrimEnd() + " " +
                                ToIntStringIfPossible(row["acHouseNo"].ToString()) + row["acHouseNoAdd"].ToString().TrimEnd() + ", " +
                                zipCodePrefix + "-" + row["acPostCode"].ToString().TrimEnd() + " " + row["acPost"].ToString().TrimEnd(),
                            VAT = row["acVATCode"].ToString().TrimEnd(),
                            CountryId = defaultCountryID,
                            VATPrefix = row["acVATCodePrefix"] != null ? row["acVATCodePrefix"].ToString().Trim() : request.ForCountry,
                            WayOfSale = row["acVATCodePrefix"] != null && !string.IsNullOrEmpty(row["acVATCodePrefix"].ToString().Trim()) ? "Z" : "K",
                            RegNo = row["acRegNo"].ToString().TrimEnd()
                        })
                        .ToList();


                    // Enrich each subject with phone, fax, email, url from getCompRegContact
                    foreach (var subject in subjects)
                    {
                        // Get bank accounts
                        var bankResult = client.getCompRegBankAcct(forCountry, subject.RegNo, "", username, password, serialNo);
                        // The bank reply is converted the same way. All account numbers are joined
                        // with "," and no space, and blank ones are kept, whereas AjpesCompare
                        // uses ", " and drops blanks.
                        var bankDataSet = AjpesHelper.ConvertToDataSet(bankResult);
                        if (bankDataSet != null && bankDataSet.Tables.Count > 0 && bankDataSet.Tables[0].Rows.Count > 0)
                        {
                            var bankAccounts = bankDataSet.Tables[0].AsEnumerable()
                                .Select(row => row["acBnkAcctNo1"].ToString().TrimEnd());
                            subject.BankAccountNumbers = string.Join(",", bankAccounts);
                        }

                        // Contacts are looked up by unit number rather than RegNo. With the bank
                        // call this makes two calls per result, so 30 results cost 61 register
                        // calls. These calls have no try of their own, so one failure turns the
                        // whole search into a 500.
                        var contactResult = client.getCompRegContact(forCountry, subject.Unit, "", "", username, password, serialNo);
                        var contactDataSet = AjpesHelper.ConvertToDataSet(contactResult);
                        if (contactDataSet != null && contactDataSet.Tables.Count > 0 && contactDataSet.Tables[0].Rows.Count > 0)
                        {
                            var contacts = contactDataSet.Tables[0].AsEnumerable()
                                .Select(row => new
                                {
                                    Value = row["acPhone"].ToString().TrimEnd(),
                                    Type = row["acType"].ToString().TrimEnd()
                                }).ToList();

                            foreach (var contact in contacts)
                            {
                                // Types "1" and "6" both feed Phone, "3" goes to Fax, "5" to Url
                                // and "4" to Email, and other types are dropped. Several rows of
                                // one kind are joined with ", ", for example two phone rows give
                                // "a, b".
                                switch (contact.Type)
                                {
                                    case "1":
                                    case "6":
                                        subject.Phone = string.IsNullOrEmpty(subject.Phone) ? contact.Value : subject.Phone + ", " + contact.Value;
                                        break;
                                    case "3":
                                        subject.Fax = string.IsNullOrEmpty(subject.Fax) ? contact.Value : subject.Fax + ", " + contact.Value;
                                        break;
                                    case "5":
                                        subject.Url = string.IsNullOrEmpty(subject.Url) ? contact.Value : subject.Url + ", " + contact.Value;
                                        break;
                                    case "4":
                                        subject.Email = string.IsNullOrEmpty(subject.Email) ? contact.Value : subject.Email + ", " + contact.Value;
                                        break;
                                }
                            }
                        }
                    }

                    return Ok(subjects);
                }

                // A null conversion result or a reply with no rows gives 200 with an empty list
                // rather than an error.
                return Ok(new List<AjpesSearchResponse>());
            }
            catch (Exception ex)
            {
                // Exception details go only to the log. The client receives a fixed message with
                // status 500.
                _logger.LogError(ex, "Error in AjpesSearch");
                return StatusCode(500, new { Message = "Error occurred while searching AJPES" });
            }
        }

        /// <summary>
        /// Tries to parse a house number string into an integer and return it as a string.
        /// If not parsable returns the original trimmed input.
        /// </summary>
        private string ToIntStringIfPossible(string input)
        {
            if (input != null)
            {
                input = input.Trim();
                {
                    try
                    {
                        // int.Parse drops leading zeros and accepts surrounding whitespace and a
                        // sign, so "007" returns "7" and "+5" returns "5". Input such as "12a", ""
                        // or a number beyond int range throws and is caught.
                        var n = int.Parse(input);
                        return n.ToString();
                    }
                    catch (Exception) { }
                }
            }

            // When parsing fails the trimmed text is returned, because input was reassigned above;
            // null input comes back as null.
            return input;
        }

        /// <summary>
        /// AJPES compare for subject
        /// </summary>
        [HttpPost]
        [Route("ajpes-compare")]
        public ActionResult<AjpesCompareResponse> AjpesCompare([FromBody] AjpesCompareRequest request)
        {
            // Finds one company by RegNo or Vat, then collects its details through nine more
            // register calls. Each of those calls catches its own exception, so a failing call
            // leaves its field empty instead of failing the response.
            try
            {
                var localization = SELTATIX.Contracts.Enums.Localization.CodeToString(UserClaimsHelper.Localization(User));
                var forCountry = string.IsNullOrEmpty(request.ForCountry) ? localization : request.ForCountry;
                var AjpesBranch = _appSettings.AjpesBranch;
                var username = _appSettings.AjpesUsername;
                var password = _appSettings.AjpesPassword;
                var serialNo = _appSettings.AjpesSerialNo;

                // Get country lookup for address format
                var countriesLookup = _countryManager.Get().ToList();
                var thisCountry = countriesLookup.FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.Trim() == forCountry);
                // Unlike the search, a missing country match uses forCountry itself as the
                // zip-code prefix.
                var zipCodePrefix = thisCountry?.AcIsocode ?? forCountry;

                ServiceSoapClient client = new ServiceSoapClient(ServiceSoapClient.EndpointConfiguration.ServiceSoap, _appSettings.CompRegUrl);

                // Main search call - get basic company data
                var xmlResult = client.getCompRegUnit2(
                    request.RegNo ?? "",
                    request.Vat ?? "",
                    "",  // name
                    "",  // street
                    "",  // houseNo
                    "",  // city
                    "",  // municipality
                    "",  // zipCode
                    "",  // town
                    "",  // bankAccounts
                    "",  // phone
                    "",  // fax
                    forCountry,
                    1,   // maxItems
                    1,   // page
                    username,
                    password,
                    serialNo,
                    AjpesBranch);

                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);

                // No match gives 200 with an empty AjpesCompareResponse, so callers distinguish
                // "not found" by its empty fields.
                if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
                {
                    return Ok(new AjpesCompareResponse());
                }

                // Only the first row is read; the request asked for at most one item.
                var row = dataSet.Tables[0].Rows[0];
                var unit = Convert.ToInt32(row["anUnit"].ToString().TrimEnd());
                var regNo = row["acRegNo"].ToString().TrimEnd();
                var vat = row["acVATCode"].ToString().TrimEnd();
                // Here a blank cell, including DBNull read as "", falls back to forCountry; for
                // example, an empty prefix with forCountry "XX" gives "XX".
                var vatPrefix = !string.IsNullOrWhiteSpace(row["acVATCodePrefix"]?.ToString())
                    ? row["acVATCodePrefix"].ToString().Trim()
                    : forCountry;

                // The address is street plus normalised house number and suffix, trimmed so that a
                // missing street leaves no leading space. ZipCode is the prefix, "-" and the
                // postal code.
                var response = new AjpesCompareResponse
                {
                    Name = row["acFullName"].ToString().TrimEnd(),
                    ShortName = row["acShortName"].ToString().TrimEnd(),
                    Address = (row["acStreet"].ToString().TrimEnd() + " " +
                        ToIntStringIfPossible(row["acHouseNo"].ToString()) + row["acHouseNoAdd"].ToString().TrimEnd()).Trim(),
                    ZipCode = zipCodePrefix + "-" + row["acPostCode"].ToString().TrimEnd(),
                    VAT = vat,
                    VATPrefix = vatPrefix,
                    RegNo = regNo,
                    PostName = row["acPost"].ToString().TrimEnd()
                };

                // MainActivityCode and Skis are looked up by VAT code, bank accounts by RegNo, and
                // the remaining six calls by the unit number read from the main row.
                response.MainActivityCode = FetchAjpesMainActivityCode(client, forCountry, vat, username, password, serialNo);
                response.Skis = FetchAjpesSkis(client, forCountry, vat, username, password, serialNo);
                response.BankAccountNumbers = FetchAjpesBankAccounts(client, forCountry, regNo, username, password, serialNo);
                // Contacts and subject data are written directly onto response rather than
                // returned as values.
                FetchAjpesContacts(client, forCountry, unit, username, password, serialNo, response);
                FetchAjpesSubjectData(client, forCountry, unit, username, password, serialNo, response);
                response.ActivityCodes = FetchAjpesActivityCodes(client, forCountry, unit, username, password, serialNo);
                response.Founders = FetchAjpesFounders(client, forCountry, unit, username, password, serialNo);
                response.Representatives = FetchAjpesRepresentatives(client, forCountry, unit, username, password, serialNo);
                response.SupervisoryBoard = FetchAjpesSupervisoryBoard(client, forCountry, unit, username, password, serialNo);

                return Ok(response);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in AjpesCompare");
                return StatusCode(500, new { Message = "Error occurred while fetching AJPES compare data" });
            }
        }

        /// <summary>
        /// Every Fetch helper receives forCountry through its localization parameter, logs any
        /// exception as a warning and returns "" or leaves the response fields unset. A register
        /// failure therefore degrades one field without stopping the others.
        /// </summary>
        private string FetchAjpesMainActivityCode(ServiceSoapClient client, string localization, string vatCode, string username, string password, string serialNo)
        {
            try
            {
                var result = client.getCompRegUnit_ActivityCode(localization, vatCode, username, password, serialNo);
                // A null reply becomes ""; otherwise the service text is returned trimmed.
                return result?.Trim() ?? "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES MainActivityCode");
                return "";
            }
        }

        private string FetchAjpesSkis(ServiceSoapClient client, string localization, string vatCode, string username, string password, string serialNo)
        {
            try
            {
                var result = client.getCompRegUnit_SKIS(localization, vatCode, username, password, serialNo);
                // Same handling as the activity code: a null reply becomes "" and anything else is
                // trimmed.
                return result?.Trim() ?? "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES SKIS");
                return "";
            }
        }

        private string FetchAjpesBankAccounts(ServiceSoapClient client, string localization, string regNo, string username, string password, string serialNo)
        {
            try
            {
                var xmlResult = client.getCompRegBankAcct(localization, regNo, "", username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Blank account numbers are filtered out and the rest joined with ", "; for
                    // example, rows "A", "" and "B" give "A, B".
                    var bankAccounts = dataSet.Tables[0].AsEnumerable()
                        .Select(row => row["acBnkAcctNo1"].ToString().TrimEnd())
                        .Where(v => !string.IsNullOrEmpty(v));
                    return string.Join(", ", bankAccounts);
                }
                return "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES bank accounts");
                return "";
            }
        }

        private void FetchAjpesContacts(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo, AjpesCompareResponse response)
        {
            try
            {
                var xmlResult = client.getCompRegContact(localization, unit, "", "", username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Every contact row is read, using the same type-to-field rules as
                    // AjpesSearch, and values are appended to whatever response already holds.
                    foreach (System.Data.DataRow row in dataSet.Tables[0].Rows)
                    {
                        var contactValue = row["acPhone"].ToString().TrimEnd();
                        var contactType = row["acType"].ToString().TrimEnd();
                        
                        switch (contactType)
                        {
                            case "1":
                            case "6":
                                response.Phone = string.IsNullOrEmpty(response.Phone) ? contactValue : response.Phone + ", " + contactValue;
                                break;
                            case "3":
                                response.Fax = string.IsNullOrEmpty(response.Fax) ? contactValue : response.Fax + ", " + contactValue;
                                break;
                            case "5":
                                response.Url = string.IsNullOrEmpty(response.Url) ? contactValue : response.Url + ", " + contactValue;
                                break;
                            case "4":
                                response.Email = string.IsNullOrEmpty(response.Email) ? contactValue : response.Email + ", " + contactValue;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES contacts");
            }
        }

        private void FetchAjpesSubjectData(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo, AjpesCompareResponse response)
        {
            try
            {
                var xmlResult = client.getCompRegSubj(localization, unit, username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Columns are checked first because the DataRow indexer throws for a missing
                    // column; an absent column gives "".
                    var row = dataSet.Tables[0].Rows[0];
                    response.Activity = dataSet.Tables[0].Columns.Contains("acActivity") ? row["acActivity"].ToString().TrimEnd() : "";
                    response.LegalForm = dataSet.Tables[0].Columns.Contains("acLegalForm") ? row["acLegalForm"].ToString().TrimEnd() : "";
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES subject data");
            }
        }

        private string FetchAjpesActivityCodes(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo)
        {
            try
            {
                var xmlResult = client.getCompRegOtherActivity(localization, unit, "", username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Codes come from the acActivityCode column of getCompRegOtherActivity, with
                    // blanks dropped and the rest joined with ", ".
                    var activityCodes = dataSet.Tables[0].AsEnumerable()
                        .Select(row => row["acActivityCode"].ToString().TrimEnd())
                        .Where(v => !string.IsNullOrEmpty(v));
                    return string.Join(", ", activityCodes);
                }
                return "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES activity codes");
                return "";
            }
        }

        private string FetchAjpesFounders(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo)
        {
            try
            {
                var xmlResult = client.getCompRegFounders(localization, unit, 0, username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Founder names come from acName, with blanks dropped and the rest joined with
                    // ", ". The representatives and supervisory board helpers below read the same
                    // column the same way.
                    var founders = dataSet.Tables[0].AsEnumerable()
                        .Select(row => row["acName"].ToString().TrimEnd())
                        .Where(v => !string.IsNullOrEmpty(v));
                    return string.Join(", ", founders);
                }
                return "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES founders");
                return "";
            }
        }

        private string FetchAjpesRepresentatives(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo)
        {
            try
            {
                // Passes the same fixed 0 as its third argument as the founders call does.
                var xmlResult = client.getCompRegRepresent(localization, unit, 0, username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    var representatives = dataSet.Tables[0].AsEnumerable()
                        .Select(row => row["acName"].ToString().TrimEnd())
                        .Where(v => !string.IsNullOrEmpty(v));
                    return string.Join(", ", representatives);
                }
                return "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES representatives");
                return "";
            }
        }

        private string FetchAjpesSupervisoryBoard(ServiceSoapClient client, string localization, int unit, string username, string password, string serialNo)
        {
            try
            {
                // The supervisory board call follows the founders and representatives pattern,
                // with its own warning text when it fails.
                var xmlResult = client.getCompRegSubjSupervBoard(localization, unit, 0, username, password, serialNo);
                var dataSet = AjpesHelper.ConvertToDataSet(xmlResult);
                if (dataSet?.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    var boardMembers = dataSet.Tables[0].AsEnumerable()
                        .Select(row => row["acName"].ToString().TrimEnd())
                        .Where(v => !string.IsNullOrEmpty(v));
                    return string.Join(", ", boardMembers);
                }
                return "";
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to fetch AJPES supervisory board");
                return "";
            }
        }

        /// <summary>
        /// Passes both the VAT and SubjectToIgnore to the manager and maps a hit to PaSubject. No
        /// hit returns null, which produces an empty response.
        /// </summary>
        [HttpPost]
        [Route("GetSubjectWithVAT")]
        public ActionResult<PaSubject> GetSubjectWithVAT(VATCheckRequest model)
        {
            var subject = _subjectManager.GetSubjectWithVAT(model.VAT, model.SubjectToIgnore);
            if (subject != null)
            {
                return _mapper.Map<PaSubject>(subject);
            }
            return null;
        }


        /// <summary>
        /// Profession lookup items for select2 dropdowns
        /// </summary>
        [HttpGet]
        [Route("profession-lookupitems")]
        public ActionResult<IEnumerable<ProfessionLookupItemsResult>> ProfessionLookupItems(string searchTerm)
        {
            try
            {
                // ToList runs the query inside the try, so errors raised while enumerating are
                // also caught. Failures give 200 with an empty list.
                return _subjectService.GetProfessionLookupItems(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError(nameof(ProfessionLookupItems), e.Message);
                return new List<ProfessionLookupItemsResult>();
            }
        }

        /// <summary>
        /// Education performers lookup items for select2 dropdowns
        /// </summary>
        [HttpGet]
        [Route("education-performers-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> EducationPerformersLookupItems(string searchTerm)
        {
            try
            {
                // The route segment is optional, so searchTerm can be null when the client leaves
                // it out; errors give an empty list.
                return _subjectService.GetEducationPerformersLookupItems(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError(nameof(EducationPerformersLookupItems), e.Message);
                return new List<Select2Response>();
            }
        }

        [HttpGet]
        [Route("distance-subject-filtered")]
        public ActionResult<IEnumerable<PaSubject>> GetDistanceSubjectFiltered(string search)
        {
            try
            {
                var subjects = _subjectService.GetDistanceSubjectFiltered(search);
                // A null result from the service is turned into an empty list.
                return subjects != null ? subjects.ToList() : new List<PaSubject>();
            }
            catch (Exception e)
            {
                LogError(nameof(GetDistanceSubjectFiltered), e.Message);
                return new List<PaSubject>();
            }
        }

        [HttpGet]
        [Route("getfilteredbuyers-lookup")]
        public ActionResult<IEnumerable<BuyerLookupItem>> GetFilteredBuyersLookup(string searchTerm = "")
        {
            // searchTerm defaults to "" when the query string omits it. There is no try here, so
            // an exception leaves the action unhandled.
            var queryData = _subjectManager.GetFilteredBuyers(searchTerm);
            // AcSubject is passed through untrimmed, while Name and Vat are trimmed.
            var result = queryData
                .Select(x => new BuyerLookupItem()
                {
                    Subject = x.AcSubject,
                    Name = x.AcName2.Trim(),
                    Vat = x.AcCode.Trim()
                }).ToList();

            return result;
        }

        /// <summary>
        /// Stores the uploaded file in the user's import folder, replacing any file with the same
        /// name, then parses it through ProcessedSubjects. An invalid model state or an empty file
        /// skips storing and passes "" on, so the path read is the import folder itself.
        /// </summary>
        [HttpPost]
        [Route("upload-subjects-import-file")]
        public async Task<ActionResult<SubjectsImportSortedData>> UploadSubjectsImportFile(IFormFile file)
        {
            var filaName = "";
            var filePath = "";
            if (ModelState.IsValid)
            {
                if (file != null && file.Length > 0)
                {
                    // GetFileName keeps only the last segment of the client's name; for example,
                    // "a/b/subjects.xlsx" becomes "subjects.xlsx".
                    filaName = Path.GetFileName(file.FileName);
                    var importDirectory = GetImportDirectoryPath();

                    if (!Directory.Exists(importDirectory))
                    {
                        Directory.CreateDirectory(importDirectory);
                    }

                    filePath = Path.Combine(importDirectory, filaName);

                    // An existing file is deleted before the new one is written, so re-uploading a
                    // name replaces the old content.
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }

                    using (var fileStream = new System.IO.FileStream(filePath, FileMode.Create))
                    {
                        await file.CopyToAsync(fileStream);
                    }
                }
            }

            // The file is read back by name through ProcessedSubjects, which rebuilds the same
            // folder from the user's claims.
            return await ProcessedSubjects(filaName);
        }

        /// <summary>
        /// Same flow as the multipart upload, but the file arrives as base64 text in a JSON body.
        /// Missing content or name gives 400 before anything is written.
        /// </summary>
        [HttpPost]
        [Route("upload-subjects-import-file-base64")]
        public async Task<ActionResult<SubjectsImportSortedData>> UploadSubjectsImportFileBase64([FromBody] UploadFileBase64Request request)
        {
            var filaName = "";
            string filePath = "";

            if (request == null || string.IsNullOrEmpty(request.Base64Content) || string.IsNullOrEmpty(request.FileName))
            {
                return BadRequest("File data is required");
            }

            if (ModelState.IsValid)
            {
                filaName = Path.GetFileName(request.FileName);
                try
                {
                    // Decode base64 content
                    var fileBytes = Convert.FromBase64String(request.Base64Content);

                    // Save file to disk
                    var importDirectory = GetImportDirectoryPath();

                    if (!Directory.Exists(importDirectory))
                    {
                        Directory.CreateDirectory(importDirectory);
                    }

                    filePath = Path.Combine(importDirectory, filaName);

                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }

                    await System.IO.File.WriteAllBytesAsync(filePath, fileBytes);
                }
                catch (Exception ex)
                {
                    // Invalid base64, which makes FromBase64String throw FormatException, or an
                    // I/O error returns 400 with the exception message.
                    return BadRequest($"Error saving file: {ex.Message}");
                }
            }

            // When ModelState is invalid, nothing is saved and "" is passed on, as in the
            // multipart upload.
            return await ProcessedSubjects(filaName);
        }

        /// <summary>
        /// Builds ContentRoot/Data/Import/&lt;localization&gt;/Data/Company/&lt;domain&gt;/import
        /// from the user's claims, so files of different localizations and domains go to separate
        /// folders.
        /// </summary>
        private string GetImportDirectoryPath()
        {
            var localization = SELTATIX.Contracts.Enums.Localization.CodeToString(UserClaimsHelper.Localization(User));
            string reportPath =
                Path.Combine(_hostEnvironment.ContentRootPath,
                    "Data", "Import");
            return Path.Combine(
                new string[]
                {
                    reportPath,
                    localization,
                    "Data",
                    "Company",
                    UserClaimsHelper.Domain(User),
                    "import"
                });
        }

        /// <summary>
        /// Also a POST endpoint of its own, so a file already uploaded can be parsed again by name.
        /// It returns 200 in every case and reports failures in the body.
        /// </summary>
        [HttpPost]
        [Route("processed-subjects")]
        public async Task<ActionResult<SubjectsImportSortedData>> ProcessedSubjects(string fileName)
        {
            var importDirectory = GetImportDirectoryPath();
            // GetFileName strips any folder part, so only files directly inside the user's import
            // folder are read.
            string filePath = Path.Combine(importDirectory, Path.GetFileName(fileName));

            var processResponse = new SubjectsImportSortedData();

            try
            {
                // The Excel helper parses with the user's localization code, and AutoMapper turns
                // its rows into ImportSubject objects.
                List<ImportSubject> subjectsParsed =
                    _mapper.Map<List<ImportSubject>>(ExcelSubjectsHelper.GetImportSubjectsDataFromExcelFile(filePath, UserClaimsHelper.Localization(User)));
                var errors = new List<ValidationError>();

                foreach (var parsedSubj in subjectsParsed)
                {
                    // Rows are validated one at a time. Validation also rewrites invalid T/F flags
                    // to "F" on the row itself, and that corrected row is what gets sorted.
                    var dataValidResult = await IsSubjectDataValid(parsedSubj);

                    if (!dataValidResult.Success)
                    {
                        parsedSubj.HasErrors = true;
                        errors.AddRange(dataValidResult.Errors);
                    }
                }

                // Sorting replaces processResponse entirely, which is why validation errors are
                // attached after it.
                processResponse = SortImportedSubjects(new SubjectImportData
                {
                    Subjects = subjectsParsed
                });

                if (errors.Any())
                {
                    // Each error becomes "Row <Id>, Column <name>"; for example, row 4 with an
                    // unknown country gives "Row 4, Column AcCountry". One row can add several
                    // entries. This also resets the ProcessingSuccess value that sorting set to
                    // true.
                    processResponse.Errors = errors.Select(e => $"Row {e.Id}, Column {e.ColumnName}").ToList();
                    processResponse.ProcessingSuccess = false;
                }
            }
            catch (Exception)
            {

                // Any parse or validation exception yields 200 with ErrorMessage "Error" and all
                // other fields at their defaults.
                processResponse.ErrorMessage = "Error";
            }

            return Ok(processResponse);
        }

        /// <summary>
        /// Rows flagged HasErrors go to InvalidSubjects. Other rows go to SubjectsToUpdate when
        /// _subjectManager finds their AcSubject, and to SubjectsToInsert otherwise. Each list
        /// receives an AutoMapper copy rather than the parsed instance.
        /// </summary>
        private SubjectsImportSortedData SortImportedSubjects(SubjectImportData importedSubjects)
        {
            List<ImportSubject> subjList = importedSubjects.Subjects;

            var response = new SubjectsImportSortedData()
            {
                SubjectsToInsert = new List<ImportSubject>(),
                SubjectsToUpdate = new List<ImportSubject>(),
                InvalidSubjects = new List<ImportSubject>(),
                Errors = new List<string>()
            };

            try
            {
                foreach (var subj in subjList)
                {
                    // if syntax errors
                    if (subj.HasErrors)
                    {
                        response.InvalidSubjects.Add(_mapper.Map<ImportSubject>(subj));
                        continue;
                    }
                    // Runs one lookup per valid row, using AcSubject exactly as parsed.
                    var existSubj = _subjectManager.GetById(subj.AcSubject);
                    // if subj exists
                    if (existSubj != null)
                    {
                        response.SubjectsToUpdate.Add(_mapper.Map<ImportSubject>(subj));
                        continue;
                    }
                    else
                    {
                        response.SubjectsToInsert.Add(_mapper.Map<ImportSubject>(subj));
                        continue;
                    }
                }

                if (response.Errors.Any())
                {
                    return new SubjectsImportSortedData() { ProcessingSuccess = false, Errors = response.Errors };
                }

                response.ProcessingSuccess = true;
                return response;
            }
            catch (Exception e)
            {
                LoggerExtensions.LogError(_logger, new LogModelOut
                {
                    Action = "SortImportedSubjects",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(importedSubjects),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                // On exception the lists filled so far are returned with the message, and
                // ProcessingSuccess stays false.
                response.ErrorMessage = e.Message;
                return response;
            }
        }

        /// <summary>
        /// Writes the rows the client sends back without validating them again. It returns 200 in
        /// both cases, with the exception message in Data on failure.
        /// </summary>
        [HttpPost]
        [Route("process-subjects")]
        public ActionResult<object> ProcessSubjects([FromBody] List<ImportSubject> subjects)
        {
            var result = InsertAndUpdateSubjects(new SubjectImportData
            {
                Subjects = subjects
            });

            if (result.ProcessingSuccess)
            {
                return Ok(new { Success = true });
            }

            return Ok(new { Success = false, Data = result.ErrorMessage });
        }

        /// <summary>
        /// For each row, ensures the post code exists, then creates a THeSetSubj when none is
        /// stored for AcSubject or maps the import onto the stored row and updates it. One Save at
        /// the end covers all rows, and an exception at any row skips the Save and returns
        /// ProcessingSuccess false.
        /// </summary>
        private SubjectsImportSortedData InsertAndUpdateSubjects(SubjectImportData subjects)
        {
            try
            {
                subjects.Subjects.ForEach(subject =>
                {
                    // The post entry is requested with the row's AcPost and an empty town name.
                    _postManager.EnsureExists(subject.AcPost, string.Empty);
                    var savedSubject = _theSubjectManager.GetById(subject.AcSubject);
                    if (savedSubject == null)
                    {
                        // Create takes no user id, unlike the Update call below.
                        _theSubjectManager.Create(_mapper.Map<THeSetSubj>(subject));
                    }
                    else
                    {
                        // The two-argument Map writes the import onto the loaded entity, so
                        // members the map doesn't set keep their stored values.
                        _theSubjectManager.Update(_mapper.Map<ImportSubject, THeSetSubj>(subject, savedSubject), UserClaimsHelper.Id(User));
                    }
                });

                // Runs only after every row has been handled; an exception in the loop goes
                // straight to the catch and skips it.
                _unitOfWork.Save();
                return new SubjectsImportSortedData() { ProcessingSuccess = true };
            }
            catch (Exception e)
            {
                LoggerExtensions.LogError(_logger, new LogModelOut
                {
                    Action = "InsertAndUpdateSubjects",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(subjects),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });

                return new SubjectsImportSortedData()
                {
                    ProcessingSuccess = false,
                    ErrorMessage = e.Message
                };
            }
        }

        /// <summary>
        /// Picks the template from the user's localization code; for example, code SI reads "SUB
        /// import SI.xlsx" from ExcelTemplates under the content root. The client receives it named
        /// SubjectImportTemplate.xlsx.
        /// </summary>
        [HttpGet]
        [Route("download-subjects-import-template")]
        public IActionResult DownloadSubjectsImportTemplate()
        {
            var localization = UserClaimsHelper.Localization(User);
            var fileName = $"SUB import {localization}.xlsx";
            string filePath = Path.Combine(_hostEnvironment.ContentRootPath, "ExcelTemplates", fileName);
            return PhysicalFile(filePath, "application/octet-stream", "SubjectImportTemplate.xlsx");
        }

        /// <summary>
        /// Validates one row on demand and returns 200 with Success and the error list. Success is
        /// derived from the error count, which matches DataValidation.Success.
        /// </summary>
        [HttpPost]
        [Route("subject-validation")]
        public async Task<ActionResult<object>> SubjetValidation([FromBody] ImportSubject subject)
        {
            var validationResult = await IsSubjectDataValid(subject);

            return Ok(new { Success = !validationResult.Errors.Any(), Data = validationResult.Errors });
        }

        /// <summary>
        /// Collects one ValidationError per failed rule, tagged with the row Id and column name, so
        /// one column can appear more than once. It also changes six T/F flags on the row in place.
        /// The method contains no await, so it completes synchronously.
        /// </summary>
        private async Task<DataValidation> IsSubjectDataValid(ImportSubject subject)
        {
            var errors = new List<ValidationError>();

            // AcSubject is required and may be at most 30 characters; 31 characters fails.
            if (string.IsNullOrEmpty(subject.AcSubject))
            {
                errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSubject" });
            }
            else if (subject.AcSubject.Length > 30)
            {
                errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSubject" });
            }

            // Every row needs a country known to the country manager.
            var country = _countryManager.GetById(subject.AcCountry);
            if (country == null)
            {
                errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcCountry" });
            }

            // Way of sale "Z" requires a known VAT prefix. For BA users the PIN prefix is checked
            // instead, and the error names AcPincodePrefix.
            if (subject.AcWayOfSale == "Z")
            {
                var checkVatCountry = _countryManager.GetByVATCode(subject.AcVatCodePrefix);
                if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.BA)
                {
                    checkVatCountry = _countryManager.GetByVATCode(subject.AcPincodePrefix);
                }
                if (checkVatCountry == null)
                {
                    string colName = UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.BA ? "AcPincodePrefix" : "AcVatCodePrefix";
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = colName });
                }
            }

            // Any value other than exactly "T" or "F", such as "t", "" or null, is replaced with
            // "F" on the row. The buyer and supplier rules below then see the corrected value.
            if (subject.AcBuyer != "T" && subject.AcBuyer != "F")
            {
                subject.AcBuyer = "F";
            }

            if (subject.AcSupplier != "T" && subject.AcSupplier != "F")
            {
                subject.AcSupplier = "F";
            }

            if (subject.AcBank != "T" && subject.AcBank != "F")
            {
                subject.AcBank = "F";
            }

            if (subject.AcMunicipality != "T" && subject.AcMunicipality != "F")
            {
                subject.AcMunicipality = "F";
            }

            if (subject.AcWarehouse != "T" && subject.AcWarehouse != "F")
            {
                subject.AcWarehouse = "F";
            }

            if (subject.AcDept != "T" && subject.AcDept != "F")
            {
                subject.AcDept = "F";
            }

            // Allowed values depend on the user's localization, and other localizations skip these
            // checks entirely. An empty value passes here and is caught only by the buyer and
            // supplier rules below; for SI, a supplier method "X" fails while "E" passes.
            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.SI)
            {
                if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
                if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "F" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "U" && subject.AcSuppSaleMet != "N" && subject.AcSuppSaleMet != "E" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            // BA accepts the codes "1" and "2" for the supplier sale method in addition to "K".
            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.BA)
            {
                if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
                if (subject.AcSuppSaleMet != "1" && subject.AcSuppSaleMet != "2" && subject.AcSuppSaleMet != "K" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            // MK also allows "S" and "B" as a way of sale.
            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.MK)
            {
                if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && subject.AcWayOfSale != "S" && subject.AcWayOfSale != "B" && !string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
                if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "U" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "N" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
                if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "F" && subject.AcSuppSaleMet != "K" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.ME)
            {
                if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
                if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "N" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            // A buyer must have a way of sale; for example, a buyer with an empty AcWayOfSale
            // passes the localization check above but fails here.
            if (subject.AcBuyer == "T")
            {
                if (string.IsNullOrEmpty(subject.AcWayOfSale))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcWayOfSale" });
                }
            }

            // A supplier must have a supplier sale method, for the same reason.
            if (subject.AcSupplier == "T")
            {
                if (string.IsNullOrEmpty(subject.AcSuppSaleMet))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSuppSaleMet" });
                }
            }

            // A given AcSKIS must exist in the CIS manager, and an empty one is not checked.
            if (!string.IsNullOrEmpty(subject.AcSKIS))
            {
                var cisExists = _tHeSetSubjCisManager.GetById(subject.AcSKIS);
                if (cisExists == null)
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSKIS" });
                }
            }

            if (!string.IsNullOrEmpty(subject.AcActivityCode))
            {
                var naceExists = _tHeSetSubjNaceManager.GetById(subject.AcActivityCode);
                if (naceExists == null)
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcActivityCode" });
                }
            }

            // The SWIFT code may have up to 12 characters; 13 fails.
            if (!string.IsNullOrEmpty(subject.AcSwiftcode) && subject.AcSwiftcode.Length > 12)
            {
                errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcSwiftcode" });
            }

            if (!string.IsNullOrEmpty(subject.AcXmldocType))
            {
                string[] validVals = { "P", "K", "E" };
                // The check is case-insensitive because the value is upper-cased first, so "p"
                // passes while "PK" fails on length.
                if (subject.AcXmldocType.Length > 1 || !validVals.Contains(subject.AcXmldocType.ToUpper()))
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcXmldocType" });
                }
            }

            // The trimmed IBAN prefix must be exactly 2 characters; " AB " passes and "A" fails.
            if (!string.IsNullOrEmpty(subject.AcIbanprefix) && subject.AcIbanprefix.Trim().Length != 2)
            {
                errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcIbanprefix" });
            }

            // This check runs whatever the way of sale. With "Z", a BA user and an unknown
            // non-empty VAT prefix, for example, it adds a second AcVatCodePrefix error on top of
            // the one above.
            if (!string.IsNullOrEmpty(subject.AcVatCodePrefix))
            {
                var vatCodeCountry = _countryManager.GetByVATCode(subject.AcVatCodePrefix);
                if (vatCodeCountry == null)
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcVatCodePrefix" });
                }
            }

            // The PIN prefix is also resolved through GetByVATCode. For BA with "Z", an unknown
            // value is reported twice in the same way.
            if (!string.IsNullOrEmpty(subject.AcPincodePrefix))
            {
                var pinCodeCountry = _countryManager.GetByVATCode(subject.AcPincodePrefix);
                if (pinCodeCountry == null)
                {
                    errors.Add(new ValidationError { Id = subject.Id, ColumnName = "AcPincodePrefix" });
                }
            }

            return new DataValidation
            {
                Success = !errors.Any(),
                Errors = errors
            };
        }

        /// <summary>
        /// Logs without the request body. The message is cut to 1000 characters, so a
        /// 1500-character message keeps its first 1000.
        /// </summary>
        void LogError(string action, string message)
        {
            LoggerExtensions.LogError(_logger, new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelType.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
