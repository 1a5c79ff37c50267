namespace LanreVex.WebApi.Contracts.Enums;

/// <summary>
/// Work-order statuses of service (SE) production; WorkOrdersStatus maps them to their codes.
/// </summary>
public enum WorkOrderStatusSE
{
    Opened,
    Released,
    InProgress,
    Finished
}

/// <summary>
/// Work-order statuses of manufacturing (MF) production; WorkOrdersStatus maps them to their codes.
/// </summary>
public enum WorkOrderStatusMF
{
    Planned,
    Opened,
    Reserved,
    Released,
    InProgress,
    PartialyFinished,
    Finished
}
