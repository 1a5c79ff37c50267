/*
 * Two result shapes: one holds only a string key, the other adds AcKeyView next to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class AcKeyResult
    {
        public string AcKey { get; set; }
    }

    public class AcKeyViewResult
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }
    }
}
