using System;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>A NACE activity in a filter list.</summary>
    public class SubjectNaceFilterModel
    {
        public string Name { get; set; }
    }

    /// <summary>A post office in a filter list.</summary>
    public class PostFilterModel
    {
        public string FullName { get; set; }
    }

    /// <summary>A classification in a list, its description cut to 50 characters.</summary>
    public class ClassificationItem
    {
        public string Name { get; set; }
    }

    /// <summary>An employee in a filter list.</summary>
    public class EmployeeFilterModel
    {
        public string FullName { get; set; }
    }

    /// <summary>A fixed asset in a filter list.</summary>
    public class AssetFilterModel
    {
        public string InventNum { get; set; }
    }

    /// <summary>A resource in a filter list; an empty key stands for all.</summary>
    public class SubjectFilterModel
    {
        public string Key { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A fixed asset status.</summary>
    public class StatusType
    {
        public string Key { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A storage in a filter list.</summary>
    public class StorageFilterModel
    {
        public int Key { get; set; }
    }

    /// <summary>A certificate in a filter list.</summary>
    public class CertificateFilterModel
    {
        public byte[] CertBinary { get; set; }
    }

    /// <summary>A certificate as uploaded.</summary>
    public class CertificateCreateModel
    {
        public DateTime ValidDue { get; set; }
        public string SerialNumber { get; set; }
        public string Issuer { get; set; }
        public string PrivateKey { get; set; }
    }

    /// <summary>A fiscal work place in a filter list, its address as text.</summary>
    public class FiscalWorkplaceFilterModel
    {
        public string StreetName { get; set; }
        public string PostName { get; set; }
        public string MunicipName { get; set; }
        public string MobileTypeName { get; set; }
    }

    /// <summary>A fiscal work place as shown.</summary>
    public class FiscalWorkplaceShowModel
    {
        public string Label { get; set; }
    }

    /// <summary>A fiscal work place as edited.</summary>
    public class FiscalWorkplaceEditModel
    {
        public string MobileType { get; set; }
        public string Municip { get; set; }
        public bool IsRegistered { get; set; }
    }

    /// <summary>A department in a filter list.</summary>
    public class DepartmentFilterModel
    {
        public string Department { get; set; }
    }

    /// <summary>The journal's filter as sent to the WebApi.</summary>
    public class JournalRequest
    {
        public int? PaymentTypeId { get; set; }
    }

    /// <summary>The company units grid filter as sent to the WebApi.</summary>
    public class CompanyUnitFilterParams
    {
        public string PinVatActive { get; set; }
    }

    /// <summary>The users grid filter as sent to the WebApi.</summary>
    public class UsersFilterParams
    {
        public string StatusActive { get; set; }
    }

    /// <summary>The stock grid filter as sent to the WebApi.</summary>
    public class StockGridFilter
    {
        public string SetOfItemId { get; set; }
        public string WarehouseId { get; set; }
        public string DocumentTypeId { get; set; }
        public string SubjectId { get; set; }
    }

    /// <summary>The stock card grid filter as sent to the WebApi.</summary>
    public class StockCardGridFilter
    {
        public string SetOfItemId { get; set; }
        public string WarehouseId { get; set; }
        public string SubjectId { get; set; }
    }

    /// <summary>An employee in a lookup.</summary>
    public class EmpLookupItem
    {
        public string Name { get; set; }
    }

    /// <summary>An item in a lookup, its discount dates as "yyyy-MM-dd".</summary>
    public class PaLookupItem
    {
        public string ObjectType { get; set; }
        public string ObjectName { get; set; }
        public string DiscountBegin { get; set; }
        public string DiscountEnd { get; set; }
    }

    /// <summary>A subject in a lookup: "Id - name".</summary>
    public class SubjectViewModel
    {
        public string LookupExpr { get; set; }
    }

    /// <summary>A file with its document's key as text.</summary>
    public class FileViewModel
    {
        public string ObjectName { get; set; }
    }
}
