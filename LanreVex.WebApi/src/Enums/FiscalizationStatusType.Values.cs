/*
 * Fiscalization states, numbered by declaration from AvoidFiscalization as 0 to
 * SuccessfullyFiscalized as 4.
 */
namespace LanreVex.WebApi.Enums
{
    public enum FiscalizationStatusType
    {
        AvoidFiscalization,
        AcceptFiscalization,
        ControlCodeAssigned,
        FailedToSendToFURS,
        SuccessfullyFiscalized
    }
}
