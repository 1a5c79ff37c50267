/*
 * Outcome of creating a pay order; with no explicit values, Success is 0, Failure 1 and Off 2, so
 * an unset value reads as Success.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum PayOrderCreateStatus
    {
        Success,
        Failure,
        Off
    }
}
