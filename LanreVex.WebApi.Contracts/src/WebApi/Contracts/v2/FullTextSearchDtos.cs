using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
	/// <summary>
	/// Response for FTS service status check
	/// </summary>
	public class FtsStatusResponse
	{
		public string Status { get; set; }
		public bool Enabled { get; set; }

		/// <summary>
		/// No parameterless constructor exists, so a JSON deserializer has to bind through this
		/// one. It matches parameters to properties by name, so keep each parameter named like its
		/// property.
		/// </summary>
		public FtsStatusResponse(string status, bool enabled)
		{
			Status = status;
			Enabled = enabled;
		}
	}

	/// <summary>
	/// Request for FTS search operation
	/// </summary>
	public class FtsSearchRequest
	{
		/// <summary>
		/// Full text content to search for
		/// </summary>
		public string Content { get; set; }

		/// <summary>
		/// File pattern for filtering results (regex)
		/// </summary>
		public string FileSearchPattern { get; set; }

		/// <summary>
		/// SQL WHERE condition for filtering results (e.g., "DocType LIKE 'DUSL%'")
		/// </summary>
		public string Filter { get; set; }

		/// <summary>
		/// Whether to map FTS reference IDs to actual document IDs (should always be true for dropdown)
		/// </summary>
		public bool MapDocumentIds { get; set; }

		/// <summary>
		/// Form name to persist results in the same format as LoadLookUpListAdv
		/// </summary>
		public string PersistInFormName { get; set; }

		/// <summary>
		/// Only content is required. mapDocumentIds defaults to true, so callers that omit it get
		/// DocumentIds mapped. The other optional arguments default to null.
		/// </summary>
		public FtsSearchRequest(string content, string fileSearchPattern = null, string filter = null, bool mapDocumentIds = true, string persistInFormName = null)
		{
			Content = content;
			FileSearchPattern = fileSearchPattern;
			Filter = filter;
			MapDocumentIds = mapDocumentIds;
			PersistInFormName = persistInFormName;
		}
	}

	/// <summary>
	/// Response for FTS search operation
	/// </summary>
	public class FtsSearchResponse
	{
		/// <summary>
		/// Whether the search was successful
		/// </summary>
		public bool Success { get; set; }

		/// <summary>
		/// Raw FTS result string
		/// </summary>
		public string RawResult { get; set; }

		/// <summary>
		/// Parsed document IDs (if MapDocumentIds was true)
		/// </summary>
		public List<int> DocumentIds { get; set; }

		/// <summary>
		/// Error message if operation failed
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// documentIds is stored as given and may be null. message defaults to null.
		/// </summary>
		public FtsSearchResponse(bool success, string rawResult, List<int> documentIds, string message = null)
		{
			Success = success;
			RawResult = rawResult;
			DocumentIds = documentIds;
			Message = message;
		}
	}

	/// <summary>
	/// Request for FTS index operations
	/// </summary>
	public class FtsIndexRequest
	{
		/// <summary>
		/// Optional classification ID - if specified, uses classification-based operations
		/// </summary>
		public int? ClassificationQId { get; set; }

		/// <summary>
		/// Password required for inline mode
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Confirmation flag for inline mode operations
		/// </summary>
		public bool Confirmed { get; set; }

		/// <summary>
		/// Every argument is optional. confirmed defaults to true, so a request built without
		/// arguments already counts as confirmed and carries no classification or password.
		/// </summary>
		public FtsIndexRequest(int? classificationQId = null, string password = null, bool confirmed = true)
		{
			ClassificationQId = classificationQId;
			Password = password;
			Confirmed = confirmed;
		}
	}

	/// <summary>
	/// Response for FTS index operations
	/// </summary>
	public class FtsIndexResponse
	{
		/// <summary>
		/// Whether the operation was successful
		/// </summary>
		public bool Success { get; set; }

		/// <summary>
		/// Operation performed (FILL, REFILL, DISABLE)
		/// </summary>
		public string Operation { get; set; }

		/// <summary>
		/// Number of documents processed (for non-inline mode)
		/// </summary>
		public int DocumentCount { get; set; }

		/// <summary>
		/// Generated XML for the operation
		/// </summary>
		public string Xml { get; set; }

		/// <summary>
		/// Service result from FTS daemon
		/// </summary>
		public string ServiceResult { get; set; }

		/// <summary>
		/// Error message if operation failed
		/// </summary>
		public string ErrorMessage { get; set; }

		/// <summary>
		/// errorMessage is the only optional argument and defaults to null.
		/// </summary>
		public FtsIndexResponse(bool success, string operation, int documentCount, string xml, string serviceResult, string errorMessage = null)
		{
			Success = success;
			Operation = operation;
			DocumentCount = documentCount;
			Xml = xml;
			ServiceResult = serviceResult;
			ErrorMessage = errorMessage;
		}
	}

	/// <summary>
	/// Response for storage capabilities check
	/// </summary>
	public class StorageCapabilitiesResponse
	{
		/// <summary>
		/// Storage ID
		/// </summary>
		public int StorageQId { get; set; }

		/// <summary>
		/// Whether FTS is supported/enabled
		/// </summary>
		public bool SupportsFts { get; set; }

		/// <summary>
		/// Whether OCR is supported
		/// </summary>
		public bool SupportsOcr { get; set; }

		/// <summary>
		/// Built only through this constructor, like the other types here. Parameter names match
		/// property names so deserialization can bind them.
		/// </summary>
		public StorageCapabilitiesResponse(int storageQId, bool supportsFts, bool supportsOcr)
		{
			StorageQId = storageQId;
			SupportsFts = supportsFts;
			SupportsOcr = supportsOcr;
		}
	}

	/// <summary>
	/// Result for gather documents operations (index/OCR)
	/// </summary>
	public class GatherDocumentsResult
	{
		/// <summary>
		/// Generated XML for the operation
		/// </summary>
		public string Xml { get; set; }

		/// <summary>
		/// Number of documents that would be processed
		/// </summary>
		public int Count { get; set; }

		/// <summary>
		/// count is stored as given. Nothing here checks it against the documents listed in xml.
		/// </summary>
		public GatherDocumentsResult(string xml, int count)
		{
			Xml = xml;
			Count = count;
		}
	}
}
