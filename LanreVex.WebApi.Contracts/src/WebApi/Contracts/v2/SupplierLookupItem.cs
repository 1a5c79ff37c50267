/*
 * Carries one supplier for lookups: identity, address, tax number, sale and payment terms, rebate,
 * delivery and contact. Strings start empty, not null. The rebate and payment days start at 0, so
 * an unset value cannot be told apart from a real zero.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class SupplierLookupItem
{
    public string SupplierId { get; set; } = string.Empty;
    public string? Name { get; set; } = string.Empty;
    public string? Address { get; set; } = string.Empty;
    public string? PostalCode { get; set; } = string.Empty;
    public string? TaxNumber { get; set; } = string.Empty;
    public string? WayOfSaleSupplier { get; set; } = string.Empty;
    public string? PaymentMethod { get; set; } = string.Empty;
    public string? PaymentMethodSupplier { get; set; } = string.Empty;
    public decimal RabateSupplier { get; set; } = 0;
    public string? SuppDelivery { get; set; } = string.Empty;
    public string? SuppParityPost { get; set; } = string.Empty;
    public int DaysForPaymentSupplier { get; set; } = 0;
    public string? Payer { get; set; } = string.Empty;
    public string? Email { get; set; } = string.Empty;
}
