/*
 * Attaches a statement string to a document type by AcDocType, with nullable insert and change
 * stamps and an int AnQid; it has no logic.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeText
{
    public string AcDocType { get; set; }

    public string AcStatement { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int AnQid { get; set; }
}
