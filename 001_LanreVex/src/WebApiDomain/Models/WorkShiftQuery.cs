/*
 * A worker with start and end times; nothing here checks that TimeEnd follows TimeStart.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class WorkShiftQuery
    {
        public string Worker { get; set; }
        public System.DateTime TimeStart { get; set; }
        public System.DateTime TimeEnd { get; set; }
    }
}
