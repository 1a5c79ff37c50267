/*
 * Keeps static language state and a list of string properties, each returning the result of
 * GetTranslation for a fixed lowercase key. The default language and localization both start as
 * EN, the selected language starts as null, and translations are kept per Lang code in a nested
 * dictionary. Because every member is static, one copy of this state serves the whole process, and
 * each property read looks its text up again rather than storing it.
 */
using SELTATIX.Contracts.Enums;
using System.Collections.Generic;
using System.Web;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Static and not readonly, so one value is shared by every request and thread in the
        /// process, and any assignment changes it for all of them.
        /// </summary>
        private static SELTATIX.Contracts.Enums.Localization.Code DefaultLocalization = SELTATIX.Contracts.Enums.Localization.Code.EN;
        /// <summary>
        /// Language and localization use separate enums, so each has its own default and can change
        /// independently.
        /// </summary>
        private static Lang.Code DefaultLanguage = Lang.Code.EN;
        /// <summary>
        /// Nullable so that having no choice yet, null, can be told apart from an explicit choice
        /// of the default EN.
        /// </summary>
        private static Lang.Code? SelectedLanguage = null;

        /// <summary>
        /// Eight keys, written in mixed case, unlike the lowercase keys the properties below pass
        /// to GetTranslation.
        /// </summary>
        private static string[] _Clienttranslations = { "Confirm", "ConfirmDeleteItemMessage", "Yes", "No", "ConfirmSaveChangesMessage", "OK", "Error", "Info" };

        /// <summary>
        /// The outer key is the language code, and the inner dictionary maps a translation key to
        /// its text.
        /// </summary>
        private static Dictionary<Lang.Code, Dictionary<string, string>> _translations = new Dictionary<Lang.Code, Dictionary<string, string>>();

        /// <summary>
        /// Each property builds its key from its own name in lowercase; for example,
        /// ServerNotAvailableError uses "servernotavailableerror". Renaming a property leaves its
        /// key alone, but the key string must match the translation source character for character.
        /// Nothing is cached, so every read calls GetTranslation again.
        /// </summary>
        public static string ServerNotAvailableError
        { get { return GetTranslation("servernotavailableerror"); } }
        public static string UnauthorizedError 
        { get { return GetTranslation("unauthorizederror"); } }
        public static string PasswordChangeFailed 
        { get { return GetTranslation("passwordchangefailed"); } }
        public static string SerialNumbersStatus 
        { get { return GetTranslation("serialnumbersstatus"); } }
        public static string ShortDescription 
        { get { return GetTranslation("shortdescription"); } }
        public static string EmployeeLocations 
        { get { return GetTranslation("employeelocations"); } }
        public static string WorkTrackingActivation 
        { get { return GetTranslation("worktrackingactivation"); } }
        public static string WorkTrackingPrompt 
        { get { return GetTranslation("worktrackingprompt"); } }
        public static string ActivateWorkTracking 
        { get { return GetTranslation("activateworktracking"); } }
        public static string IdentRecord 
        { get { return GetTranslation("identrecord"); } }
        public static string IdentNotRecord 
        { get { return GetTranslation("identnotrecord"); } }
        public static string TableView 
        { get { return GetTranslation("tableview"); } }
        /// <summary>
        /// The ConnectionType group keeps the spelling of its names in the keys, such as
        /// "connectiontypetrafic".
        /// </summary>
        public static string ConnectionTypeTrafic 
        { get { return GetTranslation("connectiontypetrafic"); } }
        public static string ConnectionTypeAdvPay 
        { get { return GetTranslation("connectiontypeadvpay"); } }
        public static string ConnectionTypeExcess 
        { get { return GetTranslation("connectiontypeexcess"); } }
        public static string ConnectionTypeShortage 
        { get { return GetTranslation("connectiontypeshortage"); } }
        public static string ConnectionTypeOrder 
        { get { return GetTranslation("connectiontypeorder"); } }
        public static string ConnectionTypeDocument 
        { get { return GetTranslation("connectiontypedocument"); } }
        public static string ShowIdentsWithoutStock 
        { get { return GetTranslation("showidentswithoutstock"); } }
        public static string AllowPackagedGoods 
        { get { return GetTranslation("allowpackagedgoods"); } }
        /// <summary>
        /// Like IssueDateShort and ValidDateShort further down, the key keeps the word short:
        /// "requestdateshort".
        /// </summary>
        public static string RequestDateShort 
        { get { return GetTranslation("requestdateshort"); } }
        public static string CommentEmployeeTR 
        { get { return GetTranslation("commentemployeetr"); } }
        public static string CommentLeader 
        { get { return GetTranslation("commentleader"); } }
        public static string VATAlreadyExists 
        { get { return GetTranslation("vatalreadyexists"); } }
        public static string DisabledChild 
        { get { return GetTranslation("disabledchild"); } }
        public static string UserActive 
        { get { return GetTranslation("useractive"); } }
        public static string UserInactive 
        { get { return GetTranslation("userinactive"); } }
        public static string LocationSavedSuccessfully 
        { get { return GetTranslation("locationsavedsuccessfully"); } }
        /// <summary>
        /// These abbreviated names are used as they stand, and their keys are the same letters in
        /// lowercase, such as "ddip" and "ddge".
        /// </summary>
        public static string DDIP 
        { get { return GetTranslation("ddip"); } }
        public static string BDIP 
        { get { return GetTranslation("bdip"); } }
        public static string DDVP 
        { get { return GetTranslation("ddvp"); } }
        public static string DDSP 
        { get { return GetTranslation("ddsp"); } }
        public static string DDDD 
        { get { return GetTranslation("dddd"); } }
        public static string BDVP 
        { get { return GetTranslation("bdvp"); } }
        public static string KDZD 
        { get { return GetTranslation("kdzd"); } }
        public static string BKZD 
        { get { return GetTranslation("bkzd"); } }
        public static string ODZD 
        { get { return GetTranslation("odzd"); } }
        public static string BOZD 
        { get { return GetTranslation("bozd"); } }
        public static string ZDDS 
        { get { return GetTranslation("zdds"); } }
        public static string BDDS 
        { get { return GetTranslation("bdds"); } }
        public static string DDZD 
        { get { return GetTranslation("ddzd"); } }
        public static string SVDD 
        { get { return GetTranslation("svdd"); } }
        public static string ZVVP 
        { get { return GetTranslation("zvvp"); } }
        public static string BZVP 
        { get { return GetTranslation("bzvp"); } }
        public static string DVPP 
        { get { return GetTranslation("dvpp"); } }
        public static string BVPP 
        { get { return GetTranslation("bvpp"); } }
        public static string DDSD 
        { get { return GetTranslation("ddsd"); } }
        public static string DDHD 
        { get { return GetTranslation("ddhd"); } }
        public static string DDPD 
        { get { return GetTranslation("ddpd"); } }
        public static string DDJD 
        { get { return GetTranslation("ddjd"); } }
        public static string DDGE 
        { get { return GetTranslation("ddge"); } }
        /// <summary>
        /// The property name itself is lowercase, so callers write Loc.time, and the key is "time".
        /// </summary>
        public static string time 
        { get { return GetTranslation("time"); } }
        /// <summary>
        /// Every capital is folded without splitting by word, so MFASMSAuthentication maps to
        /// "mfasmsauthentication".
        /// </summary>
        public static string MFASMSAuthentication 
        { get { return GetTranslation("mfasmsauthentication"); } }
        public static string Copyright 
        { get { return GetTranslation("copyright"); } }
        public static string EsirVersionTelbevia 
        { get { return GetTranslation("esirversiontelbevia"); } }
        /// <summary>
        /// Each key in the Permissions group starts with "permissions", as in "permissionsnone" and
        /// "permissionsfull".
        /// </summary>
        public static string PermissionsRights 
        { get { return GetTranslation("permissionsrights"); } }
        public static string PermissionsNone 
        { get { return GetTranslation("permissionsnone"); } }
        public static string PermissionsFull 
        { get { return GetTranslation("permissionsfull"); } }
        public static string PermissionsSettingsSet 
        { get { return GetTranslation("permissionssettingsset"); } }
        public static string MfaViberPhone 
        { get { return GetTranslation("mfaviberphone"); } }
        public static string MfaViberPhoneAuth 
        { get { return GetTranslation("mfaviberphoneauth"); } }
        public static string SendTo 
        { get { return GetTranslation("sendto"); } }
        /// <summary>
        /// Menu keys keep the underscore after "menu", as in "menu_timerecordsgeneralsettings";
        /// dropping it would give a different key.
        /// </summary>
        public static string Menu_TimeRecordsGeneralSettings 
        { get { return GetTranslation("menu_timerecordsgeneralsettings"); } }
        public static string Menu_TimeRecordsWorkingHours 
        { get { return GetTranslation("menu_timerecordsworkinghours"); } }
        public static string WOClosedToOpen 
        { get { return GetTranslation("woclosedtoopen"); } }
        public static string OperationCompletedToOpen 
        { get { return GetTranslation("operationcompletedtoopen"); } }
        public static string MaterialIssueFinished 
        { get { return GetTranslation("materialissuefinished"); } }
        public static string FiscalisationOfOrdersIsNotPossibleAnymore 
        { get { return GetTranslation("fiscalisationofordersisnotpossibleanymore"); } }
        public static string ShowUnplannedResources 
        { get { return GetTranslation("showunplannedresources"); } }
        public static string Consignee 
        { get { return GetTranslation("consignee"); } }
        public static string Receiver 
        { get { return GetTranslation("receiver"); } }
        public static string SortColumn 
        { get { return GetTranslation("sortcolumn"); } }
        public static string SortType 
        { get { return GetTranslation("sorttype"); } }
        public static string ServiceWOPrint 
        { get { return GetTranslation("servicewoprint"); } }
        public static string ExistsWorkerResourceLink 
        { get { return GetTranslation("existsworkerresourcelink"); } }
        /// <summary>
        /// The capital MFA of MFASMSAuthentication above and the Mfa here both fold to the same
        /// lowercase prefix, giving "mfatokeninvalid".
        /// </summary>
        public static string MfaTokenInvalid 
        { get { return GetTranslation("mfatokeninvalid"); } }
        public static string IRIS6971Title 
        { get { return GetTranslation("iris6971title"); } }
        public static string IRIS6971Text 
        { get { return GetTranslation("iris6971text"); } }
        public static string SaveAndContactSupport 
        { get { return GetTranslation("saveandcontactsupport"); } }
        public static string OpenSupportHelp 
        { get { return GetTranslation("opensupporthelp"); } }
        public static string CancelChanges 
        { get { return GetTranslation("cancelchanges"); } }
        /// <summary>
        /// Returns whatever GetTranslation yields for "supporturl", so the address is looked up
        /// like any other text rather than fixed in code. LicHelpUrl below works the same way.
        /// </summary>
        public static string SupportUrl 
        { get { return GetTranslation("supporturl"); } }
        public static string ClasifKPD 
        { get { return GetTranslation("clasifkpd"); } }
        public static string EnterData 
        { get { return GetTranslation("enterdata"); } }
        public static string LicHelpUrl 
        { get { return GetTranslation("lichelpurl"); } }
        public static string Menu_FixedAssetsRegister 
        { get { return GetTranslation("menu_fixedassetsregister"); } }
        public static string Menu_FixedAssetsInventory 
        { get { return GetTranslation("menu_fixedassetsinventory"); } }
        /// <summary>
        /// All manufacturing menu keys start with "menu_manufacturing" and end with the rest of the
        /// property name, for example "menu_manufacturingdailyplan".
        /// </summary>
        public static string Menu_Manufacturing 
        { get { return GetTranslation("menu_manufacturing"); } }
        public static string Menu_ManufacturingWorkOrdersMF 
        { get { return GetTranslation("menu_manufacturingworkordersmf"); } }
        public static string Menu_ManufacturingWorkOrdersSE 
        { get { return GetTranslation("menu_manufacturingworkordersse"); } }
        public static string Menu_ManufacturingPlans 
        { get { return GetTranslation("menu_manufacturingplans"); } }
        public static string Menu_ManufacturingMicroplanning 
        { get { return GetTranslation("menu_manufacturingmicroplanning"); } }
        public static string Menu_ManufacturingDailyPlan 
        { get { return GetTranslation("menu_manufacturingdailyplan"); } }
        public static string Menu_ManufacturingWorkOrders 
        { get { return GetTranslation("menu_manufacturingworkorders"); } }
        public static string Menu_ManufacturingMaterialRelease 
        { get { return GetTranslation("menu_manufacturingmaterialrelease"); } }
        public static string Menu_ManufacturingCompletedWorkEntry 
        { get { return GetTranslation("menu_manufacturingcompletedworkentry"); } }
        public static string Menu_ManufacturingCompletedWorkEntryByWorker 
        { get { return GetTranslation("menu_manufacturingcompletedworkentrybyworker"); } }
        public static string Menu_ManufacturingProductPickup 
        { get { return GetTranslation("menu_manufacturingproductpickup"); } }
        public static string Menu_ManufacturingCompletedWorkRegistration 
        { get { return GetTranslation("menu_manufacturingcompletedworkregistration"); } }
        public static string Menu_ManufacturingCompletedWorkDownload 
        { get { return GetTranslation("menu_manufacturingcompletedworkdownload"); } }
        public static string Menu_ManufacturingCompletedWorkAdministration 
        { get { return GetTranslation("menu_manufacturingcompletedworkadministration"); } }
        public static string Menu_ManufacturingPostcalculation 
        { get { return GetTranslation("menu_manufacturingpostcalculation"); } }
        public static string Menu_ManufacturingProductionAnalysis 
        { get { return GetTranslation("menu_manufacturingproductionanalysis"); } }
        public static string Menu_ManufacturingCompletedWorkAnalysis 
        { get { return GetTranslation("menu_manufacturingcompletedworkanalysis"); } }
        public static string Menu_ManufacturingWorkOrderAccounting 
        { get { return GetTranslation("menu_manufacturingworkorderaccounting"); } }
        public static string Menu_ManufacturingIssueOverview 
        { get { return GetTranslation("menu_manufacturingissueoverview"); } }
        public static string Menu_ManufacturingManufacturedProductsOverview 
        { get { return GetTranslation("menu_manufacturingmanufacturedproductsoverview"); } }
        public static string Menu_ManufacturingImportExportAccounting 
        { get { return GetTranslation("menu_manufacturingimportexportaccounting"); } }
        /// <summary>
        /// Services menu entries follow the same pattern with the prefix "menu_services", so
        /// Menu_ServicesTakeover reads "menu_servicestakeover".
        /// </summary>
        public static string Menu_Services 
        { get { return GetTranslation("menu_services"); } }
        public static string Menu_ServicesTakeover 
        { get { return GetTranslation("menu_servicestakeover"); } }
        public static string Menu_ServicesIssuing 
        { get { return GetTranslation("menu_servicesissuing"); } }
        public static string Menu_ServicesServiceOrder 
        { get { return GetTranslation("menu_servicesserviceorder"); } }
        public static string Menu_ServicesBilling 
        { get { return GetTranslation("menu_servicesbilling"); } }
        public static string Menu_ServicesAssesment 
        { get { return GetTranslation("menu_servicesassesment"); } }
        public static string NewSubcase 
        { get { return GetTranslation("newsubcase"); } }
        public static string Locations 
        { get { return GetTranslation("locations"); } }
        /// <summary>
        /// Starts with a lowercase letter, unlike its neighbours, but the key is
        /// "locationrestriction" either way, since all keys here are lowercase.
        /// </summary>
        public static string locationRestriction 
        { get { return GetTranslation("locationrestriction"); } }
        /// <summary>
        /// The MultiplyLocations group gives the title, description, success and error texts, each
        /// under its own key.
        /// </summary>
        public static string MultiplyLocations 
        { get { return GetTranslation("multiplylocations"); } }
        public static string MultiplyLocationsDescription 
        { get { return GetTranslation("multiplylocationsdescription"); } }
        public static string MultiplyLocationsSuccess 
        { get { return GetTranslation("multiplylocationssuccess"); } }
        public static string MultiplyLocationsError 
        { get { return GetTranslation("multiplylocationserror"); } }
        public static string SearchCriteria 
        { get { return GetTranslation("searchcriteria"); } }
        public static string MultiplicationData 
        { get { return GetTranslation("multiplicationdata"); } }
        public static string IssueDateShort 
        { get { return GetTranslation("issuedateshort"); } }
        public static string ValidDateShort 
        { get { return GetTranslation("validdateshort"); } }
        public static string DrivingTestCategoriesShort 
        { get { return GetTranslation("drivingtestcategoriesshort"); } }
        /// <summary>
        /// Deletion prompts end in "question" in their keys, as does "deleteevaluationquestion"
        /// further down.
        /// </summary>
        public static string DeleteVariousBookletQuestion 
        { get { return GetTranslation("deletevariousbookletquestion"); } }
        public static string EnterPreparationInformation 
        { get { return GetTranslation("enterpreparationinformation"); } }
        public static string EnterTaskPreparationInformation 
        { get { return GetTranslation("entertaskpreparationinformation"); } }
        public static string WorkTrackingActivationNote 
        { get { return GetTranslation("worktrackingactivationnote"); } }
        public static string WorkersAtThisLocation 
        { get { return GetTranslation("workersatthislocation"); } }
        public static string ForeignersWorkPermit 
        { get { return GetTranslation("foreignersworkpermit"); } }
        public static string YearLong 
        { get { return GetTranslation("yearlong"); } }
        public static string GradeType 
        { get { return GetTranslation("gradetype"); } }
        public static string Percentage 
        { get { return GetTranslation("percentage"); } }
        public static string PeriodEvaluation 
        { get { return GetTranslation("periodevaluation"); } }
        public static string PersonalEvaluation 
        { get { return GetTranslation("personalevaluation"); } }
        public static string DeleteEvaluationQuestion 
        { get { return GetTranslation("deleteevaluationquestion"); } }
        public static string EvaluationType 
        { get { return GetTranslation("evaluationtype"); } }
        /// <summary>
        /// LocationUndefinedWarning and LocationUndefinedWarningMessage are separate keys and are
        /// looked up independently.
        /// </summary>
        public static string LocationVerificationFailed 
        { get { return GetTranslation("locationverificationfailed"); } }
        public static string LocationNotValidMessage 
        { get { return GetTranslation("locationnotvalidmessage"); } }
        public static string LocationUndefinedWarningMessage 
        { get { return GetTranslation("locationundefinedwarningmessage"); } }
        public static string LocationUndefinedWarning 
        { get { return GetTranslation("locationundefinedwarning"); } }
        /// <summary>
        /// Each filter key is one lowercase word with no separators, for example "savenewfilter"
        /// and "removefilter".
        /// </summary>
        public static string MyFilter 
        { get { return GetTranslation("myfilter"); } }
        public static string SaveNewFilter 
        { get { return GetTranslation("savenewfilter"); } }
        public static string FilterName 
        { get { return GetTranslation("filtername"); } }
        public static string SaveAs 
        { get { return GetTranslation("saveas"); } }
        public static string Rename 
        { get { return GetTranslation("rename"); } }
        public static string SetAsDefault 
        { get { return GetTranslation("setasdefault"); } }
        public static string SaveFilter 
        { get { return GetTranslation("savefilter"); } }
        public static string RenameFilter 
        { get { return GetTranslation("renamefilter"); } }
        public static string RemoveFilter 
        { get { return GetTranslation("removefilter"); } }
    }
}
}
