/*
 * Exposes read-only static string properties on the nested Loc class, each returning the text that
 * GetTranslation gives for one fixed lookup key. Loc and the outer Localizer are both partial, so
 * these properties join members declared in other parts of the same classes. The unqualified
 * GetTranslation call resolves to a static method reachable from Loc through that combined
 * declaration. No getter stores its result, so every read makes a fresh GetTranslation call with
 * the same literal. Most keys are the property name lowered, though a few add spaces, so the
 * literal and not the name decides which entry is requested.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer {
    public static partial class Loc {
        /// <summary>
        /// The seven ErrorSQLDelete_ConstraintTable_ properties starting here keep the name's
        /// underscores in their keys and only lower the letters. For example,
        /// ErrorSQLDelete_ConstraintTable_bil_tax_group_tax asks for
        /// errorsqldelete_constrainttable_bil_tax_group_tax.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_tax_group_tax {
            get {
                // Nothing is cached in a field or local here. Each access runs GetTranslation
                // again, so whatever GetTranslation consults is consulted on every read.
                return GetTranslation("errorsqldelete_constrainttable_bil_tax_group_tax");
            }
        }

        /// <summary>
        /// This key is the previous one without its trailing _tax. The two properties pass two
        /// different strings, even though one key begins with the other.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_tax_group {
            get {
                return GetTranslation("errorsqldelete_constrainttable_bil_tax_group");
            }
        }

        /// <summary>
        /// This is a third separate literal in the bil_tax family. Changing any one of the three
        /// keys leaves the other two properties untouched.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_tax {
            get {
                return GetTranslation("errorsqldelete_constrainttable_bil_tax");
            }
        }

        public static string ErrorSQLDelete_ConstraintTable_crm_partner {
            get {
                return GetTranslation("errorsqldelete_constrainttable_crm_partner");
            }
        }

        /// <summary>
        /// The name ends in a capital Unit, but the key is all lower case, ending in
        /// ref_company_unit. Renaming the property would leave the literal, and so the requested
        /// entry, unchanged.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_ref_company_Unit {
            get {
                return GetTranslation("errorsqldelete_constrainttable_ref_company_unit");
            }
        }

        public static string ErrorSQLDelete_ConstraintTable_ref_pos_device {
            get {
                return GetTranslation("errorsqldelete_constrainttable_ref_pos_device");
            }
        }

        public static string ErrorSQLDelete_ConstraintTable_sec_user {
            get {
                return GetTranslation("errorsqldelete_constrainttable_sec_user");
            }
        }

        /// <summary>
        /// From here on the error names have no underscores, and the key is the whole name lowered
        /// and joined: ErrorUserNotFound becomes errorusernotfound.
        /// </summary>
        public static string ErrorUserNotFound {
            get {
                // The getter hands back exactly what GetTranslation returns. There is no trimming,
                // formatting, null check or fallback text in between.
                return GetTranslation("errorusernotfound");
            }
        }

        public static string ErrorUserPinExists {
            get {
                return GetTranslation("erroruserpinexists");
            }
        }

        public static string ErrorWhileProcessingTheImportFile {
            get {
                return GetTranslation("errorwhileprocessingtheimportfile");
            }
        }

        public static string ErrorWhileSavingSettings {
            get {
                return GetTranslation("errorwhilesavingsettings");
            }
        }

        public static string EvaluationMethod {
            get {
                return GetTranslation("evaluationmethod");
            }
        }

        public static string Evidence {
            get {
                return GetTranslation("evidence");
            }
        }

        /// <summary>
        /// Excise, ExciseDuty and Excises each pass their own key. The plural adds an s to the key
        /// just as to the name, so the singular and plural forms are separate entries.
        /// </summary>
        public static string Excise {
            get {
                return GetTranslation("excise");
            }
        }

        public static string ExciseDuty {
            get {
                return GetTranslation("exciseduty");
            }
        }

        public static string Excises {
            get {
                return GetTranslation("excises");
            }
        }

        public static string ExpectedLength {
            get {
                return GetTranslation("expectedlength");
            }
        }

        public static string ExpirationInfo {
            get {
                return GetTranslation("expirationinfo");
            }
        }

        public static string Export {
            get {
                return GetTranslation("export");
            }
        }

        /// <summary>
        /// The upper-case EU is lowered along with everything else, so the key reads exporteusale
        /// with no trace of the acronym's capitals.
        /// </summary>
        public static string ExportEUSale {
            get {
                return GetTranslation("exporteusale");
            }
        }

        /// <summary>
        /// ExportSale and ExportEUSale differ only by the eu in their keys. They are two entries,
        /// and editing one does not touch the other.
        /// </summary>
        public static string ExportSale {
            get {
                return GetTranslation("exportsale");
            }
        }

        public static string ExportToExcel {
            get {
                return GetTranslation("exporttoexcel");
            }
        }

        public static string Factor {
            get {
                return GetTranslation("factor");
            }
        }

        /// <summary>
        /// Month texts come in short and long pairs: Feb and February here, then Jan and January,
        /// Jul and July, and Jun and June further down. Each form has its own key.
        /// </summary>
        public static string Feb {
            get {
                return GetTranslation("feb");
            }
        }

        /// <summary>
        /// The long form uses the full lowered month name as its key, distinct from feb above.
        /// </summary>
        public static string February {
            get {
                return GetTranslation("february");
            }
        }

        public static string Female {
            get {
                return GetTranslation("female");
            }
        }

        public static string FileMissing {
            get {
                return GetTranslation("filemissing");
            }
        }

        public static string FileNotUploaded {
            get {
                return GetTranslation("filenotuploaded");
            }
        }

        public static string FileUploadedSuccessfully {
            get {
                return GetTranslation("fileuploadedsuccessfully");
            }
        }

        /// <summary>
        /// The thirteen Filter properties from here through FilterStartsWith all follow the
        /// lowered-name rule. For example, FilterGreaterThan passes filtergreaterthan.
        /// </summary>
        public static string FilterBetween {
            get {
                return GetTranslation("filterbetween");
            }
        }

        public static string FilterByCondition {
            get {
                return GetTranslation("filterbycondition");
            }
        }

        public static string FilterContains {
            get {
                return GetTranslation("filtercontains");
            }
        }

        /// <summary>
        /// FilterEmpty and FilterNotEmpty differ only by not inserted after filter in the key. The
        /// same holds for the Contains and Equal pairs.
        /// </summary>
        public static string FilterEmpty {
            get {
                return GetTranslation("filterempty");
            }
        }

        public static string FilterEndsWith {
            get {
                return GetTranslation("filterendswith");
            }
        }

        public static string FilterEqual {
            get {
                return GetTranslation("filterequal");
            }
        }

        public static string FilterGreaterThan {
            get {
                return GetTranslation("filtergreaterthan");
            }
        }

        public static string FilterLessThan {
            get {
                return GetTranslation("filterlessthan");
            }
        }

        public static string FilterNotContains {
            get {
                return GetTranslation("filternotcontains");
            }
        }

        public static string FilterNotEmpty {
            get {
                return GetTranslation("filternotempty");
            }
        }

        public static string FilterNotEqual {
            get {
                return GetTranslation("filternotequal");
            }
        }

        public static string FilterOutside {
            get {
                return GetTranslation("filteroutside");
            }
        }

        public static string FilterStartsWith {
            get {
                return GetTranslation("filterstartswith");
            }
        }

        public static string FinalBuyer {
            get {
                return GetTranslation("finalbuyer");
            }
        }

        public static string Finished {
            get {
                return GetTranslation("finished");
            }
        }

        public static string FinishTask {
            get {
                return GetTranslation("finishtask");
            }
        }

        /// <summary>
        /// FirstName passes firstname. Its counterpart LastName, further down, passes the joined
        /// lastname, not a spaced key like the one LastDay uses.
        /// </summary>
        public static string FirstName {
            get {
                return GetTranslation("firstname");
            }
        }

        /// <summary>
        /// Many Fiscal properties start here. Pairs such as FiscalNumber and FiscalNumberShort, or
        /// FiscalSalesBook and FiscalSalesBookShort, pass keys that differ only by a trailing
        /// short.
        /// </summary>
        public static string FiscalCertificate {
            get {
                return GetTranslation("fiscalcertificate");
            }
        }

        public static string FiscalCertificateDownloaded {
            get {
                return GetTranslation("fiscalcertificatedownloaded");
            }
        }

        public static string FiscalCertificateUpload {
            get {
                return GetTranslation("fiscalcertificateupload");
            }
        }

        public static string FiscalDevice {
            get {
                return GetTranslation("fiscaldevice");
            }
        }

        public static string FiscalGroup {
            get {
                return GetTranslation("fiscalgroup");
            }
        }

        /// <summary>
        /// The long name becomes one joined key, fiscalgroupforpaymentnotvalid, with no separator
        /// between the words.
        /// </summary>
        public static string FiscalGroupForPaymentNotValid {
            get {
                return GetTranslation("fiscalgroupforpaymentnotvalid");
            }
        }

        /// <summary>
        /// Fiscalization, Fiscalize and Fiscalized share a stem but pass three distinct keys. The
        /// keys differ by suffix: fiscalization, fiscalize and fiscalized.
        /// </summary>
        public static string Fiscalization {
            get {
                return GetTranslation("fiscalization");
            }
        }

        public static string FiscalizationCertificateMissing {
            get {
                return GetTranslation("fiscalizationcertificatemissing");
            }
        }

        public static string FiscalizationCodeShort {
            get {
                return GetTranslation("fiscalizationcodeshort");
            }
        }

        public static string FiscalizationError {
            get {
                return GetTranslation("fiscalizationerror");
            }
        }

        public static string FiscalizationNotSupported {
            get {
                return GetTranslation("fiscalizationnotsupported");
            }
        }

        public static string FiscalizationServiceIsAvailable {
            get {
                return GetTranslation("fiscalizationserviceisavailable");
            }
        }

        public static string FiscalizationServiceIsUnavailable {
            get {
                return GetTranslation("fiscalizationserviceisunavailable");
            }
        }

        public static string FiscalizationStatus {
            get {
                return GetTranslation("fiscalizationstatus");
            }
        }

        public static string Fiscalize {
            get {
                return GetTranslation("fiscalize");
            }
        }

        public static string FiscalizeAllUnconfirmedBills {
            get {
                return GetTranslation("fiscalizeallunconfirmedbills");
            }
        }

        /// <summary>
        /// Fiscalized and FiscalizedOnly differ by the added only, so each reads its own entry.
        /// </summary>
        public static string Fiscalized {
            get {
                return GetTranslation("fiscalized");
            }
        }

        public static string FiscalizedOnly {
            get {
                return GetTranslation("fiscalizedonly");
            }
        }

        public static string FiscalizeInvoice {
            get {
                return GetTranslation("fiscalizeinvoice");
            }
        }

        public static string FiscalizeInvoices {
            get {
                return GetTranslation("fiscalizeinvoices");
            }
        }

        public static string FiscalizeSelected {
            get {
                return GetTranslation("fiscalizeselected");
            }
        }

        public static string FiscalizeSelectedBills {
            get {
                return GetTranslation("fiscalizeselectedbills");
            }
        }

        /// <summary>
        /// FiscalNumber passes fiscalnumber, while FiscNumber further down passes fiscnumber. These
        /// are two different strings despite the similar names.
        /// </summary>
        public static string FiscalNumber {
            get {
                return GetTranslation("fiscalnumber");
            }
        }

        public static string FiscalNumberShort {
            get {
                return GetTranslation("fiscalnumbershort");
            }
        }

        /// <summary>
        /// Seven properties share the fiscalsalesbook key prefix: the bare one, DocumentNumber,
        /// DocumentNumberAlreadyExists, SerialNumber, SetNumber, Short and Error. Each passes its
        /// own full literal.
        /// </summary>
        public static string FiscalSalesBook {
            get {
                return GetTranslation("fiscalsalesbook");
            }
        }

        public static string FiscalSalesBookDocumentNumber {
            get {
                return GetTranslation("fiscalsalesbookdocumentnumber");
            }
        }

        public static string FiscalSalesBookDocumentNumberAlreadyExists {
            get {
                return GetTranslation("fiscalsalesbookdocumentnumberalreadyexists");
            }
        }

        public static string FiscalSalesBookSerialNumber {
            get {
                return GetTranslation("fiscalsalesbookserialnumber");
            }
        }

        public static string FiscalSalesBookSetNumber {
            get {
                return GetTranslation("fiscalsalesbooksetnumber");
            }
        }

        public static string FiscalSalesBookShort {
            get {
                return GetTranslation("fiscalsalesbookshort");
            }
        }

        /// <summary>
        /// This property sits after FiscalSalesBookShort rather than in alphabetical order. Order
        /// in the file has no effect, because each property names its own key.
        /// </summary>
        public static string FiscalSalesBookError {
            get {
                return GetTranslation("fiscalsalesbookerror");
            }
        }

        /// <summary>
        /// Even a long compound name maps to one lowered word,
        /// fiscalworkplaceanddevicecombinationalreadyexists, with the joining and kept inside it.
        /// </summary>
        public static string FiscalWorkplaceAndDeviceCombinationAlreadyExists {
            get {
                return GetTranslation("fiscalworkplaceanddevicecombinationalreadyexists");
            }
        }

        /// <summary>
        /// FiscDeviceShort, FiscNumber and FiscNumShort use the shorter stem fisc in both name and
        /// key. fiscnumber and fiscalnumber therefore never share an entry.
        /// </summary>
        public static string FiscDeviceShort {
            get {
                return GetTranslation("fiscdeviceshort");
            }
        }

        public static string FiscNumber {
            get {
                return GetTranslation("fiscnumber");
            }
        }

        public static string FiscNumShort {
            get {
                return GetTranslation("fiscnumshort");
            }
        }

        /// <summary>
        /// The nav and menu parts are lowered and joined like any other word, giving
        /// fixedassetsnavmenu.
        /// </summary>
        public static string FixedAssetsNavMenu {
            get {
                return GetTranslation("fixedassetsnavmenu");
            }
        }

        public static string FixedMargin {
            get {
                return GetTranslation("fixedmargin");
            }
        }

        public static string FixedMovableWorkplace {
            get {
                return GetTranslation("fixedmovableworkplace");
            }
        }

        public static string Flatrate {
            get {
                return GetTranslation("flatrate");
            }
        }

        /// <summary>
        /// ForPayment and ForPaymentOut pass forpayment and forpaymentout, so the second is its own
        /// entry and not a variant of the first.
        /// </summary>
        public static string ForPayment {
            get {
                return GetTranslation("forpayment");
            }
        }

        public static string ForPaymentOut {
            get {
                return GetTranslation("forpaymentout");
            }
        }

        public static string ForwardTask {
            get {
                return GetTranslation("forwardtask");
            }
        }

        public static string From {
            get {
                return GetTranslation("from");
            }
        }

        /// <summary>
        /// The mixed-case Gdpr becomes gdpr, and the key is gdprright.
        /// </summary>
        public static string GdprRight {
            get {
                return GetTranslation("gdprright");
            }
        }

        public static string Gender {
            get {
                return GetTranslation("gender");
            }
        }

        public static string GeneralError {
            get {
                return GetTranslation("generalerror");
            }
        }

        public static string GeneralRelief {
            get {
                return GetTranslation("generalrelief");
            }
        }

        public static string GlassWeight {
            get {
                return GetTranslation("glassweight");
            }
        }

        public static string Goods {
            get {
                return GetTranslation("goods");
            }
        }

        /// <summary>
        /// The eleven Grid properties keep grid at the start of the key. For example, GridVatNumber
        /// passes gridvatnumber.
        /// </summary>
        public static string GridId {
            get {
                return GetTranslation("gridid");
            }
        }

        public static string GridIsActive {
            get {
                return GetTranslation("gridisactive");
            }
        }

        /// <summary>
        /// GridIsSale passes gridissale and IsSale further down passes issale, so the grid-prefixed
        /// texts are separate from the plain ones.
        /// </summary>
        public static string GridIsSale {
            get {
                return GetTranslation("gridissale");
            }
        }

        /// <summary>
        /// The key spells commited the same way the name does. The same stem reappears in
        /// istaxcommited and istaxcommitedshort below.
        /// </summary>
        public static string GridIsTaxCommited {
            get {
                return GetTranslation("gridistaxcommited");
            }
        }

        public static string GridName {
            get {
                return GetTranslation("gridname");
            }
        }

        public static string GridPrice {
            get {
                return GetTranslation("gridprice");
            }
        }

        public static string GridRegion {
            get {
                return GetTranslation("gridregion");
            }
        }

        public static string GridTax {
            get {
                return GetTranslation("gridtax");
            }
        }

        public static string GridTown {
            get {
                return GetTranslation("gridtown");
            }
        }

        public static string GridVatNumber {
            get {
                return GetTranslation("gridvatnumber");
            }
        }

        public static string GridZipCode {
            get {
                return GetTranslation("gridzipcode");
            }
        }

        /// <summary>
        /// Gross, GrossAmount and GrossWeight pass three keys sharing the gross prefix. GlassWeight
        /// above is unrelated to them apart from the weight ending.
        /// </summary>
        public static string Gross {
            get {
                return GetTranslation("gross");
            }
        }

        public static string GrossAmount {
            get {
                return GetTranslation("grossamount");
            }
        }

        public static string GrossWeight {
            get {
                return GetTranslation("grossweight");
            }
        }

        public static string Group {
            get {
                return GetTranslation("group");
            }
        }

        /// <summary>
        /// GroupOne and GroupTwo spell the number as a word in both name and key, giving groupone
        /// and grouptwo.
        /// </summary>
        public static string GroupOne {
            get {
                return GetTranslation("groupone");
            }
        }

        public static string GroupTwo {
            get {
                return GetTranslation("grouptwo");
            }
        }

        public static string HeaderLogoImage {
            get {
                return GetTranslation("headerlogoimage");
            }
        }

        public static string Help {
            get {
                return GetTranslation("help");
            }
        }

        public static string Hours {
            get {
                return GetTranslation("hours");
            }
        }

        public static string HouseNumberSuffix {
            get {
                return GetTranslation("housenumbersuffix");
            }
        }

        /// <summary>
        /// The two-letter name still follows the rule and passes id. Ident and Identifier below
        /// pass their own longer keys.
        /// </summary>
        public static string Id {
            get {
                return GetTranslation("id");
            }
        }

        public static string Ident {
            get {
                return GetTranslation("ident");
            }
        }

        /// <summary>
        /// OrderIdents is placed among the Ident properties but passes orderidents. Its key starts
        /// with order, not ident.
        /// </summary>
        public static string OrderIdents {
            get {
                return GetTranslation("orderidents");
            }
        }

        public static string IdentificationNumber {
            get {
                return GetTranslation("identificationnumber");
            }
        }

        public static string IdentificationNumberAlreadyExists {
            get {
                return GetTranslation("identificationnumberalreadyexists");
            }
        }

        public static string Identifier {
            get {
                return GetTranslation("identifier");
            }
        }

        public static string IdentsRequired {
            get {
                return GetTranslation("identsrequired");
            }
        }

        /// <summary>
        /// The longest names still map one to one. This one becomes a single lower-case word of
        /// sixty characters with no separators.
        /// </summary>
        public static string IfYouWantToSynchronizeYourDataYouMustSetupTheSynchronization {
            get {
                return GetTranslation("ifyouwanttosynchronizeyourdatayoumustsetupthesynchronization");
            }
        }

        /// <summary>
        /// The three ImportedDocumentAlreadyContainsSubjectWithSame keys differ only in their last
        /// word: information, name and vat.
        /// </summary>
        public static string ImportedDocumentAlreadyContainsSubjectWithSameInformation {
            get {
                return GetTranslation("importeddocumentalreadycontainssubjectwithsameinformation");
            }
        }

        public static string ImportedDocumentAlreadyContainsSubjectWithSameName {
            get {
                return GetTranslation("importeddocumentalreadycontainssubjectwithsamename");
            }
        }

        public static string ImportedDocumentAlreadyContainsSubjectWithSameVAT {
            get {
                return GetTranslation("importeddocumentalreadycontainssubjectwithsamevat");
            }
        }

        public static string ImportErrorGeneral {
            get {
                return GetTranslation("importerrorgeneral");
            }
        }

        public static string ImportErrorRequieredProperty {
            get {
                return GetTranslation("importerrorrequieredproperty");
            }
        }

        public static string ImportItems {
            get {
                return GetTranslation("importitems");
            }
        }

        /// <summary>
        /// ImportProducts and ImportProductsFileUpload pass keys where the second only appends
        /// fileupload. ImportSubjects and ImportSubjectsFileUpload follow the same pattern.
        /// </summary>
        public static string ImportProducts {
            get {
                return GetTranslation("importproducts");
            }
        }

        public static string ImportProductsFileUpload {
            get {
                return GetTranslation("importproductsfileupload");
            }
        }

        public static string ImportSubjects {
            get {
                return GetTranslation("importsubjects");
            }
        }

        public static string ImportSubjectsFileUpload {
            get {
                return GetTranslation("importsubjectsfileupload");
            }
        }

        /// <summary>
        /// Inactive, InactiveOnly and InactiveStatus pass inactive, inactiveonly and
        /// inactivestatus, which are three separate entries.
        /// </summary>
        public static string Inactive {
            get {
                return GetTranslation("inactive");
            }
        }

        public static string InactiveOnly {
            get {
                return GetTranslation("inactiveonly");
            }
        }

        public static string InactiveStatus {
            get {
                return GetTranslation("inactivestatus");
            }
        }

        /// <summary>
        /// The acronym RVC is lowered inside the key, giving includedinrvccalculation.
        /// </summary>
        public static string IncludedInRVCCalculation {
            get {
                return GetTranslation("includedinrvccalculation");
            }
        }

        public static string IncomeTax {
            get {
                return GetTranslation("incometax");
            }
        }

        public static string IncreaseDecrease {
            get {
                return GetTranslation("increasedecrease");
            }
        }

        public static string IncreasesStockValue {
            get {
                return GetTranslation("increasesstockvalue");
            }
        }

        public static string IncreaseSupplierForPay {
            get {
                return GetTranslation("increasesupplierforpay");
            }
        }

        /// <summary>
        /// VAT in capitals is lowered to vat in every key that contains it. This gives
        /// increasesvatbase here, and invalidvat, invoicenotevatobligee and isvatobligee further
        /// on.
        /// </summary>
        public static string IncreasesVATBase {
            get {
                return GetTranslation("increasesvatbase");
            }
        }

        public static string IndividualRelief {
            get {
                return GetTranslation("individualrelief");
            }
        }

        public static string Info {
            get {
                return GetTranslation("info");
            }
        }

        public static string InitialAmount {
            get {
                return GetTranslation("initialamount");
            }
        }

        public static string InitialCatalog {
            get {
                return GetTranslation("initialcatalog");
            }
        }

        /// <summary>
        /// The full sentence-like name is lowered into one key without spaces. Unlike LastDay or
        /// LegalNotice, it gets no word breaks.
        /// </summary>
        public static string InOrderToInitializeTheSynchronizationYouMustEnterFollowingDocTypesInPantheon {
            get {
                return GetTranslation("inordertoinitializethesynchronizationyoumustenterfollowingdoctypesinpantheon");
            }
        }

        public static string InOrderToPrintOutBillsYouMustUploadCertificate {
            get {
                return GetTranslation("inordertoprintoutbillsyoumustuploadcertificate");
            }
        }

        public static string Input {
            get {
                return GetTranslation("input");
            }
        }

        public static string Inserted {
            get {
                return GetTranslation("inserted");
            }
        }

        public static string InstallAdobeReader {
            get {
                return GetTranslation("installadobereader");
            }
        }

        public static string Instruction {
            get {
                return GetTranslation("instruction");
            }
        }

        public static string InternationalCode {
            get {
                return GetTranslation("internationalcode");
            }
        }

        /// <summary>
        /// Fourteen Invalid properties run from InvalidCashier through InvalidVAT. Each key is
        /// invalid followed by the rest of the name lowered.
        /// </summary>
        public static string InvalidCashier {
            get {
                return GetTranslation("invalidcashier");
            }
        }

        public static string InvalidCategoryData {
            get {
                return GetTranslation("invalidcategorydata");
            }
        }

        public static string InvalidCompanyUnitData {
            get {
                return GetTranslation("invalidcompanyunitdata");
            }
        }

        public static string InvalidItems {
            get {
                return GetTranslation("invaliditems");
            }
        }

        public static string InvalidLogin {
            get {
                return GetTranslation("invalidlogin");
            }
        }

        public static string InvalidMeasurementUnitData {
            get {
                return GetTranslation("invalidmeasurementunitdata");
            }
        }

        public static string InvalidPassword {
            get {
                return GetTranslation("invalidpassword");
            }
        }

        /// <summary>
        /// InvalidPasswordResetToken extends the key of InvalidPassword above with resettoken. The
        /// two are distinct strings.
        /// </summary>
        public static string InvalidPasswordResetToken {
            get {
                return GetTranslation("invalidpasswordresettoken");
            }
        }

        public static string InvalidProducts {
            get {
                return GetTranslation("invalidproducts");
            }
        }

        /// <summary>
        /// InvalidSerialNumber passes invalidserialnumber, which is a different key from
        /// licenseerrorinvalidserialnumber further down.
        /// </summary>
        public static string InvalidSerialNumber {
            get {
                return GetTranslation("invalidserialnumber");
            }
        }

        public static string InvalidSubjects {
            get {
                return GetTranslation("invalidsubjects");
            }
        }

        public static string InvalidUnitData {
            get {
                return GetTranslation("invalidunitdata");
            }
        }

        public static string InvalidValue {
            get {
                return GetTranslation("invalidvalue");
            }
        }

        public static string InvalidVAT {
            get {
                return GetTranslation("invalidvat");
            }
        }

        public static string InventoryCount {
            get {
                return GetTranslation("inventorycount");
            }
        }

        public static string InvlaidCountryCode {
            get {
                return GetTranslation("invlaidcountrycode");
            }
        }

        public static string Invoice {
            get {
                return GetTranslation("invoice");
            }
        }

        public static string InvoiceAmount {
            get {
                return GetTranslation("invoiceamount");
            }
        }

        public static string InvoiceCanOnlyBeCreatedForCurrentDay {
            get {
                return GetTranslation("invoicecanonlybecreatedforcurrentday");
            }
        }

        /// <summary>
        /// InvoiceCopy, InvoiceCopyDate and InvoiceCopyNumber share the invoicecopy prefix but pass
        /// three full keys.
        /// </summary>
        public static string InvoiceCopy {
            get {
                return GetTranslation("invoicecopy");
            }
        }

        public static string InvoiceCopyDate {
            get {
                return GetTranslation("invoicecopydate");
            }
        }

        public static string InvoiceCopyNumber {
            get {
                return GetTranslation("invoicecopynumber");
            }
        }

        public static string InvoiceDate {
            get {
                return GetTranslation("invoicedate");
            }
        }

        /// <summary>
        /// InvoiceDateShort appends short to the invoicedate key, matching the Short pattern used
        /// by the fiscal properties.
        /// </summary>
        public static string InvoiceDateShort {
            get {
                return GetTranslation("invoicedateshort");
            }
        }

        public static string InvoiceDisplayError {
            get {
                return GetTranslation("invoicedisplayerror");
            }
        }

        /// <summary>
        /// This key ends in continueprinting, as does journalclosedcontinueprinting further down.
        /// Each property still passes its own full literal.
        /// </summary>
        public static string InvoiceFiscalizedContinuePrinting {
            get {
                return GetTranslation("invoicefiscalizedcontinueprinting");
            }
        }

        public static string InvoiceInternalNumber {
            get {
                return GetTranslation("invoiceinternalnumber");
            }
        }

        public static string InvoiceIssuer {
            get {
                return GetTranslation("invoiceissuer");
            }
        }

        public static string InvoiceList {
            get {
                return GetTranslation("invoicelist");
            }
        }

        public static string InvoiceLocation {
            get {
                return GetTranslation("invoicelocation");
            }
        }

        public static string InvoiceMoreDetails {
            get {
                return GetTranslation("invoicemoredetails");
            }
        }

        public static string InvoiceNoteCommissionSale {
            get {
                return GetTranslation("invoicenotecommissionsale");
            }
        }

        /// <summary>
        /// Lowering joins the words, so this key, invoicenoteditable, shares the invoicenote prefix
        /// with invoicenotecommissionsale and invoicenotevatobligee.
        /// </summary>
        public static string InvoiceNotEditable {
            get {
                return GetTranslation("invoicenoteditable");
            }
        }

        public static string InvoiceNoteVATObligee {
            get {
                return GetTranslation("invoicenotevatobligee");
            }
        }

        public static string InvoiceNumber {
            get {
                return GetTranslation("invoicenumber");
            }
        }

        public static string InvoiceOverview {
            get {
                return GetTranslation("invoiceoverview");
            }
        }

        /// <summary>
        /// InvoiceOverviewNotPossible extends the invoiceoverview key with notpossible. The shorter
        /// key remains its own entry.
        /// </summary>
        public static string InvoiceOverviewNotPossible {
            get {
                return GetTranslation("invoiceoverviewnotpossible");
            }
        }

        public static string InvoiceRef {
            get {
                return GetTranslation("invoiceref");
            }
        }

        public static string InvoiceReleaseDate {
            get {
                return GetTranslation("invoicereleasedate");
            }
        }

        public static string InvoiceUpdated {
            get {
                return GetTranslation("invoiceupdated");
            }
        }

        public static string Invoicing {
            get {
                return GetTranslation("invoicing");
            }
        }

        /// <summary>
        /// The Is properties from here pass keys starting with is, such as isactive. GridIsActive
        /// above passes the separate gridisactive.
        /// </summary>
        public static string IsActive {
            get {
                return GetTranslation("isactive");
            }
        }

        public static string IsArso {
            get {
                return GetTranslation("isarso");
            }
        }

        public static string IsCloudUser {
            get {
                return GetTranslation("isclouduser");
            }
        }

        public static string IsCompanyVat {
            get {
                return GetTranslation("iscompanyvat");
            }
        }

        public static string IsMaster {
            get {
                return GetTranslation("ismaster");
            }
        }

        public static string IsNotValid {
            get {
                return GetTranslation("isnotvalid");
            }
        }

        public static string IsSale {
            get {
                return GetTranslation("issale");
            }
        }

        public static string IsScale {
            get {
                return GetTranslation("isscale");
            }
        }

        public static string Issue {
            get {
                return GetTranslation("issue");
            }
        }

        /// <summary>
        /// IssueDate passes issuedate, while IssuedDate below passes issueddate. The two keys
        /// differ by a single d.
        /// </summary>
        public static string IssueDate {
            get {
                return GetTranslation("issuedate");
            }
        }

        /// <summary>
        /// Six IssuedBills properties share the issuedbills prefix: the bare one, ByCategories,
        /// ByItems, ByPaymentMethods, Detailed and Summary.
        /// </summary>
        public static string IssuedBills {
            get {
                return GetTranslation("issuedbills");
            }
        }

        public static string IssuedBillsByCategories {
            get {
                return GetTranslation("issuedbillsbycategories");
            }
        }

        public static string IssuedBillsByItems {
            get {
                return GetTranslation("issuedbillsbyitems");
            }
        }

        public static string IssuedBillsByPaymentMethods {
            get {
                return GetTranslation("issuedbillsbypaymentmethods");
            }
        }

        public static string IssuedBillsDetailed {
            get {
                return GetTranslation("issuedbillsdetailed");
            }
        }

        public static string IssuedBillsSummary {
            get {
                return GetTranslation("issuedbillssummary");
            }
        }

        public static string IssuedDate {
            get {
                return GetTranslation("issueddate");
            }
        }

        public static string IssuedInvoiceOverview {
            get {
                return GetTranslation("issuedinvoiceoverview");
            }
        }

        public static string IssuedInvoices {
            get {
                return GetTranslation("issuedinvoices");
            }
        }

        /// <summary>
        /// IssuedSlips, IssuedSlipsDetailed and IssuedSlipsSummary follow the same prefix pattern
        /// with issuedslips.
        /// </summary>
        public static string IssuedSlips {
            get {
                return GetTranslation("issuedslips");
            }
        }

        public static string IssuedSlipsDetailed {
            get {
                return GetTranslation("issuedslipsdetailed");
            }
        }

        public static string IssuedSlipsSummary {
            get {
                return GetTranslation("issuedslipssummary");
            }
        }

        /// <summary>
        /// Issuer passes issuer, which is separate from invoiceissuer above.
        /// </summary>
        public static string Issuer {
            get {
                return GetTranslation("issuer");
            }
        }

        public static string IsTaxCommited {
            get {
                return GetTranslation("istaxcommited");
            }
        }

        /// <summary>
        /// The Short variant appends short to istaxcommited, giving istaxcommitedshort.
        /// </summary>
        public static string IsTaxCommitedShort {
            get {
                return GetTranslation("istaxcommitedshort");
            }
        }

        public static string IsUserActive {
            get {
                return GetTranslation("isuseractive");
            }
        }

        public static string IsVATObligee {
            get {
                return GetTranslation("isvatobligee");
            }
        }

        public static string IsWhole {
            get {
                return GetTranslation("iswhole");
            }
        }

        /// <summary>
        /// Item, ItemCategories, ItemList, Items, ItemType, ItemTypes and ItemValue each pass their
        /// own key. Item and Items differ only by the trailing s.
        /// </summary>
        public static string Item {
            get {
                return GetTranslation("item");
            }
        }

        public static string ItemCategories {
            get {
                return GetTranslation("itemcategories");
            }
        }

        public static string ItemList {
            get {
                return GetTranslation("itemlist");
            }
        }

        public static string Items {
            get {
                return GetTranslation("items");
            }
        }

        public static string ItemType {
            get {
                return GetTranslation("itemtype");
            }
        }

        public static string ItemTypes {
            get {
                return GetTranslation("itemtypes");
            }
        }

        public static string ItemValue {
            get {
                return GetTranslation("itemvalue");
            }
        }

        /// <summary>
        /// Jan and January are another short and long month pair with separate keys.
        /// </summary>
        public static string Jan {
            get {
                return GetTranslation("jan");
            }
        }

        public static string January {
            get {
                return GetTranslation("january");
            }
        }

        public static string Job {
            get {
                return GetTranslation("job");
            }
        }

        /// <summary>
        /// JournalClosedContinuePrinting lowers all four words into journalclosedcontinueprinting.
        /// </summary>
        public static string JournalClosedContinuePrinting {
            get {
                return GetTranslation("journalclosedcontinueprinting");
            }
        }

        public static string JournalNumber {
            get {
                return GetTranslation("journalnumber");
            }
        }

        public static string JournalPrintPreview {
            get {
                return GetTranslation("journalprintpreview");
            }
        }

        public static string Journals {
            get {
                return GetTranslation("journals");
            }
        }

        /// <summary>
        /// Jul and Jun differ by one letter in both name and key, so a mistyped key here would
        /// request the other month's entry.
        /// </summary>
        public static string Jul {
            get {
                return GetTranslation("jul");
            }
        }

        public static string July {
            get {
                return GetTranslation("july");
            }
        }

        public static string Jun {
            get {
                return GetTranslation("jun");
            }
        }

        public static string June {
            get {
                return GetTranslation("june");
            }
        }

        /// <summary>
        /// KeepCurrentPasswordForNow and KeepInsecurePasswordForNow differ only in their second
        /// word, current or insecure.
        /// </summary>
        public static string KeepCurrentPasswordForNow {
            get {
                return GetTranslation("keepcurrentpasswordfornow");
            }
        }

        public static string KeepInsecurePasswordForNow {
            get {
                return GetTranslation("keepinsecurepasswordfornow");
            }
        }

        /// <summary>
        /// A property named Key passes the string key like any other. The name has no special
        /// meaning to the getter.
        /// </summary>
        public static string Key {
            get {
                return GetTranslation("key");
            }
        }

        public static string Language {
            get {
                return GetTranslation("language");
            }
        }

        /// <summary>
        /// LastDay, LastMonth and LastYear pass keys with a space between the words: last day, last
        /// month and last year. The space is part of the string handed to GetTranslation.
        /// </summary>
        public static string LastDay {
            get {
                return GetTranslation("last day");
            }
        }

        public static string LastMonth {
            get {
                return GetTranslation("last month");
            }
        }

        /// <summary>
        /// This is the third spaced key in a row. LastWeek and LastQuarter below use joined keys
        /// instead.
        /// </summary>
        public static string LastYear {
            get {
                return GetTranslation("last year");
            }
        }

        /// <summary>
        /// LastName passes the joined lastname even though it sits next to the spaced last-period
        /// keys.
        /// </summary>
        public static string LastName {
            get {
                return GetTranslation("lastname");
            }
        }

        /// <summary>
        /// LastQuarter passes lastquarter with no space, unlike last year just above.
        /// </summary>
        public static string LastQuarter {
            get {
                return GetTranslation("lastquarter");
            }
        }

        /// <summary>
        /// LastSynchronizationError, Status and Time share the lastsynchronization prefix.
        /// LastSynchronized passes the separate lastsynchronized.
        /// </summary>
        public static string LastSynchronizationError {
            get {
                return GetTranslation("lastsynchronizationerror");
            }
        }

        public static string LastSynchronizationStatus {
            get {
                return GetTranslation("lastsynchronizationstatus");
            }
        }

        public static string LastSynchronizationTime {
            get {
                return GetTranslation("lastsynchronizationtime");
            }
        }

        public static string LastSynchronized {
            get {
                return GetTranslation("lastsynchronized");
            }
        }

        public static string LastTen {
            get {
                return GetTranslation("lastten");
            }
        }

        public static string LastUpdate {
            get {
                return GetTranslation("lastupdate");
            }
        }

        /// <summary>
        /// LastWeek passes the joined lastweek, so only the day, month and year keys in this group
        /// contain a space.
        /// </summary>
        public static string LastWeek {
            get {
                return GetTranslation("lastweek");
            }
        }

        /// <summary>
        /// LegalNotice also passes a spaced key, legal notice, like the last-period keys above.
        /// </summary>
        public static string LegalNotice {
            get {
                return GetTranslation("legal notice");
            }
        }

        public static string Leveling {
            get {
                return GetTranslation("leveling");
            }
        }

        /// <summary>
        /// LicenceInfo and LicenceIsValidFrom spell licence with a c in both name and key. License
        /// and the LicenseError properties use an s, so the two stems produce different keys.
        /// </summary>
        public static string LicenceInfo {
            get {
                return GetTranslation("licenceinfo");
            }
        }

        public static string LicenceIsValidFrom {
            get {
                return GetTranslation("licenceisvalidfrom");
            }
        }

        public static string License {
            get {
                return GetTranslation("license");
            }
        }

        public static string LicenseDate {
            get {
                return GetTranslation("licensedate");
            }
        }

        /// <summary>
        /// The LicenseError properties from here through LicenseErrorSetStatus each lower the full
        /// name into the key. For example, LicenseErrorServerConflict passes
        /// licenseerrorserverconflict.
        /// </summary>
        public static string LicenseErrorAllLicenseInUse {
            get {
                return GetTranslation("licenseerroralllicenseinuse");
            }
        }

        public static string LicenseErrorAlreadyActivated {
            get {
                return GetTranslation("licenseerroralreadyactivated");
            }
        }

        public static string LicenseErrorAlreadyRegistered {
            get {
                return GetTranslation("licenseerroralreadyregistered");
            }
        }

        public static string LicenseErrorCompanyNoName {
            get {
                return GetTranslation("licenseerrorcompanynoname");
            }
        }

        public static string LicenseErrorCompanyNoVatNumber {
            get {
                return GetTranslation("licenseerrorcompanynovatnumber");
            }
        }

        public static string LicenseErrorCompanyRegistered {
            get {
                return GetTranslation("licenseerrorcompanyregistered");
            }
        }

        public static string LicenseErrorCreatingCompany {
            get {
                return GetTranslation("licenseerrorcreatingcompany");
            }
        }

        public static string LicenseErrorDataMissing {
            get {
                return GetTranslation("licenseerrordatamissing");
            }
        }

        public static string LicenseErrorDelete {
            get {
                return GetTranslation("licenseerrordelete");
            }
        }

        /// <summary>
        /// LicenseErrorDeviceLicenseAllTaken and LicenseErrorDeviceLicenseDisabled share the
        /// licenseerrordevicelicense prefix but end differently.
        /// </summary>
        public static string LicenseErrorDeviceLicenseAllTaken {
            get {
                return GetTranslation("licenseerrordevicelicensealltaken");
            }
        }

        public static string LicenseErrorDeviceLicenseDisabled {
            get {
                return GetTranslation("licenseerrordevicelicensedisabled");
            }
        }

        public static string LicenseErrorExpired {
            get {
                return GetTranslation("licenseerrorexpired");
            }
        }

        public static string LicenseErrorFreeLicenseStatus {
            get {
                return GetTranslation("licenseerrorfreelicensestatus");
            }
        }

        public static string LicenseErrorFrozen {
            get {
                return GetTranslation("licenseerrorfrozen");
            }
        }

        public static string LicenseErrorGeneral {
            get {
                return GetTranslation("licenseerrorgeneral");
            }
        }

        public static string LicenseErrorGetCompanyData {
            get {
                return GetTranslation("licenseerrorgetcompanydata");
            }
        }

        public static string LicenseErrorGetFreeLicense {
            get {
                return GetTranslation("licenseerrorgetfreelicense");
            }
        }

        public static string LicenseErrorInvalidLocalization {
            get {
                return GetTranslation("licenseerrorinvalidlocalization");
            }
        }

        public static string LicenseErrorInvalidProgram {
            get {
                return GetTranslation("licenseerrorinvalidprogram");
            }
        }

        public static string LicenseErrorInvalidResponeStatus {
            get {
                return GetTranslation("licenseerrorinvalidresponestatus");
            }
        }

        public static string LicenseErrorInvalidSerialNumber {
            get {
                return GetTranslation("licenseerrorinvalidserialnumber");
            }
        }

        public static string LicenseErrorInvalidUpgradeAgreement {
            get {
                return GetTranslation("licenseerrorinvalidupgradeagreement");
            }
        }

        public static string LicenseErrorInvalidUserLicense {
            get {
                return GetTranslation("licenseerrorinvaliduserlicense");
            }
        }

        /// <summary>
        /// LicenseErrorLicenseAlreadyRegistered passes a key that is distinct from
        /// licenseerroralreadyregistered, differing by the inner license.
        /// </summary>
        public static string LicenseErrorLicenseAlreadyRegistered {
            get {
                return GetTranslation("licenseerrorlicensealreadyregistered");
            }
        }

        public static string LicenseErrorMainLicenseMissing {
            get {
                return GetTranslation("licenseerrormainlicensemissing");
            }
        }

        public static string LicenseErrorNoLicense {
            get {
                return GetTranslation("licenseerrornolicense");
            }
        }

        public static string LicenseErrorNoRegUser {
            get {
                return GetTranslation("licenseerrornoreguser");
            }
        }

        public static string LicenseErrorNotActivated {
            get {
                return GetTranslation("licenseerrornotactivated");
            }
        }

        public static string LicenseErrorNotCloud {
            get {
                return GetTranslation("licenseerrornotcloud");
            }
        }

        /// <summary>
        /// LicenseErrorNotLicenseOrExpired passes its own key, separate from licenseerrorexpired
        /// above.
        /// </summary>
        public static string LicenseErrorNotLicenseOrExpired {
            get {
                return GetTranslation("licenseerrornotlicenseorexpired");
            }
        }

        public static string LicenseErrorRegisteredCompanyInvalid {
            get {
                return GetTranslation("licenseerrorregisteredcompanyinvalid");
            }
        }

        public static string LicenseErrorRegisteredUserHasNoLicense {
            get {
                return GetTranslation("licenseerrorregistereduserhasnolicense");
            }
        }

        public static string LicenseErrorRegisteredUserNotSet {
            get {
                return GetTranslation("licenseerrorregisteredusernotset");
            }
        }

        public static string LicenseErrorSerialNumberMissing {
            get {
                return GetTranslation("licenseerrorserialnumbermissing");
            }
        }

        public static string LicenseErrorServerConflict {
            get {
                return GetTranslation("licenseerrorserverconflict");
            }
        }

        public static string LicenseErrorSetCompanyData {
            get {
                return GetTranslation("licenseerrorsetcompanydata");
            }
        }

        public static string LicenseErrorSetStatus {
            get {
                return GetTranslation("licenseerrorsetstatus");
            }
        }
    }
}
}
