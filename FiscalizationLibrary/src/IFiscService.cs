/*
 * Declares the WCF service contract. It has four operations, each exposed through
 * OperationContract: an echo, registering a movable business premise, registering an immovable
 * business premise, and fiscalizing a bill. Both registration operations return the same response
 * type.
 */
using FiscalizationLibrary.Contracts.SLO;
using System.ServiceModel;

namespace FiscalizationLibrary
{
    [ServiceContract()]
    public interface IFiscService
    {
        [OperationContract()]
        EchoResponseSlo EchoSlo(EchoRequestSlo echoRequestData);

        [OperationContract()]
        RegisterBusinessPremiseResponseSlo RegisterMovableBusinessPremiseSlo(RegisterMovableBusinessPremiseSlo registerBusinessPremiseData);

        [OperationContract()]
        RegisterBusinessPremiseResponseSlo RegisterImmovableBusinessPremiseSlo(RegisterImmovableBusinessPremiseSlo registerBusinessPremiseData);

        [OperationContract()]
        FiscalizeBillResponseSlo FiscalizeBillSlo(FiscalizeBillRequestSlo requestData);
    }
}
