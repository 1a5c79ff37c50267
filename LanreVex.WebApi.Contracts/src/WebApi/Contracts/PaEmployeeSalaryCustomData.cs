/*
 * A named custom salary value, held as text, as an optional number, and with an int Precision that
 * defaults to 0.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaEmployeeSalaryCustomData
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public decimal? Number { get; set; }
        public int Precision { get; set; }
    }
}
