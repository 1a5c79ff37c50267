/*
 * Bundles the option lists a product form draws on (categories, types, taxes and measurement
 * units), each a sequence of DropDownItemData<int, string> and each marked as a DataContract
 * member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class ProductDependencyItemsData
    {
        [DataMember()]
        public IEnumerable<DropDownItemData<int, string>> ItemCategories { get; set; }

        [DataMember()]
        public IEnumerable<DropDownItemData<int, string>> ItemTypes { get; set; }

        [DataMember()]
        public IEnumerable<DropDownItemData<int, string>> Taxes { get; set; }
        
        [DataMember()]
        public IEnumerable<DropDownItemData<int, string>> MeasurementUnits { get; set; }
    }
}
