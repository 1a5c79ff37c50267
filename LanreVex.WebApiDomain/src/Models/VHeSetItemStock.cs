/*
 * Holds stock figures for one ident in one warehouse. AcIdent also serves as the foreign key that
 * loads the related THeSetItem through AcIdentNavigation.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetItemStock
    {
        public string AcIdent { get; set; }
        /// <summary>
        /// AcIdent is the key EF Core uses to resolve AcIdentNavigation, so changing the string
        /// alters which item the row points to.
        /// </summary>
        [ForeignKey("AcIdent")]
        public THeSetItem AcIdentNavigation { get; set; }
        public string AcWarehouse { get; set; }
        public decimal AnStock { get; set; }
        /// <summary>
        /// AnValue is a double while the quantities are decimal, so combining them needs an
        /// explicit cast.
        /// </summary>
        public double AnValue { get; set; }
        public decimal AnReserved { get; set; }
        /// <summary>
        /// The only nullable amount here, so a missing free quantity comes back as null instead of
        /// 0.
        /// </summary>
        public decimal? AcFree { get; set; }
        public decimal AnMinStock { get; set; }
        public decimal AnOptStock { get; set; }
        public decimal AnMaxStock { get; set; }
    }
}
