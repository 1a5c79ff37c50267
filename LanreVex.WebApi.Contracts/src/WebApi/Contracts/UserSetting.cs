/*
 * One user setting as Id and Value strings with key and type; AnQid is nullable, so it may be
 * absent.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserSetting
    {
        public int? AnQid { get; set; }
        public string Id { get; set; }
        public string Value { get; set; }
        public string AcKey { get; set; }
        public string Type { get; set; }
    }
}
