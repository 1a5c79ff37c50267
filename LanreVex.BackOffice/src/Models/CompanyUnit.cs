using AutoMapper;

namespace LanreVex.BackOffice.Models
{
    /// <summary>A company unit (business premise) as the WebApi takes it.</summary>
    public class CompanyUnit
    {
        public string Id { get; set; }
        public string TaxRegNo { get; set; }
        public string TaxRegNoPrefix { get; set; }
        public string MobileType { get; set; }
    }

    /// <summary>Turns a unit's code into a company unit of that Id.</summary>
    public class CreateCompanyUnitConvertFromString : ITypeConverter<string, CompanyUnit>
    {
        public CompanyUnit Convert(string source, CompanyUnit destination, ResolutionContext context)
        {
            return new CompanyUnit { Id = source };
        }
    }
}
