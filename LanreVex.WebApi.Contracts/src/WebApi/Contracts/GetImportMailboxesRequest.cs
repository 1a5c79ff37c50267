/*
 * Request carrying a localization string and an integer input type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetImportMailboxesRequest
    {
        public string Localization { get; set; }
        public int InputType { get; set; }
    }
}
