/*
 * A payment reference template held as Code, Name and Control strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaSetPayRefTemplate
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Control { get; set; }
    }
}
