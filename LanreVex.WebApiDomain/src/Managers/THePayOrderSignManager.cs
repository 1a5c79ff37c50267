/*
 * Records approvals from up to three configured signers on a pay order signature row keyed by
 * AcKey. ValidateModel runs before Sign. Sign loads the row or builds a new one, stamps each
 * signer slot that belongs to the user, and then adds or updates the row in the set. AreAllSigned
 * compares the stored slots with the configured signer ids. Add and Update only track the row in
 * the context and do not save it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers
{
    public class THePayOrderSignManager : BaseManager<THePayOrderSig>, ITHePayOrderSignManager
    {
        public THePayOrderSignManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// An empty returned list means the request may be signed. Both checks attach their
        /// messages to AcKey.
        /// </summary>
        public IEnumerable<ValidationMessage> ValidateModel(PayOrderSignSettings settings, PayOrderSign sign)
        {
            var validator = new ModelValidator(sign);
            validator.Required("AcKey");
            // Signing is refused unless both flags are true. For example, PayOnlyApproved true
            // with IsUserSigner false still adds notPossible.
            if(!settings.PayOnlyApproved || !settings.IsUserSigner)
            {
                validator.AddValidationMessage("AcKey", "notPossible");
            }

            return validator.ValidationMessages;
        }

        /// <summary>
        /// The order matters: the row must be loaded first, then stamped, and then tracked, because
        /// AddOrUpdate tells new rows from existing ones by their empty AcKey.
        /// </summary>
        public THePayOrderSig Sign(PayOrderSign sign, PayOrderSignSettings settings, int userId)
        {
            var signs = GetSigns(sign.AcKey, userId);
            UpdateSign(signs, sign, settings, userId);
            AddOrUpdate(signs, sign);

            return signs;
        }

        public bool AreAllSigned(THePayOrderSig signs, PayOrderSignSettings settings)
        {
            // For example, configured ids 5, 7 and 9 return true only when slots 1 to 3 hold
            // exactly 5, 7 and 9.
            return signs.AnSignerBtn1 == settings.Signer1Id &&
                   signs.AnSignerBtn2 == settings.Signer2Id &&
                   signs.AnSignerBtn3 == settings.Signer3Id;
        }

        private THePayOrderSig GetSigns(string acKey, int userId)
        {
            var signs = DbEntitySet.FirstOrDefault(q => q.AcKey == acKey);
            // A new row is left without an AcKey, which marks it as new for AddOrUpdate.
            if (signs == null)
            {
                signs = new THePayOrderSig
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            return signs;
        }

        private void UpdateSign(THePayOrderSig signs, PayOrderSign sign, PayOrderSignSettings settings, int userId)
        {
            // The checks are independent, so a user configured as several signers fills every
            // matching slot. A user who matches no slot changes nothing, but the row is still
            // tracked.
            if (settings.Signer1Id == userId)
            {
                signs.AnSignerBtn1 = userId;
                signs.AdSigned1 = DateTime.Now;
            }

            if (settings.Signer2Id == userId)
            {
                signs.AnSignerBtn2 = userId;
                signs.AdSigned2 = DateTime.Now;
            }

            if (settings.Signer3Id == userId)
            {
                signs.AnSignerBtn3 = userId;
                signs.AdSigned3 = DateTime.Now;
            }
        }

        private void AddOrUpdate(THePayOrderSig signs, PayOrderSign sign)
        {
            // A row loaded by GetSigns already carries the requested key, so only a newly built
            // row takes this branch.
            if (string.IsNullOrEmpty(signs.AcKey))
            {
                signs.AcKey = sign.AcKey;
                DbEntitySet.Add(signs);
            }
            else
            {
                DbEntitySet.Update(signs);
            }
        }
    }
}
