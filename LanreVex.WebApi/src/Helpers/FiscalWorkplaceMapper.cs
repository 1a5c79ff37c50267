using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq.Expressions;

namespace LanreVex.WebApi.Helpers
{
    /// <summary>
    /// Maps a fiscal workplace row to its v2 DTO and back.
    /// </summary>
    public static class FiscalWorkplaceMapper
    {
        public static readonly Expression<Func<THeFiscalWorkPlace, FiscalWorkPlaceDto>> Projection = x => new FiscalWorkPlaceDto
        {
            Id = x.AnQid,
            Code = x.AcWorkPlace,
            Name = x.AcName,
            MobileType = x.AcMobileType,
            Street = x.AcStreet,
            City = x.AcCity,
            Post = x.AcPost,
            Note = x.AcNote,
            SpecialPurpose = x.AcSpecPurpose,
            CadastralNumber = x.AcCadastralNumber,
            CadastralBuildingNumber = x.AcCadastralBuildingNumber,
            CadastralSectionNumber = x.AcCadastralSectionNumber,
            Municipality = x.AcMunicipNavigation != null ? x.AcMunicipNavigation.AcName : null,
            MunicipalityCode = x.AcMunicip,
            Mobile = x.AcMobile,
            HouseNo = x.AcHouseNo,
            HouseNoAdd = x.AcHouseNoAdd,
            OtherTypeWp = x.AcOtherTypeWp,
            WorkTime = x.AcWorkTime,
            ENUCode = x.AcENUCode,
            VatCode = x.AcVATCode,
            WorkPlaceCode = x.AcWorkPlaceCode,
            ErpCode = x.AcERPCode,
            ErpDeveloperCode = x.AcERPDeveloperCode,
            EnuType = x.AcENUType,
            TcrCode = x.AcTCRCode,
            DateStart = x.AdStartDate,
            DateEnd = x.AdCloseDate,
            Status = x.AcCloseType,
            Waiting = x.AnTimeOut,
            RegTime = x.AdRegTime,
            Clerk = x.AnClerk
        };

        private static readonly Func<THeFiscalWorkPlace, FiscalWorkPlaceDto> MapCompiled = Projection.Compile();

        public static FiscalWorkPlaceDto Map(THeFiscalWorkPlace workplace) => MapCompiled(workplace);

        /// <summary>
        /// Writes the DTO's editable fields onto the given entity, or onto a new one.
        /// </summary>
        public static THeFiscalWorkPlace MapToEntity(FiscalWorkPlaceDto dto, THeFiscalWorkPlace entity = null)
        {
            entity ??= new THeFiscalWorkPlace();
            entity.AcWorkPlace = dto.Code;
            entity.AcName = dto.Name;
            entity.AcMobileType = dto.MobileType;
            entity.AcStreet = dto.Street;
            entity.AcCity = dto.City;
            entity.AcPost = dto.Post;
            entity.AcNote = dto.Note;
            entity.AcSpecPurpose = dto.SpecialPurpose;
            entity.AcCadastralNumber = dto.CadastralNumber;
            entity.AcCadastralBuildingNumber = dto.CadastralBuildingNumber;
            entity.AcCadastralSectionNumber = dto.CadastralSectionNumber;
            entity.AcMunicip = dto.MunicipalityCode;
            entity.AcMobile = dto.Mobile;
            entity.AcHouseNo = dto.HouseNo;
            entity.AcHouseNoAdd = dto.HouseNoAdd;
            entity.AcOtherTypeWp = dto.OtherTypeWp;
            entity.AcWorkTime = dto.WorkTime;
            entity.AcENUCode = dto.ENUCode;
            entity.AcVATCode = dto.VatCode;
            entity.AcWorkPlaceCode = dto.WorkPlaceCode;
            entity.AcERPCode = dto.ErpCode;
            entity.AcERPDeveloperCode = dto.ErpDeveloperCode;
            entity.AcENUType = dto.EnuType;
            entity.AcTCRCode = dto.TcrCode;
            entity.AdStartDate = dto.DateStart;
            entity.AdCloseDate = dto.DateEnd;
            entity.AcCloseType = dto.Status;
            entity.AnTimeOut = dto.Waiting;
            return entity;
        }
    }

    /// <summary>
    /// Names of the fiscal workplace messages, sent to the client as resource keys.
    /// </summary>
    public static class Res
    {
        public const string WorkplaceDoesNotExist = nameof(WorkplaceDoesNotExist);
        public const string WorkplaceNotRegistered = nameof(WorkplaceNotRegistered);
        public const string WorkplaceRegistrationFailed = nameof(WorkplaceRegistrationFailed);
    }
}
