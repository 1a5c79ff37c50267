using System;
using System.IO;
using System.Linq;
using System.Web;

using SELTATIX.Contracts.Enums;
using static LanreVex_Data.Configuration.POSConfig;
using Localization = SELTATIX.Contracts.Enums.Localization;

namespace LanreVex_Data.Localizations
{
	using System.Collections.Generic;

	public static partial class Localizer {

	public static partial class Loc
	{
		/// <summary>
		/// Resolves the regional setting per call. A value in the request Items wins over one in
		/// the Session, so a single request can override the user's saved choice without changing
		/// it. With no HTTP context, or nothing stored, DefaultLocalization is returned.
		/// </summary>
		public static Localization.Code CurrentLocalization
		{
			get
			{
#if NETFRAMEWORK
				if (HttpContext.Current != null)
				{
					if (HttpContext.Current.Items["CurrentLocalization"] != null)
					{
						return Localization.Parse((string)HttpContext.Current.Items["CurrentLocalization"]);
					}
					else if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentLocalization"] != null)
					{
						return Localization.Parse((string)HttpContext.Current.Session["CurrentLocalization"]);
					}
				}
#endif

				return DefaultLocalization;
			}
		}
		
		/// <summary>
		/// Lookup order is request Items, then Session, then DefaultLanguage. A stored value that
		/// Lang.TryParse rejects is skipped, and the next source is tried.
		/// </summary>
		public static Lang.Code CurrentLanguage
		{
			get
			{
#if NETFRAMEWORK
				if (HttpContext.Current != null)
				{
					if (HttpContext.Current.Items != null && HttpContext.Current.Items["CurrentLanguage"] != null && Lang.TryParse((string)HttpContext.Current.Items["CurrentLanguage"], out Lang.Code lng))
					{
						return lng;
					}
					else if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentLanguage"] != null && Lang.TryParse((string)HttpContext.Current.Session["CurrentLanguage"], out Lang.Code lng2))
					{
						return lng2;
					}
				}
				else
#endif
				if (SelectedLanguage != null)
				{
					return (Lang.Code)SelectedLanguage;
				}

				return DefaultLanguage;
			}
		}

		/// <summary>
		/// With session false, the choice lasts only for the current request, because Items is
		/// discarded when the request ends. With session true, it persists for the user's session.
		/// The value is stored in the form Lang.ToPantheonLang produces, and CurrentLanguage later
		/// reads it back with Lang.TryParse.
		/// </summary>
		public static void SetLanguage(Lang.Code language, bool session = true)
		{
#if NETFRAMEWORK
			if (HttpContext.Current != null)
			{
				if (!session)
				{
					HttpContext.Current.Items["CurrentLanguage"] = Lang.ToPantheonLang(language);
				}
				else
				{
					HttpContext.Current.Session["CurrentLanguage"] = Lang.ToPantheonLang(language);
				}
			}
#endif
			// This runs whether or not a request exists. SelectedLanguage is a single static value
			// shared by all users and threads, and it is read only outside a request.
			SelectedLanguage = language;
		}

		/// <summary>
		/// Unlike SetLanguage, there is no static fallback here. Called outside a request, this
		/// method changes nothing.
		/// </summary>
		public static void SetLocalization(Localization.Code loc, bool session = true)
		{
#if NETFRAMEWORK
			if (HttpContext.Current != null)
			{
				if (!session)
				{
					// Stored as the enum name so that Localization.Parse in CurrentLocalization
					// can read it back.
					HttpContext.Current.Items["CurrentLocalization"] = loc.ToString();
				}
				else
				{
					HttpContext.Current.Session["CurrentLocalization"] = loc.ToString();
				}
			}
#endif
		}

