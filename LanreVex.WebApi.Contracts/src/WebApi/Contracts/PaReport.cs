/*
 * Names one report by code and display name, with an active flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaReport
    {
        public string Report { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }
}
