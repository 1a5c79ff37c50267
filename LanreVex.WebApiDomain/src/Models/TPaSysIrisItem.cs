/*
 * Adds an int AnNo to a help context and language id, so one such pair can carry several captioned
 * items.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPaSysIrisItem
{
    public int AnHelpContext { get; set; }

    public string AcLangId { get; set; }

    public int AnNo { get; set; }

    public string AcCaption { get; set; }

    public string AcDescr { get; set; }

    public int AnQid { get; set; }
}
