/*
 * Contract for THrSetTrvlKm mileage rows keyed by date: list all, fetch by optional date, add an
 * entity, update from a Mileage model, delete by date.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTrvlKmManager
    {
        IEnumerable<THrSetTrvlKm> GetMilage();
        THrSetTrvlKm GetById(DateTime? date);
        THrSetTrvlKm AddMileage(THrSetTrvlKm thrSetTrvlKm, int userId);
        THrSetTrvlKm UpdateMileage(DateTime date, Mileage mileage, int userId);
        THrSetTrvlKm DeleteMileage(DateTime date);
    }
}
