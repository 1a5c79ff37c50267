#pragma warning disable CA1416 

using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperManufacturingConfiguration : Profile
    {
        /// <summary>
        /// Builds the AutoMapper maps for work-order operations. PlanTime multiplies AnQty
        /// by the order's AnPlanQty and AnExecutionPerc/100, so 2 × 50 × 40/100 gives 40.
        /// DonePcs adds up only works whose trimmed AcResursId equals this resource's,
        /// and is 0 when the item or its works are null. AcWorkers keeps plan items whose AcWokey
        /// matches the item key.
        /// </summary>
        partial void MapWorkOrderOperations()
        {
                        
            // Registrazione lavorazioni
            //Validazioni
            CreateMap<SpWorkRegCommitWork, PaWoExRegOper>(MemberList.None)
                .ForMember(dest => dest.RepairQty, opt => opt.MapFrom(s => (decimal)s.anRepairQty));

            // WorkOrderOperation (Contract) - THfWoexItemResource (domain)
            CreateMap<THfWoexItemResource, WorkOrderOperation>(MemberList.None)
                .ForMember(dest => dest.PlanTime, opt => opt.MapFrom(s => (decimal)s.AnQty * s.AnWoExItem.AcKeyNavigation.AnPlanQty * (s.AnExecutionPerc / 100)))
                .ForMember(dest => dest.PlanPcs, opt => opt.MapFrom(s => s.AnWoExItem.AcKeyNavigation.AnPlanQty * (s.AnExecutionPerc / 100)))
                .ForMember(dest => dest.DonePcs, opt => opt.MapFrom(s => (s.AnWoExItem != null && s.AnWoExItem.THfWoexItemWorks != null)? (decimal)s.AnWoExItem.THfWoexItemWorks.Where(x => x.AcResursId.Trim() == s.AcResursId.Trim()).Sum(p => p.AnQty)  : 0))
                .ForMember(dest => dest.AcWorkers, opt => opt.MapFrom(s => s.VHfDailyPlanItems.Where(x => x.AcWokey == s.AnWoExItem.AcKey).Select(x => x.AcWorker).ToList()));

            // WorkOrderOperation (Contract) - VHfDailyPlanItem (domain), projected: the view's
            // columns without their prefixes.
            CreateMap<VHfDailyPlanItem, WorkOrderOperation>(MemberList.None)
                .ForMember(dest => dest.Qid, opt => opt.MapFrom(s => (int)(s.AnQid ?? 0)))
                .ForMember(dest => dest.PlanTime, opt => opt.MapFrom(s => (decimal)s.AnPlanTime));

        }
    }
}
