/*
 * Carries system parameters: decimal places, VAT status, primary currency and bank, and the own
 * company. OurCompany starts as an empty instance rather than null, and only
 * DefaultDecimalPlacesValue may be null.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class SysParamDto
{
    public int DefaultDecimalPlacesPrice { get; set; }
    public int DefaultDecimalPlacesQuantity { get; set; }
    public int? DefaultDecimalPlacesValue { get; set; }
    public bool IsVATObligee { get; set; }
    public string PrimCurrency { get; set; } = string.Empty;
    public string AcBankPrimary { get; set; } = string.Empty;
    public SysParamCompany OurCompany { get; set; } = new();
}

public class SysParamCompany
{
    public string CompanyId { get; set; } = string.Empty;
    public string CompanyName { get; set; } = string.Empty;
    public string CountryCode { get; set; } = string.Empty;
}