		/// <summary>
		/// Must run before any GetTranslation call, or every lookup throws "Language ... not
		/// found". It fills _translations with one dictionary per language file.
		/// </summary>
		public static void LoadTranslations()
		{
			DefaultLocalization = Localization.Parse(WebPOSConfig.SiteConfig.DefaultLocalization);
			// If the configured default language does not parse, the default localization string
			// is parsed as a language instead. If that also fails, Lang.Parse decides the outcome.
			if (!Lang.TryParse(WebPOSConfig.SiteConfig.DefaultLanguage, out DefaultLanguage))
			{
				DefaultLanguage = Lang.Parse(WebPOSConfig.SiteConfig.DefaultLocalization);
			}

			// Resolves the folder of this assembly's file, not the process working directory. The
			// .ini files are looked up in a Localizations folder next to the assembly.
			string workDir = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);

			foreach (var file in Directory.GetFiles(Path.Combine(workDir, "Localizations"), "*.ini"))
			{
				Dictionary<string, string> _translation = new Dictionary<string, string>();

				// The file name with "_" turned into "-" names the language. For example,
				// "sl_SI.ini" becomes "sl-SI". Files whose name does not parse as a language are
				// skipped silently.
				if (Lang.TryParse(Path.GetFileName(file).Replace(".ini", "").Replace("_", "-"), out Lang.Code lang))
				{
					using (FileStream fs = File.OpenRead(file))
					using (StreamReader reader = new StreamReader(fs))
					{
						while (!reader.EndOfStream)
						{
							string key = "";
							string value = "";

							try
							{
								var line = reader.ReadLine();
								// The line is split at the first '=' only, so a value may itself
								// contain '='. For example, "a=b=c" gives key "a" and value "b=c".
								// Neither part is trimmed, so "add = Dodaj" stores key "add " and
								// value " Dodaj".
								var splittedLine = line.IndexOf('=');
								// A line without '=', such as an empty one, is skipped.
								if (splittedLine < 0)
									continue;
								value = line.Substring(splittedLine + 1, line.Length - splittedLine - 1);
								key = line.Substring(0, splittedLine);

								// Keys are stored in lower case, and lookups lower-case the id.
								// Two keys that differ only in case therefore count as a
								// duplicate.
								_translation.Add(key.ToLower(), value);
							}
							catch (Exception ex)
							{
								// The duplicate-key case is recognised by the exact English text
								// of the framework message. It is rewrapped with the language and
								// the offending key, and any other failure is rethrown as it is.
								if (ex is ArgumentException argumentException && argumentException.Message == "An item with the same key has already been added.")
								{
									ex = new Exception("Duplicated translation for localization '" + lang.ToString() + "' found '" + key + "'.");
								}

								throw ex;
							}
						}

					}

					// Throws if two files map to the same language code, or if this method runs a
					// second time without _translations being cleared.
					_translations.Add(lang, _translation);
				}
			}
		}

		/// <summary>
		/// An empty or null id returns "". An unknown language throws, because that means the file
		/// was not loaded. A missing key returns the id exactly as passed, in its original case, so
		/// the screen shows the key instead of failing.
		/// </summary>
		public static string GetTranslation(string id, Lang.Code lang)
		{
			if (string.IsNullOrEmpty(id))
				return "";

			var _id = id.ToLower();

			if (!_translations.ContainsKey(lang))
			{
				throw new Exception("Language '" + lang.ToString() + "' not found.");
			}

			if (!_translations[lang].ContainsKey(_id))
			{
				return id;
			}

			return _translations[lang][_id];
		}

		/// <summary>
		/// A call with just a string binds to this overload rather than the bool? one, because it
		/// needs no default argument filled in.
		/// </summary>
		public static string GetTranslation(string id)
		{
			return GetTranslation(id, CurrentLanguage);
		}

