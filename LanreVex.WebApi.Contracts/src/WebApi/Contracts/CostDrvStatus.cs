/*
 * A Status code with its Name and an AcActive value kept as a string, not a bool.
 */
namespace LanreVex.WebApi.Contracts
{   
    public class CostDrvStatus
    {
        public string Status { get; set; }
        public string Name { get; set; }
        public string AcActive { get; set; }
    }
}
