/*
 * One named authorization with a description, independent Read and Write flags, and its licences
 * held as a single string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaAuthorization
    {
        public string Authorization { get; set; }
        public string Description { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }
        public string Licenses { get; set; }
    }
}
