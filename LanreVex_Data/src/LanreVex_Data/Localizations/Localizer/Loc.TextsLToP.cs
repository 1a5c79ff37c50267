/*
 * Exposes a set of interface and message texts as static read-only properties of the nested class
 * Loc. Each getter passes one fixed key to GetTranslation and returns that call's result
 * unchanged. The properties hold no fields, do not depend on one another, and can be read in any
 * order or any number of times; each read repeats the lookup. Almost every key is the property
 * name lowercased, with no characters removed or added. PrevDay, PrevMonth and PrevYear are the
 * exceptions: their keys contain a space. Loc is partial, so C# requires each property name to be
 * unique across every declaration of the class.
 */
using System.Web;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    /// <summary>
    ///	Loc = StringLocalizer
    /// </summary>
    public static partial class Loc
    {
        /// <summary>
        /// Returns GetTranslation's result for "licenseerrorsitealreadyregistered". It follows the
        /// key rule used throughout this class. A new entry needs both a property here and a
        /// matching key in whatever source GetTranslation reads.
        /// </summary>
        public static string LicenseErrorSiteAlreadyRegistered
        {
            // There is no backing field, so every read calls GetTranslation again and never
            // returns a value kept from an earlier read.
            get { return GetTranslation("licenseerrorsitealreadyregistered"); }
        }

        /// <summary>
        /// Each license error text has its own key. Callers choose a message by choosing the
        /// property, because nothing here maps an error code to a text.
        /// </summary>
        public static string LicenseErrorSiteNotExists
        {
            get { return GetTranslation("licenseerrorsitenotexists"); }
        }

        public static string LicenseErrorStore
        {
            get { return GetTranslation("licenseerrorstore"); }
        }

        /// <summary>
        /// The key "licenseerrorvatalreadyregistered" is the whole name lowercased. The capitals in
        /// Vat leave no separator, so the key is not "licenseerror_vat...".
        /// </summary>
        public static string LicenseErrorVatAlreadyRegistered
        {
            get { return GetTranslation("licenseerrorvatalreadyregistered"); }
        }

        /// <summary>
        /// The singular Link and the plural Links below use separate keys, "link" and "links". No
        /// plural form is derived here; the caller picks the property that fits.
        /// </summary>
        public static string Link
        {
            get { return GetTranslation("link"); }
        }

        public static string Links
        {
            get { return GetTranslation("links"); }
        }

        /// <summary>
        /// The key "listofallcompanyproducts" is independent of the key of ListOfProducts below.
        /// Changing one entry's translation does not affect the other.
        /// </summary>
        public static string ListOfAllCompanyProducts
        {
            get { return GetTranslation("listofallcompanyproducts"); }
        }

        public static string ListOfProducts
        {
            get { return GetTranslation("listofproducts"); }
        }

        /// <summary>
        /// The key is the single word "loading". Like every getter here, it can be read at any time
        /// without a setup call from this class.
        /// </summary>
        public static string Loading
        {
            get { return GetTranslation("loading"); }
        }

        public static string Location
        {
            get { return GetTranslation("location"); }
        }

        public static string LoggingIn
        {
            get { return GetTranslation("loggingin"); }
        }

        /// <summary>
        /// Loggout and LogOut (further down) are distinct properties with the keys "loggout" and
        /// "logout". They do not share a translation, and renaming one leaves the other's lookup
        /// unchanged.
        /// </summary>
        public static string Loggout
        {
            get { return GetTranslation("loggout"); }
        }

        /// <summary>
        /// Login and LoginTitle use the keys "login" and "logintitle". A longer name that starts
        /// with the same word still gets its own key, not a suffix added to a shared one.
        /// </summary>
        public static string Login
        {
            get { return GetTranslation("login"); }
        }

        public static string LoginTitle
        {
            get { return GetTranslation("logintitle"); }
        }

        public static string LoginCredentials
        {
            get { return GetTranslation("logincredentials"); }
        }

        /// <summary>
        /// The lowercasing joins every word without a separator: LoginDefaultCumulusCreate becomes
        /// "logindefaultcumuluscreate".
        /// </summary>
        public static string LoginDefaultCumulusCreate
        {
            get { return GetTranslation("logindefaultcumuluscreate"); }
        }

        public static string LoginRegisterMasterPassword
        {
            get { return GetTranslation("loginregistermasterpassword"); }
        }

        public static string LoginToCashRegister
        {
            get { return GetTranslation("logintocashregister"); }
        }

        public static string Logo
        {
            get { return GetTranslation("logo"); }
        }

        public static string LogoImage
        {
            get { return GetTranslation("logoimage"); }
        }

        /// <summary>
        /// The key "logout" differs from the "loggout" of Loggout above only in one letter. The two
        /// texts are therefore looked up separately.
        /// </summary>
        public static string LogOut
        {
            get { return GetTranslation("logout"); }
        }

        public static string MainMeasurementUnit
        {
            get { return GetTranslation("mainmeasurementunit"); }
        }

        public static string MainMeasurementUnits
        {
            get { return GetTranslation("mainmeasurementunits"); }
        }

        public static string MainSupplier
        {
            get { return GetTranslation("mainsupplier"); }
        }

        public static string MakeCopy
        {
            get { return GetTranslation("makecopy"); }
        }

        /// <summary>
        /// The whole name, however long, becomes the key "makemissingstornopricechangedocuments".
        /// The getter only supplies text and creates no documents itself.
        /// </summary>
        public static string MakeMissingStornoPriceChangeDocuments
        {
            get { return GetTranslation("makemissingstornopricechangedocuments"); }
        }

        public static string Male
        {
            get { return GetTranslation("male"); }
        }

        /// <summary>
        /// The short form Mar and the full form March use the separate keys "mar" and "march". May
        /// has only one property, with the key "may", for whichever form the caller needs.
        /// </summary>
        public static string Mar
        {
            get { return GetTranslation("mar"); }
        }

        public static string March
        {
            get { return GetTranslation("march"); }
        }

        public static string Margin
        {
            get { return GetTranslation("margin"); }
        }

        public static string MarginDescription
        {
            get { return GetTranslation("margindescription"); }
        }

        /// <summary>
        /// The trailing capitals in MarginPC are lowercased with the rest, which gives "marginpc".
        /// No underscore or space is inserted between the word and the abbreviation.
        /// </summary>
        public static string MarginPC
        {
            get { return GetTranslation("marginpc"); }
        }

        public static string MasterData
        {
            get { return GetTranslation("masterdata"); }
        }

        public static string MasterDataNavMenu
        {
            get { return GetTranslation("masterdatanavmenu"); }
        }

        public static string Material
        {
            get { return GetTranslation("material"); }
        }

        /// <summary>
        /// MaterialEnum returns translated text for the key "materialenum". It is a string
        /// property, not an enum value, and it converts nothing.
        /// </summary>
        public static string MaterialEnum
        {
            get { return GetTranslation("materialenum"); }
        }

        /// <summary>
        /// Returns the looked-up text as it is, with no string formatting here. Any number shown
        /// next to the text has to be added by the caller.
        /// </summary>
        public static string MaximumNumberOfProductsInSyncIs
        {
            get { return GetTranslation("maximumnumberofproductsinsyncis"); }
        }

        public static string MaxItemsReturned
        {
            get { return GetTranslation("maxitemsreturned"); }
        }

        public static string MaxLength
        {
            get { return GetTranslation("maxlength"); }
        }

        public static string May
        {
            get { return GetTranslation("may"); }
        }

        /// <summary>
        /// MBNumber becomes "mbnumber". Leading capitals are lowercased like any other letter.
        /// </summary>
        public static string MBNumber
        {
            get { return GetTranslation("mbnumber"); }
        }

        /// <summary>
        /// MeasUnit, MeasurementUnit and MeasureUnit use three different keys: "measunit",
        /// "measurementunit" and "measureunit". Renaming any one of them changes only its own key.
        /// </summary>
        public static string MeasUnit
        {
            get { return GetTranslation("measunit"); }
        }

        public static string MeasurementUnit
        {
            get { return GetTranslation("measurementunit"); }
        }

        public static string MeasurementUnitList
        {
            get { return GetTranslation("measurementunitlist"); }
        }

        public static string MeasurementUnitsSearch
        {
            get { return GetTranslation("measurementunitssearch"); }
        }

        public static string Measures
        {
            get { return GetTranslation("measures"); }
        }

        public static string MeasureUnit
        {
            get { return GetTranslation("measureunit"); }
        }

        /// <summary>
        /// The Menu entries each have their own key, such as "menuconclusionofthecashier". The
        /// prefix is part of the key and is not handled separately.
        /// </summary>
        public static string MenuConclusionOfTheCashier
        {
            get { return GetTranslation("menuconclusionofthecashier"); }
        }

        public static string MenuEmployees
        {
            get { return GetTranslation("menuemployees"); }
        }

        /// <summary>
        /// The lowercase b in MenuIssuedbills makes no difference, because the key
        /// "menuissuedbills" is fully lowercase either way.
        /// </summary>
        public static string MenuIssuedbills
        {
            get { return GetTranslation("menuissuedbills"); }
        }

        public static string MenuMyTrips
        {
            get { return GetTranslation("menumytrips"); }
        }

        public static string MenuReceivedBills
        {
            get { return GetTranslation("menureceivedbills"); }
        }

        public static string MenuReceivedDocuments
        {
            get { return GetTranslation("menureceiveddocuments"); }
        }

        public static string MenuRetailPOS
        {
            get { return GetTranslation("menuretailpos"); }
        }

        public static string MenuTasks
        {
            get { return GetTranslation("menutasks"); }
        }

        public static string MenuTravelOrders
        {
            get { return GetTranslation("menutravelorders"); }
        }

        public static string MenuVehicles
        {
            get { return GetTranslation("menuvehicles"); }
        }

        public static string Message
        {
            get { return GetTranslation("message"); }
        }

        public static string MetalWeight
        {
            get { return GetTranslation("metalweight"); }
        }

        public static string Method
        {
            get { return GetTranslation("method"); }
        }

        public static string MethodOfProcurement
        {
            get { return GetTranslation("methodofprocurement"); }
        }

        public static string MiddleName
        {
            get { return GetTranslation("middlename"); }
        }

        public static string MinimumStock
        {
            get { return GetTranslation("minimumstock"); }
        }

        public static string MinimumWage
        {
            get { return GetTranslation("minimumwage"); }
        }

        public static string MinLength
        {
            get { return GetTranslation("minlength"); }
        }

        public static string MinWeight
        {
            get { return GetTranslation("minweight"); }
        }

        public static string Missing
        {
            get { return GetTranslation("missing"); }
        }

        /// <summary>
        /// The key "missingdoctypesinpantheon" is returned as text only. No availability check
        /// happens in this getter.
        /// </summary>
        public static string MissingDocTypesInPantheon
        {
            get { return GetTranslation("missingdoctypesinpantheon"); }
        }

        public static string MissingValues
        {
            get { return GetTranslation("missingvalues"); }
        }

        /// <summary>
        /// The key copies the property name's spelling exactly. The name and the key
        /// "moduleacessbutton" must change together, or the lookup will use a key that the texts
        /// may not contain.
        /// </summary>
        public static string ModuleAcessButton
        {
            get { return GetTranslation("moduleacessbutton"); }
        }

        /// <summary>
        /// Uses the same spelling rule as ModuleAcessButton. Its key is "moduleacessdeny".
        /// </summary>
        public static string ModuleAcessDeny
        {
            get { return GetTranslation("moduleacessdeny"); }
        }

        public static string Money
        {
            get { return GetTranslation("money"); }
        }

        public static string Month
        {
            get { return GetTranslation("month"); }
        }

        public static string MonthlyHours
        {
            get { return GetTranslation("monthlyhours"); }
        }

        /// <summary>
        /// The getter supplies only the message for "morethanonesubjectduplicate". No duplicate
        /// detection happens here.
        /// </summary>
        public static string MoreThanOneSubjectDuplicate
        {
            get { return GetTranslation("morethanonesubjectduplicate"); }
        }

        public static string Movable
        {
            get { return GetTranslation("movable"); }
        }

        public static string MovableObject
        {
            get { return GetTranslation("movableobject"); }
        }

        public static string MovableType
        {
            get { return GetTranslation("movabletype"); }
        }

        /// <summary>
        /// MovableWorkplace uses the key "movableworkplace". NonMovabeWorkplace below lowercases
        /// its own name and is not built by adding "non" to this key, so the two keys differ in
        /// more than the prefix.
        /// </summary>
        public static string MovableWorkplace
        {
            get { return GetTranslation("movableworkplace"); }
        }

        /// <summary>
        /// Municip keeps its name as the key "municip"; the name is not expanded into a longer key.
        /// </summary>
        public static string Municip
        {
            get { return GetTranslation("municip"); }
        }

        public static string MyAccount
        {
            get { return GetTranslation("myaccount"); }
        }

        public static string MyUnfinishedTasks
        {
            get { return GetTranslation("myunfinishedtasks"); }
        }

        /// <summary>
        /// Inside Loc, the simple name Name refers to this property and returns the text for
        /// "name".
        /// </summary>
        public static string Name
        {
            get { return GetTranslation("name"); }
        }

        /// <summary>
        /// Only the message text comes from here; no check that a name contains only numbers and
        /// letters is made in this class.
        /// </summary>
        public static string NameCanContainOnlyNumbersAndLetters
        {
            get { return GetTranslation("namecancontainonlynumbersandletters"); }
        }

        public static string Nationality
        {
            get { return GetTranslation("nationality"); }
        }

        public static string Net
        {
            get { return GetTranslation("net"); }
        }

        public static string NetWeight
        {
            get { return GetTranslation("netweight"); }
        }

        public static string NewDocument
        {
            get { return GetTranslation("newdocument"); }
        }

        public static string NewJournal
        {
            get { return GetTranslation("newjournal"); }
        }

        public static string NewPassword
        {
            get { return GetTranslation("newpassword"); }
        }

        public static string NewPrice
        {
            get { return GetTranslation("newprice"); }
        }

        public static string NewState
        {
            get { return GetTranslation("newstate"); }
        }

        public static string NewUser
        {
            get { return GetTranslation("newuser"); }
        }

        /// <summary>
        /// NewUserMessage uses the key "newusermessage", separate from NewUser's "newuser". The
        /// longer name does not reuse the shorter key.
        /// </summary>
        public static string NewUserMessage
        {
            get { return GetTranslation("newusermessage"); }
        }

        public static string NextLaunch
        {
            get { return GetTranslation("nextlaunch"); }
        }

        public static string NextWeek
        {
            get { return GetTranslation("nextweek"); }
        }

        /// <summary>
        /// No and OK (further down) are plain keys, "no" and "ok". OK's two capitals give "ok", not
        /// "o k" or "o_k".
        /// </summary>
        public static string No
        {
            get { return GetTranslation("no"); }
        }

        public static string NoActiveDevices
        {
            get { return GetTranslation("noactivedevices"); }
        }

        public static string NoCertificate
        {
            get { return GetTranslation("nocertificate"); }
        }

        public static string NoDataAvailable
        {
            get { return GetTranslation("nodataavailable"); }
        }

        public static string NoDevices
        {
            get { return GetTranslation("nodevices"); }
        }

        public static string NoEvaluation
        {
            get { return GetTranslation("noevaluation"); }
        }

        public static string NoItemsInStock
        {
            get { return GetTranslation("noitemsinstock"); }
        }

        public static string NoItemsInvoiceError
        {
            get { return GetTranslation("noitemsinvoiceerror"); }
        }

        public static string NonAlcoholicDrink
        {
            get { return GetTranslation("nonalcoholicdrink"); }
        }

        public static string NonbindingClause
        {
            get { return GetTranslation("nonbindingclause"); }
        }

        /// <summary>
        /// The key "nonmovabeworkplace" repeats the property name letter for letter. It must stay
        /// in step with the name, as described for MovableWorkplace.
        /// </summary>
        public static string NonMovabeWorkplace
        {
            get { return GetTranslation("nonmovabeworkplace"); }
        }

        public static string NoPDFAlert
        {
            get { return GetTranslation("nopdfalert"); }
        }

        public static string NoProductsToImport
        {
            get { return GetTranslation("noproductstoimport"); }
        }

        /// <summary>
        /// NoResultFound and NoResults use the separate keys "noresultfound" and "noresults", so
        /// each can carry different wording.
        /// </summary>
        public static string NoResultFound
        {
            get { return GetTranslation("noresultfound"); }
        }

        public static string NoResults
        {
            get { return GetTranslation("noresults"); }
        }

        public static string NotConfirmed
        {
            get { return GetTranslation("notconfirmed"); }
        }

        public static string Note
        {
            get { return GetTranslation("note"); }
        }

        public static string NoteDate
        {
            get { return GetTranslation("notedate"); }
        }

        public static string NoteDocument
        {
            get { return GetTranslation("notedocument"); }
        }

        public static string NotFiscalizedOnly
        {
            get { return GetTranslation("notfiscalizedonly"); }
        }

        public static string NotRecommended
        {
            get { return GetTranslation("notrecommended"); }
        }

        /// <summary>
        /// The short form Nov and the full form November use the separate keys "nov" and
        /// "november". Oct and October follow the same pattern.
        /// </summary>
        public static string Nov
        {
            get { return GetTranslation("nov"); }
        }

        public static string November
        {
            get { return GetTranslation("november"); }
        }

        /// <summary>
        /// Nr and Number use separate keys, "nr" and "number". The shorter name is not an alias for
        /// the longer one.
        /// </summary>
        public static string Nr
        {
            get { return GetTranslation("nr"); }
        }

        public static string Number
        {
            get { return GetTranslation("number"); }
        }

        /// <summary>
        /// NumberOfDays uses "numberofdays" and NumOfDays uses "numofdays". Both exist side by side
        /// with independent lookups.
        /// </summary>
        public static string NumberOfDays
        {
            get { return GetTranslation("numberofdays"); }
        }

        public static string NumOfDays
        {
            get { return GetTranslation("numofdays"); }
        }

        public static string Oct
        {
            get { return GetTranslation("oct"); }
        }

        public static string October
        {
            get { return GetTranslation("october"); }
        }

        public static string Office
        {
            get { return GetTranslation("office"); }
        }

        /// <summary>
        /// Oib uses the key "oib", taken directly from its name.
        /// </summary>
        public static string Oib
        {
            get { return GetTranslation("oib"); }
        }

        public static string OK
        {
            get { return GetTranslation("ok"); }
        }

        public static string OldPrice
        {
            get { return GetTranslation("oldprice"); }
        }

        public static string OldState
        {
            get { return GetTranslation("oldstate"); }
        }

        public static string OnlyForPreview
        {
            get { return GetTranslation("onlyforpreview"); }
        }

        /// <summary>
        /// Open and Opened use the keys "open" and "opened". Each word form is stored as its own
        /// entry.
        /// </summary>
        public static string Open
        {
            get { return GetTranslation("open"); }
        }

        public static string Opened
        {
            get { return GetTranslation("opened"); }
        }

        public static string OpenItems
        {
            get { return GetTranslation("openitems"); }
        }

        public static string OpenJournalNumber
        {
            get { return GetTranslation("openjournalnumber"); }
        }

        public static string OpenNewJournal
        {
            get { return GetTranslation("opennewjournal"); }
        }

        public static string OpenNewJournalFailed
        {
            get { return GetTranslation("opennewjournalfailed"); }
        }

        /// <summary>
        /// Returns only the text for "opennewjournalinitialamount". It holds no amount and does not
        /// open a journal.
        /// </summary>
        public static string OpenNewJournalInitialAmount
        {
            get { return GetTranslation("opennewjournalinitialamount"); }
        }

        public static string Operations
        {
            get { return GetTranslation("operations"); }
        }

        public static string Operator
        {
            get { return GetTranslation("operator"); }
        }

        public static string Order
        {
            get { return GetTranslation("order"); }
        }

        public static string OrderItem
        {
            get { return GetTranslation("orderitem"); }
        }

        public static string OrderDate
        {
            get { return GetTranslation("orderdate"); }
        }

        public static string OrderForm
        {
            get { return GetTranslation("orderform"); }
        }

        public static string OrderFormDate
        {
            get { return GetTranslation("orderformdate"); }
        }

        public static string OrderFormNumber
        {
            get { return GetTranslation("orderformnumber"); }
        }

        public static string OrderNumber
        {
            get { return GetTranslation("ordernumber"); }
        }

        public static string OriginalInvoiceDate
        {
            get { return GetTranslation("originalinvoicedate"); }
        }

        public static string Other
        {
            get { return GetTranslation("other"); }
        }

        public static string OtherCompanyUnitTypes
        {
            get { return GetTranslation("othercompanyunittypes"); }
        }

        public static string OtherData
        {
            get { return GetTranslation("otherdata"); }
        }

        public static string OtherPersonsNotTaxpayers
        {
            get { return GetTranslation("otherpersonsnottaxpayers"); }
        }

        public static string OtherWeight
        {
            get { return GetTranslation("otherweight"); }
        }

        public static string OurCompany
        {
            get { return GetTranslation("ourcompany"); }
        }

        public static string Output
        {
            get { return GetTranslation("output"); }
        }

        /// <summary>
        /// The Overview property simply returns the text for the key "overview".
        /// </summary>
        public static string Overview
        {
            get { return GetTranslation("overview"); }
        }

        public static string PackagedGoods
        {
            get { return GetTranslation("packagedgoods"); }
        }

        public static string Packaging
        {
            get { return GetTranslation("packaging"); }
        }

        public static string PackagingQuantity
        {
            get { return GetTranslation("packagingquantity"); }
        }

        /// <summary>
        /// No string formatting is applied to the text for "pageoftotalitems". Any page or item
        /// numbers have to be added by the caller.
        /// </summary>
        public static string PageOfTotalItems
        {
            get { return GetTranslation("pageoftotalitems"); }
        }

        /// <summary>
        /// The LanreVex entries sit among the P entries, but their position in the class has no
        /// effect on the lookup; only the key "lanrevexpasswordreset" matters.
        /// </summary>
        public static string LanreVexPasswordReset
        {
            get { return GetTranslation("lanrevexpasswordreset"); }
        }

        public static string LanreVexPasswordResetTitle
        {
            get { return GetTranslation("lanrevexpasswordresettitle"); }
        }

        public static string LanreVexResetPasswordRequest
        {
            get { return GetTranslation("lanrevexresetpasswordrequest"); }
        }

        public static string LanreVexResetPasswordRequestTitle
        {
            get { return GetTranslation("lanrevexresetpasswordrequesttitle"); }
        }

        public static string PantheonSync
        {
            get { return GetTranslation("pantheonsync"); }
        }

        public static string PantheonUnavailable
        {
            get { return GetTranslation("pantheonunavailable"); }
        }

        /// <summary>
        /// ParnerDetails uses the key "parnerdetails", which keeps the name's spelling. It is
        /// separate from every other Partner key.
        /// </summary>
        public static string ParnerDetails
        {
            get { return GetTranslation("parnerdetails"); }
        }

        public static string Partner
        {
            get { return GetTranslation("partner"); }
        }

        public static string PartnerList
        {
            get { return GetTranslation("partnerlist"); }
        }

        public static string Partners
        {
            get { return GetTranslation("partners"); }
        }

        /// <summary>
        /// PartnerSearch ("partnersearch") and PartnersSearch ("partnerssearch") differ by one
        /// letter and resolve to different entries.
        /// </summary>
        public static string PartnerSearch
        {
            get { return GetTranslation("partnersearch"); }
        }

        public static string PartnersSearch
        {
            get { return GetTranslation("partnerssearch"); }
        }

        public static string PartnerTitleIsRequired
        {
            get { return GetTranslation("partnertitleisrequired"); }
        }

        public static string PartOfSaleFor
        {
            get { return GetTranslation("partofsalefor"); }
        }

        public static string Password
        {
            get { return GetTranslation("password"); }
        }

        public static string PasswordAgain
        {
            get { return GetTranslation("passwordagain"); }
        }

        public static string PasswordCanNotMatchDomainName
        {
            get { return GetTranslation("passwordcannotmatchdomainname"); }
        }

        public static string PasswordChange
        {
            get { return GetTranslation("passwordchange"); }
        }

        /// <summary>
        /// The text for "passwordchangedforuser" is returned without any user name inserted into
        /// it.
        /// </summary>
        public static string PasswordChangedForUser
        {
            get { return GetTranslation("passwordchangedforuser"); }
        }

        public static string PasswordOrCertificateIncorrect
        {
            get { return GetTranslation("passwordorcertificateincorrect"); }
        }

        public static string PasswordsDontMatch
        {
            get { return GetTranslation("passwordsdontmatch"); }
        }

        public static string PastWork
        {
            get { return GetTranslation("pastwork"); }
        }

        /// <summary>
        /// The all-capital name SIFDASH lowercases to "sifdash". Its position among the P entries
        /// does not matter.
        /// </summary>
        public static string SIFDASH
        {
            get { return GetTranslation("sifdash"); }
        }

        public static string Payer
        {
            get { return GetTranslation("payer"); }
        }

        public static string PaymentCash
        {
            get { return GetTranslation("paymentcash"); }
        }

        /// <summary>
        /// FiscalCash uses "fiscalcash", while PaymentCash uses "paymentcash". The two are
        /// unrelated keys despite the shared word.
        /// </summary>
        public static string FiscalCash
        {
            get { return GetTranslation("fiscalcash"); }
        }

        public static string PaymentNotCash
        {
            get { return GetTranslation("paymentnotcash"); }
        }

        /// <summary>
        /// The key "paymentcerditcard" repeats the property name letter for letter. Changing only
        /// one of the two would change which entry is found.
        /// </summary>
        public static string PaymentCerditCard
        {
            get { return GetTranslation("paymentcerditcard"); }
        }

        public static string PaymentCheck
        {
            get { return GetTranslation("paymentcheck"); }
        }

        public static string PaymentDate
        {
            get { return GetTranslation("paymentdate"); }
        }

        public static string PaymentMethod
        {
            get { return GetTranslation("paymentmethod"); }
        }

        public static string PaymentMethodIsRequired
        {
            get { return GetTranslation("paymentmethodisrequired"); }
        }

        public static string PaymentOther
        {
            get { return GetTranslation("paymentother"); }
        }

        public static string PaymentReference
        {
            get { return GetTranslation("paymentreference"); }
        }

        public static string Payments
        {
            get { return GetTranslation("payments"); }
        }

        public static string PaymentsNavMenu
        {
            get { return GetTranslation("paymentsnavmenu"); }
        }

        public static string PaymentTransaction
        {
            get { return GetTranslation("paymenttransaction"); }
        }

        public static string PaymentType
        {
            get { return GetTranslation("paymenttype"); }
        }

        public static string PaymentTypeColumn
        {
            get { return GetTranslation("paymenttypecolumn"); }
        }

        public static string PaymentTypeList
        {
            get { return GetTranslation("paymenttypelist"); }
        }

        public static string PaymentTypes
        {
            get { return GetTranslation("paymenttypes"); }
        }

        public static string PaymentTypeSearch
        {
            get { return GetTranslation("paymenttypesearch"); }
        }

        public static string PayrollAccounting
        {
            get { return GetTranslation("payrollaccounting"); }
        }

        /// <summary>
        /// The capital S in PaySlips is lowercased along with the rest, giving "payslips". The
        /// blank lines inside the accessor have no effect.
        /// </summary>
        public static string PaySlips
        {
            get { return GetTranslation("payslips"); }




        }



        /// <summary>
        /// SlipType and the SlipType… properties that follow each have their own key. Nothing here
        /// ties them to an enum or to one another.
        /// </summary>
        public static string SlipType
        {
            get { return GetTranslation("sliptype"); }
        }

        public static string SlipTypeNoSlip
        {
            get { return GetTranslation("sliptypenoslip"); }
        }

        public static string SlipTypeCheck
        {
            get { return GetTranslation("sliptypecheck"); }
        }



        public static string SlipTypeStandingOrder
        {
            get { return GetTranslation("sliptypestandingorder"); }
        }

        public static string SlipTypeCard
        {
            get { return GetTranslation("sliptypecard"); }
        }

        /// <summary>
        /// The key "sliptypeturistvoucher" keeps the property name's spelling exactly.
        /// </summary>
        public static string SlipTypeTuristVoucher
        {
            get { return GetTranslation("sliptypeturistvoucher"); }
        }


        public static string Installments
        {
            get { return GetTranslation("installments"); }
        }


        public static string InstallmentsCreation
        {
            get { return GetTranslation("installmentscreation"); }
        }



        /// <summary>
        /// The key "paymentbyinstallemnts" matches the property name letter for letter. Both must
        /// change together.
        /// </summary>
        public static string PaymentByInstallemnts
        {
            get { return GetTranslation("paymentbyinstallemnts"); }
        }



        public static string DateOfInstallmentCreation
        {
            get { return GetTranslation("dateofinstallmentcreation"); }
        }



        /// <summary>
        /// Only the label text for "numberofinstallments" is returned. No count is computed here.
        /// </summary>
        public static string NumberOfInstallments
        {
            get { return GetTranslation("numberofinstallments"); }
        }



        /// <summary>
        /// The interval labels for day, week and month each use a separate key, ending in "day",
        /// "week" or "month". Nothing here selects among them.
        /// </summary>
        public static string InstallmentIntervalDay
        {
            get { return GetTranslation("installmentintervalday"); }
        }


        public static string InstallmentIntervalWeek
        {
            get { return GetTranslation("installmentintervalweek"); }
        }



        public static string InstallmentIntervalMonth
        {
            get { return GetTranslation("installmentintervalmonth"); }
        }



        public static string Frequency
        {
            get { return GetTranslation("frequency"); }
        }



        public static string ContractPrintout
        {
            get { return GetTranslation("contractprintout"); }
        }



        /// <summary>
        /// Supplies only the error text for "installmentvaluenotcorrecterror". The validation that
        /// would show it is not part of this getter.
        /// </summary>
        public static string InstallmentValueNotCorrectError
        {
            get { return GetTranslation("installmentvaluenotcorrecterror"); }
        }



        public static string DeleteExistingInstallments
        {
            get { return GetTranslation("deleteexistinginstallments"); }
        }



        public static string CreateInstallments
        {
            get { return GetTranslation("createinstallments"); }
        }



        public static string CanNotDisplayInstallmentsPrintout
        {
            get { return GetTranslation("cannotdisplayinstallmentsprintout"); }
        }


        /// <summary>
        /// The …Mn and …Rs properties keep their suffixes in their keys. For example, CardPaymentMn
        /// gives "cardpaymentmn" and CardPaymentRs gives "cardpaymentrs", so the two sets never
        /// share an entry.
        /// </summary>
        public static string BankNotePaymentMn
        {
            get { return GetTranslation("banknotepaymentmn"); }
        }

        public static string CardPaymentMn
        {
            get { return GetTranslation("cardpaymentmn"); }
        }

        public static string BusinessCardPaymentMn
        {
            get { return GetTranslation("businesscardpaymentmn"); }
        }

        /// <summary>
        /// The capital S at the start of SVoucherPaymentMn is lowercased along with the rest,
        /// giving "svoucherpaymentmn".
        /// </summary>
        public static string SVoucherPaymentMn
        {
            get { return GetTranslation("svoucherpaymentmn"); }
        }



        public static string CompanyPaymentMn
        {
            get { return GetTranslation("companypaymentmn"); }
        }

        public static string OrderPaymentMn
        {
            get { return GetTranslation("orderpaymentmn"); }
        }


        public static string AdvancePaymentMn
        {
            get { return GetTranslation("advancepaymentmn"); }
        }


        public static string AccountPaymentMn
        {
            get { return GetTranslation("accountpaymentmn"); }
        }


        public static string FactoringPaymentMn
        {
            get { return GetTranslation("factoringpaymentmn"); }
        }


        public static string OtherPaymentMn
        {
            get { return GetTranslation("otherpaymentmn"); }
        }


        /// <summary>
        /// OtherCashPaymentMn ("othercashpaymentmn") and OtherPaymentMn ("otherpaymentmn") are
        /// separate keys. The extra word changes the lookup.
        /// </summary>
        public static string OtherCashPaymentMn
        {
            get { return GetTranslation("othercashpaymentmn"); }
        }

        public static string OtherPaymentRs
        {
            get { return GetTranslation("otherpaymentrs"); }
        }

        public static string CashPaymentRs
        {
            get { return GetTranslation("cashpaymentrs"); }
        }

        public static string CardPaymentRs
        {
            get { return GetTranslation("cardpaymentrs"); }
        }

        public static string CheckPaymentRs
        {
            get { return GetTranslation("checkpaymentrs"); }
        }

        public static string WireTransferPaymentRs
        {
            get { return GetTranslation("wiretransferpaymentrs"); }
        }

        public static string VoucherPaymentRs
        {
            get { return GetTranslation("voucherpaymentrs"); }
        }

        /// <summary>
        /// The blank lines after this getter do not change the key "mobilemoneypaymentrs" or the
        /// result.
        /// </summary>
        public static string MobileMoneyPaymentRs
        {
            get { return GetTranslation("mobilemoneypaymentrs"); }





        }
        /// <summary>
        /// PhysicalPersonLabel uses "physicalpersonlabel", which is independent of
        /// PrivateIndividual's "privateindividual" further down.
        /// </summary>
        public static string PhysicalPersonLabel
        {
            get { return GetTranslation("physicalpersonlabel"); }
        }
        /// <summary>
        /// Pdpz uses the key "pdpz", the lowercased property name.
        /// </summary>
        public static string Pdpz
        {
            get { return GetTranslation("pdpz"); }
        }

        public static string Pending
        {
            get { return GetTranslation("pending"); }
        }

        public static string Period
        {
            get { return GetTranslation("period"); }
        }

        public static string PermanentlyLocated
        {
            get { return GetTranslation("permanentlylocated"); }
        }

        public static string PermanentPrice
        {
            get { return GetTranslation("permanentprice"); }
        }

        public static string Permissions
        {
            get { return GetTranslation("permissions"); }
        }

        public static string PersonalAccount
        {
            get { return GetTranslation("personalaccount"); }
        }

        public static string PersonalAssessment
        {
            get { return GetTranslation("personalassessment"); }
        }

        public static string PersonalDataProtection
        {
            get { return GetTranslation("personaldataprotection"); }
        }

        public static string PersonalProtectionPolicy
        {
            get { return GetTranslation("personalprotectionpolicy"); }
        }

        /// <summary>
        /// This value passes through the same lookup as any other text. The class neither builds
        /// nor checks a URL; it returns whatever text is stored under
        /// "personalprotectionpolicyurl".
        /// </summary>
        public static string PersonalProtectionPolicyUrl
        {
            get { return GetTranslation("personalprotectionpolicyurl"); }
        }

        public static string Picture
        {
            get { return GetTranslation("picture"); }
        }

        public static string Pin
        {
            get { return GetTranslation("pin"); }
        }

        public static string PinAgain
        {
            get { return GetTranslation("pinagain"); }
        }

        public static string PinAlreadyExists
        {
            get { return GetTranslation("pinalreadyexists"); }
        }

        /// <summary>
        /// PinCanContainOnlyNumbers and OnlyNumbers use separate keys. Both only supply text, and
        /// neither checks a PIN here.
        /// </summary>
        public static string PinCanContainOnlyNumbers
        {
            get { return GetTranslation("pincancontainonlynumbers"); }
        }

        public static string OnlyNumbers
        {
            get { return GetTranslation("onlynumbers"); }
        }

        public static string PinLoginCredentials
        {
            get { return GetTranslation("pinlogincredentials"); }
        }

        /// <summary>
        /// The key "pinsdontmatch" drops the apostrophe, just as the property name does. No
        /// comparison of PINs happens in this getter.
        /// </summary>
        public static string PinsDontMatch
        {
            get { return GetTranslation("pinsdontmatch"); }
        }

        public static string Place
        {
            get { return GetTranslation("place"); }
        }

        public static string PlasticWeight
        {
            get { return GetTranslation("plasticweight"); }
        }

        public static string PleaseFillTheFormBelow
        {
            get { return GetTranslation("pleasefilltheformbelow"); }
        }

        public static string PleaseFixErrorsBeforeContinuing
        {
            get { return GetTranslation("pleasefixerrorsbeforecontinuing"); }
        }

        /// <summary>
        /// PoductData ("poductdata") and ProductData ("productdata") resolve to different entries.
        /// Reading one never returns the other's text.
        /// </summary>
        public static string PoductData
        {
            get { return GetTranslation("poductdata"); }
        }

        public static string Position
        {
            get { return GetTranslation("position"); }
        }

        public static string PositionShort
        {
            get { return GetTranslation("positionshort"); }
        }

        public static string Post
        {
            get { return GetTranslation("post"); }
        }

        public static string PostalCodes
        {
            get { return GetTranslation("postalcodes"); }
        }

        /// <summary>
        /// The capital X in PosXIsNowDeactivated is lowercased, giving "posxisnowdeactivated".
        /// </summary>
        public static string PosXIsNowDeactivated
        {
            get { return GetTranslation("posxisnowdeactivated"); }
        }

        public static string Prefix
        {
            get { return GetTranslation("prefix"); }
        }

        /// <summary>
        /// Unlike the rest of the class, this key is not the plain lowercased name "prevday" but
        /// "prev day", with a space. Changing it to follow the pattern would change which entry
        /// GetTranslation receives.
        /// </summary>
        public static string PrevDay
        {
            get { return GetTranslation("prev day"); }
        }

        /// <summary>
        /// Follows the same space rule as PrevDay. The key is "prev month", not "prevmonth".
        /// </summary>
        public static string PrevMonth
        {
            get { return GetTranslation("prev month"); }
        }

        /// <summary>
        /// Follows the same space rule. The key is "prev year", with a space.
        /// </summary>
        public static string PrevYear
        {
            get { return GetTranslation("prev year"); }
        }

        public static string Preview
        {
            get { return GetTranslation("preview"); }
        }

        public static string PreviewAndPrint
        {
            get { return GetTranslation("previewandprint"); }
        }

        public static string Price
        {
            get { return GetTranslation("price"); }
        }

        public static string PriceChange
        {
            get { return GetTranslation("pricechange"); }
        }

        /// <summary>
        /// No string formatting is done here. Any value shown with the text for "priceforvalue" has
        /// to be added by the caller.
        /// </summary>
        public static string PriceForValue
        {
            get { return GetTranslation("priceforvalue"); }
        }

        /// <summary>
        /// Supplies only the message. No price is compared with zero in this class.
        /// </summary>
        public static string PriceMustBeGreaterThanOrEqualToZero
        {
            get { return GetTranslation("pricemustbegreaterthanorequaltozero"); }
        }

        public static string PriceWithoutTax
        {
            get { return GetTranslation("pricewithouttax"); }
        }

        public static string PriceWithTax
        {
            get { return GetTranslation("pricewithtax"); }
        }

        public static string PrimaryAndSecondaryClassif
        {
            get { return GetTranslation("primaryandsecondaryclassif"); }
        }

        public static string PrimaryClassification
        {
            get { return GetTranslation("primaryclassification"); }
        }

        public static string PrimaryClassifications
        {
            get { return GetTranslation("primaryclassifications"); }
        }

        public static string Print
        {
            get { return GetTranslation("print"); }
        }

        public static string PrintFooter
        {
            get { return GetTranslation("printfooter"); }
        }

        public static string PrintHeader
        {
            get { return GetTranslation("printheader"); }
        }

        public static string PrintInvoice
        {
            get { return GetTranslation("printinvoice"); }
        }

        public static string PrintJournal
        {
            get { return GetTranslation("printjournal"); }
        }

        public static string PrintoutDate
        {
            get { return GetTranslation("printoutdate"); }
        }

        public static string PrintoutType
        {
            get { return GetTranslation("printouttype"); }
        }

        public static string PrintSettings
        {
            get { return GetTranslation("printsettings"); }
        }

        public static string PrivateIndividual
        {
            get { return GetTranslation("privateindividual"); }
        }

        public static string ProcessingProductsPleaseWait
        {
            get { return GetTranslation("processingproductspleasewait"); }
        }

        public static string ProcessingSubjectsPleaseWait
        {
            get { return GetTranslation("processingsubjectspleasewait"); }
        }

        public static string Product
        {
            get { return GetTranslation("product"); }
        }

        public static string ProductCategories
        {
            get { return GetTranslation("productcategories"); }
        }

        public static string ProductCategoriesAndTypes
        {
            get { return GetTranslation("productcategoriesandtypes"); }
        }

        public static string ProductCategoryData
        {
            get { return GetTranslation("productcategorydata"); }
        }

        public static string ProductData
        {
            get { return GetTranslation("productdata"); }
        }

        public static string ProductDetails
        {
            get { return GetTranslation("productdetails"); }
        }

        public static string ProductEnum
        {
            get { return GetTranslation("productenum"); }
        }

        /// <summary>
        /// ProductGenitiv is a separate key, "productgenitiv", from Product's "product". Another
        /// grammatical form of the same word is therefore its own entry.
        /// </summary>
        public static string ProductGenitiv
        {
            get { return GetTranslation("productgenitiv"); }
        }

        public static string ProductGroup
        {
            get { return GetTranslation("productgroup"); }
        }

        public static string ProductGroupDetails
        {
            get { return GetTranslation("productgroupdetails"); }
        }

        public static string ProductIdAlreadyExists
        {
            get { return GetTranslation("productidalreadyexists"); }
        }

        public static string ProductListSearch
        {
            get { return GetTranslation("productlistsearch"); }
        }

        /// <summary>
        /// Even the longest names are fully lowercased with every word kept, which gives
        /// "productlisttoinsertalreadycontainsanitemwiththesamename".
        /// </summary>
        public static string ProductListToInsertAlreadyContainsAnItemWithTheSameName
        {
            get { return GetTranslation("productlisttoinsertalreadycontainsanitemwiththesamename"); }
        }

        /// <summary>
        /// Differs from the insert variant above only by "update" in place of "insert". The two
        /// keys are looked up independently.
        /// </summary>
        public static string ProductListToUpdateAlreadyContainsAnItemWithTheSameName
        {
            get { return GetTranslation("productlisttoupdatealreadycontainsanitemwiththesamename"); }
        }

        public static string ProductName
        {
            get { return GetTranslation("productname"); }
        }

        public static string ProductPart
        {
            get { return GetTranslation("productpart"); }
        }

        public static string ProductParts
        {
            get { return GetTranslation("productparts"); }
        }

        public static string ProductPriceIsRequired
        {
            get { return GetTranslation("productpriceisrequired"); }
        }

        public static string ProductPrimaryClassifList
        {
            get { return GetTranslation("productprimaryclassiflist"); }
        }

        public static string Products
        {
            get { return GetTranslation("products"); }
        }

        public static string ProductSecondaryClassifList
        {
            get { return GetTranslation("productsecondaryclassiflist"); }
        }

        public static string ProductSetItemType
        {
            get { return GetTranslation("productsetitemtype"); }
        }

        public static string ProductsSelected
        {
            get { return GetTranslation("productsselected"); }
        }

        public static string ProductsSelectedForSynchronization
        {
            get { return GetTranslation("productsselectedforsynchronization"); }
        }

        public static string ProductsThatWillBeImported
        {
            get { return GetTranslation("productsthatwillbeimported"); }
        }

        public static string ProductsThatWillBeInserted
        {
            get { return GetTranslation("productsthatwillbeinserted"); }
        }

        public static string ProductsThatWillBeUpdated
        {
            get { return GetTranslation("productsthatwillbeupdated"); }
        }

        public static string ProductTaxGroupIsRequired
        {
            get { return GetTranslation("producttaxgroupisrequired"); }
        }

        /// <summary>
        /// Like every getter in the class, it returns GetTranslation's result for its key, here
        /// "producttype", with nothing added.
        /// </summary>
        public static string ProductType
        {
            get { return GetTranslation("producttype"); }
        }

    }
}
}
