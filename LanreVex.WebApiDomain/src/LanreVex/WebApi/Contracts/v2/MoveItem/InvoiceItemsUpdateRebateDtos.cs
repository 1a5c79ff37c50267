/*
 * Request and response shapes for reading, updating and deleting invoice items; each of the three
 * response classes returns an InvoiceSumDto.
 */
using LanreVex.WebApi.Contracts.v2.Move;

namespace LanreVex.WebApi.Contracts.v2.MoveItem;

public class InvoiceItemsUpdateDiscountResponse
{
    public InvoiceSumDto InvoiceSum { get; set; }
}

public class InvoiceItemUpdateResponseDto
{
    public InvoiceItemDto InvoiceItem { get; set; }
    public InvoiceSumDto InvoiceSum { get; set; }
}

public class GetInvoiceItemsByAcKeyRequestDto
{
    public string AcKey { get; set; }
    public string Subject { get; set; }
    public string SubjectType { get; set; }
    public string SaleType { get; set; }
}

public class InvoiceItemUpdateRequestDto
{
    public InvoiceItemDto InvoiceItem { get; set; }
    public string Author { get; set; }
    /// <summary>
    /// IsCreate defaults to false when omitted, and Author is null unless set.
    /// </summary>
    public bool IsCreate { get; set; }
}

public class InvoiceItemDeleteResponseDto
{
    public InvoiceSumDto InvoiceSum { get; set; }
}