		/// <summary>
		/// Adjusts only the first character of the text. With null, the text is returned unchanged.
		/// For example, "dodaj" with true gives "Dodaj", and "Dodaj" with false gives "dodaj". An
		/// empty result stays empty.
		/// </summary>
		public static string GetTranslation(string id, bool? firstUpper = null)
		{
			var text = GetTranslation(id);

			if (firstUpper == null)
			{
				return text;
			}

			var outputTxt = text.ToCharArray();

			if (outputTxt.Length >= 1)
			{
				if ((bool)firstUpper)
				{
					outputTxt[0] = char.ToUpper(outputTxt[0]);
				}
				else
				{
					outputTxt[0] = char.ToLower(outputTxt[0]);
				}
			}

			return new string(outputTxt);
		}

		
		/// <summary>
		/// Lists only languages whose file was loaded. The order follows the dictionary and is not
		/// sorted.
		/// </summary>
		public static List<Lang.Code> Languages()
		{
			return _translations.Keys.Select(k => k).ToList();
		}

		/// <summary>
		/// Script that defines Loc with the texts the page scripts need (_Clienttranslations), in
		/// the current language.
		/// </summary>
		public static string GetClientLocalization()
		{
			return "var Loc = {" + string.Join(",", _Clienttranslations.Select(k => HttpUtility.JavaScriptStringEncode(k, true) + ":" + HttpUtility.JavaScriptStringEncode(GetTranslation(k), true))) + "};";
		}

