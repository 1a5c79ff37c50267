/*
 * Legislation codes and a key-value list of them; the RS entry pairs the key "RS" with the value
 * "RR".
 */
namespace LanreVex.WebApi.Contracts.Enums;

public static class Legislation
{
    public const string BA = "BA";
    public const string RS = "RR";
    public const string BD = "BD";

    public static List<KeyValuePair<string, string>> Legislations = new List<KeyValuePair<string, string>>
    {
        new(BA, BA),
        new("RS", RS),
        new(BD, BD),
    };
}
