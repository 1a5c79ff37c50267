/*
 * Registers AutoMapper maps between the employee database models and the API contracts, covering
 * foreign-worker details and bank accounts. The constructor first calls a set of partial methods
 * and then adds the maps written here, so every map becomes part of this one profile once
 * AutoMapper loads it. Yes/no text columns become booleans through SqlDataConverter.ToBool on the
 * way out and go back through SqlDataConverter.ToString. The bank account maps rename three
 * members in each direction, and the contract's InUse flag is left out in both directions.
 */
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using Contracts = LanreVex.WebApi.Contracts;
using Models = LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;
public partial class AutoMapperEmployeesConfiguration : Profile
{
    /// <summary>
    /// Each partial method here has no body in this declaration and returns void. Another part of
    /// the class may supply a body that adds maps to this profile. Where no part supplies one, both
    /// the declaration and its call in the constructor drop away, so the call costs nothing.
    /// </summary>
    partial void MapJobViewPlaceholder(); partial void MapJobViewAndRecordPlaceholder(); partial void MapJobAndHealthPlaceholder(); partial void MapMedicalExaminations(); partial void MapDisabilitiesAndBooklets(); partial void MapBookletToRecord(); partial void MapJobsAndHealth(); partial void MapFamilyMembersBookletsAndExperience(); partial void MapEducationAndEmployees(); partial void MapAuthorizedEmployees(); partial void MapSubjectToEmployee(); partial void MapJobViews();
    /// <summary>
    /// Two outgoing maps fill Foreigner: one from THrPrsnForeign, one from THrPrsn. Only the
    /// THrPrsn map sets CountryResidency and VisaUnLtd and blanks a whitespace
    /// WorkPermitType; only the THrPrsnForeign map sets QId. A field added to the contract must be
    /// added to each map where it applies.
    /// </summary>
    public AutoMapperEmployeesConfiguration()
    {
        // These calls run inside the constructor because a Profile's maps are collected from what
        // its constructor registers. Maps added by the partial methods therefore join the same
        // configuration as the Foreigner and bank maps below. The order of the calls only sets the
        // order in which maps are registered on this profile.
        MapJobViewPlaceholder(); MapJobViewAndRecordPlaceholder(); MapJobAndHealthPlaceholder(); MapMedicalExaminations(); MapDisabilitiesAndBooklets(); MapBookletToRecord(); MapJobsAndHealth(); MapFamilyMembersBookletsAndExperience(); MapEducationAndEmployees(); MapAuthorizedEmployees(); MapSubjectToEmployee(); MapJobViews();

        // Map THrPrsnForeign model to Foreigner contract
        CreateMap<Models.THrPrsnForeign, Contracts.Foreigner>()
            .ForMember(dest => dest.Qid, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(dest => dest.ResidVisaFrom, opt => opt.MapFrom(s => s.AdResidVisaFrom))
            .ForMember(dest => dest.ResidVisaIssuer, opt => opt.MapFrom(s => s.AcResidVisaIssuer))
            .ForMember(dest => dest.WorkPerIssu, opt => opt.MapFrom(s => s.AcWorkPerIssu))
            .ForMember(dest => dest.WorkPerFrom, opt => opt.MapFrom(s => s.AdWorkPerFrom))
            .ForMember(dest => dest.ForeignsCode, opt => opt.MapFrom(s => s.AcForeignsCode))
            .ForMember(dest => dest.ForeignTaxDeduct, opt => opt.MapFrom(s => s.AcForeignTaxDeduct))
            .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(dest => dest.ResidVisaNum, opt => opt.MapFrom(s => s.AcResidVisaNum))
            .ForMember(dest => dest.VisaTo, opt => opt.MapFrom(s => s.AdVisaTo))
            .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(dest => dest.WorkPermitName, opt => opt.MapFrom(s => s.AcWorkPermitName))
            .ForMember(dest => dest.WorkPermitNo, opt => opt.MapFrom(s => s.AcWorkPermitNo))
            .ForMember(dest => dest.WorkPermitType, opt => opt.MapFrom(s => s.AcWorkPermitType))
            .ForMember(dest => dest.WorkPerTo, opt => opt.MapFrom(s => s.AdWorkPerTo))
            .ForMember(dest => dest.WorkPerToUnLtd, opt => opt.MapFrom(s => SqlDataConverter.ToBool(s.AcWorkPerToUnLtd)))
            .IgnoreAllNonExisting();

        // employees model
        CreateMap<Models.THrPrsn, Contracts.Foreigner>()
            .ForMember(dest => dest.CountryResidency, opt => opt.MapFrom(s => s.AcCountryResidency))
            .ForMember(dest => dest.ResidVisaFrom, opt => opt.MapFrom(s => s.AdResidVisaFrom))
            .ForMember(dest => dest.ResidVisaIssuer, opt => opt.MapFrom(s => s.AcResidVisaIssuer))
            .ForMember(dest => dest.WorkPerIssu, opt => opt.MapFrom(s => s.AcWorkPerIssu))
            .ForMember(dest => dest.WorkPerFrom, opt => opt.MapFrom(s => s.AdWorkPerFrom))
            .ForMember(dest => dest.ForeignsCode, opt => opt.MapFrom(s => s.AcForeignsCode))
            .ForMember(dest => dest.ForeignTaxDeduct, opt => opt.MapFrom(s => s.AcForeignTaxDeduct))
            .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(dest => dest.ResidVisaNum, opt => opt.MapFrom(s => s.AcResidVisaNum))
            .ForMember(dest => dest.VisaTo, opt => opt.MapFrom(s => s.AdVisaTo))
            .ForMember(dest => dest.VisaUnLtd, opt => opt.MapFrom(s => SqlDataConverter.ToBool(s.AcVisaUnLtd)))
            .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(dest => dest.WorkPermitName, opt => opt.MapFrom(s => s.AcWorkPermitName))
            .ForMember(dest => dest.WorkPermitNo, opt => opt.MapFrom(s => s.AcWorkPermitNo))
            .ForMember(dest => dest.WorkPermitType, opt => opt.MapFrom(s => (string.IsNullOrWhiteSpace(s.AcWorkPermitType) ? string.Empty : s.AcWorkPermitType)))
            .ForMember(dest => dest.WorkPerTo, opt => opt.MapFrom(s => s.AdWorkPerTo))
            .ForMember(dest => dest.WorkPerToUnLtd, opt => opt.MapFrom(s => SqlDataConverter.ToBool(s.AcWorkPerToUnLtd)))
            .IgnoreAllNonExisting();

        // Reverse map from the contract back to the employee record. Several text columns get
        // string.Empty in place of null, so a missing contract value is stored as an empty text
        // rather than null. ResidVisaIssuer, WorkPermitNo, WorkPermitType, WorkPermitName,
        // WorkPerIssu and CountryResidency follow this rule; Worker and ResidVisaNum pass through
        // unchanged. The yes/no columns are written with SqlDataConverter.ToString, the
        // counterpart of the ToBool used on the way out. AnUserChg is read from
        // context.Items["userId"], so callers must pass that item in the Map options, or the
        // lookup fails. AdTimeChg takes local server time at mapping, not at save.
        CreateMap<Contracts.Foreigner, Models.THrPrsn>(MemberList.None)
            .ForMember(dest => dest.AcWorker, opt => opt.MapFrom(s => s.Worker))
            .ForMember(dest => dest.AdResidVisaFrom, opt => opt.MapFrom(s => s.ResidVisaFrom))
            .ForMember(dest => dest.AcResidVisaIssuer, opt => opt.MapFrom(s => s.ResidVisaIssuer ?? string.Empty))
            .ForMember(dest => dest.AcResidVisaNum, opt => opt.MapFrom(s => s.ResidVisaNum))
            .ForMember(dest => dest.AdVisaTo, opt => opt.MapFrom(s => s.VisaTo))
            .ForMember(dest => dest.AcWorkPermitNo, opt => opt.MapFrom(s => s.WorkPermitNo ?? string.Empty))
            .ForMember(dest => dest.AcWorkPermitType, opt => opt.MapFrom(s => s.WorkPermitType ?? string.Empty))
            .ForMember(dest => dest.AcWorkPermitName, opt => opt.MapFrom(s => s.WorkPermitName ?? string.Empty))
            .ForMember(dest => dest.AcWorkPerIssu, opt => opt.MapFrom(s => s.WorkPerIssu ?? string.Empty))
            .ForMember(dest => dest.AdWorkPerFrom, opt => opt.MapFrom(s => s.WorkPerFrom))
            .ForMember(dest => dest.AdWorkPerTo, opt => opt.MapFrom(s => s.WorkPerTo))
            .ForMember(dest => dest.AcWorkPerToUnLtd, opt => opt.MapFrom(s => SqlDataConverter.ToString(s.WorkPerToUnLtd)))
            .ForMember(dest => dest.AcCountryResidency, opt => opt.MapFrom(s => s.CountryResidency ?? string.Empty))
            .ForMember(dest => dest.AcVisaUnLtd, opt => opt.MapFrom(s => SqlDataConverter.ToString(s.VisaUnLtd)))
            .ForMember(dest => dest.AnUserChg, opt => opt.MapFrom((s, d, destMember, context) => context.Items["userId"]))
            .ForMember(dest => dest.AdTimeChg, opt => opt.MapFrom(s => DateTime.Now))
            .ForMember(dest => dest.AcNote, opt => opt.MapFrom(s => s.Note))
            .ForMember(dest => dest.AcForeignsCode, opt => opt.MapFrom(s => s.ForeignsCode))
            .ForMember(dest => dest.AcForeignTaxDeduct, opt => opt.MapFrom(s => s.ForeignTaxDeduct));

        // Outgoing bank account map. QId, Worker and AccountType come from AnQid, AcSubject and
        // AcType, and AutoMapper fills the other destination members from source members with the
        // same names. InUse is ignored, so it keeps the value the contract sets by default, and
        // configuration validation does not report it as unmapped.
        CreateMap<Models.THeSetSubjBank, Contracts.EmployeeBankAccount>()
            .ForMember(dest => dest.QId, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcSubject))
            .ForMember(dest => dest.AccountType, opt => opt.MapFrom(s => s.AcType))
            .ForMember(dest => dest.InUse, opt => opt.Ignore());
        // MemberList.Source makes validation check that every contract member is used, instead of
        // checking that every table column is filled. Columns with no matching contract member are
        // therefore not flagged. InUse has no column to go to, so DoNotValidate keeps it from
        // failing that check. Unlike the Foreigner reverse map, this map sets no user or time
        // fields, and null text values pass through unchanged rather than being replaced by
        // string.Empty.
        CreateMap<Contracts.EmployeeBankAccount, Models.THeSetSubjBank>(MemberList.Source)
            .ForMember(dest => dest.AnQid, opt => opt.MapFrom(s => s.QId))
            .ForMember(dest => dest.AcSubject, opt => opt.MapFrom(s => s.Worker))
            .ForMember(dest => dest.AcType, opt => opt.MapFrom(s => s.AccountType))
            .ForSourceMember(s => s.InUse, opt => opt.DoNotValidate());
    }
}
