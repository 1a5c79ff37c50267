/*
 * Wide row for one line item of a document: keys, quantity, prices, rebate and VAT, followed by
 * groups of fields split by the section banners. Every member is a plain auto-property with no
 * logic, so values are whatever the filling code writes. Non-nullable decimals read 0 when unset,
 * and nullable ones read null.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class MoveItemGridData {
        public string AcKey { get; set; }
        public Int32 AnNo { get; set; }
        public Int32 Qid { get; set; }
        public String Name { get; set; }
        public String Ident { get; set; }
        public Decimal Quantity { get; set; }
        public Decimal Price { get; set; }
        public Decimal RTPrice { get; set; }
        /// <summary>
        /// TotalPrice is a stored value; nothing here computes it from Quantity, Price or Rabate.
        /// </summary>
        public Decimal TotalPrice { get; set; }
        public Decimal Rabate { get; set; }
        /// <summary>
        /// VAT and VATIn are nullable, so a line without a rate keeps null, while VATPrice is a
        /// plain decimal that reads 0 when unset.
        /// </summary>
        public Decimal? VAT { get; set; }
        public Decimal? VATIn { get; set; }
        public String VATCode { get; set; }
        public string VATCodeTR { get; set; }
        public Decimal VATPrice { get; set; }
        public String VATFiscalCode { get; set; }
        public String ExemptFromVATSType { get; set; }
        public string Unit { get; set; }

        public string Note { get; set; }

        //=================
        // documents fields
        //================
        public String MeasurementUnit { get; set; }
        public Decimal TaxPrice { get; set; }
        public Decimal TaxPriceSale { get; set; }
        /// <summary>
        /// BasisForTax is nullable, unlike the other amounts in this group, so null and 0 stay
        /// distinct.
        /// </summary>
        public Decimal? BasisForTax { get; set; }
        public Decimal PriceForValue { get; set; }
        public Decimal TotalPriceForReceivedItem { get; set; }
        public Decimal Stock { get; set; }
        //============================
        //BASIC, RETAIL
        //============================
        public Decimal Excise { get; set; }
        public Decimal Value { get; set; }

        //============================
        //BASIC
        //============================
        public Decimal PriceRebate { get; set; }

        //============================
        //RETAIL
        //============================
        public String CostDrv { get; set; }
        public String Department { get; set; }

        //============================
        //PRINT FORM
        //============================
        public Decimal? RetailPrice { get; set; }
        /// <summary>
        /// RetailPrice, NewRetailPrice, SalePrice and NewSalePrice are nullable, while the margins,
        /// percents and sale rebate beside them default to 0.
        /// </summary>
        public Decimal? NewRetailPrice { get; set; }
        public Decimal? RabateRetail { get; set; }
        public Decimal MarginRetail { get; set; }
        public Decimal PercentRetail { get; set; }
        public Decimal? SalePrice { get; set; }
        public Decimal? NewSalePrice { get; set; } // Novo veleprodajna
        public Decimal RabateSale { get; set; }
        public Decimal MarginSale { get; set; }
        public Decimal PercentSale { get; set; }
        public Decimal PriceCurrency { get; set; }
        //============================
        // IZJASNJENJE PRIMLJENIH OSNOVICA, NEPRIZNATIH OSNOVICA, IZNOSA POREZA I IZNOSA DOSPI≈ÅEG POREZA
        // SAMO ZA SERBIAN BUSSNIES FORM
        //============================
        public Decimal IncBase { get; set; }
        /// <summary>
        /// IncBase, NotIncBase and their P-suffixed counterparts are plain decimals that default to
        /// 0.
        /// </summary>
        public Decimal NotIncBase { get; set; }
        public Decimal IncBaseP { get; set; }
        public Decimal NotIncBaseP { get; set; }
        //============================
        // SASTAVNICE 
        //============================
        public Decimal SetItemRTPrice { get; set; }
        /// <summary>
        /// The SetItem prices are fields separate from Price and RTPrice above; no property here
        /// derives one from another.
        /// </summary>
        public Decimal SetItemWSPrice { get; set; }
        public Decimal SetItemWSPrice2 { get; set; }
        public Decimal SetItemPrStPrice { get; set; }
        public Decimal SetItemContractPrice { get; set; }
        public Decimal SetItemContractPriceRabate { get; set; }
        public String SetItemType { get; set; }
        // KALKULACIJA
        //============================
        public Decimal DirectCost { get; set; }
        public Decimal Duty { get; set; }
        public Decimal WarehouseValue { get; set; }

        //============================
        // POPIS
        //============================
        public Decimal? AllowedShortage { get; set; } // POTREBNO ZBOG DOSTUPNOSTI PROMENE!
        public Decimal? AllowedShortagePercent { get; set; } // POTREBNO ZBOG DOSTUPNOSTI PROMENE!
        /// <summary>
        /// TurnoverQuantity is non-nullable, unlike the two allowed-shortage fields above, so it
        /// reads 0 when unset.
        /// </summary>
        public Decimal TurnoverQuantity { get; set; }

        // -------------------------------------------------------

        public String SerialNo { get; set; }
        /// <summary>
        /// This DateDue is a bool, unlike the DateTime? DateDue of DocumentCreateData.
        /// </summary>
        public bool DateDue { get; set; }
        public bool IsSerialNo { get; set; }
        public bool IsActive { get; set; }
    }
}
