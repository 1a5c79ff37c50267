/*
 * Carries only a single non-nullable date and no other fields.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DeleteMileage
    {
        public DateTime Date { get; set; }
    }
}
