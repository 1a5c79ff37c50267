/*
 * Editable item state: name, optional type, category, unit and tax selections, default quantity,
 * price and minimum stock, barcode, flags and picture.
 */
using System;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract]
    public class ItemEditData
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public String Name { get; set; }
        /// <summary>
        /// The selection ids are nullable, so an unselected choice stays null rather than 0.
        /// </summary>
        [DataMember]
        public Int32? SelectedProductTypeId { get; set; }
        [DataMember]
        public Int32? SelectedProductCategoryId { get; set; }
        [DataMember]
        public Int32? SelectedMeasurementUnitId { get; set; }
        [DataMember]
        public Boolean IsWhole { get; set; }
        [DataMember]
        public Boolean IsWeighted { get; set; }
        /// <summary>
        /// DataMember sets no Order or Name, so DataContractSerializer writes members
        /// alphabetically by property name; renaming a property changes both its element name and
        /// its position.
        /// </summary>
        [DataMember]
        public Decimal DefaultQuantity { get; set; }
        [DataMember]
        public Int32? SelectedTaxId { get; set; }
        [DataMember]
        public Decimal PriceWithTax { get; set; }
        [DataMember]
        public Decimal MinimumStock { get; set; }
        [DataMember]
        public String Barcode { get; set; }
        [DataMember]
        public Boolean IsActive { get; set; }
        [DataMember]
        public Boolean IsForSale { get; set; }
        [DataMember]
        public String Picture { get; set; }
    }
}
