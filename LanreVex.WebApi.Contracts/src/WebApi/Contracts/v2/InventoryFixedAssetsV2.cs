/*
 * Groups the records used for inventory fixed-asset documents and their items.
 * InventoryFixedAssetsV2 is the read shape, with display names for the key, type and up to three
 * clerks, and InventoryFixedAssetsSave holds just the ids. InventoryFixedAssetsCreate extends Save
 * with one AddItem, so a document and an item travel together. Items have separate read, add and
 * update shapes. InventoryFixedAssetsResponse<T> and InventoryFixedAssetsWizardResponse wrap
 * results with a success flag.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
	/// <summary>
	/// QId is a nullable int, so null and 0 are distinct states, whereas the item records use a
	/// plain int QId.
	/// </summary>
	public class InventoryFixedAssetsV2
	{
        public int? QId { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public int? Clerk1 { get; set; }
        public string ClerkName1 { get; set; }
        public int? Clerk2 { get; set; }
        public string ClerkName2 { get; set; }
        public int? Clerk3 { get; set; }
        public string ClerkName3 { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Holds only ids and codes. AcKeyView, DocTypeName and the ClerkName strings of the read shape
    /// are absent.
    /// </summary>
    public class InventoryFixedAssetsSave
    {
        public int? QId { get; set; }
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public int? Clerk1 { get; set; }
        public int? Clerk2 { get; set; }
        public int? Clerk3 { get; set; }
    }

    public class InventoryFixedAssetsCreate : InventoryFixedAssetsSave
    {
        public InventoryFixedAssetsItemAddV2 AddItem { get; set; }

    }

    /// <summary>
    /// Generic wrapper in which Response holds the payload of type T. Success and Message are set
    /// independently, so a false Success can still carry a Response.
    /// </summary>
    public class InventoryFixedAssetsResponse<T>
    {
        public T Response { get; set; }

        public bool Success { get; set; }

        public string Message { get; set; }
    }

    public class InventoryFixedAssetsItemV2
    {
        public int QId { get; set; }
        public string AcKey { get; set; }
        public string InventoryNo { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Note { get; set; }
        public decimal Qty { get; set; }
        public string LocationId { get; set; }
        public string LocationName { get; set; }
        public bool Register { get; set; }
        public string DeprecGrp { get; set; }
        public string Classif { get; set; }
        public string SetOf { get; set; }
    }
    
    public class InventoryFixedAssetsItemAddV2 
    {
        public string AcKey { get; set; }
        public string InventoryNo { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Note { get; set; }
        public decimal Qty { get; set; }
        public string LocationId { get; set; }
    }

    public class InventoryFixedAssetsItemUpdateV2
    {
        /// <summary>
        /// qId starts lower-case, unlike QId elsewhere, so case-sensitive name matching treats it
        /// as a different name.
        /// </summary>
        public int qId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Note { get; set; }
        public decimal Qty { get; set; }
        public string LocationId { get; set; }
        public bool Register { get; set;} 
    }

    public class InventoryFixedAssetsBasicImportRequestV2
    {
        public int QId { get; set; }
        public bool CheckEmptyIFA { get; set; }
        public bool AddMissingRecords { get; set; }
        /// <summary>
        /// NewLocations, NewAssets and Assets are single strings, not lists, so any multiple
        /// entries must be encoded inside them.
        /// </summary>
        public string NewLocations { get; set; }
        public string NewAssets { get; set; }
        public string Assets { get; set; }
    }

    public class InventoryFixedAssetsWizardResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public string ErrorDetails { get; set; }
        /// <summary>
        /// Errors maps string keys to messages alongside the single Error and ErrorDetails, and it
        /// is null until assigned.
        /// </summary>
        public Dictionary<string, string> Errors { get; set; }
    }

    public class InventoryFixedAssetsDocType
    {
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
    }

    public class InventoryFixedAssetsItemValidate
    {
        public string AcKey { get; set; }
        public string InventoryNo { get; set; }
        public string LocationId { get; set; }
        public int? QId { get; set; }
    }
}
