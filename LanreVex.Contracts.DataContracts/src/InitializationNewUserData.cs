/*
 * Plain strings for a new user's initialization: name, VAT, serial, location, country and email.
 */
namespace LanreVex.Contracts.DataContracts {
    public class InitializationNewUserData {
        public string Name { get; set; }
        public string Vat { get; set; }
        public string Serial { get; set; }
        public string Location { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
    }
}
