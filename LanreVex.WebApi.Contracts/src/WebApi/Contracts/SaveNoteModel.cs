/*
 * A note tied to a key, with an optional number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SaveNoteModel
    {
        public string AcKey { get; set; }

        public string Note { get; set; }

        public int? AnNo { get; set; }
    }
}
