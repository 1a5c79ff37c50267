/*
 * Declares THeOrderItemSerialNo handling in the same shape as the move-item serial contract. Rows
 * are addressed by acKey, integer anNo and serialNo, and can be created, read, updated and deleted
 * singly or per acKey and anNo. Two read methods return VHeSerialNoP view rows rather than stored
 * serial rows.
 */
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeOrderItemSerialNoManager
    {
        THeOrderItemSerialNo Create(THeOrderItemSerialNo orderItemSerialNo);

        THeOrderItemSerialNo Get(
           string acKey,
           int anNo,
           string serialNo
        );

        THeOrderItemSerialNo Update(
            THeOrderItemSerialNo model,
            int userId
        );
        void DeleteUnusedOrderItemSerials(
            string acKey,
            int anNo,
            string type);

        void DeleteByAcKeyAndSerialNo(
            string acKey,
            int anNo,
            string serialNo);

        void DeleteAllByAcKeyAndAnNo(
            string acKey,
            int anNo);

        /// <summary>
        /// Both VHeSerialNoP queries take an ackey and an integer anNo as their only inputs.
        /// </summary>
        IEnumerable<VHeSerialNoP> GetByAcKeyAndIdent(
            string ackey,
            int anNo
        );

        IEnumerable<THeOrderItemSerialNo> GetAllByAcKeyAndAnNo(
            string acKey,
            int anNo);

        IEnumerable<THeOrderItemSerialNo> GetAllByAcKeAnNoAndSerial(
           string acKey,
           int anNo,
           string serialNo);

        IEnumerable<VHeSerialNoP> GetInventoryStateByAcKeyAndIdent(
            string ackey,
            int anNo
        );

        void UpdateOrderSerialNumber(
            THeOrderItemSerialNo model,
            int userId,
            System.DateTime? dateDueNew);
    }
}
