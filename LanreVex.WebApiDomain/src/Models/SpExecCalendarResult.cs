using System;

namespace LanreVex.WebApiDomain.Models
{
    public class SpExecCalendarResult
    {
        public int AnQId { get; set; }
    }
}
