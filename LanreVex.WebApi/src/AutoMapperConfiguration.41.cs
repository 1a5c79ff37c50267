/*
 * Registers the AutoMapper conversions that turn data-layer rows and service responses into the
 * API contract objects for institutions, banks, personnel, absences, approval assignments, buyers,
 * evaluations, fixed assets and certificates. Each CreateMap call adds a source-to-destination map
 * to this Profile. The maps take effect only once the profile is loaded into a
 * MapperConfiguration, and then any Map call for a listed type pair uses them. ForMember lines
 * either rename a member or compute a value. Destination members not named here fall back to
 * AutoMapper's default matching by member name, so renaming a property on either side can silently
 * leave a destination value at its default.
 */
namespace LanreVex.WebApi
{
    using AutoMapper;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApi.Helpers;
    using LanreVex.WebApiDomain.Models;
    using LanreVex.WFApi.Contracts;

    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Partial method that holds every map for this area. Each CreateMap registers its type
        /// pair on the profile. A second CreateMap for the same source and destination pair would
        /// conflict with the one here, so extend an existing chain instead of adding another.
        /// </summary>
        partial void MapInstitutionsAbsencesAndApprovals()
        {
            // The only explicit rule renames the row key AnId to AnRefCategory. Every other
            // Category member relies on same-name matching.
            CreateMap<TPa_RefCategory, Category>()
                .ForMember(opt => opt.AnRefCategory, s => s.MapFrom(s => s.AnId));

            // Each rule here pairs members with identical names, which default matching would also
            // do. Listing them pins the mapping, so a later rename of a source property breaks the
            // build instead of leaving the member empty.
            CreateMap<VPa_PRS_CAPT, Captia>()
                .ForMember(opt => opt.AnPrsnid, s => s.MapFrom(s => s.AnPrsnid))
                .ForMember(opt => opt.AcPrsnmail, s => s.MapFrom(s => s.AcPrsnmail))
                .ForMember(opt => opt.AnRefCategory, s => s.MapFrom(s => s.AnRefCategory))
                .ForMember(opt => opt.AnRefCategoryD, s => s.MapFrom(s => s.AnRefCategoryD))
                .ForMember(opt => opt.AcRefCategoryD, s => s.MapFrom(s => s.AcRefCategoryD));

            // Only the tax-rate timestamp is renamed, dropping the Ad prefix. Any other PaRsParams
            // member is filled by name.
            CreateMap<THeFiskSettingsRs, PaRsParams>()
                .ForMember(opt => opt.TaxrateLastUpdate, s => s.MapFrom(s => s.AdTaxrateLastUpdate));

            // Result on the service response becomes Success on the API response, and the two
            // values are identical.
            CreateMap<UpdateTaxRatesResponse, UpdateTaxRatesApiResponse>()
                .ForMember(opt => opt.Success, s => s.MapFrom(s => s.Result));

            // Both members are renamed, and the destination keeps the odd AdAcRefLevelName
            // spelling. A destination property named AcRefLevelName would not receive this value.
            CreateMap<TPa_RefLevel, RefLevel>()
                .ForMember(opt => opt.AnRefLevelId, s => s.MapFrom(s => s.AnRefLevel))
                .ForMember(opt => opt.AdAcRefLevelName, s => s.MapFrom(s => s.AcRefLevelName));

            // The same bank row maps to two contracts. Here the destination uses the source's
            // An-prefixed names, except AnActive, which reads AcActive.
            CreateMap<TPa_BanksFOC, BanksFOCList>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AnRxCode, s => s.MapFrom(s => s.AnRxCode))
                .ForMember(opt => opt.AnBankcode, s => s.MapFrom(s => s.AnBankcode))
                .ForMember(opt => opt.AnBankname, s => s.MapFrom(s => s.AnBankname))
                .ForMember(opt => opt.AnActive, s => s.MapFrom(s => s.AcActive))
                .ForMember(opt => opt.FrgnCostCenter, s => s.MapFrom(s => s.FrgnCostCenter));