		/// <summary>
		/// Each property below looks up its key on every access, using the caller's current
		/// language. Results are not cached, so a language change takes effect immediately. Keys
		/// are lower case here, and matching is case-insensitive anyway.
		/// </summary>
		public static string BuildNUmber => GetTranslation("buildnumber");
		public static string AboutUs => GetTranslation("aboutus");
		public static string AccountingDate => GetTranslation("accountingdate");
		public static string AccountingNumber => GetTranslation("accountingnumber");
		public static string AccountingType => GetTranslation("accountingtype");
		public static string AccountingTypes => GetTranslation("accountingtypes");
		public static string Action => GetTranslation("action");
		public static string Activate => GetTranslation("activate");
		public static string Activated => GetTranslation("activated");
		public static string Activation => GetTranslation("activation");
		public static string Active => GetTranslation("active");
		public static string ActiveAndInactive => GetTranslation("activeandinactive");
		public static string ActiveAndRecord => GetTranslation("activeandrecord");
		public static string ActiveOnly => GetTranslation("activeonly");
		public static string ActiveWorkOrders => GetTranslation("activeworkorders");
		public static string ActiveOperations => GetTranslation("activeoperations");
		public static string Add => GetTranslation("add");
		public static string AddExcise => GetTranslation("addexcise");
		public static string AddingCompanyUnit => GetTranslation("addingcompanyunit");
		public static string AddingNewInvoiceItemUnsuccessful => GetTranslation("addingnewinvoiceitemunsuccessful");
		public static string AddingNewPartner => GetTranslation("addingnewpartner");
		public static string AddingPartner => GetTranslation("addingpartner");
		public static string AddingPaymentType => GetTranslation("addingpaymenttype");
		public static string AddingProduct => GetTranslation("addingproduct");
		public static string AddingProductCategory => GetTranslation("addingproductcategory");
		public static string AddingProductPart => GetTranslation("addingproductpart");
		public static string AddingTaxGroup => GetTranslation("addingtaxgroup");
		public static string AddingTaxRate => GetTranslation("addingtaxrate");
		public static string AddingUnitOfMeassurement => GetTranslation("addingunitofmeassurement");
		public static string AddingWarehouse => GetTranslation("addingwarehouse");
		public static string AdditionalRelief => GetTranslation("additionalrelief");
		public static string Additions => GetTranslation("additions");
		public static string AddPosition => GetTranslation("addposition");
		public static string Address => GetTranslation("address");
		public static string TaskConfirmCode => GetTranslation("taskconfirmcode");
		public static string TaskApproveCode => GetTranslation("taskapprovecode");
		public static string TaskContinueCode => GetTranslation("taskcontinuecode");
		public static string TaskNotifiedCode => GetTranslation("tasknotifiedcode");
		public static string TaskRejectCode => GetTranslation("taskrejectcode");
		public static string TaskCancelCode => GetTranslation("taskcancelcode");
		public static string TaskForwardCode => GetTranslation("taskforwardcode");
		public static string TaskConfirmAndForwarCode => GetTranslation("taskconfirmandforwarcode");
		public static string AddTask => GetTranslation("addtask");
		public static string AdministrationPanel => GetTranslation("administrationpanel");
		public static string AdminPanel => GetTranslation("adminpanel");
		public static string AgreeWithPersonalDataprotection => GetTranslation("agreewithpersonaldataprotection");
		public static string All => GetTranslation("all");
		public static string AllCategories => GetTranslation("allcategories");
		public static string AllHolidays => GetTranslation("allholidays");
		public static string AllMyTasks => GetTranslation("allmytasks");
		public static string AllProducts => GetTranslation("allproducts");
		public static string AllTasks => GetTranslation("alltasks");
		public static string AllTaxGroups => GetTranslation("alltaxgroups");
		public static string AllTypes => GetTranslation("alltypes");
		public static string AllUM => GetTranslation("allum");
		public static string AllUnfinishedTasks => GetTranslation("allunfinishedtasks");
		public static string AllUnits => GetTranslation("allunits");
		public static string AlreadyExists => GetTranslation("alreadyexists");
		public static string Amount => GetTranslation("amount");
		public static string AmountLowerThanZeroError => GetTranslation("amountlowerthanzeroerror");
		public static string Announcement => GetTranslation("announcement");
		public static string Announcements => GetTranslation("announcements");
		public static string ApiErrorAuthentication => GetTranslation("apierrorauthentication");
		public static string ApiErrorDataVerification => GetTranslation("apierrordataverification");
		public static string ApiErrorDeviceNotFound => GetTranslation("apierrordevicenotfound");
		public static string ApiErrorGeneral => GetTranslation("apierrorgeneral");
		public static string ApiErrorMissingParams => GetTranslation("apierrormissingparams");
		public static string ApiErrorParsingRequest => GetTranslation("apierrorparsingrequest");
		public static string ApiErrorSiteNotExists => GetTranslation("apierrorsitenotexists");
		public static string ApiErrorUnknownDevice => GetTranslation("apierrorunknowndevice");
		public static string ApiErrorUnknownSite => GetTranslation("apierrorunknownsite");
		public static string ApiVersion => GetTranslation("apiversion");
		public static string Apr => Loc.GetTranslation("apr");
		public static string April => GetTranslation("april");
		public static string AreYouSure => GetTranslation("areyousure");
		public static string AreYouSureYouWantToCloseCompanyUnit => GetTranslation("areyousureyouwanttoclosecompanyunit");
		public static string AreYouSureYouWantToDeregisterCompanyUnit => GetTranslation("areyousureyouwanttoderegistercompanyunit");
		public static string AreYouSureYouWantToRegisterCompanyUnit => GetTranslation("areyousureyouwanttoregistercompanyunit");
		public static string AreYouSureYouWontBeAble => GetTranslation("areyousureyouwontbeable");
		public static string AreYouSureYouWantToSendCompanyUnitChange => GetTranslation("areyousureyouwanttosendcompanyunitchange");
		public static string ArsoReport => GetTranslation("arsoreport");
		public static string Attachments => GetTranslation("attachments");
		public static string Aug => Loc.GetTranslation("aug");
		public static string August => GetTranslation("august");
		public static string AutomaticallyFiscalizeUnconfirmedBills => GetTranslation("automaticallyfiscalizeunconfirmedbills");
		public static string Available => GetTranslation("available");
		public static string AveragePurchasePrice => GetTranslation("averagepurchaseprice");
		public static string AverageWage => GetTranslation("averagewage");
		
