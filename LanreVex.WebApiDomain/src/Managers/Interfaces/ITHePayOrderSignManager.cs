/*
 * Contract for pay order signing: validate a PayOrderSign against PayOrderSignSettings, apply it
 * for a user, and check whether a THePayOrderSig is fully signed.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHePayOrderSignManager
{
    IEnumerable<ValidationMessage> ValidateModel(PayOrderSignSettings settings, PayOrderSign sign);
    THePayOrderSig Sign(PayOrderSign sign, PayOrderSignSettings settings, int userId);
    bool AreAllSigned(THePayOrderSig signs, PayOrderSignSettings settings);
}
