/*
 * Reads VHrPrsnVacation data in four ways: a list filtered by a CalculateVacationFilterRequest,
 * one record for a worker and year, the years recorded for a worker, and a GetDDZD string value
 * for a worker on a given date.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnVacationManager
    {
        IEnumerable<VHrPrsnVacation> Get(CalculateVacationFilterRequest request);

        VHrPrsnVacation GetById(string worker, int year);

        IEnumerable<int> GetWorkerVacationYears(string worker);

        string GetDDZD(string worker, DateTime date);
    }
}
