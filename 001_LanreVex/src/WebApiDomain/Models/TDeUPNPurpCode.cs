/*
 * Row with AcCode, name, description, category and a text AcActive flag, nullable insert and
 * change audit fields, and a non-null int AnQId.
 */
using Newtonsoft.Json;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TDeUPNPurpCode
    {
      public string AcCode { get; set; }
      public string AcName { get; set; }
      public string AcDescription { get; set; }
      public string AcCategory { get; set; }
      public string AcActive { get; set; }
      public int? AnUserIns { get; set; }
      public DateTime? AdTimeIns { get; set; }
      public int? AnUserChg { get; set; }
      public DateTime? AdTimeChg { get; set; }
      public int AnQId { get; set; }
    }
}
