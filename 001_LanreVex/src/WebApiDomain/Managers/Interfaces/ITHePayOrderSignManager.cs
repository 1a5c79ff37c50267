/*
 * Declares pay order signing. ValidateModel checks a PayOrderSign against PayOrderSignSettings,
 * Sign records a signature and returns a THePayOrderSig, and AreAllSigned reports whether a
 * THePayOrderSig satisfies the settings.
 */
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHePayOrderSignManager
    {
        IEnumerable<ValidationMessage> ValidateModel(
            PayOrderSignSettings settings,
            PayOrderSign sign
        );

        THePayOrderSig Sign(
            PayOrderSign sign,
            PayOrderSignSettings settings,
            int userId
            );

        bool AreAllSigned(
            THePayOrderSig signs,
            PayOrderSignSettings settings
            );
    }
}
