/*
 * Holds two models: an import request with options and two byte arrays, and GetMetaData, which
 * describes a lookup through a constructor that sets all twelve properties.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class InventoryFixedAssetsAdvancedImportRequest
	{
		public int Qid { get; set; }

		public bool CheckEmptyIFA { get; set; }

		public bool AddMissingRecords { get; set; }

		public byte[] NewLocations { get; set; }

		public byte[] NewAssets { get; set; }
	}

	public class GetMetaData
	{
		/// <summary>
		/// This is the only constructor, so every instance needs all twelve arguments. The two
		/// lists are stored as passed, not copied, so later changes by the caller show through.
		/// </summary>
		public GetMetaData(string name, string searchFields, string keyFields, string resultField,
				string displayValue, List<string> freeEntryModes, List<string> hiddenButtons,
				string source, string sql, string datasetName, string fieldsGDPR, string guid)
		{
			Name = name;
			SearchFields = searchFields;
			KeyFields = keyFields;
			ResultField = resultField;
			DisplayValue = displayValue;
			FreeEntryModes = freeEntryModes;
			HiddenButtons = hiddenButtons;
			Source = source;
			Sql = sql;
			DatasetName = datasetName;
			FieldsGDPR = fieldsGDPR;
			Guid = guid;
		}
		public string Name { get; set; }
		public string SearchFields { get; set; }
		public string KeyFields { get; set; }
		public string ResultField { get; set; }
		public string DisplayValue { get; set; }
		public List<string> FreeEntryModes { get; set; }
		public List<string> HiddenButtons { get; set; }		
		public string Source { get; set; }

		public string Sql { get; set; }

		public string DatasetName { get; set; }

		public string FieldsGDPR { get; set; }

		/// <summary>
		/// A string, not System.Guid, and no format is checked.
		/// </summary>
		public string Guid { get; set; }
	}
}
