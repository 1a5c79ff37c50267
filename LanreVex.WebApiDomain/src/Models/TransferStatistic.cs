/*
 * Describes one line of a transfer result: document and position, ident and title, nullable
 * required and added quantities with unit, and a comment with its MessageType.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TransferStatistic
    {
        public int PositionShort { get; set; }
        public string DocumentOn { get; set; }
        public int PositionOn { get; set; }
        public string Ident { get; set; }
        public string Title { get; set; }
        public decimal? RequiredQuantity { get; set; }
        public decimal? AddedQuantity { get; set; }
        public string UM { get; set; }
        public string Comment { get; set; }
        public string MessageType { get; set; }
    }
}