		public static string Back => GetTranslation("back");
		public static string Barcode => GetTranslation("barcode");
		public static string BaseAmountShort => GetTranslation("baseamountshort");
		public static string BasicData => GetTranslation("basicdata");
		public static string BasisForContributions => GetTranslation("basisforcontributions");
		public static string BasisForIncomeTax => GetTranslation("basisforincometax");
		public static string BasisForTax => GetTranslation("basisfortax");
		public static string Beer => GetTranslation("beer");
		public static string BenefitKind => GetTranslation("benefitkind");
		public static string Benefits => GetTranslation("benefits");
		public static string BenefitType => GetTranslation("benefittype");
		public static string BillDate => GetTranslation("billdate");
		public static string BillNo => GetTranslation("billno");
		public static string BillReceivedDate => GetTranslation("billreceiveddate");
		public static string BillsByCashiers => GetTranslation("billsbycashiers");
		public static string BillsByCategories => GetTranslation("billsbycategories");
		public static string BillsByFiscalNum => GetTranslation("billsbyfiscalnum");
		public static string BillsByItems => GetTranslation("billsbyitems");
		public static string BillsByPaymentMethods => GetTranslation("billsbypaymentmethods");
		public static string BillsChronologicallyByCopiesWithFiscalNum => GetTranslation("billschronologicallybycopieswithfiscalnum");
		public static string BillsDetailed => GetTranslation("billsdetailed");
		public static string BillsSummary => GetTranslation("billssummary");
		public static string BirthCountry => GetTranslation("birthcountry");
		public static string BirthData => GetTranslation("birthdata");
		public static string BirthDate => GetTranslation("birthdate");
		public static string BirthPlace => GetTranslation("birthplace");
		public static string Bonuses => GetTranslation("bonuses");
		public static string BothFiscalizedAndNotFiscalized => GetTranslation("bothfiscalizedandnotfiscalized");
		public static string BranchShort => GetTranslation("branchshort");
		public static string Browse => GetTranslation("browse");
		public static string BrowserWarning => GetTranslation("browserwarning");
		public static string BuildingNumber => GetTranslation("buildingnumber");
		public static string BuildingSectionNumber => GetTranslation("buildingsectionnumber");
		public static string BuildNr => GetTranslation("buildnr");
		public static string BuildSecNr => GetTranslation("buildsecnr");
		public static string BusinessData => GetTranslation("businessdata");
		public static string BusinessProcess => GetTranslation("businessprocess");
		public static string Buyer => GetTranslation("buyer");
		public static string BuyerChangedChangeIdentRebate => GetTranslation("buyerchangedchangeidentrebate");
		public static string BuyerType => GetTranslation("buyertype");
		/// <summary>
		/// These keys contain a space, so the line in the .ini file must use the same spaced key,
		/// for example "by cashregister=...".
		/// </summary>
		public static string ByCashregister => GetTranslation("by cashregister");
		public static string ByCategories => GetTranslation("by categories");
		public static string ByProducts => GetTranslation("by products");
		public static string ByUsers => GetTranslation("by users");
		public static string ByWarehouseAndIdent => GetTranslation("bywarehouseandident");
		public static string CadastralMunicip => GetTranslation("cadastralmunicip");
		public static string CadastralNumber => GetTranslation("cadastralnumber");
		public static string CadNr => GetTranslation("cadnr");
		public static string Cadres => GetTranslation("cadres");
		public static string Cancel => GetTranslation("cancel");
		public static string CancelationFrom => GetTranslation("cancelationfrom");
		public static string CancelationOfInvoice => GetTranslation("cancelationofinvoice");
		public static string CanceledInvoiceFrom => GetTranslation("canceledinvoicefrom");
		public static string CanceledInvoiceWith => GetTranslation("canceledinvoicewith");
		public static string CancelImport => GetTranslation("cancelimport");
		public static string CancelInvoice => GetTranslation("cancelinvoice");
		public static string CancelInvoiceConfirm => GetTranslation("cancelinvoiceconfirm");
		public static string CancelInvoiceWillBecreatedByCurrentUser => GetTranslation("cancelinvoicewillbecreatedbycurrentuser");
		public static string CanContainOnlyLettersAndNumbers => GetTranslation("cancontainonlylettersandnumbers");
		public static string CanNotChangeDocument => GetTranslation("cannotchangedocument");
		public static string CanNotChangeFiscalizationSetting => GetTranslation("cannotchangefiscalizationsetting");
		public static string CanNotContainSpacesOrSpecialCharacters => GetTranslation("cannotcontainspacesorspecialcharacters");
		public static string CanNotCreateCancelation => GetTranslation("cannotcreatecancelation");
		public static string CanNotCreateNewInvoiceIfLastExists => GetTranslation("cannotcreatenewinvoiceiflastexists");
		public static string CannotStartWith => GetTranslation("cannotstartwith");
		public static string CardboardWeight => GetTranslation("cardboardweight");
		public static string CashDeposit => GetTranslation("cashdeposit");
		public static string Cashier => GetTranslation("cashier");
		public static string CashInRegister => GetTranslation("cashinregister");
		public static string CashReceiptNo => GetTranslation("cashreceiptno");
		public static string CashReceiptRevenue => GetTranslation("cashreceiptrevenue");
		public static string CashregClose => GetTranslation("cashregclose");
		public static string CashRegCloseKey => GetTranslation("cashregclosekey");
		public static string CashRegister => GetTranslation("cashregister");
		public static string CashRegisterItemSearch => GetTranslation("cashregisteritemsearch");
		public static string CashRegisterJournal => GetTranslation("cashregisterjournal");
		public static string CashRegisterJournalList => GetTranslation("cashregisterjournallist");
		public static string CashRegisterJournalOverview => GetTranslation("cashregisterjournaloverview");
		public static string CashRegisterJournals => GetTranslation("cashregisterjournals");
		public static string CashRegisterLogin => GetTranslation("cashregisterlogin");
		public static string CashRegisterLogout => GetTranslation("cashregisterlogout");
		public static string CashRegisterMoneyDeposit => GetTranslation("cashregistermoneydeposit");
		public static string CashRegisterNavMenu => GetTranslation("cashregisternavmenu");
		public static string CashRegisterNotActive => GetTranslation("cashregisternotactive");
		public static string CashRegisterNotSelected => GetTranslation("cashregisternotselected");
		public static string CashRegisterNumber => GetTranslation("cashregisternumber");
		
