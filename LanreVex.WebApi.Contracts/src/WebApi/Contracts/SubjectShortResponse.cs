/*
 * Short subject summary with name, VAT, address parts and an integer Km, which reads zero when
 * unset.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectShortResponse
    {
        public string AcSubject { get; set; }
        public string Name { get; set; }
        public string Vat { get; set; }
        public string Address { get; set; }
        public string Post { get; set; }
        public string City { get; set; }
        public int Km { get; set; }
}
}
