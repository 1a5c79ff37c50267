namespace LanreVex.WebApi.Contracts.v2.Tax
{
    /// <summary>
    /// Minimal tax rate row: code, rate and name, as projected from the tax manager's query.
    /// </summary>
    public class TaxBasicDto
    {
        public string VatCode { get; set; }
        public decimal Vat { get; set; }
        public string Name { get; set; }
    }
}
