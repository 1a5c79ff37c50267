using System.Linq;
using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
    /// <summary>
    /// This profile holds every record-to-contract mapping. A new mapping belongs in its region, so
    /// it is registered together with the others.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        partial void MapReportsCostDriversAndParams()
        {
            #region Basic Data

            // The members are listed again after ReverseMap because the names differ on each side.
            // The flag-to-boolean conversion must also be undone explicitly when a report is
            // saved.
            CreateMap<TPaReports, PaReport>()
                .ForMember(d => d.Report, o => o.MapFrom(s => s.Acreport))
                .ForMember(d => d.Active, o => o.MapFrom(s => s.Acactive.FlagToBoolean()))
                .ForMember(d => d.Name, o => o.Ignore())
                .ReverseMap()
                .ForMember(d => d.Acreport, o => o.MapFrom(s => s.Report))
                .ForMember(d => d.Acactive, o => o.MapFrom(s => s.Active.BooleanToFlag()));

            // The source names carry an "Ac" prefix that the target names lack, so each one is
            // mapped explicitly rather than matched by name.
            CreateMap<VPaSysReportSelect, ReportTree>()
                .ForMember(d => d.Report, o => o.MapFrom(d => d.AcReport))
                .ForMember(d => d.Name, o => o.MapFrom(d => d.AcName))
                .ForMember(d => d.FormName, o => o.MapFrom(d => d.AcFormName))
                .IgnoreAllNonExisting()
                .ReverseMap();

            // Cost centre codes are only read, never written back, because there is no reverse
            // map. A code of exactly 13 characters is shown split 2-4-5-2 with dashes, so
            // "AB12345678901" becomes "AB-1234-56789-01". Codes of any other length pass through
            // unchanged.
            CreateMap<THeCostDrv, PaCostDrv>()
                .ForMember(d => d.CostDrv, o => o.MapFrom(d => d.AcCostDrv))
                .ForMember(d => d.CostDrvView, o => o.MapFrom(d =>
                    d.AcCostDrv.Length == 13
                        ? d.AcCostDrv.Substring(0, 2) + "-"
                          + d.AcCostDrv.Substring(2, 4) + "-"
                          + d.AcCostDrv.Substring(6, 5) + "-"
                          + d.AcCostDrv.Substring(11, 2)
                        : d.AcCostDrv))
                .ForMember(d => d.Name, o => o.MapFrom(d => d.AcName))
                .ForMember(d => d.DateStart, o => o.MapFrom(d => d.AdDateStart))
                .ForMember(d => d.DateEnd, o => o.MapFrom(d => d.AdDateEnd))
                .ForMember(d => d.Consignee, o => o.MapFrom(d => d.AcConsignee))
                .ForMember(d => d.Department, o => o.MapFrom(d => d.AcDept))
                .ForMember(d => d.Classif, o => o.MapFrom(d => d.AcClassif))
                .ForMember(d => d.Status, o => o.MapFrom(d => d.AcStatus))
                .ForMember(d => d.Note, o => o.MapFrom(d => d.AcNote))
                .ForMember(d => d.SuprCostDrv, o => o.MapFrom(d => d.AcSuprCostDrv))
                .ForMember(d => d.CostDrvTmCustomers, o => o.MapFrom(d => d.CostDrvTmSubj.Where(x => x.AcSubjType == "C").Select(x => x.AcSubject).ToList()))
                .ForMember(d => d.CostDrvTmParticipants, o => o.MapFrom(d => d.CostDrvTmSubj.Where(x => x.AcSubjType == "P").Select(x => x.AcSubject).ToList()))
                .ForMember(d => d.ResponsiblePersonId, o => o.MapFrom(d => d.AnClerk))
                .IgnoreAllNonExisting();

            // The active cost centres of the time records' drop-down: the columns the view has,
            // paired and shown as in the table map above.
            CreateMap<VHeCostDrvActive, PaCostDrv>()
                .ForMember(d => d.CostDrv, o => o.MapFrom(d => d.acCostDrv))
                .ForMember(d => d.CostDrvView, o => o.MapFrom(d =>
                    d.acCostDrv.Length == 13
                        ? d.acCostDrv.Substring(0, 2) + "-"
                          + d.acCostDrv.Substring(2, 4) + "-"
                          + d.acCostDrv.Substring(6, 5) + "-"
                          + d.acCostDrv.Substring(11, 2)
                        : d.acCostDrv))
                .ForMember(d => d.Name, o => o.MapFrom(d => d.acName))
                .ForMember(d => d.Department, o => o.MapFrom(d => d.acDept))
                .ForMember(d => d.Classif, o => o.MapFrom(d => d.acClassif))
                .ForMember(d => d.Status, o => o.MapFrom(d => d.acStatus))
                .ForMember(d => d.SuprCostDrv, o => o.MapFrom(d => d.acSuprCostDrv))
                .IgnoreAllNonExisting();

            CreateMap<THeSetParam, PaSetParam>()
                .ForMember(d => d.FillDeptFromCostDrv, o => o.MapFrom(d => d.AcFillDeptFromCostDrv.FlagToBoolean()))
                .ForMember(d => d.FilterDeptForCostDrv, o => o.MapFrom(d => d.AcFilterDeptForCostDrv.FlagToBoolean()))
                .ForMember(d => d.OurCompIsName2, o => o.MapFrom(d => d.AcOurCompIsName2.FlagToBoolean()))
                .ForMember(d => d.SubjSaleMethod, o => o.MapFrom(d => d.AcSubjSaleMethod))
                .ForMember(d => d.SubjSuppSaleMethod, o => o.MapFrom(d => d.AcSubjSuppSaleMethod))
                .ForMember(d => d.CalcPackQty, o => o.MapFrom(d => d.AcCalcPackQty.FlagToBoolean()))
                .ReverseMap();

            // The second parameter row and the sales-fill row share the contracts' member names.
            CreateMap<THeSetParam2, PaSetParam2>();
            CreateMap<THeSetFillSales, PaFillSales>()
                .IgnoreAllNonExisting();

            // A missing or empty second name or superior name is returned as an empty string
            // rather than null.
            CreateMap<WebApiDomain.Models.ThrJob, Job>()
               .ForMember(s => s.Id, o => o.MapFrom(d => d.anQId))
               .ForMember(s => s.IsActive, o => o.MapFrom(s => s.acActive.FlagToBoolean()))
               .ForMember(s => s.Department, o => o.MapFrom(s => s.acDeptId))
               .ForMember(s => s.Name, o => o.MapFrom(s => s.acName))
               .ForMember(s => s.Name2, o => o.MapFrom(s => string.IsNullOrEmpty(s.acName2) ? string.Empty : s.acName2))
               .ForMember(s => s.NameSuperior, o => o.MapFrom(s => string.IsNullOrEmpty(s.acNameSuperior) ? string.Empty : s.acNameSuperior))
               .ReverseMap();

            // Invoice data flows one way only, from the stored document to the create payload
            // (and on to the update of its copy). Members not listed here are matched by name.
            CreateMap<THeMove, InvoiceCreateData>(MemberList.None)
                .ForMember(s => s.DocType, o => o.MapFrom(s => s.AcDocType))
                .ForMember(s => s.Date, o => o.MapFrom(s => s.AdDate))
                .ForMember(s => s.InvoiceDate, o => o.MapFrom(s => s.AdDateInv))
                .ForMember(s => s.TaxDate, o => o.MapFrom(s => s.AdDateVat))
                .ForMember(s => s.DateDue, o => o.MapFrom(s => s.AdDateDue))
                .ForMember(s => s.Receiver, o => o.MapFrom(s => s.AcReceiver))
                .ForMember(s => s.Issuer, o => o.MapFrom(s => s.AcIssuer))
                .ForMember(s => s.Currency, o => o.MapFrom(s => s.AcCurrency))
                .ForMember(s => s.ThirdParty, o => o.MapFrom(s => s.AcPrsn3))
                .ForMember(s => s.PaymentMethod, o => o.MapFrom(s => s.AcPayMethod))
                .ForMember(s => s.RefNumber, o => o.MapFrom(s => s.AcRefNo1))
                .ForMember(s => s.RefCode, o => o.MapFrom(s => s.AcRefNo2))
                .ForMember(s => s.Note, o => o.MapFrom(s => s.AcNote))
                .ForMember(s => s.Department, o => o.MapFrom(s => s.AcDept))
                .ForMember(s => s.ClerkId, o => o.MapFrom(s => s.AnClerk))
                .ForMember(s => s.WayOfSale, o => o.MapFrom(s => s.AcWayOfSale));
            CreateMap<InvoiceCreateData, InvoiceUpdateData>(MemberList.None);

            #endregion
        }
    }
}
