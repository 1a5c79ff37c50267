/*
 * Folds the row-level results of a move-posting call into one response that carries a success
 * flag, the first returned key and the list of errors.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class MovePostingExtensions
	{
		public static MovePostingResponseModel ToResponseModel(this IEnumerable<MovePostingResult> results)
		{ 
			// An empty input gives a null AcKey, false for both flags and an empty Errors
			// sequence. The flags are independent, so a batch can be successful and have errors at
			// once. Errors stays deferred and re-reads results when enumerated.
			return new MovePostingResponseModel
			{
				AcKey = results.FirstOrDefault(q => !string.IsNullOrWhiteSpace(q.AcKey))?.AcKey,
				IsSuccess = results.Any(q => !string.IsNullOrWhiteSpace(q.AcKey)),
				HasErrors = results.Any(q => !string.IsNullOrWhiteSpace(q.AcError)),
				Errors = results.Where(q => !string.IsNullOrWhiteSpace(q.AcError)).Select(q => new MovePostingErrorResponseModel
				{ 
					Ident = q.AcIdent,
					Error = q.AcError
				})
			};

		}
	}
}
