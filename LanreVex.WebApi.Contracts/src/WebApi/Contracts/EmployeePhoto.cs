/*
 * Pairs a worker id with the photo's raw bytes.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmployeePhoto
    {
        public string WorkerId { get; set; }
        public byte[] Photo { get; set; }
    }
}
