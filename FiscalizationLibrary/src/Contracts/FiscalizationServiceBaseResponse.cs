/*
 * Empty base type for service responses; it declares no members.
 */
namespace FiscalizationLibrary.Contracts
{
    public class FiscalizationServiceBaseResponse
    {
    }
}
