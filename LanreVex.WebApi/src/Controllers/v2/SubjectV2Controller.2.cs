/*
 * Serves the v2 subject endpoints: editing a subject with its e-mail, bank accounts and lump
 * contracts, reading one subject, searching the AJPES company register over SOAP, lookup lists,
 * and a spreadsheet import. Update runs its steps in a fixed order and commits through the shared
 * unit of work after each stage, so earlier stages stay saved when a later one fails. The import
 * takes three calls: an upload stores the file under a folder built from the caller's localization
 * and domain claims and then parses and validates it, rows are sorted into insert, update or
 * invalid lists, and process-subjects writes the rows it is sent. Most failures are logged and
 * turned into an error flag or an empty result instead of an exception.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.CompRegServiceReference;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

#endregion

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// Every action needs an authenticated user, whose claims (id, username, domain, localization)
/// supply the audit id passed to the managers, the log entries, the import folder and the
/// localization-specific rules.
/// </summary>
[Authorize]
[ApiController]
[Route("api/v2/subject")]
public class SubjectV2Controller(ISubjectV2Service subjectService,
        ILogger<AuthenticationController> logger,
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
        IOptions<AppSettings> appSettings,
        IHostEnvironment hostEnvironment,
        IPostManager postManager,
        ITHeSetSubjCisManager tHeSetSubjCisManager,
        ITHeSetSubjNaceManager tHeSetSubjNaceManager
    )
    : ControllerBase
{
    /// <summary>
    /// Read once when the controller is created; only AjpesSearch uses it, for the register
    /// credentials, serial number and branch.
    /// </summary>
    private readonly AppSettings _appSettings = appSettings.Value;

    /// <summary>
    /// Saving is set to SUB, SBA or SLC just before each unitOfWork.Save, so when a save throws,
    /// the response shows which stage was being committed. A failed bank-account sync returns
    /// ShowError after the SUB stage is already committed, and lump contracts are then left as they
    /// were. Exceptions that reach this method are logged with the whole request as JSON and also
    /// give ShowError.
    /// </summary>
    [HttpPost]
    [Route("Update")]
    public SubjectUpdateResponse Update([FromBody] Subject subject)
    {
        var subjectResult = new SubjectUpdateResponse();

        try
        {
            // UpdateSubject passes its exceptions on, so a failed subject update stops the remark,
            // e-mail, bank and contract steps that follow.
            subjectResult.SubjectId = UpdateSubject(subject, UserClaimsHelper.Id(User));

            // The remark comes from subject.Note and is written under the caller's user id before
            // the first Save.
            tHeSetSubjRemarkManager.Save(UserClaimsHelper.Id(User), subject.Id, subject.Note);

            // Catches its own errors and returns false; the result is not read here, so the update
            // goes on either way.
            CreateOrUpdateSubjectEmail(subject);

            subjectResult.Saving = "SUB";
            unitOfWork.Save();

            // SubjectBankAccounts has already logged its error when it returns false; the method
            // then stops before the SBA save and before any lump-contract change.
            if (!SubjectBankAccounts(subject))
            {
                subjectResult.ShowError = true;
                return subjectResult;
            }

            subjectResult.Saving = "SBA";
            unitOfWork.Save();

            // SubjectLumpContract logs and returns false on error; the result is not read here, so
            // the SLC save still runs.
            SubjectLumpContract(subject);

            subjectResult.Saving = "SLC";
            unitOfWork.Save();

            // Called only after all three saves have run.
            subjectManager.FillSubjLumpField(subject.Id);

            return subjectResult;

        }
        catch (Exception ex)
        {
            // Request holds the whole subject serialized as JSON, so the log keeps every field the
            // client sent.
            logger.LogError(new LogModelOut
            {
                Action = "Update",
                Area = LogArea.BACKEND,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.ERROR,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(subject),
                Status = OperationStatus.FAILED,
                UserName = UserClaimsHelper.Username(User)
            });

            subjectResult.ShowError = true;
            return subjectResult;
        }
    }

    /// <summary>
    /// Copies the request onto the subject view row, maps it to the table entity and updates it.
    /// Returns the id from the update; any exception, including a subject id that is not found, is
    /// passed on to the caller.
    /// </summary>
    private string UpdateSubject(Subject subject, int userId)
    {
        try
        {
            VHeSetSubj subj = subjectManager.GetById(subject.Id);

            // Optional text fields fall back to string.Empty, while Name, Pin, Gln, WayOfSale and
            // the flag fields are copied as sent, null included.
            subj.AcCode = subject.VAT ?? string.Empty;
            subj.AcName2 = subject.Name;
            subj.AcAddress = subject.Address ?? string.Empty;
            subj.AcPost = subject.ZipCode ?? string.Empty;
            subj.AcCountry = subject.Country ?? string.Empty;
            subj.AcVatcodePrefix = subject.VATPrefix ?? string.Empty;
            subj.AcPin = subject.Pin;
            subj.AcPincodePrefix = subject.PinPrefix ?? string.Empty;
            subj.AcJibcode = subject.Jib ?? string.Empty;
            subj.AcActive = subject.IsActive;
            // A missing rebate is stored as 0; the supplier rebate below follows the same rule.
            subj.AnRebate = subject.Rabate.HasValue ? subject.Rabate.Value : 0;
            subj.AcWayOfSale = subject.WayOfSale;
            subj.AcSupplier = subject.IsSupplier;
            subj.AcBuyer = subject.IsBuyer;
            subj.AcSuppSaleMet = subject.WayOfSaleSupplier;
            subj.AnSuppDiscount = subject.RabateSupplier.HasValue ? subject.RabateSupplier.Value : 0;
            subj.AcSuppPayMet = subject.PaymentMethodIdSupplier ?? string.Empty;
            subj.AcPayMethod = subject.PaymentMethodId ?? string.Empty;
            subj.AcPhone = subject.Phone ?? string.Empty;
            subj.AcHttppath = subject.Url ?? string.Empty;
            subj.AcFax = subject.Fax ?? string.Empty;
            subj.AcGln = subject.Gln;
            subj.AcWarehouse = subject.IsWarehouse;
            // Stock management is stored as R when on and 0 when off, unlike the neighbouring
            // flags that go through BooleanHelper.BooleanToFlag.
            subj.AcStockManage = subject.StockManage ? "R" : "0";
            subj.AcStockInMinus = BooleanHelper.BooleanToFlag(subject.AllowStockInMinus);
            subj.AcWarehouseStockNotInQty = BooleanHelper.BooleanToFlag(subject.WarehouseStockNotInQty);
            subj.AcStockValue = subject.StockValue ?? string.Empty;
            subj.AdDateInvent = subject.DateInventory;
            subj.AcRegNo = subject.RegNo ?? string.Empty;
            subj.AcPriceRate = subject.PriceRate ?? string.Empty;
            subj.AnDaysForPayment = subject.DaysForPayment;
            subj.AnSuppPayDays = subject.DaysForPaymentSupplier;
            subj.AcXmldocType = subject.XmlDocType ?? string.Empty;
            subj.AcCurrency = subject.Currency ?? string.Empty;
            subj.AcSuppCurr = subject.SuppCurrency ?? string.Empty;
            subj.AcBudgetUser = subject.BudgedUser;
            subj.AcJBKJS = subject.JBKJS;
            subj.AcRotationNumber = subject.RotationNumber;
            subj.AcConsignee = subject.Consignee;
            subj.AcIdentList = subject.IdentList;
            subj.AcSeparSaleCalc = BooleanHelper.BooleanToFlag(subject.SeparSaleCalc);
            subj.AcSwiftcode = subject.SwiftCode ?? string.Empty;
            subj.AcBankCode = subject.BankCode ?? string.Empty;
            subj.AcPayer = subject.Payer ?? string.Empty;
            subj.AcBank = subject.IsBank;
            subj.AcMunicipality = subject.IsMunicipality;
            subj.AcInstitution = subject.IsInstitution;
            subj.AcWorker = subject.IsEmployee;
            subj.AcDept = subject.IsDepartment;

            // The edited view row is mapped to the table entity that theSubjectManager updates;
            // NationalClearingCode is set on that entity after mapping, and GetById reads it back
            // from the same table.
            var subjx = mapper.Map<THeSetSubj>(subj);

            subjx.AcNcc = subject.NationalClearingCode ?? string.Empty;
            var id = theSubjectManager.Update(subjx, userId);

            return id;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Syncs the first contact-address row of type E with subject.Email; the e-mail text is kept in
    /// that row's AcPhone field. An existing row is updated when Email is filled and removed when
    /// it is null or empty; with no row and a filled Email a new one is created. Any exception
    /// gives false.
    /// </summary>
    private bool CreateOrUpdateSubjectEmail(Subject subject)
    {
        try
        {
            var contactAddress = subjectContactAddressManager.Get(subject.Id).ToList();
            var subjEmail = contactAddress.FirstOrDefault(x => x.AcType == "E");

            if (subjEmail != null)
            {
                if (!string.IsNullOrEmpty(subject.Email))
                {
                    subjEmail.AcPhone = subject.Email;
                    subjectContactAddressManager.Update(subjEmail, UserClaimsHelper.Id(User));
                }
                else
                {
                    subjectContactAddressManager.Remove(subjEmail);
                }
            }
            else if (!string.IsNullOrEmpty(subject.Email))
            {
                var contacts = subjectContactManager.Get(subject.Id).ToList();
                // A subject without any contact first gets an active contact with empty name and
                // code fields.
                if (contacts.Count == 0)
                {
                    var newContact = new THeSetSubjContact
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
                    subjectContactManager.Create(newContact, UserClaimsHelper.Id(User));
                }

                var contactAddressEmail = new THeSetSubjContactAddress
                {
                    AcSubject = subject.Id.Trim(),
                    AcPhone = subject.Email,
                    AcType = "E",
                    AnSubNo = contactAddress.Any() ? contactAddress.Max(m => m.AnSubNo + 1) : 1,
                    AnNo = contacts.Any() ? contacts.First().AnNo : 0
                };
                subjectContactAddressManager.Create(contactAddressEmail, UserClaimsHelper.Id(User));
            }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Syncs the stored type D bank accounts with subject.SubjectBanks by AnNo: matches are
    /// updated, unknown numbers are created, and stored accounts left unmatched are removed. With
    /// stored {1,2,3} and requested {2,4}: 2 is updated, 4 created, 1 and 3 removed. A null or
    /// empty request list therefore removes every stored account, and when none are stored all
    /// requested ones are created. Errors are logged and give false.
    /// </summary>
    private bool SubjectBankAccounts(Subject subject)
    {
        try
        {
            var bankAccountsInDB = tHeSetSubjBankManager.GetSubjectBanks(subject.Id, "D").ToList();
            if (bankAccountsInDB != null && bankAccountsInDB.Count() > 0)
            {
                if (subject.SubjectBanks != null && subject.SubjectBanks.Count() > 0)
                {
                    foreach (var bankAccount in subject.SubjectBanks)
                    {

                        if (bankAccountsInDB.Any(x => x.AnNo == bankAccount.AnNo))
                        {
                            // Dropping the match from the in-memory list marks it as kept;
                            // whatever remains after the loop is deleted below. A second request
                            // entry with the same AnNo finds no match any more and goes to the
                            // create branch.
                            bankAccountsInDB.RemoveAll(x => x.AnNo == bankAccount.AnNo);
                            // The account is read again by number instead of taken from the list,
                            // and that freshly read entity is the one updated.
                            var bankAccountToEdit = tHeSetSubjBankManager.GetSubjectBanksWithAnNo(bankAccount.AnNo, subject.Id, "D");

                            bankAccountToEdit.AcSubject = subject.Id.Trim();
                            bankAccountToEdit.AcBlocked = BooleanHelper.BooleanToFlag(bankAccount.AcBlocked);
                            bankAccountToEdit.AcType = "D";
                            bankAccountToEdit.AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim();
                            bankAccountToEdit.AcDefault = BooleanHelper.BooleanToFlag(bankAccount.AcDefault);
                            bankAccountToEdit.AcBank = bankAccount.AcBank;
                            bankAccountToEdit.AcNote = bankAccount.AcNote;

                            tHeSetSubjBankManager.Update(bankAccountToEdit, UserClaimsHelper.Id(User));
                        }
                        else
                        {
                            CreateSubjectBankAccount(bankAccount, subject.Id);
                        }
                    }
                }

                if (bankAccountsInDB.Any())
                {
                    // Only stored accounts no request entry matched are left here.
                    bankAccountsInDB.ForEach(x => { tHeSetSubjBankManager.Remove(x); });
                }
            }
            else
            {
                // Runs when the subject has no stored accounts; CreateSubjectBankAccounts catches
                // its own errors, so this method still returns true.
                CreateSubjectBankAccounts(subject);
            }

            return true;
        }
        catch (Exception error)
        {
            LogError("SubjectV2.SubjectBankAccounts", error.Message);
            return false;
        }
    }

    /// <summary>
    /// Syncs the subject's lump contracts with subject.LumpContracts by AnNo, in the same way as
    /// the bank accounts: matches are updated, unknown numbers created, unmatched stored contracts
    /// removed, and a null or empty request list removes them all. When none are stored, every
    /// requested contract is created. Errors are logged with the full request and give false.
    /// </summary>
    private bool SubjectLumpContract(Subject subject)
    {
        try
        {
            var lumpContractsInDB = tHeSetSubjBcManager.GetLumpContractsBySubject(subject.Id).ToList();
            if (lumpContractsInDB != null && lumpContractsInDB.Count() > 0)
            {
                if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                {
                    foreach (var lumpContract in subject.LumpContracts)
                    {
                        if (lumpContractsInDB.Any(x => x.AnNo == lumpContract.AnNo))
                        {
                            lumpContractsInDB.RemoveAll(x => x.AnNo == lumpContract.AnNo);
                            var lumpContractToEdit = tHeSetSubjBcManager.GetLumpContractBySubjectAndAnNo(subject.Id,
                                lumpContract.AnNo);

                            lumpContractToEdit.AcContractNo = lumpContract.Contract;

                            // A missing start date becomes the current local time; DateTo is
                            // copied as sent, null included.
                            lumpContractToEdit.AdDateFrom = lumpContract.DateFrom.HasValue
                                ? lumpContract.DateFrom.Value
                                : DateTime.Now;
                            lumpContractToEdit.AdDateTo = lumpContract.DateTo;

                            tHeSetSubjBcManager.Update(lumpContractToEdit, UserClaimsHelper.Id(User));
                        }
                        else
                        {
                            CreateSubjectLumpContract(lumpContract, subject.Id);
                        }
                    }
                }

                if (lumpContractsInDB.Any())
                {
                    lumpContractsInDB.ForEach(x => { tHeSetSubjBcManager.Remove(x); });
                }
            }
            else
            {
                if (subject.LumpContracts != null && subject.LumpContracts.Count() > 0)
                {
                    foreach (var lumpContract in subject.LumpContracts)
                    {
                        CreateSubjectLumpContract(lumpContract, subject.Id);
                    }
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            logger.LogError(new LogModelOut
            {
                Action = "SubjectLumpContract",
                Area = LogArea.BACKEND,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.ERROR,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(subject),
                Status = OperationStatus.FAILED,
                UserName = UserClaimsHelper.Username(User)
            });
            return false;
        }
    }

    /// <summary>
    /// New accounts are always active, type D, with AcInclIbanprfx T and AcBnkAcctNo23 S; the
    /// account number is trimmed and the blocked and default flags go through BooleanHelper.
    /// Exceptions pass to the caller.
    /// </summary>
    private void CreateSubjectBankAccount(SubjectBankCreateModel bankAccount, string subjectId)
    {
        tHeSetSubjBankManager.Create(new THeSetSubjBank
        {
            AcSubject = subjectId.Trim(),
            AnNo = bankAccount.AnNo,
            AcActive = "T",
            AcInclIbanprfx = "T",
            AcBlocked = BooleanHelper.BooleanToFlag(bankAccount.AcBlocked),
            AcType = "D",
            AcBnkAcctNo1 = bankAccount.AcBnkAcctNo1?.Trim(),
            AcBnkAcctNo23 = "S",
            AcDefault = BooleanHelper.BooleanToFlag(bankAccount.AcDefault),
            AcBank = bankAccount.AcBank,
            AcNote = bankAccount.AcNote,
        });
    }

    /// <summary>
    /// Creates each requested account in order; an exception stops at the failing account, the
    /// earlier ones already handed to the manager, and gives false without logging.
    /// </summary>
    private bool CreateSubjectBankAccounts(Subject subject)
    {
        try
        {
            if (subject.SubjectBanks != null && subject.SubjectBanks.Count() > 0)
            {
                foreach (var bankAccount in subject.SubjectBanks)
                {
                    CreateSubjectBankAccount(bankAccount, subject.Id);
                }
            }

            return true;
        }
        catch (Exception error)
        {
            return false;
        }
    }

    /// <summary>
    /// Contracts are created with type P and the subject id in AcSubjectP; a missing DateFrom
    /// becomes the current local time. Exceptions pass to the caller.
    /// </summary>
    private void CreateSubjectLumpContract(SubjectLumpContract subjLumpContract, string subjectId)
    {
        tHeSetSubjBcManager.Create(new THeSetSubjBc
        {
            AcSubject = string.Empty,
            AnNo = subjLumpContract.AnNo,
            AcContractNo = subjLumpContract.Contract,
            AdDateFrom = subjLumpContract.DateFrom.HasValue ? subjLumpContract.DateFrom.Value : DateTime.Now,
            AdDateTo = subjLumpContract.DateTo,
            AcType = "P",
            AcSubjectP = subjectId,
        });
    }

    /// <summary>
    /// Builds the edit view: the view row mapped to the contract, plus the Google API key from the
    /// travel-order settings, the e-mail from the contact addresses, the remark note and the NCC
    /// from the table entity. A missing view row gives a null result; a missing table row leaves
    /// NationalClearingCode as the mapper set it.
    /// </summary>
    [HttpPost]
    [Route("GetById")]
    public ActionResult<Contracts.v2.Subject> GetById(GetByIdRequest model)
    {
        VHeSetSubj subject = subjectManager.GetById(model.Id);

        if (subject != null)
        {
            Contracts.v2.Subject subj = mapper.Map<Contracts.v2.Subject>(subject);

            subj.GoogleApiKey = travelOrderManager.GetGoogleApiKey();

            subj.Email = subjectContactAddressManager.GetEmail(model.Id);
            subj.Note = tHeSetSubjRemarkManager.GetBySubjectId(model.Id)?.AcNote;

            // Get NCC from THeSetSubj
            var subjOld = theSubjectManager.GetById(model.Id);
            if (subjOld != null)
            {
                subj.NationalClearingCode = !string.IsNullOrEmpty(subjOld.AcNcc) ? subjOld.AcNcc.Trim() : string.Empty;
            }

            return subj;
        }

        return null;
    }

    /// <summary>
    /// Queries the company register with the request's filters, maps the first result table to
    /// AjpesSearchResponse rows, then makes two more register calls per row for bank accounts and
    /// contacts, so n results cost 2n + 1 calls. Missing filters are sent as empty strings and
    /// MaxItems defaults to 30. Any exception is logged and gives status 500 with a fixed message.
    /// </summary>
    [HttpPost]
    [Route("ajpes-search")]
    public async Task<ActionResult<List<AjpesSearchResponse>>> AjpesSearch([FromBody] AjpesSearchRequest request)
    {
        try
        {
            // Get settings
            string localization = SELTATIX.Contracts.Enums.Localization.CodeToString(UserClaimsHelper.Localization(User));
            string branch = _appSettings.AjpesBranch;

            // The register country is ForCountry when given, else the caller's localization code
            // as a string.
            var country = string.IsNullOrEmpty(request.ForCountry) ? localization : request.ForCountry;
            string username = _appSettings.AjpesUsername;
            string password = _appSettings.AjpesPassword;
            string serialNo = _appSettings.AjpesSerialNo;

            var countries = countryManager.Get().ToList();
            // Country lookup compares the trimmed ISO code exactly with the register country
            // (ForCountry, or the localization when it is empty). When none matches, it falls back
            // to the localization's country, then to the first country row, and zipCodePrefix stays
            // null, so zip codes come out as "-" followed by the register code.
            var foundCountry = countries.FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.Trim() == country);
            var defaultCountryID = foundCountry?.AcCountry;
            var zipCodePrefix = foundCountry?.AcIsocode;
            if (string.IsNullOrEmpty(defaultCountryID))
            {
                defaultCountryID = countries.FirstOrDefault(c =>
                    c.AcIsocode != null && (c.AcIsocode.Trim() == localization)
                )?.AcCountry;
            }
            if (string.IsNullOrEmpty(defaultCountryID))
            {
                // Take the first country we can find
                defaultCountryID = countries.Select(c => c.AcCountry).FirstOrDefault();
            }

            // One client built from the ServiceSoap endpoint configuration serves the search and
            // every per-row bank and contact call in this request.
            ServiceSoapClient client = new ServiceSoapClient(ServiceSoapClient.EndpointConfiguration.ServiceSoap);

            ArrayOfXElement subjectResponse = client.getCompRegUnit2(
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
                country,
                request.MaxItems ?? 30,
                1,
                username,
                password,
                serialNo,
                branch
            );

            // Only the first table of the converted result is read; no result, no table or no rows
            // gives an empty list with status 200.
            DataSet subjectResult = AjpesHelper.ConvertToDataSet(subjectResponse);

            if (subjectResult != null && subjectResult.Tables.Count > 0 && subjectResult.Tables[0].Rows.Count > 0)
            {
                // count++ inside Select numbers the rows 0, 1, 2 and so on; ToList runs the
                // projection once, so each row gets one number.
                int count = 0;
                // StreetNumber is the house number with leading zeros dropped when it parses as an
                // int, followed by the suffix: 012 and a give 12a. ZipCode is zipCodePrefix, a
                // dash and the post code, so prefix SI and code 1000 give SI-1000; CompleteAddress
                // joins street, house number, that zip code and the town. WayOfSale is Z when the
                // register row has a non-empty VAT prefix, otherwise K, and every row gets the
                // same CountryId.
                var output = subjectResult
                    .Tables[0]
                    .AsEnumerable()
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
                        CompleteAddress = row["acStreet"].ToString().TrimEnd() + " " + ToIntStringIfPossible(row["acHouseNo"].ToString()) + row["acHouseNoAdd"].ToString().TrimEnd() + ", " + zipCodePrefix + "-" + row["acPostCode"].ToString().TrimEnd() + " " + row["acPost"].ToString().TrimEnd(),
                        VAT = row["acVATCode"].ToString().TrimEnd(),
                        CountryId = defaultCountryID,
                        VATPrefix = row["acVATCodePrefix"] != null
                            ? (row["acVATCodePrefix"].ToString().Trim())
                            : (request.ForCountry),
                        WayOfSale = row["acVATCodePrefix"] != null && !string.IsNullOrEmpty(row["acVATCodePrefix"].ToString().Trim())
                            ? "Z"
                            : "K",
                        RegNo = row["acRegNo"].ToString().TrimEnd()
                    })
                    .ToList();

                foreach (var entry in output)
                {
                    // The bank lookup goes by register number and the contact lookup by unit
                    // number, both with the same credentials and country.
                    var bankResponse = client.getCompRegBankAcct(country, entry.RegNo, "", username, password, serialNo);
                    var contactResponse = client.getCompRegContact(country, entry.Unit, "", "", username, password, serialNo);

                    DataSet bankResult = AjpesHelper.ConvertToDataSet(bankResponse);
                    DataSet contactResult = AjpesHelper.ConvertToDataSet(contactResponse);

                    if (bankResult != null && bankResult.Tables.Count > 0 && bankResult.Tables[0].Rows.Count > 0)
                    {
                        var bankAccounts = bankResult
                            .Tables[0]
                            .AsEnumerable()
                            .Select(row => row["acBnkAcctNo1"].ToString().TrimEnd());

                        // All account numbers are joined with commas and no spaces.
                        entry.BankAccountNumbers = string.Join(",", bankAccounts);
                    }

                    if (contactResult != null && contactResult.Tables.Count > 0 && contactResult.Tables[0].Rows.Count > 0)
                    {
                        var contacts = contactResult
                            .Tables[0]
                            .AsEnumerable()
                            .Select(row => new { Value = row["acPhone"].ToString().TrimEnd(), Type = row["acType"].ToString().TrimEnd() })
                            .ToList();
                        foreach (var contact in contacts)
                        {
                            // Types 1 and 6 both go to Phone, 5 to Url, 4 to Email and 3 to Fax;
                            // other types are skipped. Repeats are joined with a comma and space,
                            // so two phone rows a and b give a, b.
                            switch (contact.Type)
                            {
                                case "1":
                                case "6":
                                    entry.Phone = string.IsNullOrEmpty(entry.Phone) ? contact.Value : entry.Phone + ", " + contact.Value;
                                    break;
                                case "5":
                                    entry.Url = string.IsNullOrEmpty(entry.Url) ? contact.Value : entry.Url + ", " + contact.Value;
                                    break;
                                case "4":
                                    entry.Email = string.IsNullOrEmpty(entry.Email) ? contact.Value : entry.Email + ", " + contact.Value;
                                    break;
                                case "3":
                                    entry.Fax = string.IsNullOrEmpty(entry.Fax) ? contact.Value : entry.Fax + ", " + contact.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                return Ok(output);
            }
            else
            {
                return Ok(new List<AjpesSearchResponse>());
            }

        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error in AjpesSearch");
            return StatusCode(500, new { error = "Error occurred while searching AJPES" });
        }
    }

    /// <summary>
    /// Trims the text and, when it parses as an int, returns it printed again, which drops leading
    /// zeros and a plus sign: " 007 " gives 7 and +5 gives 5, while 12a comes back as trimmed 12a
    /// and null stays null.
    /// </summary>
    private string ToIntStringIfPossible(string input)
    {
        if (input is not null)
        {
            input = input.Trim();
            try
            {
                var intValue = int.Parse(input);
                return intValue.ToString();
            }
            catch
            {
                // ignored
            }
        }

        return input;
    }


    /// <summary>
    /// SubjectToIgnore is passed on with the VAT code; a null result from the manager is returned
    /// as null.
    /// </summary>
    [HttpPost]
    [Route("GetSubjectWithVAT")]
    public ActionResult<PaSubject> GetSubjectWithVAT(VATCheckRequest model)
    {
        VHeSetSubj subj = subjectManager.GetSubjectWithVAT(model.VAT, model.SubjectToIgnore);

        if (subj != null)
        {
            return mapper.Map<PaSubject>(subj);
        }

        return null;
    }

    /// <summary>
    /// Errors are logged and give an empty list, the same answer as no matches.
    /// </summary>
    [HttpGet]
    [Route("profession-lookupitems")]
    public ActionResult<IEnumerable<ProfessionLookupItemsResult>> ProfessionLookupItems(string searchTerm)
    {
        try
        {
            return subjectService.GetProfessionLookupItems(searchTerm).ToList();
        }
        catch (Exception ex)
        {
            LogError("SubjectV2.ProfessionLookupItems", ex.Message);
            return new List<ProfessionLookupItemsResult>();
        }
    }

    /// <summary>
    /// searchTerm is an optional route segment, so calling the route without it passes null to the
    /// service; errors are logged and give an empty list.
    /// </summary>
    [HttpGet]
    [Route("education-performers-lookupitems/{searchTerm?}")]
    public ActionResult<IEnumerable<Select2Response>> EducationPerformersLookupItems(string searchTerm)
    {
        try
        {
            return subjectService.GetEducationPerformersLookupItems(searchTerm).ToList();
        }
        catch (Exception ex)
        {
            LogError("SubjectV2.EducationPerformersLookupItems", ex.Message);
            return new List<Select2Response>();
        }
    }

    /// <summary>
    /// A null result from the service and any exception both give an empty list.
    /// </summary>
    [HttpGet]
    [Route("distance-subject-filtered")]
    public ActionResult<IEnumerable<PaSubject>> GetDistanceSubjectFiltered(string search)
    {
        try
        {
            var subject = subjectService.GetDistanceSubjectFiltered(search);
            if (subject != null)
            {
                return subject.ToList();
            }
            else
            {
                return new List<PaSubject>();
            }
        }
        catch (Exception ex)
        {
            LogError("SubjectV2.GetDistanceSubjectFiltered", ex.Message);
            return new List<PaSubject>();
        }
    }

    /// <summary>
    /// Names and VAT codes are trimmed; the subject code is passed on as stored.
    /// </summary>
    [HttpGet]
    [Route("getfilteredbuyers-lookup")]
    public ActionResult<IEnumerable<BuyerLookupItem>> GetFilteredBuyersLookup(string searchTerm = "")
    {
        var buyers = subjectManager.GetFilteredBuyers(searchTerm).Select(x =>
            new BuyerLookupItem
            {
                Subject = x.AcSubject,
                Name = x.AcName2.Trim(),
                Vat = x.AcCode.Trim()
            }).ToList();

        return buyers;
    }

    /// <summary>
    /// Stores the upload in the caller's import folder, replacing a file of the same name, then
    /// parses and validates it through ProcessedSubjects. When the model is invalid or the file is
    /// missing or empty nothing is written, the name stays empty, and ProcessedSubjects answers
    /// with ErrorMessage Error because an empty name resolves to the folder itself.
    /// </summary>
    [HttpPost]
    [Route("upload-subjects-import-file")]
    public async Task<ActionResult<SubjectsImportSortedData>> UploadSubjectsImportFile(IFormFile file)
    {
        string filaName = "";
        string physicalPath = "";

        if (ModelState.IsValid && file != null && file.Length > 0)
        {
            filaName = file.FileName;
            var newPath = GetImportDirectoryPath();

            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            // A name that resolves outside the import folder, such as ..\x.xlsx, is refused before
            // anything is written.
            physicalPath = GetPathInsideDirectory(newPath, filaName);
            if (physicalPath == null)
            {
                return BadRequest("Invalid file name");
            }

            // The old file is deleted first, and FileMode.Create would also overwrite it, so a
            // repeated upload with the same name replaces the earlier one.
            if (System.IO.File.Exists(physicalPath))
            {
                System.IO.File.Delete(physicalPath);
            }

            using (var fileStream = new FileStream(physicalPath, FileMode.Create))
            {
                await file.CopyToAsync(fileStream);
            }
        }

        var result = await ProcessedSubjects(filaName);
        return result;
    }

    /// <summary>
    /// Same flow as the multipart upload, with the file sent as base64 in the JSON body. Missing
    /// content or name gives BadRequest at once; invalid base64 fails in Convert.FromBase64String
    /// and returns BadRequest with the error text.
    /// </summary>
    [HttpPost]
    [Route("upload-subjects-import-file-base64")]
    public async Task<ActionResult<SubjectsImportSortedData>> UploadSubjectsImportFileBase64([FromBody] UploadFileBase64Request request)
    {
        string filaName = "";
        string physicalPath = "";

        if (request == null || string.IsNullOrEmpty(request.Base64Content) || string.IsNullOrEmpty(request.FileName))
        {
            return BadRequest("File data is required");
        }

        // When ModelState is invalid nothing is written and ProcessedSubjects runs with an empty
        // name, which gives ErrorMessage Error.
        if (ModelState.IsValid)
        {
            filaName = request.FileName;

            try
            {
                // Convert base64 string to byte array
                var fileData = Convert.FromBase64String(request.Base64Content);
                var newPath = GetImportDirectoryPath();

                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                physicalPath = GetPathInsideDirectory(newPath, filaName);
                if (physicalPath == null)
                {
                    return BadRequest("Invalid file name");
                }

                if (System.IO.File.Exists(physicalPath))
                {
                    System.IO.File.Delete(physicalPath);
                }

                // Write the byte array to file
                await System.IO.File.WriteAllBytesAsync(physicalPath, fileData);
            }
            catch (Exception ex)
            {
                return BadRequest($"Error saving file: {ex.Message}");
            }
        }

        var result = await ProcessedSubjects(filaName);
        return result;
    }

    /// <summary>
    /// One folder per localization and company domain under the content root, laid out as
    /// Data/Import/{localization}/Data/Company/{domain}/import. Upload and processing calls must
    /// carry the same two claims to reach the same file.
    /// </summary>
    private string GetImportDirectoryPath()
    {
        var localization = SELTATIX.Contracts.Enums.Localization.CodeToString(UserClaimsHelper.Localization(User));
        var domain = UserClaimsHelper.Domain(User);
        var startDir = Path.Combine(hostEnvironment.ContentRootPath, "Data", "Import");
        return Path.Combine(startDir, localization, "Data", "Company", domain, "import");
    }

    /// <summary>
    /// Resolves fileName against directory and returns the full path only when it lies strictly
    /// below it, else null. The prefix ends in a separator, so a sibling folder such as import2
    /// does not pass for import, and a name that resolves to the folder itself, such as an empty
    /// name, also gives null. A rooted fileName replaces the base in Path.Combine and passes only
    /// when it points inside the folder.
    /// </summary>
    private static string GetPathInsideDirectory(string directory, string fileName)
    {
        var basePath = Path.GetFullPath(directory);
        var fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
        var prefix = basePath.EndsWith(Path.DirectorySeparatorChar) ? basePath : basePath + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(prefix, StringComparison.Ordinal) ? fullPath : null;
    }

    /// <summary>
    /// Parses the stored file with the caller's localization, validates each row and returns the
    /// rows sorted for insert or update. Rows with errors are flagged HasErrors and so go to
    /// InvalidSubjects; their errors are listed as Row {Id}, Column {ColumnName} and
    /// ProcessingSuccess becomes false. As an endpoint, fileName is a simple type and binds from
    /// the query string. Any exception gives ErrorMessage Error with the response built so far.
    /// </summary>
    [HttpPost]
    [Route("processed-subjects")]
    public async Task<ActionResult<SubjectsImportSortedData>> ProcessedSubjects(string fileName)
    {
        string physicalPath = "";
        var newPath = GetImportDirectoryPath();
        SubjectsImportSortedData processResponse = new SubjectsImportSortedData();

        try
        {
            physicalPath = GetPathInsideDirectory(newPath, fileName);
            if (physicalPath == null)
            {
                processResponse.ErrorMessage = "Error";
                return Ok(processResponse);
            }

            var parsedSubjects = mapper.Map<List<ImportSubject>>(ExcelSubjectsHelper
                .GetImportSubjectsDataFromExcelFile(physicalPath, UserClaimsHelper.Localization(User))
                );

            List<ValidationError> errors = new List<ValidationError>();

            foreach (var parsedSubj in parsedSubjects)
            {
                // Validation also rewrites unknown flag values to F on the row object, and those
                // values go on into the sorted lists.
                var validation = await IsSubjectDataValid(parsedSubj);
                if (!validation.Success)
                {
                    parsedSubj.HasErrors = true;
                    errors.AddRange(validation.Errors);
                }
            }

            // Replaces the empty response; the validation messages set below overwrite the Errors
            // list the sort created, and ProcessingSuccess becomes false.
            processResponse = SortImportedSubjects(new SubjectImportData { Subjects = parsedSubjects });

            if (errors.Any())
            {
                processResponse.Errors = errors.Select(e => $"Row {e.Id}, Column {e.ColumnName}").ToList();
                processResponse.ProcessingSuccess = false;
            }
        }
        catch (System.Exception ex)
        {
            processResponse.ErrorMessage = "Error";
        }

        return Ok(processResponse);
    }

    /// <summary>
    /// Flagged rows go to InvalidSubjects; every other row is looked up by AcSubject in the subject
    /// view and goes to SubjectsToUpdate when found, SubjectsToInsert when not. An exception is
    /// logged with the whole import as JSON and returns the partly filled lists with ErrorMessage
    /// set and ProcessingSuccess still false, since it is set to true only after the loop.
    /// </summary>
    private SubjectsImportSortedData SortImportedSubjects(SubjectImportData importedSubjects)
    {
        List<ImportSubject> subjects = importedSubjects.Subjects;
        var result = new SubjectsImportSortedData
        {
            SubjectsToInsert = new List<ImportSubject>(),
            SubjectsToUpdate = new List<ImportSubject>(),
            InvalidSubjects = new List<ImportSubject>(),
            Errors = new List<string>()
        };

        try
        {
            foreach (var subject in subjects)
            {
                if (subject.HasErrors)
                {
                    result.InvalidSubjects.Add(mapper.Map<Contracts.ImportSubject>(subject));
                }
                else
                {
                    var subjectInDb = subjectManager.GetById(subject.AcSubject);
                    if (subjectInDb != null)
                    {
                        result.SubjectsToUpdate.Add(mapper.Map<Contracts.ImportSubject>(subject));
                    }
                    else
                    {
                        result.SubjectsToInsert.Add(mapper.Map<Contracts.ImportSubject>(subject));
                    }
                }
            }

            if (result.Errors.Any())
            {
                return new SubjectsImportSortedData
                {
                    ProcessingSuccess = false,
                    Errors = result.Errors
                };
            }

            result.ProcessingSuccess = true;
            return result;
        }
        catch (Exception ex)
        {
            logger.LogError(new LogModelOut
            {
                Action = "SortImportedSubjects",
                Area = LogArea.BACKEND,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.ERROR,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(importedSubjects),
                Status = OperationStatus.FAILED,
                UserName = UserClaimsHelper.Username(User)
            });
            result.ErrorMessage = ex.Message;
            return result;
        }
    }

    /// <summary>
    /// Writes the rows it receives without validating them again, and always answers 200 with a
    /// success flag and, on failure, the exception message.
    /// </summary>
    [HttpPost]
    [Route("process-subjects")]
    public ActionResult<object> ProcessSubjects([FromBody] List<ImportSubject> subjects)
    {
        SubjectsImportSortedData insertResponse = InsertAndUpdateSubjects(new SubjectImportData { Subjects = subjects });

        if (insertResponse.ProcessingSuccess)
        {
            return Ok(new { success = true });
        }
        else
        {
            return Ok(new { success = false, message = insertResponse.ErrorMessage });
        }
    }

    /// <summary>
    /// Looks each row up by AcSubject in the table: new rows are created, existing ones have the
    /// import mapped onto the loaded entity and are updated under the caller's id. A single
    /// unitOfWork.Save follows the loop, so an exception on any row skips that save and its message
    /// is returned in ErrorMessage.
    /// </summary>
    private SubjectsImportSortedData InsertAndUpdateSubjects(SubjectImportData subjects)
    {
        try
        {
            subjects.Subjects.ForEach(subject =>
            {
                var subjectInDb = theSubjectManager.GetById(subject.AcSubject);
                if (subjectInDb == null)
                {
                    theSubjectManager.Create(mapper.Map<THeSetSubj>(subject));
                }
                else
                {
                    theSubjectManager.Update(mapper.Map(subject, subjectInDb), UserClaimsHelper.Id(User));
                }
            });

            unitOfWork.Save();
            return new SubjectsImportSortedData { ProcessingSuccess = true};
        }
        catch (Exception ex)
        {
            logger.LogError(new LogModelOut
            {
                Action = "InsertAndUpdateSubjects",
                Area = LogArea.BACKEND,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = LogLevel.ERROR,
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(subjects),
                Status = OperationStatus.FAILED,
                UserName = UserClaimsHelper.Username(User)
            });
            return new SubjectsImportSortedData { ProcessingSuccess = false, ErrorMessage = ex.Message };
        }
    }

    /// <summary>
    /// The template name follows the localization enum name, e.g. SUB import Slovenian.xlsx under
    /// ContentRoot/ExcelTemplates, while the download is always named SubjectImportTemplate.xlsx.
    /// </summary>
    [HttpGet]
    [Route("download-subjects-import-template")]
    public IActionResult DownloadSubjectsImportTemplate()
    {
        Localization.Code localization = UserClaimsHelper.Localization(User);
        string fileName = $"SUB import {localization}.xlsx";
        var filePath = Path.Combine(hostEnvironment.ContentRootPath, "ExcelTemplates", fileName);

        return PhysicalFile(filePath, "application/octet-stream", "SubjectImportTemplate.xlsx");
    }

    /// <summary>
    /// returnValue is true when the row has no errors; the flag values rewritten during validation
    /// are not sent back, only the errors.
    /// </summary>
    [HttpPost]
    [Route("subject-validation")]
    public async Task<ActionResult<object>> SubjetValidation([FromBody] ImportSubject subject)
    {
        var validationResponse = await IsSubjectDataValid(subject);
        return Ok(new { returnValue = !validationResponse.Errors.Any(), errors = validationResponse.Errors });
    }

    /// <summary>
    /// Checks one import row and collects one ValidationError per failed check, keyed by the row Id
    /// and column name, without stopping at the first failure. It also rewrites AcBuyer,
    /// AcSupplier, AcBank, AcMunicipality, AcWarehouse and AcDept to F unless they are exactly T or
    /// F, so a lowercase t becomes F. The allowed AcWayOfSale and AcSuppSaleMet codes depend on the
    /// caller's localization, and other localizations skip that check. A column can be reported
    /// twice: a Z row with an unknown AcVatCodePrefix fails both the way-of-sale check and the
    /// prefix check further down.
    /// </summary>
    async Task<DataValidation> IsSubjectDataValid(ImportSubject subject)
    {
        List<ValidationError> errors = new List<ValidationError>();

        // AcSubject cannot be null and cannot be longer than 30
        if (string.IsNullOrEmpty(subject.AcSubject))
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcSubject"
            });
        }
        else if (subject.AcSubject.Length > 30)
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcSubject"
            });
        }

        // Check if this subject has valid post
        var post = postManager.GetById(subject.AcPost);
        if (post == null)
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcPost"
            });
        }

        // Check if this subject has valid country
        var country = countryManager.GetById(subject.AcCountry);
        if (country == null)
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcCountry"
            });
        }

        // For way of sale Z the prefix must match a country VAT code: Croatian users are checked
        // on AcPincodePrefix, all others on AcVatCodePrefix, and the error names the column that
        // was checked.
        if (subject.AcWayOfSale == "Z")
        {
            var countryVAT = countryManager.GetByVATCode(subject.AcVatCodePrefix);
            if (UserClaimsHelper.Localization(User) == Localization.Code.Croatian)
            {
                countryVAT = countryManager.GetByVATCode(subject.AcPincodePrefix);
            }
            if (countryVAT == null)
            {
                var columnName = UserClaimsHelper.Localization(User) == Localization.Code.Croatian ? "AcPincodePrefix" : "AcVatCodePrefix";
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = columnName
                });
            }
        }

        // AcBuyer set to false if it's null or there is some unknown value
        if (subject.AcBuyer != "T" && subject.AcBuyer != "F")
        {
            subject.AcBuyer = "F";
        }

        // AcSupplier set to false if it's null or there is some unknown value
        if (subject.AcSupplier != "T" && subject.AcSupplier != "F")
        {
            subject.AcSupplier = "F";
        }

        // AcBank set to false if it's null or there is some unknown value
        if (subject.AcBank != "T" && subject.AcBank != "F")
        {
            subject.AcBank = "F";
        }

        // AcMunicipality set to false if it's null or there is some unknown value
        if (subject.AcMunicipality != "T" && subject.AcMunicipality != "F")
        {
            subject.AcMunicipality = "F";
        }

        // AcWarehouse set to false if it's null or there is some unknown value
        if (subject.AcWarehouse != "T" && subject.AcWarehouse != "F")
        {
            subject.AcWarehouse = "F";
        }

        // AcDept set to false if it's null or there is some unknown value
        if (subject.AcDept != "T" && subject.AcDept != "F")
        {
            subject.AcDept = "F";
        }

        // AcWayOfSale and AcSuppSaleMet are reported as errors if field is not valid
        if (UserClaimsHelper.Localization(User) == Localization.Code.Slovenian)
        {
            // AcWayOfSale needs to be either of these values, if it's not this is an error
            if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcWayOfSale"
                });
            }

            // AcSuppSaleMet needs to be either of these values, if it's not this is an error
            if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "F" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "U" && subject.AcSuppSaleMet != "N" && subject.AcSuppSaleMet != "E" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSuppSaleMet"
                });
            }
        }
        // Croatian rows allow supplier codes 1, 2 and K, unlike the letter sets of the other
        // localizations.
        if (UserClaimsHelper.Localization(User) == Localization.Code.Croatian)
        {
            // AcWayOfSale needs to be either of these values, if it's not this is an error
            if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcWayOfSale"
                });
            }

            // AcSuppSaleMet needs to be either of these values, if it's not this is an error
            if (subject.AcSuppSaleMet != "1" && subject.AcSuppSaleMet != "2" && subject.AcSuppSaleMet != "K" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSuppSaleMet"
                });
            }
        }
        // Italian rows also allow S and B as way of sale, and D, U, K or N for the supplier.
        if (UserClaimsHelper.Localization(User) == Localization.Code.Italian)
        {
            // AcWayOfSale needs to be either of these values, if it's not this is an error
            if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && subject.AcWayOfSale != "S" && subject.AcWayOfSale != "B" && !string.IsNullOrEmpty(subject.AcWayOfSale))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcWayOfSale"
                });
            }

            // AcSuppSaleMet needs to be either of these values, if it's not this is an error
            if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "U" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "N" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSuppSaleMet"
                });
            }
        }
        if (UserClaimsHelper.Localization(User) == Localization.Code.Hungarian)
        {
            // AcWayOfSale needs to be either of these values, if it's not this is an error
            if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcWayOfSale"
                });
            }

            // AcSuppSaleMet needs to be either of these values, if it's not this is an error
            if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "F" && subject.AcSuppSaleMet != "K" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSuppSaleMet"
                });
            }
        }
        if (UserClaimsHelper.Localization(User) == Localization.Code.Portuguese)
        {
            // AcWayOfSale needs to be either of these values, if it's not this is an error
            if (subject.AcWayOfSale != "K" && subject.AcWayOfSale != "Z" && !string.IsNullOrEmpty(subject.AcWayOfSale))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcWayOfSale"
                });
            }

            // AcSuppSaleMet needs to be either of these values, if it's not this is an error
            if (subject.AcSuppSaleMet != "D" && subject.AcSuppSaleMet != "K" && subject.AcSuppSaleMet != "N" && !string.IsNullOrEmpty(subject.AcSuppSaleMet))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSuppSaleMet"
                });
            }
        }

        // If AcBuyer is true than AcWayOfSale cannot be null
        if (subject.AcBuyer == "T" && string.IsNullOrEmpty(subject.AcWayOfSale))
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcWayOfSale"
            });
        }

        // If AcSupplier is true than AcSuppSaleMet cannot be null
        if (subject.AcSupplier == "T" && string.IsNullOrEmpty(subject.AcSuppSaleMet))
        {
            errors.Add(new ValidationError
            {
                Id = subject.Id,
                ColumnName = "AcSuppSaleMet"
            });
        }

        // The CIS code is checked only when filled, by id in the CIS table.
        if (!string.IsNullOrEmpty(subject.AcSKIS))
        {
            var cis = tHeSetSubjCisManager.GetById(subject.AcSKIS);
            if (cis == null)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSKIS"
                });
            }
        }

        // The activity code is checked only when filled, by id in the NACE table; a missing row is
        // the error case.
        if (!string.IsNullOrEmpty(subject.AcActivityCode))
        {
            var alreadyExists = tHeSetSubjNaceManager.GetById(subject.AcActivityCode);
            if (alreadyExists == null)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcActivityCode"
                });
            }
        }

        if (!string.IsNullOrEmpty(subject.AcSwiftcode))
        {
            // SWIFT codes longer than 12 characters fail; no lower limit is checked.
            if (subject.AcSwiftcode.Length > 12)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcSwiftcode"
                });
            }
        }

        if (!string.IsNullOrEmpty(subject.AcXmldocType))
        {
            string[] allowedVals = { "P", "K", "E" };
            // Case is ignored, so p passes; any value of two or more characters fails.
            if (subject.AcXmldocType.Length > 1 || !allowedVals.Contains(subject.AcXmldocType.ToUpper()))
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcXmldocType"
                });
            }
        }

        if (!string.IsNullOrEmpty(subject.AcIbanprefix))
        {
            // Surrounding spaces are ignored: " SI " passes, while S and SIX fail.
            if (subject.AcIbanprefix.Trim().Length != 2)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcIbanprefix"
                });
            }
        }

        if (!string.IsNullOrEmpty(subject.AcVatCodePrefix))
        {
            var vatCountry = countryManager.GetByVATCode(subject.AcVatCodePrefix);
            if (vatCountry == null)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcVatCodePrefix"
                });
            }
        }

        // The PIN prefix is checked with the same country VAT-code lookup as the VAT prefix.
        if (!string.IsNullOrEmpty(subject.AcPincodePrefix))
        {
            var pinCountry = countryManager.GetByVATCode(subject.AcPincodePrefix);
            if (pinCountry == null)
            {
                errors.Add(new ValidationError
                {
                    Id = subject.Id,
                    ColumnName = "AcPincodePrefix"
                });
            }
        }

        return new DataValidation
        {
            Success = !errors.Any(),
            Errors = errors
        };
    }

    /// <summary>
    /// Logs without a request body and cuts the message to its first 1000 characters, so a
    /// 1500-character message is logged as its first 1000.
    /// </summary>
    private void LogError(string action, string message)
    {
        logger.LogError(new LogModelOut
        {
            Action = action,
            Area = LogArea.BACKEND,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = LogLevel.ERROR,
            Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
            Status = OperationStatus.FAILED,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
