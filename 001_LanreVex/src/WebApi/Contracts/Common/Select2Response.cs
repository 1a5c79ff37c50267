/*
 * A plain key and value string pair, both null until set.
 */
namespace LanreVex.WebApi.Contracts.Common
{
   public class Select2Response
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
