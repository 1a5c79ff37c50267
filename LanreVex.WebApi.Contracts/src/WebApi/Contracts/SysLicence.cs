/*
 * One licence entry with a code, a name and a description.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SysLicence
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
