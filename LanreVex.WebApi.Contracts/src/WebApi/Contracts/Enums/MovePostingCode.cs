/*
 * Static readonly names of a move status and of the parameters that carry a move key and its view
 * form.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class MovePostingCode
    {
        public static readonly string StatusNotConfirmed = "StatusNotConfirmed";

        public static readonly string MoveKeyParameter = "MoveKey";

        public static readonly string MoveKeyViewParameter = "MoveKeyView";
    }
}
