/*
 * Exposes display texts as read-only static string properties on the nested Loc class, which sits
 * inside the static Localizer. Each property is an expression-bodied getter that passes one fixed
 * key to GetTranslation and returns what that call gives back. The key is the property name with
 * every letter in lower case, with digits and underscores kept as they are. Nothing is cached in
 * these getters, so each read makes a new GetTranslation call. Both classes are declared partial,
 * so this list of properties is declared apart from the rest of Loc's members.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
public static partial class Loc {
    /// <summary>
    /// Every entry below has this same shape. It is a get-only static property whose body calls
    /// GetTranslation each time it is read, with no backing field. A caller that stores the
    /// returned string keeps that one result and does not see what a later read would return. The
    /// key is a string literal, not built from the name, so renaming the property leaves the key
    /// unchanged. For example, UpperLowerCaseAndSpecialChars looks up
    /// "upperlowercaseandspecialchars".
    /// </summary>
    public static string UpperLowerCaseAndSpecialChars => GetTranslation("upperlowercaseandspecialchars");
    /// <summary>
    /// The Aion entries here and AionLabel further down each have their own key, so they can
    /// resolve to different texts even though their names share a prefix.
    /// </summary>
    public static string AionTooltip => GetTranslation("aiontooltip");
    public static string AionLanguage => GetTranslation("aionlanguage");
    public static string WorkerAlreadyInUse => GetTranslation("workeralreadyinuse");
    /// <summary>
    /// Capital runs are lowered like any other letters, so OnePieceIsOneDN looks up
    /// "onepieceisonedn". This entry and the two after it are separate keys with no shared value
    /// between them.
    /// </summary>
    public static string OnePieceIsOneDN => GetTranslation("onepieceisonedn");
    public static string TheOptimalAmount => GetTranslation("theoptimalamount");
    public static string TheEntireQuantityOnOneDN => GetTranslation("theentirequantityononedn");
    /// <summary>
    /// The label for the transfer-method choice has its own key, separate from the three option
    /// texts above it.
    /// </summary>
    public static string OrderTransferMethodToDN => GetTranslation("ordertransfermethodtodn");
    public static string Batch => GetTranslation("batch");
    /// <summary>
    /// The key for this message is the whole name lowered, so the "PGH" run appears as "pgh" inside
    /// "cannotaddsetitemtypepghonpartlist".
    /// </summary>
    public static string CannotAddSetItemTypePGHOnPartList => GetTranslation("cannotaddsetitemtypepghonpartlist");
    /// <summary>
    /// PartListFrom and PartListTo use different keys, so the two ends of a range can be worded
    /// independently.
    /// </summary>
    public static string PartListFrom => GetTranslation("partlistfrom");
    public static string PartListTo => GetTranslation("partlistto");
    public static string TransferMethod => GetTranslation("transfermethod");
    /// <summary>
    /// AddAtTheEnd, OnlyAddNewPositions and Overlapping are three separate keys. No choice or
    /// behaviour is tied to them in this code, which only supplies their text.
    /// </summary>
    public static string AddAtTheEnd => GetTranslation("addattheend");
    public static string OnlyAddNewPositions => GetTranslation("onlyaddnewpositions");
    public static string Overlapping => GetTranslation("overlapping");
    public static string CopyPartList => GetTranslation("copypartlist");
    /// <summary>
    /// CopyPartList and CopyPartListBtn are distinct keys, "copypartlist" and "copypartlistbtn", so
    /// a caption and a button can carry different wording.
    /// </summary>
    public static string CopyPartListBtn => GetTranslation("copypartlistbtn");
    public static string Copy => GetTranslation("copy");
    public static string CopyCompleted => GetTranslation("copycompleted");
    public static string PartListValue => GetTranslation("partlistvalue");
    public static string PartListOrder => GetTranslation("partlistorder");
    public static string QuantityOrdered => GetTranslation("quantityordered");
    public static string Norm => GetTranslation("norm");
    public static string PercentValue => GetTranslation("percentvalue");
    public static string PartListMove => GetTranslation("partlistmove");
    /// <summary>
    /// Only the message text is returned here. No length rule or threshold is checked in this
    /// property.
    /// </summary>
    public static string PasswordLengthTooShort => GetTranslation("passwordlengthtooshort");
    public static string ChangePasswordOrChangeSettings => GetTranslation("changepasswordorchangesettings");
    public static string NightWork => GetTranslation("nightwork");
    public static string Holiday => GetTranslation("holiday");
    public static string CategoriesForExemptionsFromWork => GetTranslation("categoriesforexemptionsfromwork");
    /// <summary>
    /// This property only resolves a message. Detecting a repeated combination is not part of this
    /// getter.
    /// </summary>
    public static string AlreadyHaveThatCombination => GetTranslation("alreadyhavethatcombination");
    public static string AionLabel => GetTranslation("aionlabel");
    public static string ConsiderDateOfJobEnd => GetTranslation("considerdateofjobend");
    public static string WorkingHoursOfDay => GetTranslation("workinghoursofday");
    public static string OrderIdentCreatePackage => GetTranslation("orderidentcreatepackage");
    public static string FilesList => GetTranslation("fileslist");
    public static string ThereIsNoFilesOnChosenClassification => GetTranslation("thereisnofilesonchosenclassification");
    public static string ThereIsNoFileContentOrCouldNotBeLoaded => GetTranslation("thereisnofilecontentorcouldnotbeloaded");
    public static string AddNewFile => GetTranslation("addnewfile");
    public static string FileName => GetTranslation("filename");
    /// <summary>
    /// The GranuleLogo entries differ only in their suffix, and each suffix is lowered into its own
    /// key. For example, GranuleLogoB2B becomes "granulelogob2b" and GranuleLogoBI becomes
    /// "granulelogobi".
    /// </summary>
    public static string GranuleLogoWeb => GetTranslation("granulelogoweb");
    public static string GranuleLogoB2B => GetTranslation("granulelogob2b");
    public static string GranuleLogoBI => GetTranslation("granulelogobi");
    public static string GranuleLogoDT => GetTranslation("granulelogodt");
    public static string GranuleLogoTO => GetTranslation("granulelogoto");
    public static string GranuleLogoWR => GetTranslation("granulelogowr");
    public static string WorkersForOperation => GetTranslation("workersforoperation");
    public static string AnnualLeave => GetTranslation("annualleave");
    public static string DateCreated => GetTranslation("datecreated");
    public static string LastDateModified => GetTranslation("lastdatemodified");
    public static string CreatedBy => GetTranslation("createdby");
    public static string ModifiedBy => GetTranslation("modifiedby");
    public static string Institution => GetTranslation("institution");
    public static string SubjectMenuInstitutionDescription => GetTranslation("subjectmenuinstitutiondescription");
    public static string NoInstitution => GetTranslation("noinstitution");
    public static string Educational => GetTranslation("educational");
    public static string CertifiedEdu => GetTranslation("certifiededu");
    /// <summary>
    /// Short upper-case names map directly to their lowered form, for example "vzd", with no other
    /// change to the key.
    /// </summary>
    public static string VZD => GetTranslation("vzd");
    public static string Profession => GetTranslation("profession");
    public static string InstitutionType => GetTranslation("institutiontype");
    /// <summary>
    /// Underscores stay in the key, so GR_ST looks up "gr_st" rather than "grst".
    /// </summary>
    public static string GR_ST => GetTranslation("gr_st");
    /// <summary>
    /// GranuleLogoST follows the same pattern as the earlier GranuleLogo entries and resolves
    /// through "granulelogost".
    /// </summary>
    public static string GranuleLogoST => GetTranslation("granulelogost");
    public static string ExpensesThatAreNotForPayout => GetTranslation("expensesthatarenotforpayout");
    public static string ApolonEmpty => GetTranslation("apolonempty");
    /// <summary>
    /// The POA entries share a name prefix that is lowered into each key, such as "poalogintitle"
    /// and "poachangeyourpassword".
    /// </summary>
    public static string POALoginTitle => GetTranslation("poalogintitle");
    public static string POAChangeYourPassword => GetTranslation("poachangeyourpassword");
    public static string InvalidDomain => GetTranslation("invaliddomain");
    /// <summary>
    /// DurationDays, DurationHours and DurationMinutes are three independent lookups. Any combining
    /// of units into a single display is left to callers.
    /// </summary>
    public static string DurationDays => GetTranslation("durationdays");
    public static string DurationHours => GetTranslation("durationhours");
    public static string DurationMinutes => GetTranslation("durationminutes");
    public static string AddNew => GetTranslation("addnew");
    public static string EducationInProgress => GetTranslation("educationinprogress");
    public static string MedicalExamination => GetTranslation("medicalexamination");
    public static string InspectionExamination => GetTranslation("inspectionexamination");
    public static string SecurityAndHealthAtWork => GetTranslation("securityandhealthatwork");
    /// <summary>
    /// The examination kinds from here through ControlExamination each have their own key. None of
    /// them depends on another, so one can be edited without affecting the rest.
    /// </summary>
    public static string FirstExamination => GetTranslation("firstexamination");
    public static string PeriodicExamination => GetTranslation("periodicexamination");
    public static string ExtraordinaryExamination => GetTranslation("extraordinaryexamination");
    public static string PreventiveExamination => GetTranslation("preventiveexamination");
    public static string RegularExamination => GetTranslation("regularexamination");
    public static string ControlExamination => GetTranslation("controlexamination");
    public static string ClassificationPlan => GetTranslation("classificationplan");
    public static string Superiors => GetTranslation("superiors");
    public static string EscalationDays => GetTranslation("escalationdays");
    public static string Storage => GetTranslation("storage");
    public static string Details => GetTranslation("details");
    public static string VacationDoesNotExist => GetTranslation("vacationdoesnotexist");
    public static string POAFileNotCreated => GetTranslation("poafilenotcreated");
    /// <summary>
    /// This entry and the three after it are separate keys for related alternative-code choices.
    /// Their order in this list carries no meaning, because each property is looked up by its own
    /// key.
    /// </summary>
    public static string ImNotLookingForAlternateCodes => GetTranslation("imnotlookingforalternatecodes");
    public static string AlternativeCodesApplyToSpecificSubject => GetTranslation("alternativecodesapplytospecificsubject");
    public static string AlternativeCodesApplyToAllSubjects => GetTranslation("alternativecodesapplytoallsubjects");
    public static string FirstSearchByIdenticalThenByAlternativeCodes => GetTranslation("firstsearchbyidenticalthenbyalternativecodes");
    public static string SearchSubjectCodes => GetTranslation("searchsubjectcodes");
    public static string ControlsOfExternalIds => GetTranslation("controlsofexternalids");
    public static string NewMaterial => GetTranslation("newmaterial");
    public static string NewOperation => GetTranslation("newoperation");
    public static string AllStatus => GetTranslation("allstatus");
    /// <summary>
    /// Short forms keep the "short" suffix in the key, so PrimaryClassificationShort resolves
    /// through "primaryclassificationshort" and not through any longer form.
    /// </summary>
    public static string PrimaryClassificationShort => GetTranslation("primaryclassificationshort");
    public static string SecondaryClassificationShort => GetTranslation("secondaryclassificationshort");
    public static string SubjectWithCode => GetTranslation("subjectwithcode");
    public static string SupplierCodeShort => GetTranslation("suppliercodeshort");
    public static string PrimarySupplierShort => GetTranslation("primarysuppliershort");
    public static string FromLastDocumentsShort => GetTranslation("fromlastdocumentsshort");
    public static string FindIdentInProdSt => GetTranslation("findidentinprodst");
    public static string SearchOnChange => GetTranslation("searchonchange");
    public static string Find => GetTranslation("find");
    public static string SelectAndReturn => GetTranslation("selectandreturn");
    public static string SelectAndAddPositionShort => GetTranslation("selectandaddpositionshort");
    public static string AddAll => GetTranslation("addall");
    /// <summary>
    /// SupplierCodeShort2 is a separate entry from SupplierCodeShort. The trailing digit stays in
    /// the key, so the two resolve through "suppliercodeshort2" and "suppliercodeshort" and can
    /// differ.
    /// </summary>
    public static string SupplierCodeShort2 => GetTranslation("suppliercodeshort2");
    public static string ClassificationShort => GetTranslation("classificationshort");
    public static string ProductSetItemTypeShort => GetTranslation("productsetitemtypeshort");
    /// <summary>
    /// The trailing digit again separates this key from SecondaryClassificationShort, giving
    /// "secondaryclassificationshort2".
    /// </summary>
    public static string SecondaryClassificationShort2 => GetTranslation("secondaryclassificationshort2");
    public static string ReservedShort => GetTranslation("reservedshort");
    public static string RemainsShort => GetTranslation("remainsshort");
    public static string AdvancedIdentSearch => GetTranslation("advancedidentsearch");
    public static string AdvancedSearch => GetTranslation("advancedsearch");
    /// <summary>
    /// DeleteDocumentPermissionMissing, SaveThisDocumentNoPermission and
    /// DeleteThisDocumentNoPermission are three distinct keys. No permission check happens in these
    /// getters.
    /// </summary>
    public static string DeleteDocumentPermissionMissing => GetTranslation("deletedocumentpermissionmissing");
    public static string SaveThisDocumentNoPermission => GetTranslation("savethisdocumentnopermission");
    public static string DeleteThisDocumentNoPermission => GetTranslation("deletethisdocumentnopermission");
    /// <summary>
    /// Digits in the name are copied into the key unchanged, giving "iris1000005654title". The
    /// Title and Text entries form a pair with distinct keys.
    /// </summary>
    public static string IRIS1000005654Title => GetTranslation("iris1000005654title");
    public static string IRIS1000005654Text => GetTranslation("iris1000005654text");
    public static string DeleteLinksInDocumentation => GetTranslation("deletelinksindocumentation");
    public static string InventoryFixedAssetsNew => GetTranslation("inventoryfixedassetsnew");
    public static string InventoryFixedAssetsList => GetTranslation("inventoryfixedassetslist");
    public static string CommitteeMember => GetTranslation("committeemember");
    public static string InventaryNumberShort => GetTranslation("inventarynumbershort");
    public static string SmallInventory => GetTranslation("smallinventory");
    public static string InventoryFixedAssetsShort => GetTranslation("inventoryfixedassetsshort");
    public static string FixedAssetOrStorage => GetTranslation("fixedassetorstorage");
    /// <summary>
    /// Mixed-case segments inside a name are all lowered, so this key is "invequipmentssifra".
    /// </summary>
    public static string InvEquipmentSsifra => GetTranslation("invequipmentssifra");
    public static string HostUpgradeLinkLabel => GetTranslation("hostupgradelinklabel");
    public static string ContentExpiredTitle => GetTranslation("contentexpiredtitle");
    public static string ContentExpiredDesc => GetTranslation("contentexpireddesc");
    public static string WorkingLife => GetTranslation("workinglife");
    public static string ImportBankStatements => GetTranslation("importbankstatements");
    public static string InCurrency => GetTranslation("incurrency");
    public static string Structure => GetTranslation("structure");
    public static string CompanyAccount => GetTranslation("companyaccount");
    public static string ShowDeleted => GetTranslation("showdeleted");
    public static string Restore => GetTranslation("restore");
    public static string DateDueShort => GetTranslation("datedueshort");
    /// <summary>
    /// The PersonalMap entries start here. They are still separate lookups with no link to one
    /// another.
    /// </summary>
    public static string PersonalMap => GetTranslation("personalmap");
    public static string DataAbout => GetTranslation("dataabout");
    public static string FamilyMembers => GetTranslation("familymembers");
    public static string VariousBooklets => GetTranslation("variousbooklets");
    public static string Foreigners => GetTranslation("foreigners");
    public static string Salaries => GetTranslation("salaries");
    public static string SalaryRecapitulations => GetTranslation("salaryrecapitulations");
    public static string TypeOfBilling => GetTranslation("typeofbilling");
    public static string Accounts => GetTranslation("accounts");
    public static string Relief => GetTranslation("relief");
    public static string Union => GetTranslation("union");
    /// <summary>
    /// ODPZ is lowered whole to "odpz" in the same way as the other short names.
    /// </summary>
    public static string ODPZ => GetTranslation("odpz");
    public static string Credits => GetTranslation("credits");
    public static string HealthStatus => GetTranslation("healthstatus");
    public static string Disability => GetTranslation("disability");
    public static string MedicalExaminations => GetTranslation("medicalexaminations");
    public static string ProtectiveMeans => GetTranslation("protectivemeans");
    public static string Qualification => GetTranslation("qualification");
    public static string Awards => GetTranslation("awards");
    public static string DisciplinaryMeasures => GetTranslation("disciplinarymeasures");
    public static string Obligations => GetTranslation("obligations");
    public static string RealEstate => GetTranslation("realestate");
    public static string PaNewsSN => GetTranslation("panewssn");
    /// <summary>
    /// Names that begin with a lower-case letter are handled the same way. Only the capitals
    /// change, and letter suffixes after the digits stay, so cMsgDN0829a looks up "cmsgdn0829a".
    /// </summary>
    public static string cMsgDN0054 => GetTranslation("cmsgdn0054");
    public static string cMsgDN0055 => GetTranslation("cmsgdn0055");
    public static string cMsgDN0056 => GetTranslation("cmsgdn0056");
    public static string cMsgDN0829a => GetTranslation("cmsgdn0829a");
    public static string cMsgDN0843 => GetTranslation("cmsgdn0843");
    public static string cMsgDN0830a => GetTranslation("cmsgdn0830a");
    public static string cMsgDN0842 => GetTranslation("cmsgdn0842");
    public static string cMsgDN0844 => GetTranslation("cmsgdn0844");
    /// <summary>
    /// The cErrDN entries repeat some numbers used by the cMsgDN entries. The different prefix
    /// keeps the keys apart, so cErrDN0054 ("cerrdn0054") and cMsgDN0054 ("cmsgdn0054") resolve
    /// separately.
    /// </summary>
    public static string cErrDN0053 => GetTranslation("cerrdn0053");
    public static string cErrDN0054 => GetTranslation("cerrdn0054");
    public static string cErrDN0055 => GetTranslation("cerrdn0055");
    public static string cErrDN0056 => GetTranslation("cerrdn0056");
    public static string ConcludeDN => GetTranslation("concludedn");
    public static string CloseRN => GetTranslation("closern");
    public static string OpenRN => GetTranslation("openrn");
    public static string WOChangesNotAllowed => GetTranslation("wochangesnotallowed");
    /// <summary>
    /// The two status-change texts are mirror pairs with separate keys, so each direction can be
    /// worded on its own.
    /// </summary>
    public static string ChangeStatusOpenToReleased => GetTranslation("changestatusopentoreleased");
    public static string ChangeStatusReleasedToOpen => GetTranslation("changestatusreleasedtoopen");
    /// <summary>
    /// GR_IOS keeps its underscore in "gr_ios", following the same rule as GR_ST.
    /// </summary>
    public static string GR_IOS => GetTranslation("gr_ios");
    public static string MaxCashPaymentError => GetTranslation("maxcashpaymenterror");
    public static string RegularCancelDocument => GetTranslation("regularcanceldocument");
    public static string InvoiceCancellation => GetTranslation("invoicecancellation");
    public static string Refund => GetTranslation("refund");
    /// <summary>
    /// An underscore followed by a suffix stays in the key, so Discount_C looks up "discount_c".
    /// </summary>
    public static string Discount_C => GetTranslation("discount_c");
    public static string Metadata => GetTranslation("metadata");
    public static string BasicDataShort => GetTranslation("basicdatashort");
    public static string ChatLog => GetTranslation("chatlog");
    public static string DocumentMetaData => GetTranslation("documentmetadata");
    public static string POADataIsNotValid => GetTranslation("poadataisnotvalid");
    public static string MaxCashPayment => GetTranslation("maxcashpayment");
    public static string GranuleLogoIOS => GetTranslation("granulelogoios");
    public static string Relationship => GetTranslation("relationship");
    public static string BirthSurname => GetTranslation("birthsurname");
    public static string Maintainer => GetTranslation("maintainer");
    public static string PermanentResidence => GetTranslation("permanentresidence");
    public static string TemporaryResidence => GetTranslation("temporaryresidence");
    /// <summary>
    /// TempResidFrom and TemporaryResidence use different keys, "tempresidfrom" and
    /// "temporaryresidence", even though their names overlap.
    /// </summary>
    public static string TempResidFrom => GetTranslation("tempresidfrom");
    public static string Spouse => GetTranslation("spouse");
    public static string Child => GetTranslation("child");
    public static string Parent => GetTranslation("parent");
    /// <summary>
    /// The relationship entries from Spouse down to here are independent keys, and no ordering
    /// between them is applied in this code.
    /// </summary>
    public static string DisabledChildOverEighteen => GetTranslation("disabledchildovereighteen");
    public static string OtherFamilyMemberOverEighteen => GetTranslation("otherfamilymemberovereighteen");
    public static string StatusZsVarPre => GetTranslation("statuszsvarpre");
    public static string Licenses => GetTranslation("licenses");
    public static string InvalidUserLicence => GetTranslation("invaliduserlicence");
    public static string ChooseUserLicenceLogin => GetTranslation("chooseuserlicencelogin");
    /// <summary>
    /// The key "identtotalamountwithtax_c" keeps the underscore suffix, matching the Discount_C
    /// pattern.
    /// </summary>
    public static string IdentTotalAmountWithTax_C => GetTranslation("identtotalamountwithtax_c");
    public static string POASignout => GetTranslation("poasignout");
    public static string GranuleLogoIN => GetTranslation("granulelogoin");
    /// <summary>
    /// GR_IN and GranuleLogoIN sit next to each other but resolve through different keys, "gr_in"
    /// and "granulelogoin".
    /// </summary>
    public static string GR_IN => GetTranslation("gr_in");
    public static string POAReturnToMainPage => GetTranslation("poareturntomainpage");
    /// <summary>
    /// The country texts through POASerbia each have their own key. Which countries are offered,
    /// and in what order, is not decided here.
    /// </summary>
    public static string POABosniaAndHerzegovina => GetTranslation("poabosniaandherzegovina");
    public static string POABulgaria => GetTranslation("poabulgaria");
    public static string POAMontenegro => GetTranslation("poamontenegro");
    public static string POACroatia => GetTranslation("poacroatia");
    public static string POASlovenia => GetTranslation("poaslovenia");
    public static string POASerbia => GetTranslation("poaserbia");
    public static string POAPleaseSelectYourCountry => GetTranslation("poapleaseselectyourcountry");
    /// <summary>
    /// The DocTypeTree entries through DocTypeTreeArchive are flat, independent lookups. Any tree
    /// structure implied by the names is not built in this code.
    /// </summary>
    public static string DocTypeTreeOrders => GetTranslation("doctypetreeorders");
    public static string DocTypeTreeOrderBuyers => GetTranslation("doctypetreeorderbuyers");
    public static string DocTypeTreeOrderSuppliers => GetTranslation("doctypetreeordersuppliers");
    public static string DocTypeTreeWorkOrders => GetTranslation("doctypetreeworkorders");
    public static string DocTypeTreePlans => GetTranslation("doctypetreeplans");
    public static string DocTypeTreeGoods => GetTranslation("doctypetreegoods");
    public static string DocTypeTreeCustoms => GetTranslation("doctypetreecustoms");
    public static string DocTypeTreeExcise => GetTranslation("doctypetreeexcise");
    public static string DocTypeTreeMoney => GetTranslation("doctypetreemoney");
    public static string DocTypeTreeReceivedBills => GetTranslation("doctypetreereceivedbills");
    public static string DocTypeTreeTransfer => GetTranslation("doctypetreetransfer");
    public static string DocTypeTreeWholesale => GetTranslation("doctypetreewholesale");
    public static string DocTypeTreePOS => GetTranslation("doctypetreepos");
    public static string DocTypeTreePriceChange => GetTranslation("doctypetreepricechange");
    public static string DocTypeTreeInventory => GetTranslation("doctypetreeinventory");
    public static string DocTypeTreeTravelOrder => GetTranslation("doctypetreetravelorder");
    public static string DocTypeTreeWages => GetTranslation("doctypetreewages");
    public static string DocTypeTreePayments => GetTranslation("doctypetreepayments");
    public static string DocTypeTreeCashTransactions => GetTranslation("doctypetreecashtransactions");
    public static string DocTypeTreeArchive => GetTranslation("doctypetreearchive");
    public static string RefreshLicences => GetTranslation("refreshlicences");
    /// <summary>
    /// The three Db messages only supply text. The database condition they describe is not detected
    /// in these getters.
    /// </summary>
    public static string DbSingleUserMode => GetTranslation("dbsingleusermode");
    public static string DbConnectionNotPossible => GetTranslation("dbconnectionnotpossible");
    public static string DbUpgradeInProgress => GetTranslation("dbupgradeinprogress");
    public static string AddFixedAssetToInventory => GetTranslation("addfixedassettoinventory");
    /// <summary>
    /// The asset state names through UndefinedState are separate keys, and the key keeps each
    /// name's spelling exactly as written.
    /// </summary>
    public static string MissingState => GetTranslation("missingstate");
    public static string MovedState => GetTranslation("movedstate");
    public static string UnchagedState => GetTranslation("unchagedstate");
    public static string DestroyedState => GetTranslation("destroyedstate");
    public static string ObsoleteState => GetTranslation("obsoletestate");
    public static string ForLiquidationState => GetTranslation("forliquidationstate");
    public static string UndefinedState => GetTranslation("undefinedstate");
    /// <summary>
    /// The BankTransHeader entries through BankTransHeaderLinkDoc share a lowered prefix. Each
    /// column caption is still its own lookup, for example "banktransheadersaldobr".
    /// </summary>
    public static string BankTransHeaderDate => GetTranslation("banktransheaderdate");
    public static string BankTransHeaderSaldoBR => GetTranslation("banktransheadersaldobr");
    public static string BankTransHeaderSaldoDB => GetTranslation("banktransheadersaldodb");
    public static string BankTransHeaderPozicij => GetTranslation("banktransheaderpozicij");
    public static string BankTransHeaderDocType => GetTranslation("banktransheaderdoctype");
    public static string BankTransHeaderTemeljnica => GetTranslation("banktransheadertemeljnica");
    public static string BankTransHeaderDoc => GetTranslation("banktransheaderdoc");
    public static string BankTransHeaderLinkDoc => GetTranslation("banktransheaderlinkdoc");
    /// <summary>
    /// The case-related entries start here. Case and Cases are different keys, "case" and "cases",
    /// so the singular and plural can differ.
    /// </summary>
    public static string Cases => GetTranslation("cases");
    public static string CaseNumber => GetTranslation("casenumber");
    public static string CaseStatus => GetTranslation("casestatus");
    public static string NewCase => GetTranslation("newcase");
    public static string CourtDates => GetTranslation("courtdates");
    public static string WorkLog => GetTranslation("worklog");
    public static string CaseDetails => GetTranslation("casedetails");
    public static string StatuteOfLimitations => GetTranslation("statuteoflimitations");
    public static string CaseType => GetTranslation("casetype");
    public static string CaseDescription => GetTranslation("casedescription");
    public static string EnterClientName => GetTranslation("enterclientname");
    public static string EnterCaseDescription => GetTranslation("entercasedescription");
    public static string EnterReferenceNumber => GetTranslation("enterreferencenumber");
    public static string CourtDate => GetTranslation("courtdate");
    public static string Units => GetTranslation("units");
    public static string EnterRateUnit => GetTranslation("enterrateunit");
    public static string EnterRateAndCurrency => GetTranslation("enterrateandcurrency");
    /// <summary>
    /// Only the message text is returned here. Checking a case number for duplicates does not
    /// happen in this property.
    /// </summary>
    public static string CaseNumberAlreadyExists => GetTranslation("casenumberalreadyexists");
    public static string Subcases => GetTranslation("subcases");
    public static string SubcaseNumber => GetTranslation("subcasenumber");
    public static string SubcaseStatus => GetTranslation("subcasestatus");
    public static string ParentCase => GetTranslation("parentcase");
    public static string Case => GetTranslation("case");
    /// <summary>
    /// NotDeletedBecauseItHasSubcases and AnErrorOccuredWhileDeletingCases are separate keys, so
    /// each outcome can have its own message.
    /// </summary>
    public static string NotDeletedBecauseItHasSubcases => GetTranslation("notdeletedbecauseithassubcases");
    public static string AnErrorOccuredWhileDeletingCases => GetTranslation("anerroroccuredwhiledeletingcases");
    public static string Events => GetTranslation("events");
    public static string NewEvent => GetTranslation("newevent");
    public static string EditEvent => GetTranslation("editevent");
    public static string EventName => GetTranslation("eventname");
    public static string EnterEventDescription => GetTranslation("entereventdescription");
    public static string DeleteEvent => GetTranslation("deleteevent");
    public static string EventDeleteError => GetTranslation("eventdeleteerror");
    /// <summary>
    /// The created and updated email notices are distinct keys, so the two situations can be
    /// reported with different texts.
    /// </summary>
    public static string EventCreatedEmailNotSent => GetTranslation("eventcreatedemailnotsent");
    public static string EventUpdatedEmailNotSent => GetTranslation("eventupdatedemailnotsent");
    /// <summary>
    /// DocumentAlreadyConfirmedCantChange is a plain lookup. Whether a document is confirmed is not
    /// tested in this getter.
    /// </summary>
    public static string DocumentAlreadyConfirmedCantChange => GetTranslation("documentalreadyconfirmedcantchange");
    /// <summary>
    /// The InventoryFixedAssets message entries through InventoryFixedAssetsDelete are independent
    /// keys. The long combined name InventoryFixedAssetsFillLocationsDeptCostDrv is lowered whole
    /// into one key.
    /// </summary>
    public static string InventoryFixedAssetConfirmFill => GetTranslation("inventoryfixedassetconfirmfill");
    public static string InventoryFixedAssetsMoveNothingRegistered => GetTranslation("inventoryfixedassetsmovenothingregistered");
    public static string InventoryFixedAssetsEmptyDates => GetTranslation("inventoryfixedassetsemptydates");
    public static string InventoryFixedAssetsMoveMissingFields => GetTranslation("inventoryfixedassetsmovemissingfields");
    public static string DeprecGrp => GetTranslation("deprecgrp");
    public static string SetOf => GetTranslation("setof");
    public static string RegisterShort => GetTranslation("registershort");
    public static string InventoryFixedAssetsFill => GetTranslation("inventoryfixedassetsfill");
    public static string InventoryFixedAssetsMoveToRegister => GetTranslation("inventoryfixedassetsmovetoregister");
    public static string InventoryFixedAssetsFillLocations => GetTranslation("inventoryfixedassetsfilllocations");
    public static string InventoryFixedAssetsFillLocationsDeptCostDrv => GetTranslation("inventoryfixedassetsfilllocationsdeptcostdrv");
    public static string InventoryFixedAssetsDelete => GetTranslation("inventoryfixedassetsdelete");
    /// <summary>
    /// UploadImportStatement is the last entry and follows the same pattern, looking up
    /// "uploadimportstatement" on every read. New entries keep this shape only if the key is the
    /// lowered property name.
    /// </summary>
    public static string UploadImportStatement => GetTranslation("uploadimportstatement");
}
}
}
