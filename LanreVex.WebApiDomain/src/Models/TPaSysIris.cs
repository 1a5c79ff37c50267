/*
 * Holds a caption and description for one help context and language id.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPaSysIris
{
    public int AnHelpContext { get; set; }

    public string AcLangId { get; set; }

    public string AcCaption { get; set; }

    public string AcDescr { get; set; }

    public int AnQid { get; set; }
}
