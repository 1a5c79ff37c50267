/*
 * Result type with lower-case, underscore property names: a title and description, cloud and
 * Android user names and passwords as strings, and an array of device ids.
 */
namespace LanreVex.Contracts.DataContracts {
    public class InitializationResultData {
        public string title { get; set; }
        public string description { get; set; }
        public string cloud_user_domain { get; set; }
        public string cloud_user { get; set; }
        public string cloud_user_password { get; set; }
        public string android_user { get; set; }
        public string android_user_password { get; set; }
        public string[] device_ids { get; set; }
    }
}
