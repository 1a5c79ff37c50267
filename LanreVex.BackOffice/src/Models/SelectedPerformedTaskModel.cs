/*
 * Binds the form for a selected performed task, keeping dates, discount and price as strings. Five
 * fields carry RequiredOnExternalProperty tied to SelectedItemId with an empty string argument,
 * each reporting its own ErrorMessages resource; the rest have no validation.
 */
using LanreVex.Base.Attributes.Validation;

namespace LanreVex.BackOffice.Models
{
	public class SelectedPerformedTaskModel
	{
		public int PerformedTaskId { get; set; }

		public string SelectedItemId { get; set; }

		/// <summary>
		/// CaseNumber, ParticipantId, DocDate, ReceiverId and ShareOfCosts share this attribute
		/// form; nameof makes a rename of SelectedItemId fail at compile time instead of silently
		/// breaking the link.
		/// </summary>
		[RequiredOnExternalProperty(nameof(SelectedPerformedTaskModel.SelectedItemId), "", ErrorMessageResourceName = "CaseNumberNoItem", ErrorMessageResourceType = typeof(Resources.ErrorMessages))]
		public string CaseNumber { get; set; }

		[RequiredOnExternalProperty(nameof(SelectedPerformedTaskModel.SelectedItemId), "", ErrorMessageResourceName = "ParticipantNoItem", ErrorMessageResourceType = typeof(Resources.ErrorMessages))]
		public int? ParticipantId { get; set; }

		[RequiredOnExternalProperty(nameof(SelectedPerformedTaskModel.SelectedItemId), "", ErrorMessageResourceName = "DateNoItem", ErrorMessageResourceType = typeof(Resources.ErrorMessages))]
		public string DocDate { get; set; }

		public string VatDate { get; set; }

		public string Discount { get; set; }

		public string Note { get; set; }

		[RequiredOnExternalProperty(nameof(SelectedPerformedTaskModel.SelectedItemId), "", ErrorMessageResourceName = "ReceiverNoItem", ErrorMessageResourceType = typeof(Resources.ErrorMessages))]
		public string ReceiverId { get; set; }

		public string ReceiverName { get; set; }

		public string ReceiverAddress { get; set; }

		[RequiredOnExternalProperty(nameof(SelectedPerformedTaskModel.SelectedItemId), "", ErrorMessageResourceName = "ShareOfCostsNoItem", ErrorMessageResourceType = typeof(Resources.ErrorMessages))]
		public string ShareOfCosts { get; set; }

		public string ItemPrice { get; set; }
	}
}
