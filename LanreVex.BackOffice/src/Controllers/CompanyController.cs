/*
 * Serves the company settings page and saves it back through several remote API clients, and every
 * call carries the current user's web API token. Index gathers licence, company, parameter,
 * certificate, password, MFA and SMTP mail data into one CompanyInfoData view model.
 * GetCompanySettingsViewModel and AddOutServerData do the field copying for Index. Edit works the
 * other way: it checks that the company subject exists, then saves company, password and MFA
 * settings. Only when all three of those saves succeed does it post mail settings and, for
 * HR-localized users, fiscal counters. The other actions return JSON for password rules and for a
 * partner typeahead search.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.Contracts.DataContracts;
using LanreVex.Contracts.ServiceContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
	[SiteHelp(HelpId = "1007420", ExampleHelpId = "1000003452")]
	public class CompanyController : Controller
	{
		private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
		private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
		private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
		private readonly IPantheonApiSetParam2Client _pantheonApiSetParam2Client;
		private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
		private readonly IAuthInfo _authInfo;

		/// <summary>
		/// Stores the API clients that the actions use; each action passes
		/// CurrentUser.PantheonWebApiToken to them on every call.
		/// </summary>
		public CompanyController(
			IFiscalizationCertificateService fiscalizationCertificateService,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
			IPantheonApiSubjectClient pantheonApiSubjectClient,
			IPantheonApiUsersClient pantheonApiUsersClient,
			IPantheonApiSetParam2Client pantheonApiSetParam2Client,
			IPantheonApiSysParamClient pantheonApiSysParamClient
			)
		{
			_pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
			_pantheonApiSubjectClient = pantheonApiSubjectClient;
			_pantheonApiUsersClient = pantheonApiUsersClient;
			_pantheonApiSetParam2Client = pantheonApiSetParam2Client;
			_pantheonApiSysParamClient = pantheonApiSysParamClient;

		}

		/// <summary>
		/// Builds the settings page from API reads that run one after another.
		/// GetCompanySettingsViewModel must create the model before the later fields can be set on
		/// it.
		/// </summary>
		public async Task<ActionResult> Index()
		{
			var licence = await _pantheonApiCompanyDataClient.GetLicenceInfoAsync(CurrentUser.PantheonWebApiToken, CurrentUser.DomainName);
			var company = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            var setParam2 = await _pantheonApiSetParam2Client.GetAsync(CurrentUser.PantheonWebApiToken);
			var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

			var companySettings = GetCompanySettingsViewModel(company, licence);
            // The parameter flag is a string, and only "T" counts as true. A missing setParam2
            // record also gives false.
            companySettings.IsFiscaliseTip = setParam2 != null ? setParam2.AcFiscaliseTip == "T" : false;

			// AutoMapper maps the API's certificate data into the view's FiscalCertificateInfo
			// shape.
			companySettings.CertificateInfo = Mapper.Map<FiscalCertificateInfo>(await _pantheonApiCompanyDataClient.GetCertificateInfoAsync(CurrentUser.PantheonWebApiToken));

            companySettings.FiscalGtin = company?.FiscalGtin;

			companySettings.PasswordFields = await _pantheonApiCompanyDataClient.PasswordSysParamFields(CurrentUser.PantheonWebApiToken);

			companySettings.MFAFields = await _pantheonApiCompanyDataClient.MFASysParamSysFields(CurrentUser.PantheonWebApiToken);

            // Without a setParam2 record, MaxCashPayment keeps the view model's default value.
            if (setParam2 != null)
            {
                companySettings.MaxCashPayment = setParam2.AnMaxCashPayment;
            }

			companySettings.FiscStartCounter = sysParam.FiscStartCounter;
			companySettings.FiscalMark1 = sysParam.FiscalMark1;
			companySettings.FiscalMark2 = sysParam.FiscalMark2;

			// Requests the "smtp" mail settings. When none come back, the OutServer fields keep
			// their defaults.
			var userMailData = await _pantheonApiUsersClient.GetMailData(CurrentUser.PantheonWebApiToken, "smtp", true);
			if (userMailData != null)
			{
				companySettings = this.AddOutServerData(companySettings, userMailData);
			}

			return View(companySettings);
		}

		/// <summary>
		/// Reads every source field with ?., so a null company or licence still yields a model:
		/// strings become null, IsCompanyVat and IsLPFREnabled become false, and Revision becomes
		/// 0. HasRfLicence is true only when the licence Type equals "PARF" exactly, and CompanyMB
		/// is filled from CompanyRegistrationNumber.
		/// </summary>
		private CompanyInfoData GetCompanySettingsViewModel(CompanySettings company, LicenceInfo info)
		{
			return new CompanyInfoData
			{
				Country = info?.Country,
				DomainName = info?.DomainName,
				CompanyId = company?.CompanyId,
				CompanyTaxNumber = company?.CompanyTaxNumber,
				CompanyName = company?.CompanyName,
				CompanyAddress = company?.CompanyAddress,
				CompanyMB = company?.CompanyRegistrationNumber,
				CompanyLogo = company?.CompanyLogo,
				IsCompanyVat = company?.IsVATObligee ?? false,
				CompanyPrtTextA = company?.CompanyPrtTextA,
				CompanyPrtTextB = company?.CompanyPrtTextB,
				HasRfLicence = info?.Type == "PARF",
				Licence = Mapper.Map<ParametersInfo>(info),
				CollationDb = company?.CollationDb,
				CollationServer = company?.CollationServer,
				DatabaseName = company?.DatabaseName,
                Revision = company?.Revision ?? 0, 
                DbBuildVersion = company?.DbBuildVersionView,
                WebBuildVersion = company?.WebBuildVersionView,
                WebBuildRevision = company?.WebBuildRevision,
				Legislation = company?.Legislation,
				FiscalDate = company?.FiscalDate,
				FiscalDateNew = company?.FiscalDateNew,
            FiscalServer = company?.FiscalServer,
            FiscalTaxServer = company?.FiscalTaxServer,
            FiscalCheckConnectionServer = company?.FiscalCheckConnectionServer,
				IsLPFREnabled = company?.IsLPFREnabled ?? false,
            GoogleApiKey = company?.GoogleApiKey,
				Branch = company?.Branch,
				Commit = company?.Commit
			};
		}

		/// <summary>
		/// Copies the mail settings into the model's OutServer fields. It changes the instance it
		/// was given and returns that same instance.
		/// </summary>
		private CompanyInfoData AddOutServerData(CompanyInfoData company, PaUserMailData mailData)
		{
			company.OutServerService = mailData.Service;
			company.OutServerClassName = mailData.ClassName;
			company.OutServer = mailData.Server;
			company.OutServerPort = mailData.Port;
			company.OutServerEmailUsername = mailData.EmailUsername;
			company.OutServerEmailPassword = mailData.EmailPassword;
			// Timeout is stored in milliseconds and shown in seconds, so 30000 becomes 30 and zero
			// stays zero. Edit multiplies by 1000 to restore the stored value.
			company.OutServerTimeout = mailData.Timeout != 0 ? mailData.Timeout / 1000 : mailData.Timeout;
			company.OutServerUseSASL = mailData.UseSASL;
			company.OutServerForceTLS12 = mailData.ForceTLS12;
			company.OutServerUseTLS = mailData.UseTLS;
			company.OutServerUseSSLTLS = mailData.UseSSLTLS;
			company.OutServerUseEHLO = mailData.UseEHLO;
			company.OutServerOutBox = mailData.OutBox;
			company.OutServerInBox = mailData.InBox;
			company.OutServerSender = mailData.Sender;
			company.OutServerSenderName = mailData.SenderName;
			company.OutServerUseSMTPSend = mailData.UseSMTPSend;

			return company;
		}

		/// <summary>
		/// Saves the posted form and answers with JSON { success, message }, where success is true
		/// only when no error text was set. A later failure overwrites an earlier message, so only
		/// the last error is reported.
		/// </summary>
		[HttpPost]
		public async Task<ActionResult> Edit(EditCompanySettingsModel companySettings, HttpPostedFileBase fileLogo)
		{
			byte[] logo = null;
			string error = string.Empty;
			// The company must exist as a subject. Otherwise nothing is saved and a not-found
			// message is returned.
			var company = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = companySettings.CompanyId });
			if (company == null)
			{
				return Json(new { success = false, message = Localizer.Loc.EnteredSubjectDoesNotExist });
			}

			// Reads an uploaded logo fully into memory and sends it as Base64. Without an upload,
			// CompanyLogo is sent as null.
			if (fileLogo != null)
			{
				Stream stream = fileLogo.InputStream;
				using (var memoryStream = new MemoryStream())
				{
					stream.CopyTo(memoryStream);
					logo = memoryStream.ToArray();
				}
			}

			// FiscalGtin is forwarded only when it is greater than 1; a value of 0, 1 or no value
			// is sent as null. CountryCode comes from the user's localization, not from the form.
			var companySettingsContract = new CompanySettings
			{
				CompanyId = companySettings.CompanyId,
				CompanyName = companySettings.CompanyName,
				CompanyAddress = companySettings.CompanyAddress,
				CompanyRegistrationNumber = companySettings.CompanyMB,
				IsVATObligee = companySettings.IsCompanyVat,
				CompanyPrtTextA = companySettings.CompanyPrtTextA,
				CompanyPrtTextB = companySettings.CompanyPrtTextB,
				CompanyLogo = logo != null ? Convert.ToBase64String(logo) : null,
				CompanyTaxNumber = companySettings.CompanyTaxNumber,
				CountryCode = CurrentUser.Localization.ToString(),
                FiscalGtin = companySettings.FiscalGtin > 1 ? companySettings.FiscalGtin : null,
				FiscalDate = companySettings.FiscalDate,
				FiscalDateNew = companySettings.FiscalDateNew,
				FiscalServer = companySettings.FiscalServer,
				FiscalTaxServer = companySettings.FiscalTaxServer,
				FiscalCheckConnectionServer = companySettings.FiscalCheckConnectionServer,
				IsLPFREnabled = companySettings.IsLPFREnabled,
				GoogleApiKey = companySettings.GoogleApiKey,
                IsFiscaliseTip = companySettings.IsFiscaliseTip,
                MaxCashPayment = companySettings.MaxCashPayment
			};

			// The company, password and MFA updates all run even if an earlier one fails, and
			// their results are combined below.
			var success = await _pantheonApiCompanyDataClient.UpdateCompanySettingsAsync(CurrentUser.PantheonWebApiToken, companySettingsContract);

			var pwdFields = new PasswordSysParamFields
			{
				Entropy = companySettings.PasswordComplexity,
				MinLength = companySettings.MinPasswordLength,
				ValidityDays = companySettings.PasswordValidityDays,
				ValidityDaysCheck = companySettings.PasswordValidityDaysCheck,
				AutoLogoff = companySettings.AutoLogoff
			};
			var passFieldsSuccess = await _pantheonApiCompanyDataClient.UpdatePasswordSysParamFields(CurrentUser.PantheonWebApiToken, pwdFields);

			var mfaFields = new MFASysParamSysFields
			{
				MFATokenLength = companySettings.MFATokenLength,
				MFATokenValidHours = companySettings.MFATokenValidHours
			};
			var mfaFieldsSuccess = await _pantheonApiCompanyDataClient.UpdateMFASysParamFields(CurrentUser.PantheonWebApiToken, mfaFields);

			// If any of the three updates fails, the generic save error is set and the mail and
			// fiscal steps are skipped entirely.
			if (!success || !passFieldsSuccess || !mfaFieldsSuccess)
			{
				error = Localizer.Loc.ErrorSaving;
			}
			else
			{
				// Posts the mail settings with ForCompany set. The timeout is converted from
				// seconds back to milliseconds, so 30 becomes 30000.
				var postUserMailDataResponse = await _pantheonApiUsersClient.PostMailData(CurrentUser.PantheonWebApiToken,
					new PaUserMailData
					{
						ClassName = companySettings.OutServerClassName,
						EmailPassword = companySettings.OutServerEmailPassword,
						EmailUsername = companySettings.OutServerEmailUsername,
						Error = companySettings.OutServerError,
						ForceTLS12 = companySettings.OutServerForceTLS12,
						InBox = companySettings.OutServerInBox,
						OutBox = companySettings.OutServerOutBox,
						Port = companySettings.OutServerPort,
						Sender = companySettings.OutServerSender,
						SenderName = companySettings.OutServerSenderName,
						Server = companySettings.OutServer,
						Service = companySettings.OutServerService,
						Timeout = companySettings.OutServerTimeout * 1000,
						UseEHLO = companySettings.OutServerUseEHLO,
						UsePOP3Login = companySettings.OutServerUsePOP3Login,
						UseSASL = companySettings.OutServerUseSASL,
						UseSMTPSend = companySettings.OutServerUseSMTPSend,
						UseSSLTLS = companySettings.OutServerUseSSLTLS,
						UseTLS = companySettings.OutServerUseTLS,
						ForCompany = true
					});

				// A non-empty Error from the mail API becomes the returned message. A null
				// response leaves the message unchanged.
				if (postUserMailDataResponse != null && !string.IsNullOrEmpty(postUserMailDataResponse.Error))
				{
					error = postUserMailDataResponse.Error;
				}

				// Fiscal counter and marks are saved only for users whose localization is HR. A
				// failure here replaces any mail error with the generic save error.
				if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.HR)
				{
					var fiscData = new SysParamFiscData
					{
						FiscStartCounter = companySettings.FiscStartCounter,
						FiscalMark1 = companySettings.FiscalMark1,
						FiscalMark2 = companySettings.FiscalMark2
					};
					var FiscSettingsSuccess = await _pantheonApiSysParamClient.UpdateHRFiscData(CurrentUser.PantheonWebApiToken, fiscData);
					if (!FiscSettingsSuccess)
					{
						error = Localizer.Loc.ErrorSaving;
					}
				}
			}

			return Json(new { success = string.IsNullOrEmpty(error), message = error });
		}

		/// <summary>
		/// Updates only the password entropy setting and returns { success } holding the API's
		/// result.
		/// </summary>
		[HttpPost]
		public async Task<ActionResult> UpdatePasswordEntropy(int passwordEntropy)
		{
			var success = await _pantheonApiCompanyDataClient.UpdatePasswordEntropy(CurrentUser.PantheonWebApiToken, passwordEntropy);
			return Json(new { success });
		}

		/// <summary>
		/// AllowGet is required because MVC refuses to return JSON to a GET request by default.
		/// </summary>
		[HttpGet]
		public async Task<JsonResult> GetPasswordFields()
		{
			var data = await _pantheonApiCompanyDataClient.PasswordSysParamFields(CurrentUser.PantheonWebApiToken);
			return Json(data, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Typeahead search over subjects. Every result carries the same anonymous object of
		/// localized column labels for the client to display.
		/// </summary>
		public async Task<JsonResult> SearchPartners(string search)
		{
			var subjects = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search));
			var localization = new
			{
				Company = Localizer.Loc.Company,
				Title = Localizer.Loc.Title,
				Address = Localizer.Loc.Address,
				Post = Localizer.Loc.Post,
				VatNumber = Localizer.Loc.VatNumber
			};
			// Select assigns the labels lazily, as the JSON serializer enumerates the results.
			// With DenyGet a GET request to this action fails, so callers must POST.
			var results = subjects.Select(s => { s.Localization = localization; return s; });

			return Json(results, JsonRequestBehavior.DenyGet);
		}
	}
}
