/*
 * Turns event-type records into generic lookup items for a selection list.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class THeSetEventTypeExtensions
	{
		public static IEnumerable<LookupItemResponse> ToLookupItems(this IQueryable<THeSetEventType> eventTypes)
		{
			// AcAcct fills both Key and Designation. ToList executes the query during this call
			// rather than when the caller enumerates.
			return eventTypes
				.Select(q => new LookupItemResponse
				{
					Key = q.AcAcct,
					Type = q.AcType,
					Designation = q.AcAcct,
					Name = q.AcName
				}).ToList();
		}
	}
}
