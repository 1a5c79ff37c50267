/*
 * Holds one string code, ValidMessageCode, as its only value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class IdentificationNumberValidMessage
    {
        public string ValidMessageCode { get; set; }
    }
}
