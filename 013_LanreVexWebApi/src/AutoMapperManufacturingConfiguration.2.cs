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
        /// Builds the AutoMapper maps for work-order operations. PlannedQuantity multiplies AnQty
        /// by the order's AnPlanQty and AnExecutionPerc/100, so 2 × 50 × 40/100 gives 40.
        /// ExecutedQuantity2 adds up only works whose trimmed AcResursId equals this resource's,
        /// and is 0 when the item or its works are null. Workers keeps plan items whose AcWokey
        /// matches the item key.
        /// </summary>
        private void Maps2()
        {
                        
            // Registrazione lavorazioni
            //Validazioni
            CreateMap<SpWorkRegCommitWork, PaWoExRegOper>()
                .ForMember(dest => dest.AnRepairQty, opt => opt.MapFrom(s => (decimal)s.anRepairQty));

            // WorkOrderOperation (Contract) - THfWoexItemResource (domain)
            CreateMap<THfWoexItemResource, WorkOrderOperation>()
                .ForMember(dest => dest.PlannedQuantity, opt => opt.MapFrom(s => (decimal)s.AnQty * s.AnWoExItem.AcKeyNavigation.AnPlanQty * (s.AnExecutionPerc / 100)))
                .ForMember(dest => dest.ExecutedQuantity, opt => opt.MapFrom(s => s.AnWoExItem.AcKeyNavigation.AnPlanQty * (s.AnExecutionPerc / 100)))
                .ForMember(dest => dest.ExecutedQuantity2, opt => opt.MapFrom(s => (s.AnWoExItem != null && s.AnWoExItem.THfWoexItemWorks != null)? (decimal)s.AnWoExItem.THfWoexItemWorks.Where(x => x.AcResursId.Trim() == s.AcResursId.Trim()).Sum(p => p.AnQty)  : 0))
                .ForMember(dest => dest.Workers, opt => opt.MapFrom(s => s.VHfDailyPlanItems.Where(x => x.AcWokey == s.AnWoExItem.AcKey).Select(x => x.AcWorker).ToList()));

        }
    }
}
