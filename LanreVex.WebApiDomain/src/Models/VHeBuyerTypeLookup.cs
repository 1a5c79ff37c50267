/*
 * One lookup entry with number, caption and description, matching VHeBuyerCostCenterTypeLookup
 * field for field.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VHeBuyerTypeLookup
    {
        public int AnNo { get; set; }
        public string AcCaption { get; set; }
        public string AcDescr { get; set; }
    }
}