            // BankType takes the same values as BanksFOCList but under Ac-prefixed names. RxCode,
            // bank code and bank name come from the An-prefixed source members, so changes to one
            // bank map usually need the same change in the other.
            CreateMap<TPa_BanksFOC, BankType>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcRxCode, s => s.MapFrom(s => s.AnRxCode))
                .ForMember(opt => opt.AcBankcode, s => s.MapFrom(s => s.AnBankcode))
                .ForMember(opt => opt.AcBankname, s => s.MapFrom(s => s.AnBankname))
                .ForMember(opt => opt.AnActive, s => s.MapFrom(s => s.AcActive))
                .ForMember(opt => opt.FrgnCostCenter, s => s.MapFrom(s => s.FrgnCostCenter));

            // Institution, branch and unit rows all map to the same two members, AnQid and AcName,
            // by identical name.
            CreateMap<TPa_Institution, Authority>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                ;

            // Same key-and-name shape as the institution map above.
            CreateMap<TPa_Branch, Branch>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                ;
            // Same key-and-name shape as the institution and branch maps.
            CreateMap<TPa_Unit, Unit>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                ;

            // Every control member, including the insert and change audit fields, is listed by
            // identical name, so none of them depends on convention.
            CreateMap<TPa_Control, PaControl>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AnGroup, s => s.MapFrom(s => s.AnGroup))
                .ForMember(opt => opt.AnGroupSub, s => s.MapFrom(s => s.AnGroupSub))
                .ForMember(opt => opt.AnAccGroup, s => s.MapFrom(s => s.AnAccGroup))
                .ForMember(opt => opt.AnAccRef1Unit, s => s.MapFrom(s => s.AnAccRef1Unit))
                .ForMember(opt => opt.AnAccRef2Unit, s => s.MapFrom(s => s.AnAccRef2Unit))
                .ForMember(opt => opt.AnAccRef3, s => s.MapFrom(s => s.AnAccRef3))
                .ForMember(opt => opt.AnAccRef3Unit, s => s.MapFrom(s => s.AnAccRef3Unit))
                .ForMember(opt => opt.AnAccRef4, s => s.MapFrom(s => s.AnAccRef4))
                .ForMember(opt => opt.AnAccRef4Unit, s => s.MapFrom(s => s.AnAccRef4Unit))
                .ForMember(opt => opt.AcAccRef5, s => s.MapFrom(s => s.AcAccRef5))
                .ForMember(opt => opt.AnUserChg, s => s.MapFrom(s => s.AnUserChg))
                .ForMember(opt => opt.AdTimeChg, s => s.MapFrom(s => s.AdTimeChg))
                .ForMember(opt => opt.AnUserIns, s => s.MapFrom(s => s.AnUserIns))
                .ForMember(opt => opt.AdTimeIns, s => s.MapFrom(s => s.AdTimeIns));

            // Duty leave rows drop the An/Ad/Ac prefixes on the way out. Duty is the only member
            // with a guard.
            CreateMap<TPa_PrsDutyFOC, PrsDutyLeave>()
                .ForMember(opt => opt.Qid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.PeriodFrom, s => s.MapFrom(s => s.AdPeriodFrom))
                .ForMember(opt => opt.PeriodTo, s => s.MapFrom(s => s.AdPeriodTo))
                .ForMember(opt => opt.Date, s => s.MapFrom(s => s.AdDate))
                .ForMember(opt => opt.Duty, s => { s.PreCondition(src => !string.IsNullOrEmpty(src.AcDuty)); s.MapFrom(src => BooleanHelper.FlagToBoolean(src.AcDuty)); })
                .ForMember(opt => opt.Hours, s => s.MapFrom(s => s.AdHours));

            // Company key and name copied by identical name.
            CreateMap<TPa_Company, PaCompany>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName));

            // The person key AnPrsnid becomes Id and the organisation id AnOrgId fills Company.
            // The project flag, employee code and residency type are renamed without conversion.
            CreateMap<TPa_Prs, PaPrs>()
                .ForMember(opt => opt.Id, s => s.MapFrom(s => s.AnPrsnid))
                .ForMember(opt => opt.IsByProject, s => s.MapFrom(s => s.AcIsByProject))
                .ForMember(opt => opt.EmployeeCode, s => s.MapFrom(s => s.AnEmployee))
                .ForMember(opt => opt.ResidentType, s => s.MapFrom(s => s.AnResidencytype))
                .ForMember(opt => opt.Company, opt => opt.MapFrom(s => s.AnOrgId));

            // Only the name is renamed. Piid maps to itself, and other view columns match by name.
            CreateMap<VPa_PrsDutyFOC, VwPaPrsDutyLeave>()
                .ForMember(opt => opt.Piid, s => s.MapFrom(s => s.Piid))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => s.AcName));

            // The same personnel-type row maps to PrsType here and to WfPrsType next. Both take
            // AnId from AnQid.
            CreateMap<TPa_PrsType, PrsType>()
                .ForMember(opt => opt.AnId, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcType, s => s.MapFrom(s => s.AcType));
            
            // WfPrsType adds SbjRefSalaryType from AdSbjRefsalarytype on top of the three members
            // shared with PrsType.
            CreateMap<TPa_PrsType, WfPrsType>()
                .ForMember(opt => opt.AnId, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcType, s => s.MapFrom(s => s.AcType))
                .ForMember(opt => opt.SbjRefSalaryType, s => s.MapFrom(s => s.AdSbjRefsalarytype));

            // Presence rows become a lookup with string ids. AnQid and AnStatus are converted with
            // ToString. The display name joins the library code and label with " | ", so AcLibcode
            // "A1" and AcLabel "Leave" give "A1 | Leave". A null part is interpolated as empty
            // text, giving " | Leave".
            CreateMap<VwPaWorkingPresence, PresenceType>()
                .ForMember(opt => opt.AnId, s => s.MapFrom(s => s.AnQid.ToString()))
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => $"{s.AcLibcode} | {s.AcLabel}"))
                .ForMember(opt => opt.AcPresenceStatus, s => s.MapFrom(s => s.AnStatus.ToString()))
                .ForMember(opt => opt.AnPresenceType, s => s.MapFrom(s => s.AnPresence))
                .ForMember(opt => opt.AcWPUId, s => s.MapFrom(s => s.AcWpuid));

            // Absence rows: the Ad/Ac prefixes are dropped, and the absence day AdDayAbs becomes
            // DateOfAbsence.
            CreateMap<TPa_Absence, Absence>()
                .ForMember(opt => opt.AnType, s => s.MapFrom(s => s.AnType))
                .ForMember(opt => opt.RangeFrom, s => s.MapFrom(s => s.AdRangeFrom))
                .ForMember(opt => opt.RangeTo, s => s.MapFrom(s => s.AdRangeTo))
                .ForMember(opt => opt.DateOfAbsence, s => s.MapFrom(s => s.AdDayAbs))
                .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote));

            // The view row carries the authorization value, which becomes Status. The day, note
            // and location are renamed for the API shape.
            CreateMap<VwPaAbsence, AbsenceWithAuthorization>()
                .ForMember(opt => opt.Status, s => s.MapFrom(s => s.AnAuthorization))
                .ForMember(opt => opt.RangeFrom, s => s.MapFrom(s => s.AdRangeFrom))
                .ForMember(opt => opt.RangeTo, s => s.MapFrom(s => s.AdRangeTo))
                .ForMember(opt => opt.AbsenceDate, s => s.MapFrom(s => s.AdDayAbs))
                .ForMember(opt => opt.Comments, s => s.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.Location, s => s.MapFrom(s => s.AcLocation));

            // User lock rows. The acceptor flag, approval date and status pass through
            // unconverted, and the ranking StRanking becomes RankingUserApprovalAssignmentNo.
            CreateMap<TPa_UserLockFOC, UserLock>()
                .ForMember(opt => opt.Qid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.DocumentNo, s => s.MapFrom(s => s.AcDocNo))
                .ForMember(opt => opt.FormNo, s => s.MapFrom(s => s.AcFormNo))
                .ForMember(opt => opt.BranchNo, s => s.MapFrom(s => s.AnBranch))
                .ForMember(opt => opt.AcceptorApproverFlag, s => s.MapFrom(s => s.AcAcceptor))
                .ForMember(opt => opt.ApprovedDate, s => s.MapFrom(s => s.AdDateApproved))
                .ForMember(opt => opt.Status, s => s.MapFrom(s => s.AcStatus))
                .ForMember(opt => opt.RankingUserApprovalAssignmentNo, s => s.MapFrom(s => s.StRanking));

            // Absence adoption rows: day, type, status and ranking are renamed for the
            // authorisation payload.
            CreateMap<TPa_AbsenceAdoption, AbsenceAuthorizeData>()
                .ForMember(opt => opt.Date, s => s.MapFrom(s => s.AdDayAbs))
                .ForMember(opt => opt.Type, s => s.MapFrom(s => s.AnType))
                .ForMember(opt => opt.Status, s => s.MapFrom(s => s.AcStatus))
                .ForMember(opt => opt.RankingPosition, s => s.MapFrom(s => s.StRanking));

            // Absence type members are all listed under identical names, including the
            // AdAllowedDarTo spelling, which must match on both sides.
            CreateMap<TPa_AbsenceType, AbsenceType>()
                .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.AcDescr, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.AnAllowedDays, s => s.MapFrom(s => s.AnAllowedDays))
                .ForMember(opt => opt.AdAllowedDarTo, s => s.MapFrom(s => s.AdAllowedDarTo))
                .ForMember(opt => opt.AcColor, s => s.MapFrom(s => s.AcColor))
                .ForMember(opt => opt.AnType, s => s.MapFrom(s => s.AnType));

            // FoM rows copy key, description, colour and main FoM id by identical name.
            CreateMap<TPa_FOM, FoM>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcDescr, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.AcColor, s => s.MapFrom(s => s.AcColor))
                .ForMember(opt => opt.AnMainFom, s => s.MapFrom(s => s.AnMainFom));

            // The transfers report takes only the New-suffixed columns, so Item, Amount and
            // CostCenter show the values after the transfer, not before.
            CreateMap<VPaSeltatix_HE_TransfersReport, InternalTransfersReport>()
                .ForMember(opt => opt.Item, s => s.MapFrom(s => s.AnOrgIdNew))
                .ForMember(ots => ots.Amount, s => s.MapFrom(s => s.AnAmountNew))
                .ForMember(ots => ots.CostCenter, s => s.MapFrom(s => s.AnCostcenterNew));

            // The buyer row feeds five contracts in this method. This one carries code, topic,
            // buyer type and the three amount members.
            CreateMap<THe_Buyer, BuyerDetailsWithValuesData>()
                .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.AcTopic, s => s.MapFrom(s => s.AcTopic))
                .ForMember(opt => opt.AcBuyerType, s => s.MapFrom(s => s.AcBuyerType))
                .ForMember(opt => opt.AnAmount, s => s.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.AnAmountVatied, s => s.MapFrom(s => s.AnAmountVatied))
                .ForMember(opt => opt.AnVat, s => s.MapFrom(s => s.AnVat));

            // Institution user access rows feed seven contracts. In this one AcDescr becomes
            // Topic, AcName becomes SuperOrdinate, AnQid becomes UserQid and AnId becomes
            // InstiUserId.
            CreateMap<TPa_InstUserAccess, NotAssignedApproval>()
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.InstControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.SuperOrdinate, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.UserQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.InstiUserId, s => s.MapFrom(s => s.AnId));

            // The user-centred variant keys on AnUserid instead of AnQid and calls the control
            // member ApprovalControl.
            CreateMap<TPa_InstUserAccess, NotAssignedUserApproval>()
                .ForMember(opt => opt.UserId, s => s.MapFrom(s => s.AnUserid))
                .ForMember(opt => opt.AssignmentTopic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.ApprovalControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.InstiUserId, s => s.MapFrom(s => s.AnId));

            // Buyer listing that adds the row key, the institution control id and the buyer date
            // to the code, topic and amount members.
            CreateMap<THe_Buyer, VwPaBuyerNotAssignedUsesApprovalDeprecatedData>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.AcTopic, s => s.MapFrom(s => s.AcTopic))
                .ForMember(opt => opt.AIdInstControl, s => s.MapFrom(s => s.AIdInstControl))
                .ForMember(opt => opt.AnAmount, s => s.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.AnAmountVatied, s => s.MapFrom(s => s.AnAmountVatied))
                .ForMember(opt => opt.AnVat, s => s.MapFrom(s => s.AnVat))
                .ForMember(opt => opt.AdDateBuyer, s => s.MapFrom(s => s.AdDateBuyer));

            // Buyer listing that adds the buyer type and cost-center type caption and description
            // (Bt and Bct members) alongside the amounts and buyer date.
            CreateMap<THe_Buyer, VwPaBuyerWithNotAssigmentUserControlData>()
                .ForMember(opt => opt.AnQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.AcTopic, s => s.MapFrom(s => s.AcTopic))
                .ForMember(opt => opt.AnAmount, s => s.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.AnAmountVatied, s => s.MapFrom(s => s.AnAmountVatied))
                .ForMember(opt => opt.AnVat, s => s.MapFrom(s => s.AnVat))
                .ForMember(opt => opt.AdDateBuyer, s => s.MapFrom(s => s.AdDateBuyer))
                .ForMember(opt => opt.BtCaption, s => s.MapFrom(s => s.BtCaption))
                .ForMember(opt => opt.BtDescr, s => s.MapFrom(s => s.BtDescr))
                .ForMember(opt => opt.BctCaption, s => s.MapFrom(s => s.BctCaption))
                .ForMember(opt => opt.BctDescr, s => s.MapFrom(s => s.BctDescr));

            // SelectedApproval uses the same member rules as NotAssignedApproval. Keep the two in
            // step if one changes.
            CreateMap<TPa_InstUserAccess, SelectedApproval>()
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.InstControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.SuperOrdinate, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.UserQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.InstiUserId, s => s.MapFrom(s => s.AnId));

            // SelectedUserApproval mirrors NotAssignedUserApproval member for member.
            CreateMap<TPa_InstUserAccess, SelectedUserApproval>()
                .ForMember(opt => opt.UserId, s=>s.MapFrom(s=>s.AnUserid))
                .ForMember(opt => opt.AssignmentTopic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.ApprovalControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.InstiUserId, s => s.MapFrom(s => s.AnId));

            // Hierarchy rows: the priority and action name pass through. The parent id AnQidParent
            // becomes UserQid and AnQidInst becomes UserInstiQid.
            CreateMap<TmpPa_Hierarchy, SelectedApprovalsAuthentication>()
                .ForMember(opt => opt.Priority, s => s.MapFrom(s => s.AnPriority))
                .ForMember(opt => opt.ActionName, s => s.MapFrom(s => s.AcActionName))
                .ForMember(opt => opt.UserQid, s => s.MapFrom(s => s.AnQidParent))
                .ForMember(opt => opt.UserInstiQid, s => s.MapFrom(s => s.AnQidInst));

            // Per-institution action counters: accept, decline and receive counts plus the action
            // series.
            CreateMap<TPa_InstActState, InstiActState>()
                .ForMember(opt => opt.Approvals, s => s.MapFrom(s => s.AnAccept))
                .ForMember(opt => opt.ActionSeries, s => s.MapFrom(s => s.AcActionSeries))
                .ForMember(opt => opt.Declines, s => s.MapFrom(s => s.AnDecline))
                .ForMember(opt => opt.Receives, s => s.MapFrom(s => s.AnReceive));

            // Per-user state. The same row type also maps to HasPosition below with extra members.
            CreateMap<TPa_InstUserState, InstiUserState>()
                .ForMember(opt => opt.UserId, s => s.MapFrom(s => s.AnUserid))
                .ForMember(opt => opt.ActionSeries, s => s.MapFrom(s => s.AcActSeries))
                .ForMember(opt => opt.Actions, s => s.MapFrom(s => s.AnCountAct));

            // Buyer approvals: amounts, VAT and topic lose their prefixes, while code, buyer type
            // and mail keep the Ac prefix.
            CreateMap<THe_Buyer, ApprovedApprovals>()
                .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.AcBuyerType, s => s.MapFrom(s => s.AcBuyerType))
                .ForMember(opt => opt.AcMail, s => s.MapFrom(s => s.AcMail))
                .ForMember(opt => opt.Amount, s => s.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.AmountVatied, s => s.MapFrom(s => s.AnAmountVatied))
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcTopic))
                .ForMember(opt => opt.VAT, s => s.MapFrom(s => s.AnVat));

            // Like SelectedApproval but without InstiUserId, so AnId is not carried over by an
            // explicit rule.
            CreateMap<TPa_InstUserAccess, PositionsInUse>()
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.InstControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.SuperOrdinate, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.UserQid, s => s.MapFrom(s => s.AnQid));

            // AnQid is read twice, filling both InstQid and UserQid with the same value.
            CreateMap<TPa_InstUserAccess, AssignedApprovalsUsers>()
                .ForMember(opt => opt.InstQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.InstControl, s => s.MapFrom(s => s.AcInstControl))
                .ForMember(opt => opt.SuperOrdinate, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.UserQid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.InstiUserId, s => s.MapFrom(s => s.AnId));

            // Replacement rows. The cancel flag AcCancel is mapped as is into BCanCancel, with no
            // FlagToBoolean step, unlike the flags in HasPosition and the later maps.
            CreateMap<TPa_AbsenceReplacement, ReplacementWithPrsNames>()
                .ForMember(opt => opt.AbsenceId, s => s.MapFrom(s => s.AnAbsenceDaysID))
                .ForMember(opt => opt.PrsnQid, s => s.MapFrom(s => s.AnPrsnid))
                .ForMember(opt => opt.ReplacementId, s => s.MapFrom(s => s.AnReplacementID))
                .ForMember(opt => opt.BCanCancel, s => s.MapFrom(s => s.AcCancel));


            // Adds two members to the user state: AHaveAction is AcHaveAct passed through
            // FlagToBoolean, and AvailableActions is AcActions. Unlike Duty above, there is no
            // PreCondition, so an empty AcHaveAct still reaches FlagToBoolean.
            CreateMap<TPa_InstUserState, HasPosition>()
                .ForMember(opt => opt.UserId, s => s.MapFrom(s => s.AnUserid))
                .ForMember(opt => opt.Actions, s => s.MapFrom(s => s.AnCountAct))
                .ForMember(opt => opt.ActionSeries, s => s.MapFrom(s => s.AcActSeries))
                .ForMember(opt => opt.AHaveAction, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcHaveAct)))
                .ForMember(opt => opt.AvailableActions, s => s.MapFrom(s => s.AcActions))
                ;

            // Assignable positions: user id, both access ids, work unit, description and control
            // are renamed into this contract's members.
            CreateMap<TPa_InstUserAccess, NotAssignButAssignablePosition>()
                .ForMember(opt => opt.UserId, s => s.MapFrom(s => s.AnUserid))
                .ForMember(opt => opt.InstQid, s => s.MapFrom(s => s.AnId))
                .ForMember(opt => opt.AAmount, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.WorkUnit, s => s.MapFrom(s => s.AcWorkUnitName))
                .ForMember(opt => opt.TopicName, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.AInstControl, s => s.MapFrom(s => s.AcInstControl));

            // Topic view rows: only AcEmployee is renamed, to EmployeeSYS. The other members are
            // listed under identical names.
            CreateMap<VPaPa_HE_TopicDTP, FlatFeesIncomeData>()
                .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcDescr, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.EmployeeSYS, s => s.MapFrom(s => s.AcEmployee))
                .ForMember(opt => opt.AdUnEmployed, s => s.MapFrom(s => s.AdUnEmployed))
                .ForMember(opt => opt.AnEmployeeDrasi, s => s.MapFrom(s => s.AnEmployeeDrasi))
                .ForMember(opt => opt.AcAmandia, s => s.MapFrom(s => s.AcAmandia))
                .ForMember(opt => opt.AcMisthodotikosSesrosNGR, s => s.MapFrom(s => s.AcMisthodotikosSesrosNGR))
                .ForMember(opt => opt.AdDateFrom, s => s.MapFrom(s => s.AdDateFrom))
                .ForMember(opt => opt.AdDateTo, s => s.MapFrom(s => s.AdDateTo));

            // The fiscal status of a move becomes Focation on the print response. Other members
            // match by name.
            CreateMap<THeMove, PrintMultipleResponse>()
                .ForMember(opt => opt.Focation, s => s.MapFrom(s => s.AcFiscStatus));

            // Evaluation source rows use lower-camel names, so every member needs an explicit
            // rule. anIntId becomes EvalGroup and the worker acWorker becomes PrsnQid.
            CreateMap<ThrPrsnjobEvalPos, Evaluation>()
                        .ForMember(opt => opt.EvalGroup, s => s.MapFrom(s => s.anIntId))
                        .ForMember(opt => opt.JobID, s => s.MapFrom(s => s.anjobID))
                        .ForMember(opt => opt.AnParID, s => s.MapFrom(s => s.anParId))
                        .ForMember(opt => opt.AcPeriod, s => s.MapFrom(s => s.acPeriod))
                        .ForMember(opt => opt.AnPoints, s => s.MapFrom(s => s.anPoints))
                        .ForMember(opt => opt.AnPonder, s => s.MapFrom(s => s.anPonder))
                        .ForMember(opt => opt.AcSetEval, s => s.MapFrom(s => s.acSetEval))
                        .ForMember(opt => opt.AcSetEval2, s => s.MapFrom(s => s.acSetEval2))
                        .ForMember(opt => opt.AcType, s => s.MapFrom(s => s.acType))
                        .ForMember(opt => opt.AcType2, s => s.MapFrom(s => s.acType2))
                        .ForMember(opt => opt.PrsnQid, s => s.MapFrom(s => s.acWorker));

            // Evaluation set rows become categories: acSetEval fills Category and acType fills
            // TopType.
            CreateMap<THrSetEval, EvaluationCategory>()
                .ForMember(opt => opt.Category, s => s.MapFrom(s => s.acSetEval))
                .ForMember(opt => opt.TopType, s => s.MapFrom(s => s.acType));

            // The periodical score anPeriodical fills AnPoints, not a points column, and anQId
            // becomes RecordQid.
            CreateMap<ThrPrsnjobEval, PrsnEvaluation>()
                .ForMember(opt => opt.RecordQid, s => s.MapFrom(s => s.anQId))
                .ForMember(opt => opt.AcAppraiser, s => s.MapFrom(s => s.acAppraiser))
                .ForMember(opt => opt.AcDescription, s => s.MapFrom(s => s.acDescription))
                .ForMember(opt => opt.JobId, s => s.MapFrom(s => s.anjobID))
                .ForMember(opt => opt.AcPeriod, s => s.MapFrom(s => s.acPeriod))
                .ForMember(opt => opt.AcPeriodTo, s => s.MapFrom(s => s.acPeriodTo))
                .ForMember(opt => opt.AnPoints, s => s.MapFrom(s => s.anPeriodical))
                .ForMember(opt => opt.AnRevalue, s => s.MapFrom(s => s.anRevalue))
                .ForMember(opt => opt.AcStatus, s => s.MapFrom(s => s.acStatus))
                .ForMember(opt => opt.PrsnQid, s => s.MapFrom(s => s.acWorker));

            // Two lookup views map to the same BuyerTypeLookup, each filling Topic from AcDescr
            // and Caption from AcCaption.
            CreateMap<VHeBuyerTypeLookup, BuyerTypeLookup>()
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.Caption, s => s.MapFrom(s => s.AcCaption));

            // The cost-center lookup view uses the same rules as the buyer type lookup above.
            CreateMap<VHeBuyerCostCenterTypeLookup, BuyerTypeLookup>()
                .ForMember(opt => opt.Topic, s => s.MapFrom(s => s.AcDescr))
                .ForMember(opt => opt.Caption, s => s.MapFrom(s => s.AcCaption));

            // Fixed assets: AcActive is converted with FlagToBoolean, with no empty-value guard.
            // The inventory number, key, type and name are renamed.
            CreateMap<THeFa, FixedAsset>()
                .ForMember(opt => opt.InventNum, s => s.MapFrom(s => s.AcInventNum))
                .ForMember(opt => opt.Qid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.Active, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(opt => opt.AssetType, s => s.MapFrom(s => s.AcType))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => s.AcName));

            // Certificates: IsDefault is the only converted member, via FlagToBoolean. The others
            // lose their prefixes, including AcPAC becoming Pac. AnUserIns has no rule, so it is
            // filled only if a same-named destination member exists.
            CreateMap<TPaCertificates, PaCertificate>()
                .ForMember(opt => opt.Qid, s => s.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.DateValidTo, s => s.MapFrom(s => s.AdDateValidTo))
                .ForMember(opt => opt.Group, s => s.MapFrom(s => s.AnGroup))
                .ForMember(opt => opt.GroupSub, s => s.MapFrom(s => s.AnGroupSub))
                .ForMember(opt => opt.Info, s => s.MapFrom(s => s.AcInfo))
                .ForMember(opt => opt.IsDefault, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsDefault)))
                .ForMember(opt => opt.IssuerName, s => s.MapFrom(s => s.AcIssuerName))
                .ForMember(opt => opt.Label, s => s.MapFrom(s => s.AcLabel))
                .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.Pac, s => s.MapFrom(s => s.AcPAC))
                .ForMember(opt => opt.SerialNumber, s => s.MapFrom(s => s.AcSerialNumber))
                .ForMember(opt => opt.State, s => s.MapFrom(s => s.AcState))
                .ForMember(opt => opt.TimeChg, s => s.MapFrom(s => s.AdTimeChg))
                .ForMember(opt => opt.TimeIns, s => s.MapFrom(s => s.AdTimeIns))
                .ForMember(opt => opt.UserChg, s => s.MapFrom(s => s.AnUserChg));
        }
    }
}
