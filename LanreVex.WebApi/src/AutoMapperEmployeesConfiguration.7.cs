/*
 * Registers, inside an AutoMapper profile, how a THeSetSubj record becomes an Employee by pairing
 * each Employee property with the source member it is read from. The work sits in a partial method
 * of a partial Profile class. The pairing reaches the mapper only when another part of the class
 * calls MapSubjectToEmployee while the profile is being set up. Once registered, a call such as
 * mapper.Map<Employee>(subject) reads each listed source member and writes it to its paired
 * destination. The map is one-way, since no ReverseMap is declared.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// Being a partial void method, this body runs only if another part of the class calls it.
        /// If nothing calls it, no THeSetSubj-to-Employee map exists and mapping between those
        /// types fails. It must run before the mapper configuration is built, because AutoMapper
        /// reads a profile's maps when that configuration is created.
        /// </summary>
        partial void MapSubjectToEmployee()
        {
            // Every ForMember names its source explicitly because, for these pairs, source and
            // destination names differ, so AutoMapper's same-name matching would not link them.
            // AcBirthplace is read twice, filling both CityOfRegistration and BirthPlace, so those
            // two always end up holding the same value after a map. Each source type must be
            // convertible to its destination type by AutoMapper, for example the Ad-prefixed
            // members that feed DisabilityTerm, IdentifiedDate and BiometricDate. Employee members
            // not listed here fall back to name matching. The order of the ForMember calls does
            // not change the result.
            CreateMap<THeSetSubj, Employee>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.CityOfRegistration, opt => opt.MapFrom(s => s.AcBirthplace))
                .ForMember(dest => dest.Nationality, opt => opt.MapFrom(s => s.AcNation))
                .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcNationality))
                .ForMember(dest => dest.BirthPlace, opt => opt.MapFrom(s => s.AcBirthplace))
                .ForMember(dest => dest.Gender, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(dest => dest.MaritalStatus, opt => opt.MapFrom(s => s.AcMarital))
                .ForMember(dest => dest.PersonalTaxID, opt => opt.MapFrom(s => s.AcIdNum))
                .ForMember(dest => dest.MiliteryStatus, opt => opt.MapFrom(s => s.AcMilStatus))
                .ForMember(dest => dest.MiliteryCategory, opt => opt.MapFrom(s => s.AcMilisher))
                .ForMember(dest => dest.MiliteryAbility, opt => opt.MapFrom(s => s.AcMilAvailability))
                .ForMember(dest => dest.MiliteryRank, opt => opt.MapFrom(s => s.AcMilCat))
                .ForMember(dest => dest.MiliteryComposition, opt => opt.MapFrom(s => s.AcMilCompound))
                .ForMember(dest => dest.MiliteryUsed, opt => opt.MapFrom(s => s.AcUseMil))
                .ForMember(dest => dest.InsuranceNumber, opt => opt.MapFrom(s => s.AcEsp))
                .ForMember(dest => dest.SocialIndifier, opt => opt.MapFrom(s => s.AcEspKaz))
                .ForMember(dest => dest.DisabilityGroup, opt => opt.MapFrom(s => s.AcIbGroup))
                .ForMember(dest => dest.DisabilityTerm, opt => opt.MapFrom(s => s.AdIbTerm))
                .ForMember(dest => dest.Identifier, opt => opt.MapFrom(s => s.AcIdentifier))
                .ForMember(dest => dest.IdentifiedDate, opt => opt.MapFrom(s => s.AdIdentifiedDate))
                .ForMember(dest => dest.BiometricDate, opt => opt.MapFrom(s => s.AdBioPassport))
                .ForMember(dest => dest.Address1, opt => opt.MapFrom(s => s.AcAddress))
                .ForMember(dest => dest.Address2, opt => opt.MapFrom(s => s.AcAddressFact))
                .ForMember(dest => dest.Address3, opt => opt.MapFrom(s => s.AcAddressZ))
                .ForMember(dest => dest.Address4, opt => opt.MapFrom(s => s.AcAddressTemp))
                .ForMember(dest => dest.Address5, opt => opt.MapFrom(s => s.AcAddressSt))
                .ForMember(dest => dest.Town, opt => opt.MapFrom(s => s.AcTown))
                .ForMember(dest => dest.TownZ, opt => opt.MapFrom(s => s.AcTownZ))
                .ForMember(dest => dest.Phone1, opt => opt.MapFrom(s => s.AcPhone))
                .ForMember(dest => dest.Phone2, opt => opt.MapFrom(s => s.AcAddPhone))
                .ForMember(dest => dest.Email, opt => opt.MapFrom(s => s.AcEMail))
                .ForMember(dest => dest.HighestLevel, opt => opt.MapFrom(s => s.AcEducation))
                .ForMember(dest => dest.ForeignLanguage, opt => opt.MapFrom(s => s.AcLanguage))
                .ForMember(dest => dest.Degree, opt => opt.MapFrom(s => s.AcDegree))
                .ForMember(dest => dest.DegreeID, opt => opt.MapFrom(s => s.AcDegreeEl))
                .ForMember(dest => dest.LangAbility, opt => opt.MapFrom(s => s.AnLangAbility))
                .ForMember(dest => dest.SPA, opt => opt.MapFrom(s => s.AcSpaNew))
                .ForMember(dest => dest.FO, opt => opt.MapFrom(s => s.AcFo))
                .ForMember(dest => dest.FOID, opt => opt.MapFrom(s => s.AcFoEl))
                .ForMember(dest => dest.ED, opt => opt.MapFrom(s => s.AcDocEdu))
                .ForMember(dest => dest.StudyPlace, opt => opt.MapFrom(s => s.AcDocEduWhere))
                .ForMember(dest => dest.SchoolTemplate, opt => opt.MapFrom(s => s.AcSchoolPattern))
                .ForMember(dest => dest.SchoolCategory, opt => opt.MapFrom(s => s.AcSchoolCat))
                .ForMember(dest => dest.Boss, opt => opt.MapFrom(s => s.AcRukBass))
                .ForMember(dest => dest.SchoolModel, opt => opt.MapFrom(s => s.AcShkolRuk))
                .ForMember(dest => dest.Retirement, opt => opt.MapFrom(s => s.AcPensDoc))
                .ForMember(dest => dest.AdressRetirement, opt => opt.MapFrom(s => s.AcPensDocTo))
                .ForMember(dest => dest.Notary, opt => opt.MapFrom(s => s.AcNotariy))
                .ForMember(dest => dest.PovTown, opt => opt.MapFrom(s => s.AcNis))
                .ForMember(dest => dest.PreviousEmployment, opt => opt.MapFrom(s => s.AcLavel))
                .ForMember(dest => dest.PrevWorkName, opt => opt.MapFrom(s => s.AcWwLavel))
                .ForMember(dest => dest.PrevWorkPosition, opt => opt.MapFrom(s => s.AcTlavel))
                .ForMember(dest => dest.CurrentEmployment, opt => opt.MapFrom(s => s.AcPres))
                .ForMember(dest => dest.PresWorkName, opt => opt.MapFrom(s => s.AcWwPres))
                .ForMember(dest => dest.PresWorkPosition, opt => opt.MapFrom(s => s.AcTpres))
                .ForMember(dest => dest.Visa, opt => opt.MapFrom(s => s.AcVisa))
                .ForMember(dest => dest.DocWorker, opt => opt.MapFrom(s => s.AcDocWorker));
        }
    }
}
