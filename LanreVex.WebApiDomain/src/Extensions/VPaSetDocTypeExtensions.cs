/*
 * Turns document-type records into generic lookup items for a selection list.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class VPaSetDocTypeExtensions
	{
		public static IEnumerable<LookupItemResponse> ToLookupItems(this IQueryable<VPaSetDocType> docTypesList)
		{
			// Key takes the raw AcDocType and Designation takes its view form. Type is left unset,
			// and ToList runs the query immediately.
			return docTypesList
				.Select(q => new LookupItemResponse
				{
					Key = q.AcDocType,
					Designation = q.AcDocTypeView,
					Name = q.AcName
				}).ToList();
		}
	}
}
