/*
 * Basic subject record: id, name, VAT, street and number, zip code, and separate first and last
 * names.
 */
namespace LanreVex.Contracts.DataContracts {
    public class SubjectBaseData {
        public int Id { get; set; }

        public string Name { get; set; }

        public string VAT { get; set; }

        public string Street { get; set; }

        public string StreetNum { get; set; }

        public string ZipCode { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
