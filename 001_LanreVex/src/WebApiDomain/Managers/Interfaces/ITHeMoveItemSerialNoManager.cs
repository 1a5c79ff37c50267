/*
 * Declares THeMoveItemSerialNo handling, where each serial row is addressed by an acKey, an
 * integer anNo and a serialNo string. Rows can be read, created, updated and deleted one at a
 * time, or deleted and listed per acKey and anNo. Sales and update requests are applied with the
 * acting user's id.
 */
using System;
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeMoveItemSerialNoManager
    {
        THeMoveItemSerialNo Get(
            string acKey,
            int anNo,
            string serialNo
        );

        THeMoveItemSerialNo Create(
            THeMoveItemSerialNo model);

        THeMoveItemSerialNo Update(
            THeMoveItemSerialNo model,
            int userId);

        void DeleteByAcKeyAndSerialNo(
            string acKey,
            int anNo,
            string serialNo);

        void DeleteAllByAcKeyAndAnNo(
            string acKey,
            int anNo);

        void DeleteUnusedMoveItemSerials(
            string acKey,
            int anNo,
            string type);

        void MoveSerialNoAddSales(
            MoveSerialNoAddSales data,
            int userId);

        /// <summary>
        /// MoveUpdateSerialNo and SerialNoUpd take the same request type and the acting user's id,
        /// and each reports its outcome as a bool.
        /// </summary>
        bool MoveUpdateSerialNo(
            MoveUpdateSerialNo data,
            int userId
        );

        bool SerialNoUpd(
            MoveUpdateSerialNo data,
            int userId
        );

        IEnumerable<THeMoveItemSerialNo> GetAllByAcKeyAndAnNo(
            string acKey,
            int anNo);

        IEnumerable<THeMoveItemSerialNo> GetByAcKey(
            string acKey
        );

        /// <summary>
        /// dateDueNew is nullable, so callers may pass no new due date.
        /// </summary>
        void UpdateMoveSerialNumber(
            THeMoveItemSerialNo model,
            int userId,
            DateTime? dateDueNew);

        decimal GetPackQty(
            string ident,
            decimal qty);

        void InventorySerialNoSearch(
            string acKey);
    }
}
