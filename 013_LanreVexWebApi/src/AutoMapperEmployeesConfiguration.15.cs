using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        private void Maps15()
        {

            // Dates are stored without a time part, so a time is cut to midnight, while null stays
            // null. Inactive and null categories become the stored flag and an empty string, and
            // categories are joined with ";", so ["A","B"] becomes "A;B".
            CreateMap<EmployeeVariousBooklet, THrPrsnAddDoc>()
                .ForMember(opt => opt.AcActiveFlag, d => d.MapFrom(d => BooleanHelper.BooleanToFlag(d.Active)))
                .ForMember(opt => opt.AdInsuredDateIssue, d => d.MapFrom(d => d.DateIssue.HasValue ? d.DateIssue.Value.Date : d.DateIssue))
                .ForMember(opt => opt.AdInsuredDateValid, d => d.MapFrom(d => d.DateValid.HasValue ? d.DateValid.Value.Date : d.DateValid))
                .ForMember(opt => opt.AcInsuredCategories, d => d.MapFrom(d => d.Category != null ? string.Join(";", d.Category) : string.Empty));
        }
    }
}
