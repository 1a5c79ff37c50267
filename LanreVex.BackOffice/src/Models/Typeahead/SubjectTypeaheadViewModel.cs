/*
 * Typeahead row describing one subject: identity, tax and address data, payment and delivery terms
 * with separate supplier variants, clerks and contact fields. The class has no logic and only
 * carries values alongside the inherited Localization object.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class SubjectTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string VAT { get; set; }

        public string VATPrefix { get; set; }

        public string Address { get; set; }

        public string ZipCode { get; set; }

        public string WayOfSale { get; set; }

        public string PaymentMethodId { get; set; }

        public string PaymentMethod { get; set; }

        /// <summary>
        /// The day counts are non-nullable ints, so an unset count reads as 0 days.
        /// </summary>
        public int DaysForPayment { get; set; }

        public int DaysForPaymentSupplier { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Role flags such as IsActive and IsBuyer are strings rather than booleans, so any check
        /// has to compare against the codes the data uses.
        /// </summary>
        public string IsActive { get; set; }

        public string IsBuyer { get; set; }

        public string IsSupplier { get; set; }

        public string IsWarehouse { get; set; }

        public string IsDepartment { get; set; }

        public string Town { get; set; }

        public string Region { get; set; }

        /// <summary>
        /// Rabate and RabateSupplier are nullable floats. Turning them into decimal amounts needs
        /// an explicit cast, and binary rounding can show, as with 0.1.
        /// </summary>
        public float? Rabate { get; set; }

        public string FiscalNumber { get; set; }

        public string Country { get; set; }

        /// <summary>
        /// AnQid is an integer identifier, while Id is a string.
        /// </summary>
        public int AnQid { get; set; }

        public string Email { get; set; }

        public string WayOfSaleSupplier { get; set; }

        public float? RabateSupplier { get; set; }

        public string PaymentMethodIdSupplier { get; set; }

        public string RegNo { get; set; }

        public string Statement { get; set; }

        public string StatementSupplier { get; set; }

        public string BankAccountRefCode { get; set; }

        public string Delivery { get; set; }

        public string SuppDelivery { get; set; }

        public string ParityPost { get; set; }

        public string SuppParityPost { get; set; }

        public string Currency { get; set; }

        public string SuppCurrency { get; set; }

        public string PriceRate { get; set; }

        /// <summary>
        /// The clerk ids are nullable, so a missing clerk stays null instead of reading as id 0.
        /// </summary>
        public int? Clerk { get; set; }

        public int? ClerkSupp { get; set; }

        public string ClerkWorker { get; set; }

        public string Payer { get; set; }

        /// <summary>
        /// Fields of the subject picker: the labelled texts shown in the list and the ids behind
        /// them.
        /// </summary>
        public string LocalizedName { get; set; }

        public string Eic { get; set; }

        public string DefaultPaymentMethod { get; set; }

        public string PostId { get; set; }

        public string Post { get; set; }

        public string PostName { get; set; }

        public string TitleId { get; set; }

        public string Title { get; set; }

        public string TitleName { get; set; }

        public string Mobilephone { get; set; }
    }
}
