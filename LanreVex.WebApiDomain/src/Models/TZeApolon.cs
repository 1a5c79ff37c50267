/*
 * Defines a named scenario with a repetition count and its items.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeApolon
    {
        public TZeApolon()
        {
            // The item set starts empty so items can be added without a null check.
            TZeApolonItem = new HashSet<TZeApolonItem>();
        }

        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcScenarioName { get; set; }
        public int AnRepetition { get; set; }

        public virtual ICollection<TZeApolonItem> TZeApolonItem { get; set; }
    }
}
