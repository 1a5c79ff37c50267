/*
 * Pairs a Guid Uid with its AcStatus text.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
   public class StatusResult
    {
        public Guid Uid { get; set; }

        public string AcStatus { get; set; }
    }
}
