/*
 * One lookup entry: number AnNo with caption and description, shaped like VHeBuyerTypeLookup.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeBuyerCostCenterTypeLookup
    {
       public int AnNo { get; set; }
       public string AcCaption { get; set; }
       public string AcDescr { get; set; }
    }
}
