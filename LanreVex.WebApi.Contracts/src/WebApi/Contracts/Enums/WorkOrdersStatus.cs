/*
 * Keeps per-instance status counts and, for each enum type, a static map from enum members to
 * one-letter status codes. Each closed generic type gets its own StatusMap, filled once by the
 * static constructor: the SE and MF enums get their codes and any other enum gets an empty map.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums;

public class WorkOrdersStatus<TStatus> where TStatus : Enum
{
    public static readonly Dictionary<TStatus, string> StatusMap = new();

    static WorkOrdersStatus()
    {
        if (typeof(TStatus) == typeof(WorkOrderStatusSE))
        {
            // The cast goes through object because a concrete enum value can't convert straight to
            // TStatus; the typeof test above makes the unboxing succeed.
            StatusMap[(TStatus)(object)WorkOrderStatusSE.Opened] = "N";
            StatusMap[(TStatus)(object)WorkOrderStatusSE.Released] = "L";
            StatusMap[(TStatus)(object)WorkOrderStatusSE.InProgress] = "D";
            StatusMap[(TStatus)(object)WorkOrderStatusSE.Finished] = "I";
        }
        else if (typeof(TStatus) == typeof(WorkOrderStatusMF))
        {
            StatusMap[(TStatus)(object)WorkOrderStatusMF.Planned] = "P";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.Opened] = "O";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.Reserved] = "I";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.Released] = "R";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.InProgress] = "D";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.PartialyFinished] = "E";
            StatusMap[(TStatus)(object)WorkOrderStatusMF.Finished] = "Z";
        }
    }

    public Dictionary<string, int> Totals { get; set; } = new();

    public int GetCount(string status)
    {
        // A status with no entry reads as 0 instead of throwing.
        return Totals.TryGetValue(status, out int count) ? count : 0;
    }

    public void SetCount(string status, int count)
    {
        Totals[status] = count;
    }
}
