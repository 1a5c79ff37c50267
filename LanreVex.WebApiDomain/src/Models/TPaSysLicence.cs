/*
 * Describes one licence entry by a byte id, plus code, name, description, active and division
 * strings.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPaSysLicence
{
    public byte AnId { get; set; }

    public string AcCode { get; set; }

    /// <summary>
    /// Despite the An prefix this is a bool, so it holds only true or false.
    /// </summary>
    public bool AnType { get; set; }

    public string AcName { get; set; }

    public string AcDescription { get; set; }

    public string AcActive { get; set; }

    public string AcDivision { get; set; }
}
