using AutoMapper;
using Microsoft.Extensions.Configuration;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.InvoiceOut;
using LanreVex.WebApi.Contracts.PA_Iban;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Repositories;
using LanreVex.WebApi.Services;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Each CreateMap is one-directional: reading a type back needs its own CreateMap, as with the
    /// contact maps below. Destination members not named in ForMember are filled by AutoMapper's
    /// same-name convention. Renaming a property on either side can silently stop a value from
    /// being copied.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        private void Maps30()
        {

            CreateMap<TPaUser, PaUser>().ForMember(d => d.UserId, s => s.MapFrom(c => c.AnUserId))
                                        .ForMember(d => d.Title, s => s.MapFrom(c => c.AcTitle));

            // Granules is guarded explicitly, so a contact without a loaded or existing
            // system-user row yields null instead of a dereference. AcEmail is ignored and keeps
            // whatever value the destination already holds; it is never taken from this source.
            CreateMap<THeSetSubjContact, SELTATIXUser>().ForMember(d => d.IsActive, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcActive)))
                                              .ForMember(d => d.Id, s => s.MapFrom(c => c.AnQid))
                                              .ForMember(d => d.AcPrefix, s => s.MapFrom(c => c.AcPrefix))
                                              .ForMember(d => d.AcName, s => s.MapFrom(c => c.AcName))
                                              .ForMember(d => d.AcSurname, s => s.MapFrom(c => c.AcSurname))
                                              .ForMember(d => d.AcMiddle, s => s.MapFrom(c => c.AcMiddle))
                                              .ForMember(d => d.AcCode, s => s.MapFrom(c => c.AcCode))
                                              .ForMember(d => d.AcUserId, s => s.MapFrom(c => c.AcUserId))
                                              .ForMember(d => d.AcSubject, s => s.MapFrom(c => c.AcSubject))
                                              .ForMember(d => d.Granules, s => s.MapFrom(c => c.VPaSysUsersSelectNavigation != null ? c.VPaSysUsersSelectNavigation.Granules : null))
                                              .ForMember(d => d.AcEmail, s => s.Ignore())
                                              .ForMember(d => d.AcUserLicence, s => s.MapFrom(c => c.AcUserLicence));
            // A null TaxNumber is stored as an empty string rather than null, so the tax column
            // always gets a value. AcActive and AcPaWeb go through BooleanHelper, so their stored
            // form is whatever flag format that helper produces. Keep it in step with
            // FlagToBoolean, which reads them back.
            CreateMap<SELTATIXUserCreate, THeSetSubjContact>()
                .ForMember(d => d.AcActive, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.IsActive)))
                .ForMember(d => d.AcName, s => s.MapFrom(c => c.Name))
                .ForMember(d => d.AcSurname, s => s.MapFrom(c => c.Surname))
                .ForMember(d => d.AcMiddle, s => s.MapFrom(c => c.DisplayName))
                .ForMember(d => d.AcTaxIdentificationIdTr, s => s.MapFrom(c => c.TaxNumber ?? string.Empty))
                .ForMember(d => d.AcPaWeb, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.PaWeb)))
                .ForMember(d => d.AcCode, s => s.MapFrom(c => c.UserName))
                .ForMember(d => d.AcSubject, s => s.MapFrom(c => c.Subject))
                .ForMember(d => d.AnQid, s => s.MapFrom(c => c.ContactQId))
                .ForMember(d => d.AcComment, s => s.MapFrom(c => c.Contact))
                .ForMember(d => d.AcUserLicence, s => s.MapFrom(c => c.UserLicence));
            // Reading back is not the mirror of the write map above. DisplayName comes from
            // AcAdditPersonMark here, but it is written into AcMiddle. A value saved and then read
            // back can therefore differ. Only these four members are set explicitly; any other
            // member is filled only where names match.
            CreateMap<THeSetSubjContact, SELTATIXUserCreate>()
                .ForMember(d => d.IsActive, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcActive)))
                .ForMember(d => d.Name, s => s.MapFrom(c => c.AcName))
                .ForMember(d => d.Surname, s => s.MapFrom(c => c.AcSurname))
                .ForMember(d => d.DisplayName, s => s.MapFrom(c => c.AcAdditPersonMark));


            // AnCashLine and AnBank are ignored. When mapping onto an existing InvoiceUpdateData,
            // they keep their current values; on a new object they stay at the default. Items are
            // mapped element by element, using the map registered for the element types.
            CreateMap<ReceivedBillUpdateData, InvoiceUpdateData>()
                .ForMember(s => s.AnWarehouse, opt => opt.MapFrom(s => s.ReceivingWarehouse))
                .ForMember(d => d.AnDriver, opt => opt.MapFrom(s => s.DriverId))
                .ForMember(d => d.AnPDepartmentId, opt => opt.MapFrom(s => s.Department))
                .ForMember(d => d.AnCashLine, opt => opt.Ignore())
                .ForMember(d => d.Items, opt => opt.MapFrom(s => s.Items))
                .ForMember(d => d.AnBank, opt => opt.Ignore())
                .ForMember(d => d.AnInvoiceNumber, opt => opt.MapFrom(s => s.BillNumber))
                .ForMember(d => d.AcPurchAccount, opt => opt.MapFrom(s => s.Purchase))
                .ForMember(d => d.AnDueDay, opt => opt.MapFrom(s => s.DateDueDays))
                .ForMember(d => d.AiDate, opt => opt.MapFrom(s => s.IssueDate))
                .ForMember(d => d.AdDate, opt => opt.MapFrom(s => s.Received))
                .ForMember(d => d.AdTakeoverDate, opt => opt.MapFrom(s => s.TakeoverDate))
                .ForMember(d => d.AnSupplierID, opt => opt.MapFrom(s => s.SupplierId));

            CreateMap<ProjectCreate, THeProProject>()
                  .ForMember(d => d.AcCode, s => s.MapFrom(c => c.ProjectCode))
                  .ForMember(d => d.AcProjNmbr, s => s.MapFrom(c => c.ReferenceNumber));

            CreateMap<SELTATIXIbanCreate, TPaSysIban>()
                .ForMember(d => d.AcIban, s => s.MapFrom(c => c.Iban))
                .ForMember(d => d.AcBankName, s => s.MapFrom(c => c.BankName));

            CreateMap<THeSetSubjContact, StockInSeltatixUser>()
                .ForMember(d => d.AcSurname, s => s.MapFrom(c => c.AcSurname))
                .ForMember(d => d.AcName, s => s.MapFrom(c => c.AcName));

            CreateMap<THeSetSubjContact, StockInSeltatixUserResponse>()
                .ForMember(d => d.SurName, s => s.MapFrom(c => c.AcSurname))
                .ForMember(d => d.Name, s => s.MapFrom(c => c.AcName));

            // StockCode takes the stock name column and StockNo takes the code column, so the
            // names deliberately cross.
            CreateMap<THeMoveItem, InvoiceInItem>()
                .ForMember(d => d.StockCode, s => s.MapFrom(c => c.AcSknStockCodeName))
                .ForMember(d => d.StockNo, s => s.MapFrom(c => c.AcSknStockCode));
            // Items come from the THeMoveItem navigation, and each element uses the THeMoveItem to
            // InvoiceInItem map. By AutoMapper's default, a null collection becomes an empty list
            // rather than null.
            CreateMap<THeMove, InvoiceInHeader>()
                .ForMember(d => d.Items, s => s.MapFrom(c => c.THeMoveItem))
                .ForMember(d => d.InternalRef, s => s.MapFrom(c => c.AcInternalRef))
                .ForMember(d => d.AuxiliaryCode, s => s.MapFrom(c => c.AcKeeper))
                .ForMember(d => d.VatCategory, s => s.MapFrom(c => c.AcVoucherctgr))
                .ForMember(d => d.VatAnalysis, s => s.MapFrom(c => c.AcVat))
                .ForMember(d => d.BaseCurrency, s => s.MapFrom(c => c.AcBasedoctype))
                .ForMember(d => d.ClosingForeignExchangeRate, s => s.MapFrom(c => c.AnVhrate))
                
                .ForMember(d => d.VoucherCategory, s => s.MapFrom(c => c.AcFicheLinkCode))
                .ForMember(d => d.NoOfLabels, s => s.MapFrom(c => c.AnCountackowle))
                .ForMember(d => d.Remarks2, s => s.MapFrom(c => c.AcExplainBitis))
                .ForMember(d => d.CancelInvoice, s => s.MapFrom(c => c.AcCancelKontrol))
                .ForMember(d => d.ExchangeRateBuying, s => s.MapFrom(c => c.AnEuroBuying))
                .ForMember(d => d.ExchangeRateSelling, s => s.MapFrom(c => c.AnEuroRate));


            // Only AnAccountingBookMode is excluded; every other member is copied by matching
            // name. A new destination property with no same-named source stays at its default.
            CreateMap<ClosedDespatchBillsUpdateData, InvoiceUpdateData>()
                .ForMember(d => d.AnAccountingBookMode, m => m.Ignore());

            CreateMap<PaHead, CarRentalHeadResponse>()
                .ForMember(d => d.CarRentalHeadId, m => m.MapFrom(s => s.AnPaheadid))
                .ForMember(d => d.CarRentalHeadCode, m => m.MapFrom(s => s.AcCode));

            // RentalCarId is taken from AnPlateno, while the plate text itself goes to
            // RentalCarPlateNumber. Dates map to dates one-to-one, with no conversion.
            CreateMap<RentalCarItem, RentalCarItemResponse>()
                .ForMember(d => d.RentalCarItemId, m => m.MapFrom(s => s.AnRentalCarItemId))
                .ForMember(d => d.RentalCarId, m => m.MapFrom(s => s.AnPlateno))
                .ForMember(d => d.CarRentalGroupName, m => m.MapFrom(s => s.AnPagroupCode))
                .ForMember(d => d.RentalCarPlateNumber, m => m.MapFrom(s => s.AcLicenseplate))
                .ForMember(d => d.RentalCarBrand, m => m.MapFrom(s => s.AnCarbrandsCode))
                .ForMember(d => d.BrandName, m => m.MapFrom(s => s.AcCarbrands))
                .ForMember(d => d.CarModel, m => m.MapFrom(s => s.AcModel))
                .ForMember(d => d.CarChassisNumber, m => m.MapFrom(s => s.AcChasissno))
                .ForMember(d => d.CarTireSize, m => m.MapFrom(s => s.AcTiresize))
                .ForMember(d => d.CarTireSeries, m => m.MapFrom(s => s.AcTireseries))
                .ForMember(d => d.CarFuel, m => m.MapFrom(s => s.AcFueltype))
                .ForMember(d => d.CarYear, m => m.MapFrom(s => s.AnMarkasyear))
                .ForMember(d => d.CarExhaustCapacity, m => m.MapFrom(s => s.AnEngvolume))
                .ForMember(d => d.CarEngineHorsePower, m => m.MapFrom(s => s.AnEnghorsepower))
                .ForMember(d => d.CarEngineTorque, m => m.MapFrom(s => s.AnEngtorque))
                .ForMember(d => d.CarColor, m => m.MapFrom(s => s.AcColor))
                .ForMember(d => d.TrafficInsuranceStartDate, m => m.MapFrom(s => s.AiTraffinsustartdate))
                .ForMember(d => d.TrafficInsuranceEndDate, m => m.MapFrom(s => s.AiTraffinsuenddate))
                .ForMember(d => d.HullInsuranceStartDate, m => m.MapFrom(s => s.AiHullinsustartdate))
                .ForMember(d => d.HullInsuranceEndDate, m => m.MapFrom(s => s.AiHullinsuenddate))
                .ForMember(d => d.ExhaustInspectionExpiryDate, m => m.MapFrom(s => s.AiEnginetestexpdate))
                .ForMember(d => d.CarInitialKm, m => m.MapFrom(s => s.AnInitkilometer))
                .ForMember(d => d.CarAcquisitionDate, m => m.MapFrom(s => s.AiCarregdate))
                .ForMember(d => d.CarWeight, m => m.MapFrom(s => s.AnWeight));

            // The nested request is copied through whatever map is registered for its own type,
            // not member by member here.
            CreateMap<CarRentalRentalCarRequest, CarRentalRentalCarUpsert>()
               .ForMember(d => d.RentalCarItemEditDetailsRequest, m => m.MapFrom(s => s.RentalCarItemRequest));
            // Only the driver-licence and working-time members are renamed; the remaining members
            // rely on name matching.
            CreateMap<CarRentalRentalCarGroupItem, CarRentalRentalCarItemUpsert>()
                .ForMember(d => d.DriverLicenseType, m => m.MapFrom(s => s.AcCarType))
                .ForMember(d => d.DriverLicenseNumber, m => m.MapFrom(s => s.AcDriverLicenceCode))
                .ForMember(d => d.DriverLicenseIssueDate, m => m.MapFrom(s => s.AiDatedriverlicence))
                .ForMember(d => d.DriverLicenseIssuePlace, m => m.MapFrom(s => s.AcPlaceofissuedriverlicenc))
                .ForMember(d => d.DriverOutsideWorkingHoursAllowedHours, m => m.MapFrom(s => s.AnWorkingallowedhours))
                .ForMember(d => d.DriverOutsideWorkingDays, m => m.MapFrom(s => s.AnWorkingdays));
        }
    }
}