		public static string CashRegisters => GetTranslation("cashregisters");
		public static string CashregOpen => GetTranslation("cashregopen");
		public static string CashRevenue => GetTranslation("cashrevenue");
		public static string CashRevenueShort => GetTranslation("cashrevenueshort");
		public static string Category => GetTranslation("category");
		public static string CategoryGenitiv => GetTranslation("categorygenitiv");
		public static string CategoryList => GetTranslation("categorylist");
		public static string CertificateDataUploadedSuccesfully => GetTranslation("certificatedatauploadedsuccesfully");
		public static string CertificateValidUntil => GetTranslation("certificatevaliduntil");
		public static string ChangeCompanyUnit => GetTranslation("changecompanyunit");
		public static string Changed => GetTranslation("changed");
		public static string ChangePassword => GetTranslation("changepassword");
		public static string ChangePasswordForUser => GetTranslation("changepasswordforuser");
		public static string ChangeSetting => GetTranslation("changesetting");
		public static string CheckServiceAvailability => GetTranslation("checkserviceavailability");
		public static string CheckSyncConnectivity => GetTranslation("checksyncconnectivity");
		public static string ChooseDocType => GetTranslation("choosedoctype");
		public static string ChooseIdent => GetTranslation("chooseident");
		public static string ChooseMeasurementUnit => GetTranslation("choosemeasurementunit");
		public static string ChoosePrimaryClassification => GetTranslation("chooseprimaryclassification");
		public static string ChooseSecondaryClassification => GetTranslation("choosesecondaryclassification");
		public static string ChooseStatus => GetTranslation("choosestatus");
		public static string ChooseTaxGroup => GetTranslation("choosetaxgroup");
		public static string Classification => GetTranslation("classification");
		public static string Classifications => GetTranslation("classifications");
		public static string ClassificationSettingsDropDownAjaxFail => GetTranslation("classificationsettingsdropdownajaxfail");
		public static string ClassificationSettingsDropDownAjaxSuccess => GetTranslation("classificationsettingsdropdownajaxsuccess");
		public static string Clear => Loc.GetTranslation("clear");
		public static string ClearCashRegister => GetTranslation("clearcashregister");
		public static string Clerk => GetTranslation("clerk");
		public static string ClerkShort => GetTranslation("clerkshort");
		public static string ClickHereIfYouWantToDeregisterTheCompanyUnit => GetTranslation("clickhereifyouwanttoderegisterthecompanyunit");
		public static string ClickHereIfYouWantToStartOver => GetTranslation("clickhereifyouwanttostartover");
		public static string ClickHereToSetupTheSnychronization => GetTranslation("clickheretosetupthesnychronization");
		public static string ClickHereToUploadTheFile => GetTranslation("clickheretouploadthefile");
		public static string Client => GetTranslation("client");
		public static string Close => GetTranslation("close");
		public static string CloseCashRegister => GetTranslation("closecashregister");
		public static string CloseCompanyUnit => GetTranslation("closecompanyunit");
		public static string CloseDate => GetTranslation("closedate");
		public static string CloseJournal => GetTranslation("closejournal");
		public static string CloudUser => GetTranslation("clouduser");
		public static string Code => GetTranslation("code");
		public static string CodeLogin => GetTranslation("codelogin");
		public static string Comment => GetTranslation("comment");
		public static string CommisionSales => GetTranslation("commisionsales");
		public static string CommissionGoods => GetTranslation("commissiongoods");
		public static string CommodityBusiness => GetTranslation("commoditybusiness");
		public static string CommodityPackage => GetTranslation("commoditypackage");
		public static string Company => GetTranslation("company");
		public static string CompanyBankAccount => GetTranslation("companybankaccount");
		public static string CompanyData => GetTranslation("companydata");
		public static string CompanyIdShort => GetTranslation("companyidshort");
		public static string CompanyInfo => GetTranslation("companyinfo");
		public static string CompanySettingsGenitiv => GetTranslation("companysettingsgenitiv");
		public static string CompanyUnit => GetTranslation("companyunit");
		public static string CompanyUnitCannotBeChanged => GetTranslation("companyunitcannotbechanged");
		public static string CompanyUnitClose => GetTranslation("companyunitclose");
		public static string CompanyUnitClosed => GetTranslation("companyunitclosed");
		public static string Closed => GetTranslation("closed");
		public static string CompanyUnitCode => GetTranslation("companyunitcode");
		public static string CompanyUnitData => GetTranslation("companyunitdata");
		public static string CompanyUnitDeregistered => GetTranslation("companyunitderegistered");
		public static string CompanyUnitDeregistration => GetTranslation("companyunitderegistration");
		public static string CompanyUnitDescription => GetTranslation("companyunitdescription");
		public static string CompanyUnitDetails => GetTranslation("companyunitdetails");
		public static string CompanyUnitGenitiv => GetTranslation("companyunitgenitiv");
		public static string CompanyUnitList => GetTranslation("companyunitlist");
		public static string CompanyUnitRegistered => GetTranslation("companyunitregistered");
		public static string CompanyUnitRegisteredWithFiscalAuthority => GetTranslation("companyunitregisteredwithfiscalauthority");
		public static string CompanyUnitRegistration => GetTranslation("companyunitregistration");
		public static string CompanyUnits => GetTranslation("companyunits");
		public static string CompanyUnitShort => GetTranslation("companyunitshort");
		public static string CompanyUnitsSearch => GetTranslation("companyunitssearch");
		public static string CompanyUnitsShort => GetTranslation("companyunitsshort");
		public static string CompanyUnitXIsRegisteredWithFiscalAuthorityYouCanIssueVerifiedInvoices => GetTranslation("companyunitxisregisteredwithfiscalauthorityyoucanissueverifiedinvoices");
		public static string CompanyVAT => GetTranslation("companyvat");
		public static string CompanyVehicle => GetTranslation("companyvehicle");
	}
}
}
