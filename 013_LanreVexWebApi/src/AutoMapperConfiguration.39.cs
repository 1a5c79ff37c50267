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
        private void Maps39()
        {
            #region Basic Data

            // The members are listed again after ReverseMap because the names differ on each side.
            // The flag-to-boolean conversion must also be undone explicitly when a report is
            // saved.
            CreateMap<TPaReports, PaReport>()
                .ForMember(d => d.ReportId, o => o.MapFrom(s => s.Acreport))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Acname))
                .ForMember(d => d.Active, o => o.MapFrom(s => s.Acactive.FlagToBoolean()))
                .ReverseMap()
                .ForMember(d => d.Acreport, o => o.MapFrom(s => s.ReportId))
                .ForMember(d => d.Acname, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.Acactive, o => o.MapFrom(s => s.Active.BooleanToFlag()));

            // These source and target names differ only in letter case, so each one is mapped
            // explicitly rather than matched by name.
            CreateMap<VPaSysReportSelect, ReportTree>()
                .ForMember(d => d.Acreport, o => o.MapFrom(d => d.AcReport))
                .ForMember(d => d.Acname, o => o.MapFrom(d => d.AcName))
                .ForMember(d => d.AcFormName, o => o.MapFrom(d => d.AcFormName))
                .ReverseMap();

            // Cost centre codes are only read, never written back, because there is no reverse
            // map. A code of exactly 13 characters is shown split 2-4-5-2 with dashes, so
            // "AB12345678901" becomes "AB-1234-56789-01". Codes of any other length pass through
            // unchanged.
            CreateMap<THeCostDrv, PaCostDrv>()
                .ForMember(d => d.CostDrv, o => o.MapFrom(d => d.AcCostDrv))
                .ForMember(d => d.CustomCostDrv, o => o.MapFrom(d =>
                    d.AcCostDrv.Length == 13
                        ? d.AcCostDrv.Substring(0, 2) + "-"
                          + d.AcCostDrv.Substring(2, 4) + "-"
                          + d.AcCostDrv.Substring(6, 5) + "-"
                          + d.AcCostDrv.Substring(11, 2)
                        : d.AcCostDrv))
                .ForMember(d => d.Name, o => o.MapFrom(d => d.AcName))
                .ForMember(d => d.ValidFrom, o => o.MapFrom(d => d.AdDateStart))
                .ForMember(d => d.ValidTo, o => o.MapFrom(d => d.AdDateEnd))
                .ForMember(d => d.Consignee, o => o.MapFrom(d => d.AcConsignee))
                .ForMember(d => d.Dept, o => o.MapFrom(d => d.AcDept))
                .ForMember(d => d.Classif, o => o.MapFrom(d => d.AcClassif))
                .ForMember(d => d.Status, o => o.MapFrom(d => d.AcStatus))
                .ForMember(d => d.StatusName, o => o.MapFrom(d => d.AcCostDrvStatusNavigation.AcName))
                .ForMember(d => d.Note, o => o.MapFrom(d => d.AcNote))
                .ForMember(d => d.SuprCostDrv, o => o.MapFrom(d => d.AcSuprCostDrv))
                .ForMember(d => d.SubjCompat, o => o.MapFrom(d => d.CostDrvTmSubj.Where(x => x.AcSubjType == "C").Select(x => x.AcSubject).ToList()))
                .ForMember(d => d.SubjPrice, o => o.MapFrom(d => d.CostDrvTmSubj.Where(x => x.AcSubjType == "P").Select(x => x.AcSubject).ToList()));

            CreateMap<THeSetParam, PaSetParam>()
                .ForMember(d => d.FillDeptFromCostDrv, o => o.MapFrom(d => d.AcFillDeptFromCostDrv.FlagToBoolean()))
                .ForMember(d => d.FilterDeptFromCostDrv, o => o.MapFrom(d => d.AcFilterDeptForCostDrv.FlagToBoolean()))
                .ForMember(d => d.OurCompIsName2, o => o.MapFrom(d => d.AcOurCompIsName2.FlagToBoolean()))
                .ForMember(d => d.SubjectSalesMethod, o => o.MapFrom(d => d.AcSubjSaleMethod))
                .ForMember(d => d.SubjectSupplSalesMethod, o => o.MapFrom(d => d.AcSubjSuppSaleMethod))
                .ForMember(d => d.CalcPackQty, o => o.MapFrom(d => d.AcCalcPackQty.FlagToBoolean()))
                .ReverseMap();

            // A missing or empty second name or superior name is returned as an empty string
            // rather than null.
            CreateMap<ThrJob, Job>()
               .ForMember(s => s.Id, o => o.MapFrom(d => d.anQId))
               .ForMember(s => s.Active, o => o.MapFrom(s => s.acActive.FlagToBoolean()))
               .ForMember(s => s.DeptId, o => o.MapFrom(s => s.acDeptId))
               .ForMember(s => s.Name, o => o.MapFrom(s => s.acName))
               .ForMember(s => s.Name2, o => o.MapFrom(s => string.IsNullOrEmpty(s.acName2) ? string.Empty : s.acName2))
               .ForMember(s => s.NameSuperior, o => o.MapFrom(s => string.IsNullOrEmpty(s.acNameSuperior) ? string.Empty : s.acNameSuperior))
               .ReverseMap();

            // Invoice data flows one way only, from the stored document to the create payload.
            // Members not listed here are matched by name.
            CreateMap<THeMove, InvoiceCreateData>()
                .ForMember(s => s.ExchRateDate, o => o.MapFrom(s => s.AdDateDoc2))
                .ForMember(s => s.IssuedBy, o => o.MapFrom(s => s.AcPrsn3))
                .ForMember(s => s.PaymentMethod, o => o.MapFrom(s => s.AcPayMethod))
                .ForMember(s => s.ReferenceNumber1, o => o.MapFrom(s => s.AcRefNo1))
                .ForMember(s => s.ReferenceNumber2, o => o.MapFrom(s => s.AcRefNo2))
                .ForMember(s => s.Note, o => o.MapFrom(s => s.AcNote))
                .ForMember(s => s.ProfitCenter, o => o.MapFrom(s => s.AcDept))
                .ForMember(s => s.CreatedBy, o => o.MapFrom(s => s.AnClerk))
                .ForMember(s => s.ShippingAddress, o => o.MapFrom(s => s.AcWayOfSale))
                .ForMember(s=> s.AcDocType, c=> c.MapFrom(s=>s.AcDocType))
                .ForMember(s=> s.AcReceiver, c=> c.MapFrom(s=>s.AcReceiver))
                .ForMember(s=> s.AcIssuer, c=> c.MapFrom(s=>s.AcIssuer))
                .ForMember(s=> s.AdDate, c=> c.MapFrom(s=>s.AdDate))
                .ForMember(s=> s.AcDoc1, c=> c.MapFrom(s=>s.AcDoc1))
                .ForMember(s=> s.AdDateDoc1, c=> c.MapFrom(s=>s.AdDateDoc1))
                .ForMember(s=> s.AcDoc2, c=> c.MapFrom(s=>s.AcDoc2));

            #endregion
        }
    }
}
