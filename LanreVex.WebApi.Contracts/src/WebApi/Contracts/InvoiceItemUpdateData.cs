namespace LanreVex.WebApi.Contracts
{
	/// <summary>
	/// Full editable state of one invoice line. AnNo identifies the line inside the document given
	/// by AcKey.
	/// </summary>
	public class InvoiceItemUpdateData
	{
		public string AcKey { get; set; }
		public string Ident { get; set; }
		public string Name { get; set; }
		public int AnNo { get; set; }// номер реда в документите
		public decimal Quantity { get; set; }//Количество
		public decimal PackQuantity { get; set; }//Кол. клекер

		public decimal Price { get; set; }//Цена	
		public decimal PriceCurrency { get; set; }

		public decimal Rabate { get; set; } //Рабат в %
		public decimal Rabate1 { get; set; } //Рабат 1 %
		public decimal Rabate2 { get; set; } //Рабат 2 %
		public decimal Rabate3 { get; set; } //Рабат 3 %

		/// <summary>
		/// Nullable so that "no rate given" can be told apart from a zero rate.
		/// </summary>
		public decimal? VAT { get; set; }
		public string VATCode { get; set; }
		public string VATCodeTR { get; set; }
		public string ExemptFromVATSType { get; set; }

		public string Note { get; set; } //Колона Бележка

		public string MeasurementUnit { get; set; } //Мярка


		public decimal TaxPrice { get; set; } //Акцизна
		/// <summary>
		/// Null means no separate tax base was given.
		/// </summary>
		public decimal? BasisForTax { get; set; } //Осн. за даък

		public decimal PriceForValue { get; set; }//Стайноств с ДДС
		public decimal Stock { get; set; }//Наличност

		public string CostDrv { get; set; }
		public string Department { get; set; } //Склад


		public decimal WSPrice { get; set; }

		public decimal RTPrice { get; set; } //Прод.

		public decimal RabateRetail { get; set; }//Рабат (раб.)
		public decimal PercentRetail { get; set; }//%(раб.)
		public decimal MarginRetail { get; set; }//Надцена (раб.)

		/// <summary>
		/// RetailPrice and SalePrice are nullable, whereas RTPrice and WSPrice are not, so only the
		/// first two can be marked as unset.
		/// </summary>
		public decimal? RetailPrice { get; set; } //Цена
		public decimal? SalePrice { get; set; } //Цена

		public decimal RTPriceP { get; set; }//Прод. цена - процент
		public decimal RabateSale { get; set; }//Рабат (прод.)
		public decimal PercentSale { get; set; }//% (прод.)
		public decimal MarginSale { get; set; }	//Надцена(прод.)


		public decimal WSPriceP { get; set; }//Ценова политика - процент

		public decimal WSPrice2P { get; set; }//Пром. пол.2

		public decimal DiffPriceWS1 { get; set; } //Разлика
		public decimal ProcDiffWS1 { get; set; }//Разлика %
		public decimal MarginWS1 { get; set; } //Добавка

		public decimal IncTax { get; set; }//Вкл. акциз
		public decimal Transport { get; set; }

		public decimal DiffPriceWS2 { get; set; } //Отстъпка към пазар
		public decimal ProcDiffWS2 { get; set; } //Отстъпка %
		public decimal MarginWS2 { get; set; }//Пост. добавка

		public decimal DiffPriceAss { get; set; } //Отстъпка кл. стока
		public decimal ProcDiffAss { get; set; }//Отстъпка %
		public decimal MarginAss { get; set; }//Добавка


		public decimal DirectCost { get; set; }//Цена с разходи
		public decimal Duty { get; set; }

		public decimal WarehouseValue { get; set; }//Стойност за счетов.

		/// <summary>
		/// Both shortage limits are nullable, so either one may be given alone.
		/// </summary>
		public decimal? AllowedShortage { get; set; }//Жив.част - кол.
		public decimal? AllowedShortagePercent { get; set; }//Жив.част - %
		public decimal TurnoverQuantity { get; set; }//Ограничение

		/// <summary>
		/// When this is set, serial numbers are tracked per unit for the line; compare
		/// PartialCancelInvoiceIdent.SerialNo.
		/// </summary>
		public bool IsSerialNo { get; set; }

		public string Author { get; set; }

		public string SetItemType { get; set; }

		public string Category { get; set; }//Кат.	
	}
}
