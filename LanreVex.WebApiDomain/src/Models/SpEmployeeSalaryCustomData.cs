/*
 * One custom salary field: a caption, a text value, a nullable numeric value and a byte count of
 * decimal places.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SpEmployeeSalaryCustomData
    {
        public string? acCaption { get; set; }
        public string? acCharValue { get; set; }
        public decimal? anNumValue { get; set; }
        public byte anDecimalPlaces { get; set; }
    }
}
