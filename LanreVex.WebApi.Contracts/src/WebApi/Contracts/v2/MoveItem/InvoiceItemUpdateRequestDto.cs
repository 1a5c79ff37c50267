/*
 * Wraps one item with an author; IsCreate marks creation rather than update.
 */
namespace LanreVex.WebApi.Contracts.v2.MoveItem
{
    public class InvoiceItemUpdateRequestDto
    {
        public InvoiceItemDto InvoiceItem { get; set; }
        public string Author { get; set; }
        public bool IsCreate { get; set; }
    }
}
