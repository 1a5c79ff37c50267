/*
 * Static readonly strings: one status value and two move key parameter names.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class MovePostingCode
{
    public static readonly string StatusNotConfirmed = "StatusNotConfirmed";

    public static readonly string MoveKeyParameter = "MoveKey";
    public static readonly string MoveKeyViewParameter = "MoveKeyView";
}
